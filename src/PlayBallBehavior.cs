using UnityEngine;

/// <summary>
/// Marker component, other scripts find the live play ball by looking for this type.
/// </summary>
public class PlayBallBehavior : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
