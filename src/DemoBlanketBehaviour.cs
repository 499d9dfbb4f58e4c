using UnityEngine;

public class DemoBlanketBehaviour : MonoBehaviour {

    WaveQueueBehaviour mWaveQueue = null;
	// Use this for initialization
	void Start () {
        mWaveQueue = GetComponent<WaveQueueBehaviour>();
	}
	
	// FixedUpdate is called once per physics step, as the blanket reads the waves
	void FixedUpdate () {
        // Both amplitudes stay between 1 and 2, so the demo waves never flatten out.
        float amp1 = 1.0f + (Mathf.Sin(Time.fixedTime) * 0.5f + 0.5f);
        float amp2 = 1.0f + (Mathf.Cos(Time.fixedTime) * 0.5f + 0.5f);
        // Different frequencies per player (4 versus 3) keep the two waves from ever moving in
        // step.
        mWaveQueue.PushHeightValuePlayerA(Mathf.Sin(Time.fixedTime * 4f ) * amp1);
        mWaveQueue.PushHeightValuePlayerB(Mathf.Cos(Time.fixedTime * 3f ) * amp2);
    }
}
