/*
 * Poses a player figure: moves its hand to a world position and turns its head toward a target.
 */
using UnityEngine;

public class PlayerAnimationBehaviour : MonoBehaviour
{
    public GameObject mHand = null;
    public GameObject mHead = null;
    public float mAngleDifference = 0.0f;
    public float mAngleMultiplicator = 1.0f;

    internal void SetHandPos(Vector3 position) {
        mHand.transform.position = position;
    }

    internal void SetLookAtPos(Vector3 position) {
        Vector3 diff = position - mHead.transform.position;
        // The angle is measured from straight up, positive toward +x: a target directly right
        // gives 90, which is then scaled and offset.
        float angle = Mathf.Atan2(diff.x, diff.y) * Mathf.Rad2Deg * mAngleMultiplicator + mAngleDifference;
        mHead.transform.localRotation = Quaternion.Euler(0.0f, 0.0f, angle);
    }
}
