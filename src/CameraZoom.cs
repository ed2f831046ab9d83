/*
 * Plays the object's AudioSource once as the ship passes within 15 units behind it. Awake disables
 * about 35% of instances. Update arms a trigger on entering that window and schedules playDaSound
 * after a random delay of up to 1.4 s, then rearms once the ship leaves. Static counters shared by
 * all instances throttle playback: plays must be at least 0.18 s apart, at most 3 may play per
 * batch, and a gap of over 1.2 s starts a new batch.
 */
using UnityEngine;

public class CameraZoom : MonoBehaviour {
    public const float triggerDistance = 15.0f;
    public const int maxPlaysPerBatch = 3;
    public const float minDelayBetweenBatches = 1.2f;
    public const float minDelayBetweenPlays = 0.18f;
    public const float maxRandomDelay = 1.4f;
    public const float probability = 0.65f;
    
    /// <summary>
    /// Static, so the count and timestamp are shared by every instance.
    /// </summary>
    private static int audioPlayedCount;
    private static float lastTimePlayed;
    
    private bool triggered;
    private float basePitch;

    void Awake()
    {
        basePitch = audio.pitch;
        // When disabled, the object no longer runs Update, so it never plays.
        if(Random.Range(0.0f, 1.0f) >= probability) { enabled = false; }
    }

	// Update is called once per frame
	void Update () {
        // A positive diff means the object is ahead of the ship along z.
        float diff = transform.position.z - ShipController.instance.zDistance;
        bool distCond = diff > 0 && diff < triggerDistance;
        // triggered stays set until the ship leaves the window, giving one scheduled play per
        // pass.
        if(triggered)
        {
            if(distCond)
            {
                return;
            }
            triggered = false;
        }
        
        if(!distCond)
        {
            return;
        }

        triggered = true;
        Invoke("playDaSound", Random.Range(0.0f, maxRandomDelay));
	}

    void playDaSound()
    {
        float timeOffset = Time.time - lastTimePlayed;
        // A call that comes too soon is dropped without being counted.
        if (timeOffset < minDelayBetweenPlays) { return; }
        // Example: plays at 0, 0.2 and 0.4 fill a batch, so a call at 0.6 is dropped; a call at
        // 2.0 sees a gap of 1.6 and resets the count.
        if(timeOffset > minDelayBetweenBatches)
        {
            audioPlayedCount = 0;
        }
        if (audioPlayedCount >= maxPlaysPerBatch) { return; }
        ++audioPlayedCount;
        lastTimePlayed = Time.time;
        // Each play varies the pitch around the value the object started with.
        audio.pitch = basePitch * Random.Range(0.95f, 1.05f);
        audio.Play();
    }
}
