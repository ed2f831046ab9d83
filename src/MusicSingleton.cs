/*
 * Keeps a single music player alive across scene loads. The first instance registers itself,
 * optionally plays, and survives loads. A later instance passes its clip and volume to the
 * existing one only when the clip differs, restarting playback if playOnStart is set, then
 * destroys itself. Update replays the track after it ends, but only once Block.startedCounter has
 * reached the selected level's blockCount.
 */
using UnityEngine;

public class MusicSingleton : MonoBehaviour
{
    private static MusicSingleton instance;

    public static MusicSingleton Instance
    {
        get
        {
            return instance;
        }
    }

    public bool playOnStart = true;

    // Use this for initialization
    void Awake()
    {
        if (instance != null && instance != this)
        {
            // If the clip is the same, current playback continues without interruption.
            if(instance.audio.clip != audio.clip)
            {
                instance.audio.clip = audio.clip;
                instance.audio.volume = audio.volume;
                if (playOnStart)
                {
                    instance.audio.Play();
                }
            }
            Destroy(gameObject);
        }
        else
        {
            instance = this;
            if (playOnStart)
            {
                audio.Play();
            }
            DontDestroyOnLoad(transform.gameObject);
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Until the block count is reached, a finished track stays silent.
        if (!audio.isPlaying) 
		{
			if(Block.startedCounter >= LevelManager.getSelectedLevel().blockCount)
			{
				audio.Play();
			}
		}
    }

    public void mute()
    {
        GetComponent<AudioSource>().mute = true;
    }

    public void unmute()
    {
        GetComponent<AudioSource>().mute = false;
    }
}
