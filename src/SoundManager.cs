/*
 * Stores the sound and music on/off choices in PlayerPrefs and applies them. Only one instance may
 * exist: a second Awake throws, and OnDestroy clears the static reference. Start writes "on" for
 * any missing key, then applies both settings. Sound is applied through the global AudioListener
 * volume and music through MusicSingleton's mute. Each mute or unmute method changes the audio and
 * writes the preference together, so the switch methods toggle by reading the stored value.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour
{
    /// <summary>
    /// The integer values stored are the enum values: mute is 0 and on is 1.
    /// </summary>
    public enum SoundSettings { mute, on };
    public enum MusicSettings { mute, on };

    public static SoundManager instance { get; private set; }

    void Awake()
    {
        if (instance != null)
        {
            throw new SingletonAlreadyInstantiatedException();
        }
        instance = this;
    }

    /// <summary>
    /// The reference is cleared only when it still points to this object.
    /// </summary>
    void OnDestroy() { if (instance == this) instance = null; }

    // Use this for initialization
    void Start()
    {
        // The defaults must be written before applying, because GetInt returns 0 for a missing key
        // and 0 equals mute.
        if (!PlayerPrefs.HasKey("SoundSettings")) { PlayerPrefs.SetInt("SoundSettings", (int)SoundSettings.on); }
        if (!PlayerPrefs.HasKey("MusicSettings")) { PlayerPrefs.SetInt("MusicSettings", (int)MusicSettings.on); }
        setSound();
        setMusic();
    }

    // Update is called once per frame
    void Update()
    {

    }

    public bool soundEnabled()
    {
        // Any stored value other than 0 or 1 counts as off and logs a warning.
        if (PlayerPrefs.GetInt("SoundSettings") == (int)SoundSettings.mute)
        {
            return false;
        }
        else if (PlayerPrefs.GetInt("SoundSettings") == (int)SoundSettings.on)
        {
            return true;
        }
        else
        {
            Debug.LogWarning("Check sound settings");
            return false;
        }
    }

    public bool musicEnabled()
    {
        if (PlayerPrefs.GetInt("MusicSettings") == (int)MusicSettings.mute)
        {
            return false;
        }
        else if (PlayerPrefs.GetInt("MusicSettings") == (int)MusicSettings.on)
        {
            return true;
        }
        else
        {
            Debug.LogWarning("Check sound settings");
            return false;
        }
    }

    /// <summary>
    /// Applies the stored choice without changing it; an unexpected value leaves the volume
    /// untouched.
    /// </summary>
    private void setSound()
    {
        if (PlayerPrefs.GetInt("SoundSettings") == (int)SoundSettings.mute)
        {
            muteAll();
        }
        else if (PlayerPrefs.GetInt("SoundSettings") == (int)SoundSettings.on)
        {
            unmuteAll();
        }
        else
        {
            Debug.LogWarning("Check sound settings");
        }
    }
    private void setMusic()
    {
        if (PlayerPrefs.GetInt("MusicSettings") == (int)MusicSettings.mute)
        {
            muteMusic();
        }
        else if (PlayerPrefs.GetInt("MusicSettings") == (int)MusicSettings.on)
        {
            unmuteMusic();
        }
        else
        {
            Debug.LogWarning("Check music settings");
        }
    }

    public void switchSound()
    {
        // Toggles based on the stored preference, not on the current AudioListener.volume.
        if (PlayerPrefs.GetInt("SoundSettings") == (int)SoundSettings.mute)
        {
            unmuteAll();
        }
        else if (PlayerPrefs.GetInt("SoundSettings") == (int)SoundSettings.on)
        {
            muteAll();
        }
        else
        {
            Debug.LogWarning("Check sound settings");
        }
    }

    public void switchMusic()
    {
        if (PlayerPrefs.GetInt("MusicSettings") == (int)MusicSettings.mute)
        {
            unmuteMusic();
        }
        else if (PlayerPrefs.GetInt("MusicSettings") == (int)MusicSettings.on)
        {
            muteMusic();
        }
        else
        {
            Debug.LogWarning("Check music settings");
        }
    }

    public void muteAll()
    {
        // AudioListener.volume is global, so 0 silences all audio, music included.
        AudioListener.volume = 0;
        PlayerPrefs.SetInt("SoundSettings", (int)SoundSettings.mute);
    }
    public void unmuteAll()
    {
        AudioListener.volume = 1;
        PlayerPrefs.SetInt("SoundSettings", (int)SoundSettings.on);
    }
    public void muteMusic()
    {
        // Requires that a MusicSingleton has already awoken and set Instance.
        MusicSingleton.Instance.mute();
        PlayerPrefs.SetInt("MusicSettings", (int)MusicSettings.mute);
    }
    public void unmuteMusic()
    {
        MusicSingleton.Instance.unmute();
        PlayerPrefs.SetInt("MusicSettings", (int)MusicSettings.on);
    }
}
