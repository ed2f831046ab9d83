/*
 * Draws the fail screen: the current stats from GameplayManager and buttons that reload the scene
 * or open level selection. Update rescales the fonts from screen height, so Start must create the
 * styles first.
 */
using UnityEngine;

using System.Xml.Serialization;

public class GUIFail : MonoBehaviour
{
		public GUISkin mySkin;

		private GUIStyle buttonFont;
		private GUIStyle statsFont;
		
		// Use this for initialization
		void Start ()
		{
				buttonFont = new GUIStyle (mySkin.button);
				buttonFont.fontSize = Screen.height / 15;
				
				statsFont = new GUIStyle (mySkin.button);
				statsFont.fontSize = Screen.height / 36;
		}
	
		// Update is called once per frame
		void Update ()
		{
				buttonFont.fontSize = Screen.height / 15;
				statsFont.fontSize = Screen.height / 36;
		}

		void OnGUI ()
		{
				// Screen.height / 3 is integer division; e.g. 1080 high gives bw 360, a 720-wide
				// box centered on screen.
				float bw = Screen.height / 3;
				GUI.Box (new Rect (Screen.width / 2 - bw, Screen.height / 15, 2 * bw, 3 * bw / 2), "");
				GUI.Label (new Rect (Screen.width / 2 - bw, Screen.height / 15, 2 * bw, 3 * bw / 2), "Fail...\n\n" + GameplayManager.instance.currentStats.getGUIString (), statsFont);
				if (GUI.Button (new Rect (Screen.width / 2 - bw, 3 * Screen.height / 4 - bw / 2, 2 * bw, bw / 2), "Restart", buttonFont)) {
						Application.LoadLevel ("scene");
				}
				if (GUI.Button (new Rect (Screen.width / 2 - bw, 3 * Screen.height / 4, 2 * bw, bw / 2), "Level selection", buttonFont)) {
						Application.LoadLevel ("level_selection");
				}
		}

}
