using UnityEngine;

public class SinusMovement : MonoBehaviour
{
    Vector3 mPos;


	// Use this for initialization
	void Start ()
    {
        mPos = transform.position;
    }
	
	// Update is called once per frame
	void Update ()
    {
        // Moves 1 unit up and down around the start position with a period of about 6.28 s.
        transform.position = mPos + Vector3.up * Mathf.Sin(Time.fixedTime);
    }
}
