using UnityEngine;

public class FakeBallBehaviour : MonoBehaviour {
    public Sprite[] mSprites;
    internal int mDirection = 1;

    // Use this for initialization
    void Start() {
        SpriteRenderer spriteRenderer = GetComponent<SpriteRenderer>();
        // Random.Range with int arguments excludes the upper bound, so every index is valid; an
        // empty array would throw.
        spriteRenderer.sprite = mSprites[UnityEngine.Random.Range(0, mSprites.Length)];
    }

    // FixedUpdate is called once per physics step
    void FixedUpdate() {
        
    }
}
