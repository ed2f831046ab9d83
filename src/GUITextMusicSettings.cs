/*
 * Music shows Off whenever sound is off, even if music itself is enabled.
 */
using UnityEngine;

public class GUITextMusicSettings : MonoBehaviour
{

		void Update ()
		{
				bool sound = SoundManager.instance.soundEnabled ();
				bool music = SoundManager.instance.musicEnabled ();
				GetComponent<UnityEngine.UI.Text>().text = "Sound:\t" + (sound ? "On" : "Off") + "\nMusic:\t" + (sound && music ? "On" : "Off");
		}

}
