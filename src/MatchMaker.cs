using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MatchMaker : MonoBehaviour
{
    private uint mScoreA = 0;
    private uint mScoreB = 0;

    float mStartTime = 0;

    public Text mScoreAText;
    public Text mScoreBText;
    public Text mTimerText;

    // Start is called before the first frame update
    void Start()
    {
        // Calling WinMatch with zero wins draws the starting scores and starts the rally timer.
        WinMatch(0, 0);
    }

    // FixedUpdate is called once per physics step
    void FixedUpdate()
    {
        // The timer shows whole seconds since the last point, because every WinMatch resets
        // mStartTime.
        mTimerText.text = ((int)(Time.fixedTime - mStartTime)).ToString();
    }

    public void WinMatch(uint winA, uint winB) {
        // Ten points ends the match; the check runs before adding, so a score of 9 plus 1 loads
        // scene 0.
        if(mScoreA + winA >= 10 || mScoreB + winB >= 10) {
            // Player wins, go back to menu
            SceneManager.LoadScene(0);
        }

        mScoreA += winA;
        mScoreB += winB;

        mScoreAText.text = mScoreA.ToString();
        mScoreBText.text = mScoreB.ToString();
        mStartTime = Time.fixedTime;

    }
}
