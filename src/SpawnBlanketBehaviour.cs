using UnityEngine;

[RequireComponent(typeof(WaveQueueBehaviour))]
public class SpawnBlanketBehaviour : MonoBehaviour {

    // components of the blanket, the collider and the line renderer, to be potentially adjusted live
    private PolygonCollider2D mPolyCollider = null;
    private LineRenderer mLineRenderer = null;

    // vars related to the lineRenderer
    private Vector3[] mRendererPoints;

    // vars related to the collider
    private float mWidth_half = 0.0f;
    private Vector2[] mColliderPoints;

    // visible parameters of the blanket which can/should be adjusted
    public int mNumElements = 200;
    public float mWidth = 10.0f;
    public float mHeight = 0.5f;
    public float mSpeed = 1.0f;
    public Material mMaterial;

    // a shortcut to be able to retrieve info to adjust the waveform visuals
    public float[] mYCoords;
    private WaveQueueBehaviour mWaveQueueBehaviour;

    public void Awake() {
        // mWidth is read in Awake, so later changes to it do not update the half width.
        mWidth_half = mWidth * 0.5f;

        // create two components one collider to collide with the ball
        // and another line renderer to draw the blanket
        mPolyCollider = gameObject.AddComponent<PolygonCollider2D>();
        mLineRenderer = gameObject.AddComponent<LineRenderer>();
        mWaveQueueBehaviour = gameObject.GetComponent<WaveQueueBehaviour>();

        // Initialize and setup the line renderer
        mLineRenderer.numPositions = mNumElements;
        mLineRenderer.startWidth = mLineRenderer.endWidth = 0.1f;
        mLineRenderer.endColor = mLineRenderer.startColor = new Color(0.8f, 0.6f, 0.27f);
        // This default material is replaced when mMaterial is assigned.
        mLineRenderer.material = new Material(Shader.Find("Unlit/Color"));
        mLineRenderer.material.color = new Color(0.8f, 0.6f, 0.27f);
        if (mMaterial != null) {
            mLineRenderer.material = mMaterial;
        }
        // Initialize and setup the poly collider
        mColliderPoints = new Vector2[mNumElements + 1];
        mRendererPoints = new Vector3[mNumElements];
        // at the end of the array is a point on the far down. This is done for the poly collider.
        // if the ball should fall through it's easier to drag the last point down, rather
        // than recalculating all runtime faces.
        mColliderPoints[mColliderPoints.Length - 1] = new Vector2(0.0f, -100.0f);

        mYCoords = new float[mNumElements];

        adjustPointsToCollider();
    }

    void adjustPointsToCollider() {
        for (int i = 0; i < mNumElements; i++) {
            // x runs from -mWidth/2 up to just under +mWidth/2, for example 200 points over 10
            // give a 0.05 step.
            float xCoord = (float)i / mNumElements * mWidth - mWidth_half;

            float yCoord = mYCoords[i] * mHeight;
            mColliderPoints[i] = Vector2.up * yCoord + Vector2.right * xCoord;
            // Renderer points are in world space, while collider points are local to the object.
            mRendererPoints[i].x = xCoord + transform.position.x;
            mRendererPoints[i].y = yCoord + transform.position.y;
        }


        mPolyCollider.points = mColliderPoints;
        mLineRenderer.SetPositions(mRendererPoints);
    }

    private void FixedUpdate() {
        // The returned array must have at least mNumElements entries, or the loop indexes out of
        // range.
        mYCoords = mWaveQueueBehaviour.GetSummedHeightValueArray();
        adjustPointsToCollider();
    }
}
