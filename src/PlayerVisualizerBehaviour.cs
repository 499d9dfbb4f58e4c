using UnityEngine;

public class PlayerVisualizerBehaviour : MonoBehaviour {
    public PlayerAnimationBehaviour mPlayerAAnimation;
    public PlayerAnimationBehaviour mPlayerBAnimation;
    PlayBallBehavior mBall;
    SpawnBlanketBehaviour mBlanket;

    // hints to blanket
    private float mWidth = 10.0f;

    // Use this for initialization
    void Start() {
        mBlanket = FindObjectOfType<SpawnBlanketBehaviour>();

        // Hands sit at the blanket's edges, so half its width is used; players stand one unit
        // further out.
        mWidth = mBlanket.mWidth * 0.5f;
        transform.position = mBlanket.transform.position - Vector3.up * 2.0f;

        mPlayerAAnimation.transform.localPosition = (mWidth + 1.0f) * Vector3.right;
        mPlayerBAnimation.transform.localPosition = -(mWidth + 1.0f) * Vector3.right;
    }
	
	// Update is called once per frame
	void Update () {
        // Player A holds the last blanket point on the right and player B the first on the left,
        // each scaled by the blanket height and placed from the blanket's position.
        Vector3 posHandA = mBlanket.transform.position + new Vector3(mWidth, mBlanket.mYCoords[mBlanket.mNumElements - 1] * mBlanket.mHeight, 0.0f);
        Vector3 posHandB = mBlanket.transform.position + new Vector3(-mWidth, mBlanket.mYCoords[0] * mBlanket.mHeight, 0.0f);
        mPlayerAAnimation.SetHandPos(posHandA);
        mPlayerBAnimation.SetHandPos(posHandB);
        // The ball may spawn later, so it is looked up until found, and the look-at step is
        // skipped that frame.
        if (mBall == null) {
            mBall = FindObjectOfType<PlayBallBehavior>();
            return;
        }
        mPlayerAAnimation.SetLookAtPos(mBall.transform.position);
        mPlayerBAnimation.SetLookAtPos(mBall.transform.position);
    }
}
