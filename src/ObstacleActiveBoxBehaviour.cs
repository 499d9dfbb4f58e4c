/*
 * Spawns obstacles over time, choosing randomly between walls and fake balls, and destroys them
 * when they leave this trigger box. FixedUpdate compares the live obstacle count with a ceiling
 * that grows with elapsed time. SpawnWall and SpawnFakeBall place new obstacles through spawner
 * components, and Reset restarts the clock.
 */
using UnityEngine;

public class ObstacleActiveBoxBehaviour : MonoBehaviour {
    public ObstacleSpawnType mObstacleSpawnType = ObstacleSpawnType.Challenge;
    int mObstacleCount = 0;
    int mObstacleMaxCount = 0;
    float mTime = 0.0f;
    public float mObstaclesPerSecond = 0.1f;

    // Use this for initialization
    void Start() {
        mObstacleCount = 0;
        mObstacleMaxCount = 0;
        mTime = 0.0f;
        // Only versus mode reads the stored preference; a missing key is written as off, and any
        // nonzero value keeps the inspector rate.
        if(mObstacleSpawnType == ObstacleSpawnType.Versus) {
            if(PlayerPrefs.HasKey("VsObstacleOn")) {
                if(PlayerPrefs.GetInt("VsObstacleOn") == 0) {
                    // No Obstacles wanted
                    mObstaclesPerSecond = 0.0f;
                }
            } else {
                // Obstacle setting is not there, set it off
                PlayerPrefs.SetInt("VsObstacleOn", 0);
                mObstaclesPerSecond = 0.0f;
            }
        }
    }

    void FixedUpdate() {
        mTime += Time.fixedDeltaTime;
        // The ceiling is floor(time × rate): at 0.1 per second it reaches 1 after 10 s and 2 after
        // 20 s. At most one obstacle spawns per step, and a destroyed one is replaced on the next
        // step while the ceiling still exceeds the count.
        mObstacleMaxCount = Mathf.FloorToInt(mTime * mObstaclesPerSecond);
        if(mObstacleCount < mObstacleMaxCount) {
            // The integer range gives 0 to 9, so walls and fake balls are equally likely.
            int rand = UnityEngine.Random.Range(0, 10);
            if(rand < 5) {
                SpawnWall();
            } else {
                SpawnFakeBall();
            }
            mObstacleCount++;
        }
    }

    public void OnTriggerExit2D(Collider2D collision) {
        WallBehaviour wall = collision.gameObject.GetComponent<WallBehaviour>();
        if(wall != null) {
            Destroy(collision.gameObject);
            mObstacleCount--;
        }

        FakeBallBehaviour fakeBall = collision.gameObject.GetComponent<FakeBallBehaviour>();
        if (fakeBall != null) {
            Destroy(collision.gameObject);
            mObstacleCount--;
        }
    }

    public void SpawnWall() {
        SpawnWallBehaviour spawner = FindObjectOfType<SpawnWallBehaviour>();
        Vector3 pos = transform.position;
        BoxCollider2D bc = GetComponent<BoxCollider2D>();
        int dir = 1;
        if(mObstacleSpawnType == ObstacleSpawnType.Challenge) {
            // Challenge mode sets x to 90% of half the box width, on the right, moving in
            // direction 1.
            pos.x += 0.9f * bc.size.x / 2 - pos.x;
        } else {
            // Versus mode picks direction -1 or 1 and mirrors the position: width 20 at x 0 gives
            // x 9 or -9.
            dir = UnityEngine.Random.Range(0, 2) * 2 - 1;
            pos.x += dir * (0.9f * bc.size.x / 2 - pos.x);
        }
        spawner.SpawnWall(pos, dir);
    }

    public void SpawnFakeBall() {
        SpawnFakeBallBehaviour spawner = FindObjectOfType<SpawnFakeBallBehaviour>();
        Vector3 pos = transform.position;
        int dir = 1;
        pos.y +=3;
        spawner.SpawnFakeBall(pos, dir);
    }

    /// <summary>
    /// The count is kept, so spawning pauses until the ceiling passes the obstacles still alive:
    /// with two alive at 0.1 per second, the next spawn comes after 30 s.
    /// </summary>
    internal void Reset() {
        mTime = 0.0f;
        mObstacleMaxCount = 0;
    }
}
