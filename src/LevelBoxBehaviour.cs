/*
 * Ends a rally when the play ball leaves this trigger box. In versus mode it scores the point from
 * the ball's x position, blocks blanket input, restarts the obstacle clock and, through
 * RespawnBall, spawns a new ball and unblocks input three seconds later; in any other mode it
 * returns to scene 0.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelBoxBehaviour : MonoBehaviour {
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    /// <summary>
    /// Runs as a coroutine started by OnTriggerExit2D; the three-second wait is the pause between
    /// points, and input stays blocked until the new ball exists.
    /// </summary>
    IEnumerator RespawnBall() {
        Debug.Log("RespawnBall function called");
        yield return new WaitForSeconds(3);
        SpawnBallBehavior ballBeh = FindObjectOfType<SpawnBallBehavior>();
        ballBeh.SpawnBall();
        GameObject blanket = GameObject.Find("Blanket");
        WaveInputControllerBehaviour input = blanket.GetComponent<WaveInputControllerBehaviour>();
        input.mInputBlocked = false;
    }

    public void OnTriggerExit2D(Collider2D collision) {
        PlayBallBehavior playBallBehavior = collision.gameObject.GetComponent<PlayBallBehavior>();
        if (playBallBehavior == null) {
            return;
        }

        // With no obstacle box in the scene the exit is ignored and the ball is not destroyed.
        ObstacleActiveBoxBehaviour obstacleActiveBox = FindObjectOfType<ObstacleActiveBoxBehaviour>();
        if (obstacleActiveBox != null) {
            if (obstacleActiveBox.mObstacleSpawnType == ObstacleSpawnType.Versus) {
                float xPosition = collision.gameObject.transform.position.x;
                Destroy(collision.gameObject);
                SpawnBallBehavior spawner = FindObjectOfType<SpawnBallBehavior>();
                MatchMaker matchMaker = FindObjectOfType<MatchMaker>();
                if (spawner != null && matchMaker != null) {
                    // A ball leaving at x below zero scores for A: x = -3 gives WinMatch(1, 0).
                    if (xPosition < 0.0f) {
                        matchMaker.WinMatch(1, 0);
                    }
                    else {
                        matchMaker.WinMatch(0, 1);
                    }
                    GameObject blanket = GameObject.Find("Blanket");
                    WaveInputControllerBehaviour input = blanket.GetComponent<WaveInputControllerBehaviour>();
                    input.mInputBlocked = true;
                    StartCoroutine(RespawnBall());
                }
                // Runs even when the spawner or match maker is missing, so obstacle spawning
                // restarts its clock after every versus point.
                obstacleActiveBox.Reset();
            }
            else {
                SceneManager.LoadScene(0);
            }
        }
    }
}
