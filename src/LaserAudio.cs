/*
 * While the ship is within distanceToStartPlay along z on either side, plays every AudioSource on
 * this object; outside that range it stops them. The check runs each frame.
 */
using UnityEngine;

public class LaserAudio : MonoBehaviour
{
    public float distanceToStartPlay = 20;
	// Use this for initialization
	void Start ()
    {
	}

    // Update is called once per frame
    void Update()
    {
        Vector3 pos = ShipController.instance.transform.position;
        // The absolute difference makes the range symmetric, so sound continues after the ship
        // passes.
        if (Mathf.Abs(pos.z - transform.position.z) < distanceToStartPlay)
        {
            foreach (AudioSource source in GetComponents<AudioSource>())
            {
                // Only idle sources are started, so sources already playing are not restarted each
                // frame.
                if (!source.isPlaying)
                {
                    source.Play();
                }
            }
            return;
        }
            foreach (AudioSource source in GetComponents<AudioSource>())
            {
                if (source.isPlaying)
                {
                    source.Stop();
                }
            }
    }
}
