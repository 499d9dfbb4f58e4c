/*
 * Gives each wall a random sprite, motion type and motion settings in Start. Then, each physics
 * step, it moves the wall's base point along x and adds a sine or rotation offset on top.
 */
using UnityEngine;


public enum WallType
{
    Static,
    Rotate,
    TranslateX,
    TranslateY
}

public class WallBehaviour : MonoBehaviour
{
    public Sprite[] mSprites;
    public int mLifeTime = 200;
    int mRotateDirection;
    float mRotateSpeed;
    float mTranslateRange;
    float mTranslateSpeed;
    public float mMoveSpeed = 0.1f;

    WallType mWallType;
    float mTime;
    internal int mMoveDirection = 1;
    private Vector3 mPos;

    // Use this for initialization
    void Start()
    {
        GetComponent<SpriteRenderer>().sprite = mSprites[Random.Range(0, mSprites.Length)];
        // Random.Range with ints excludes the maximum, so 0 to 3 covers all four WallType values.
        mWallType = (WallType)Random.Range(0, 4);
        // Turns a random 0 or 1 into -1 or +1 for the spin direction.
        mRotateDirection = Random.Range(0, 2) * 2 - 1;
        mRotateSpeed = Random.Range(1.0f, 5.0f);
        mTranslateRange = Random.Range(0.1f, 1.0f);
        mTranslateSpeed = Random.Range(1.0f, 5.0f);
        mTime = 0;
        transform.Rotate(Vector3.forward * Random.Range(0f, 360f));
        mPos = transform.position;
    }

    // FixedUpdate is called once per physics step
    void FixedUpdate()
    {
        mTime += Time.fixedDeltaTime;
        // The position is reset so each step's offset is worked out fresh instead of piling up.
        // Static and Rotate leave the offset at zero.
        transform.position = Vector3.zero;
        switch (mWallType)
        {
            case WallType.Rotate:
                transform.Rotate(Vector3.forward * mRotateSpeed * mRotateDirection);
                break;
            case WallType.TranslateX:
                transform.position = Vector3.right * Mathf.Sin(mTime * mTranslateSpeed) * mTranslateRange;
                break;
            case WallType.TranslateY:
                transform.position = Vector3.up * Mathf.Sin(mTime * mTranslateSpeed) * mTranslateRange;
                break;
        }

        mLifeTime--;
        // The base point moves mMoveSpeed units per physics step against mMoveDirection. With
        // direction 1 and speed 0.1, it goes 0.1 units left each step.
        mPos.x -= mMoveSpeed * mMoveDirection;
        transform.position = transform.position + mPos;
    }
}
