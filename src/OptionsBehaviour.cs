/*
 * Binds one options widget to its stored preference, chosen by the GameObject's name. Start writes
 * a default for a missing key and then loads the value into the slider or toggle. The public
 * handlers write changes back to PlayerPrefs. VsObstacleOn is the key ObstacleActiveBoxBehaviour
 * reads in versus mode.
 */
using UnityEngine;
using UnityEngine.UI;

public class OptionsBehaviour : MonoBehaviour
{
    public Slider mSlider;
    Toggle mToggle;
    private bool mToggleStatus = false;
    // Start is called before the first frame update
    void Start()
    {
        // Overwrites any slider assigned in the inspector with this object's own Slider, which the
        // volume handlers read later; it is null when there is none.
        mSlider = GetComponent<Slider>();
        if(mSlider != null) {
            if(mSlider.name == "MusicVolumeSlider") {
                // Defaults are 0.5 for both volumes, 0 for both mutes, 1 for stamina and 0 for
                // versus obstacles.
                if(!PlayerPrefs.HasKey("MusicVolume")) {
                    PlayerPrefs.SetFloat("MusicVolume", 0.5f);
                }
                mSlider.value = PlayerPrefs.GetFloat("MusicVolume", 0.5f);
            }

            if(mSlider.name == "SoundVolumeSlider") {
                if(!PlayerPrefs.HasKey("SoundVolume")) {
                    PlayerPrefs.SetFloat("SoundVolume", 0.5f);
                }
                mSlider.value = PlayerPrefs.GetFloat("SoundVolume", 0.5f);
            }
        }

        mToggle = GetComponent<Toggle>();
        if(mToggle != null) {
            // Each toggle branch matches one name, so a toggle named otherwise reads and writes no
            // preference.
            if(mToggle.name == "MuteSoundToggle") {
                if (!PlayerPrefs.HasKey("MuteSound")) {
                    PlayerPrefs.SetInt("MuteSound", 0);
                }
                mToggleStatus = PlayerPrefs.GetInt("MuteSound", 0) == 1;
                // A stored 1 switches the toggle on; a stored 0 leaves isOn as it was authored in
                // the scene.
                if(mToggleStatus) {
                    mToggle.isOn = mToggleStatus;
                    PlayerPrefs.SetInt("MuteSound", 1);
                    mToggleStatus = true;
                }
            }

            if(mToggle.name == "MuteMusicToggle") {
                if (!PlayerPrefs.HasKey("MuteMusic")) {
                    PlayerPrefs.SetInt("MuteMusic", 0);
                }
                mToggleStatus = PlayerPrefs.GetInt("MuteMusic", 0) == 1;
                if(mToggleStatus) {
                    mToggle.isOn = mToggleStatus;
                    PlayerPrefs.SetInt("MuteMusic", 1);
                    mToggleStatus = true;
                }
            }

            if(mToggle.name == "StaminaToggle") {
                if(!PlayerPrefs.HasKey("StaminaOn")) {
                    PlayerPrefs.SetInt("StaminaOn", 1);
                }
                mToggleStatus = PlayerPrefs.GetInt("StaminaOn", 1) == 1;
                if(mToggleStatus) {
                    mToggle.isOn = mToggleStatus;
                    PlayerPrefs.SetInt("StaminaOn", 1);
                    mToggleStatus = true;
                }
            }

            if(mToggle.name == "VsObstaclesToggle") {
                if(!PlayerPrefs.HasKey("VsObstacleOn")) {
                    PlayerPrefs.SetInt("VsObstacleOn", 0);
                }
                mToggleStatus = PlayerPrefs.GetInt("VsObstacleOn", 0) == 1;
                if(mToggleStatus) {
                    mToggle.isOn = mToggleStatus;
                    PlayerPrefs.SetInt("VsObstacleOn", 1);
                    mToggleStatus = true;
                }
            }
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Ignores the toggle argument and flips the stored flag instead: a stored 1 becomes 0, and 0
    /// or a missing key becomes 1. The other three toggle handlers follow the same pattern for
    /// their own keys.
    /// </summary>
    public void MuteSound(bool toggle) {
        Debug.Log("Sound");
        Debug.Log(mToggle.name);
        Debug.Log(PlayerPrefs.GetInt("MuteSound", 0));
        // Funzt  seltsamerweise nur falsch rum
        mToggleStatus = (PlayerPrefs.GetInt("MuteSound", 0) == 1) ? false : true;
        PlayerPrefs.SetInt("MuteSound", (mToggleStatus) ? 1 : 0);
    }

    public void MuteMusic(bool toggle) {
        Debug.Log("Music");
        Debug.Log(mToggle.name);
        Debug.Log(PlayerPrefs.GetInt("MuteMusic", 0));
        // Funzt  seltsamerweise nur falsch rum
        mToggleStatus = (PlayerPrefs.GetInt("MuteMusic", 0) == 1) ? false : true;
        PlayerPrefs.SetInt("MuteMusic", (mToggleStatus) ? 1 : 0);
    }

    public void VsObstacleOn(bool toggle) {
        Debug.Log("Obstacle");
        Debug.Log(mToggle.name);
        Debug.Log(PlayerPrefs.GetInt("VsObstacleOn", 0));
        // Funzt  seltsamerweise nur falsch rum
        mToggleStatus = (PlayerPrefs.GetInt("VsObstacleOn", 0) == 1) ? false : true;
        PlayerPrefs.SetInt("VsObstacleOn", (mToggleStatus) ? 1 : 0);
    }

    public void StaminaOn(bool toggle) {
        Debug.Log("Stamina");
        Debug.Log(mToggle.name);
        // A missing key reads as 0 here, unlike Start's default of 1, so a first call before any
        // value has been stored writes 1.
        Debug.Log(PlayerPrefs.GetInt("StaminaOn", 0));
        // Funzt  seltsamerweise nur falsch rum
        mToggleStatus = (PlayerPrefs.GetInt("StaminaOn", 0) == 1) ? false : true;
        PlayerPrefs.SetInt("StaminaOn", (mToggleStatus) ? 1 : 0);
    }

    /// <summary>
    /// The volume argument is unused; the value comes from mSlider, so this needs the Slider that
    /// Start found on the same object.
    /// </summary>
    public void MusicVolume(float volume) {
        PlayerPrefs.SetFloat("MusicVolume", mSlider.value);
    }

    public void SoundVolume(float volume) {
        PlayerPrefs.SetFloat("SoundVolume", mSlider.value);
    }
}
