using UnityEngine;

public class PlaySoundOnCollisionBehaviour : MonoBehaviour
{
    public AudioClip sound;

    // Start is called before the first frame update
    void Start()
    {
        GetComponent<AudioSource>().playOnAwake = false;
        // playOnAwake is turned off so the sound plays only on collisions.
        GetComponent<AudioSource>().clip = sound;
    }

    void OnCollisionEnter2D() {
        GetComponent<AudioSource>().Play();
    }
}
