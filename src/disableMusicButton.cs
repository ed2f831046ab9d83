/*
 * Keeps the music button interactable only while sound is enabled. If ButtonMusic is not found in
 * Start, the lookup is retried once, 0.1 s later, in delayedStart. switchMusicButton flips the
 * flag.
 */
using UnityEngine;

public class disableMusicButton : MonoBehaviour
{
		GameObject buttonMusic;

		void Start ()
		{
				buttonMusic = GameObject.Find ("ButtonMusic");
				if (buttonMusic == null) {
						Invoke ("delayedStart", 0.1f);
						return;
				}
				if (SoundManager.instance.soundEnabled ()) {
						buttonMusic.GetComponent<UnityEngine.UI.Button> ().interactable = true;
				} else {
						buttonMusic.GetComponent<UnityEngine.UI.Button> ().interactable = false;
				}
		}

		void Update ()
		{
		}

		void delayedStart ()
		{
				// This retry has no null check and no further retry.
				buttonMusic = GameObject.Find ("ButtonMusic");
				if (SoundManager.instance.soundEnabled ()) {
						buttonMusic.GetComponent<UnityEngine.UI.Button> ().interactable = true;
				} else {
						buttonMusic.GetComponent<UnityEngine.UI.Button> ().interactable = false;
				}
		}

		public void switchMusicButton ()
		{
				// Inverts the current flag without consulting SoundManager.
				buttonMusic.GetComponent<UnityEngine.UI.Button> ().interactable = !buttonMusic.GetComponent<UnityEngine.UI.Button> ().interactable;
		}
}
