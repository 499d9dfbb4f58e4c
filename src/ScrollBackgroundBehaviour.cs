/*
 * Scrolls three layered pairs of sprites leftward at different speeds for parallax and loops each
 * pair. Each frame MoveSprites shifts both sprites of a pair. Once the first sprite leaves the
 * camera's view, both jump forward by the gap between them.
 */
using UnityEngine;

public class ScrollBackgroundBehaviour : MonoBehaviour {
    public GameObject mForegroundFirst;
    public GameObject mForegroundSecond;
    public GameObject mMiddlegroundFirst;
    public GameObject mMiddlegroundSecond;
    public GameObject mBackgroundFirst;
    public GameObject mBackgroundSecond;
    private float mSpeed = -1.0f;

    // Start is called before the first frame update
    void Start() {
    }

    // Update is called once per frame
    void Update() {
        MoveSprites(mForegroundFirst, mForegroundSecond, mSpeed);
        // The middleground moves at 0.3 and the background at 0.1 of the foreground's one unit per
        // second.
        MoveSprites(mMiddlegroundFirst, mMiddlegroundSecond, mSpeed * 0.3f);
        MoveSprites(mBackgroundFirst, mBackgroundSecond, mSpeed * 0.1f);
    }

    public void MoveSprites(GameObject firstSprite, GameObject secondSprite, float speed) {
        firstSprite.transform.position += Vector3.right * speed * Time.deltaTime;
        secondSprite.transform.position += Vector3.right * speed * Time.deltaTime;

        if (!IsVisibleFrom(firstSprite)) {
            Debug.Log("Foreground not visible");
            // Adding the gap puts the first sprite where the second was: first at -20 and second
            // at 0 become 0 and 20.
            Vector3 diff = secondSprite.transform.position - firstSprite.transform.position;
            firstSprite.transform.position += diff;
            secondSprite.transform.position += diff;
        }
    }

    public static bool IsVisibleFrom(GameObject sprite) {
        var renderer = sprite.GetComponent<SpriteRenderer>();
        // Uses whichever camera FindObjectOfType returns and tests the renderer's bounding box
        // against that camera's frustum.
        var camera = FindObjectOfType<Camera>();
        var planes = GeometryUtility.CalculateFrustumPlanes(camera);
        return GeometryUtility.TestPlanesAABB(planes, renderer.bounds);
    }
}
