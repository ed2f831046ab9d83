/*
 * Draws the pause menu: sound and music toggles, then Continue, Restart and Level selection, which
 * hand off to GameplayManager. The mute flags start from the SoundSettings and MusicSettings
 * PlayerPrefs and afterwards change only when a toggle here is clicked, each click also calling
 * the matching SoundManager method. While all sound is muted, the music button uses the black-text
 * style and does nothing.
 */
using UnityEngine;

using System.Xml.Serialization;

public class GUIPause : MonoBehaviour
{
		public GUISkin mySkin;
		
		private GUIStyle buttonFont;
		private GUIStyle statsFont;
		private GUIStyle buttonDisabled;
		
		private bool muteAll = false;
		private bool muteMusic = false;
		
		// Use this for initialization
		void Start ()
		{
				buttonFont = new GUIStyle (mySkin.button);
				buttonFont.fontSize = Screen.height / 15;
				
				statsFont = new GUIStyle (mySkin.button);
				statsFont.fontSize = Screen.height / 36;
				
				buttonDisabled = new GUIStyle (buttonFont);
				buttonDisabled.normal.textColor = Color.black;
				buttonDisabled.hover.textColor = Color.black;
				buttonDisabled.active.textColor = Color.black;
				
				
				// PlayerPrefs.GetInt returns 0 for a missing key, so with no saved setting both
				// flags start muted.
				if (PlayerPrefs.GetInt ("SoundSettings") == 0) {
						muteAll = true;
				} else {
						muteAll = false;
				}
				if (PlayerPrefs.GetInt ("MusicSettings") == 0) {
						muteMusic = true;
				} else {
						muteMusic = false;	
				}
		}
		
		// Update is called once per frame
		void Update ()
		{
				buttonFont.fontSize = Screen.height / 15;
				statsFont.fontSize = Screen.height / 36;
		}

		void OnGUI ()
		{
				// bh is half of bw; e.g. 720 high gives bw 240 and bh 120, so the two toggles,
				// each bw wide, span 480 centered.
				float bw = Screen.height / 3;
				float bh = bw / 2;

				GUI.Box (new Rect (Screen.width / 2 - bw, Screen.height / 15, 2 * bw, bw / 2), "Pause", buttonFont);
				// The toggle row sits three button heights above the three-quarter mark, over
				// Continue, Restart and Level selection at two, one and zero heights.
				if (!muteAll) {
						if (GUI.Button (new Rect (Screen.width / 2 - bw, 3 * Screen.height / 4 - 3 * bh, bw, bh), "mute", buttonFont)) {
								SoundManager.instance.muteAll ();
								muteAll = true;
						}
						if (!muteMusic) {
								if (GUI.Button (new Rect (Screen.width / 2, 3 * Screen.height / 4 - 3 * bh, bw, bh), "msc off", buttonFont)) {
										SoundManager.instance.muteMusic ();
										muteMusic = true;
								}
						} else {
								if (GUI.Button (new Rect (Screen.width / 2, 3 * Screen.height / 4 - 3 * bh, bw, bh), "msc on", buttonFont)) {
										SoundManager.instance.unmuteMusic ();
										muteMusic = false;
								}
						}
				} else {
						if (GUI.Button (new Rect (Screen.width / 2 - bw, 3 * Screen.height / 4 - 3 * bh, bw, bh), "unmute", buttonFont)) {
								SoundManager.instance.unmuteAll ();
								muteAll = false;
						}
						if (!muteMusic) {
								if (GUI.Button (new Rect (Screen.width / 2, 3 * Screen.height / 4 - 3 * bh, bw, bh), "msc off", buttonDisabled)) {
	
								}
						} else {
								if (GUI.Button (new Rect (Screen.width / 2, 3 * Screen.height / 4 - 3 * bh, bw, bh), "msc on", buttonDisabled)) {
										
								}						
						}
				}
				if (GUI.Button (new Rect (Screen.width / 2 - bw, 3 * Screen.height / 4 - 2 * bh, 2 * bw, bh), "Continue", buttonFont)) {
						GameplayManager.instance.levelContinue ();
				}
				if (GUI.Button (new Rect (Screen.width / 2 - bw, 3 * Screen.height / 4 - bh, 2 * bw, bh), "Restart", buttonFont)) {
						GameplayManager.instance.levelRestart ();
				}
				if (GUI.Button (new Rect (Screen.width / 2 - bw, 3 * Screen.height / 4, 2 * bw, bh), "Level selection", buttonFont)) {
						GameplayManager.instance.levelSelection ();
				}
		}
}
