/*
 * Draws the win screen: the current stats from GameplayManager, a row of three star images below
 * them, and one button that loads level selection. Font sizes follow screen height each frame,
 * with the styles built in Start.
 */
using UnityEngine;

using System.Xml.Serialization;

public class GUIWin : MonoBehaviour
{

		public GUISkin mySkin;
		
		public Texture2D noStar;
		public Texture2D star;
		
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
				// bw is a third of screen height and bh half of it; e.g. 720 high gives bw 240 and
				// bh 120.
				float bw = Screen.height / 3;
				float bh = bw / 2;

				GUI.Box (new Rect (Screen.width / 2 - bw, Screen.height / 15, 2 * bw, 3 * bw / 2), "");
				GUI.Label (new Rect (Screen.width / 2 - bw, Screen.height / 15, 2 * bw, bw), "Win!\n\n" + GameplayManager.instance.currentStats.getGUIString (), statsFont);
				//Stars
				GUI.Label (new Rect (Screen.width / 2 - bh / 2 - bh - bh / 10, Screen.height / 15 + Screen.height / 3, bh, bh), star);
				GUI.Label (new Rect (Screen.width / 2 - bh / 2, Screen.height / 15 + Screen.height / 3, bh, bh), star);
				GUI.Label (new Rect (Screen.width / 2 - bh / 2 + bh + bh / 10, Screen.height / 15 + Screen.height / 3, bh, bh), noStar);
				// This button is bw tall, twice the height of buttons on the other screens.
				if (GUI.Button (new Rect (Screen.width / 2 - bw, 3 * Screen.height / 4 - bw / 2, 2 * bw, bw), "Damn, I'm good!", buttonFont)) {
						Application.LoadLevel ("level_selection");
				}
		}

}
