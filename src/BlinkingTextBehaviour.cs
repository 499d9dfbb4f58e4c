using UnityEngine;
using UnityEngine.UI;

public class BlinkingTextBehaviour : MonoBehaviour {

    Text mText;
    string mTextString = string.Empty;

    // Use this for initialization
    void Start () {
        mText = GetComponent<Text>();
        mTextString = mText.text;
    }
	
	// Update is called once per frame
	void Update () {
		// Time.fixedTime modulo 2 splits each two-second cycle: text hidden during the second
		// half, shown during the first.
		if(Time.fixedTime % 2.0f > 1.0f) {
            mText.text = string.Empty;
        } else {
            mText.text = mTextString;
        }
	}
}
