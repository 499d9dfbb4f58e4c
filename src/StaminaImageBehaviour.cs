/*
 * Fills a UI Image from one player's energy on the wave input controller, with mStaminaOfPlayer
 * choosing the player. The energy values run from 0 to 1, so they map straight onto fillAmount.
 */
using UnityEngine;
using UnityEngine.UI;

public enum StaminaOfPlayer
{
    PlayerA,
    PlayerB
}

public class StaminaImageBehaviour : MonoBehaviour
{
    public StaminaOfPlayer mStaminaOfPlayer;

    private Image mImage;
    private WaveInputControllerBehaviour mInputController;

    // Use this for initialization
    void Start()
    {
        mInputController = FindObjectOfType<WaveInputControllerBehaviour>();
        mImage = GetComponent<Image>();
        if (mInputController == null)
        {
            Debug.Log("No WaveInputControllerBehaviour found");
            // Disabling the component stops Update from running with a null controller before the
            // deferred Destroy takes effect.
            enabled = false;
            Destroy(GetComponent<StaminaImageBehaviour>());
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (mStaminaOfPlayer == StaminaOfPlayer.PlayerA)
        {
            mImage.fillAmount = mInputController.mEnergyPlayerA;
        }
        else
        {
            mImage.fillAmount = mInputController.mEnergyPlayerB;
        }
    }
}
