using UnityEngine;

public class SpawnBallBehavior : MonoBehaviour
{
    public GameObject mPrefab;
    public float mHeight = 3.0f;

	// Use this for initialization
	void Start ()
    {
        SpawnBall();
    }
	
	// Update is called once per frame
	void Update ()
    {
		
	}

    internal void SpawnBall()
    {
        // The ball spawns at world origin raised by mHeight, regardless of this object's position.
        Instantiate(mPrefab, Vector3.up * mHeight, Quaternion.identity );
    }
}
