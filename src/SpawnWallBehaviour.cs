/*
 * Creates the wall prefab up to 3 units above and up to 1 unit either side of a given point, then
 * sets the wall's WallBehaviour move direction.
 */
using UnityEngine;

public class SpawnWallBehaviour : MonoBehaviour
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

    internal void SpawnWall(Vector3 pos, int direction)
    {
        GameObject wall = Instantiate(mPrefab, pos + Vector3.up * UnityEngine.Random.Range(0.0f, 3.0f) + Vector3.right * UnityEngine.Random.Range(-1.0f,1.0f), Quaternion.identity);
        wall.GetComponent<WallBehaviour>().mMoveDirection = direction;
    }
}
