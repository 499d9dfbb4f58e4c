/*
 * Creates the assigned prefab near a given point and gives it a movement direction. Start and
 * Update do nothing, so a ball appears only when SpawnFakeBall is called.
 */
using UnityEngine;

public class SpawnFakeBallBehaviour : MonoBehaviour
{
    public GameObject mPrefab;
    // Use this for initialization
    void Start ()
    {
		
	}
	
	// Update is called once per frame
	void Update ()
    {
		
	}

    internal void SpawnFakeBall(Vector3 pos, int direction)
    {
        GameObject ball = Instantiate(mPrefab, pos + Vector3.up * UnityEngine.Random.Range(0.0f, 3.0f) + Vector3.right * UnityEngine.Random.Range(-1.0f, 1.0f), Quaternion.identity);
        ball.GetComponent<FakeBallBehaviour>().mDirection = direction;
    }
}
