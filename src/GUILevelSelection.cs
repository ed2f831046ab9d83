/*
 * Lists every level in a scrollable column, tints the selected one green, and shows its intro text
 * and saved stats beside a Play button. Clicking an unlocked level stores it through LevelManager,
 * and Play then loads the loading scene. The level list is fetched on the first Update rather than
 * in Start, and OnGUI reads its Count. Escape returns to the main menu.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml.Serialization;

public class GUILevelSelection : MonoBehaviour
{
		public GUISkin mySkin;

		private GUIStyle buttonFont;
		private GUIStyle buttonDisabled;
		private GUIStyle statsFont;

		private List<LevelInfo> levels;
		private LevelInfo selectedLevel;

		public Vector2 scrollPosition = Vector2.zero;
	
		void Start ()
		{
				levels = null;
				selectedLevel = LevelManager.getSelectedLevel ();
				buttonFont = new GUIStyle (mySkin.button);
				buttonFont.fontSize = Screen.height / 24;
				buttonDisabled = new GUIStyle (buttonFont);
				buttonDisabled.normal.textColor = Color.black;
				buttonDisabled.hover.textColor = Color.black;
				buttonDisabled.active.textColor = Color.black;
				statsFont = new GUIStyle (mySkin.button);
				statsFont.fontSize = Screen.height / 36;
		}

		void Update ()
		{
				if (levels == null) {
						levels = LevelManager.levelinfos;
				}
				buttonFont.fontSize = Screen.height / 24;
				buttonDisabled.fontSize = buttonFont.fontSize;
				statsFont.fontSize = Screen.height / 36;

				if (Input.GetKeyDown (KeyCode.Escape)) {
						Application.LoadLevel ("main_menu");
				}
	
		}

		void OnGUI ()
		{
				GUI.skin = mySkin;

				GUI.skin.verticalScrollbarThumb.fixedWidth = Screen.width / 20;
				GUI.skin.verticalScrollbar.fixedWidth = Screen.width / 20;

				//LEVEL SELECTION
				int hh = Screen.height / 10;
				int bw = Screen.width / 4;
				// The scroll view is a quarter wider than the buttons, leaving bw/4 beside them
				// for the scrollbar, which is set to Screen.width/20, or bw/5.
				int gbw = bw + bw / 4;
				
				// Content is at least 500 pixels tall; e.g. with hh 108, eight levels give 864,
				// three give 324, which becomes 500.
				int grect_h = (levels.Count * hh > 500) ? levels.Count * hh : 500;
				Rect vrect = new Rect (Screen.width / 15, Screen.height / 15, gbw, Screen.height - 2 * Screen.height / 15);
				scrollPosition = GUI.BeginScrollView (vrect, scrollPosition, new Rect (0, 0, bw, grect_h));
				int row = 0;
				foreach (LevelInfo level in levels) {
						// Green is set before the selected level's button and reset to white after
						// it, so only that button is tinted.
						if (level.originalName == selectedLevel.originalName) {
								GUI.color = Color.green;
						}
						// Locked levels use the black-text style and their click result is
						// ignored.
						if (LevelManager.isLevelLocked (level)) {
								GUI.Button (new Rect (0f, row * hh, bw, hh), level.originalName, buttonDisabled);
						} else if (GUI.Button (new Rect (0f, row * hh, bw, hh), level.originalName, buttonFont)) {
								LevelManager.setSelectedLevel (level);
								selectedLevel = level;
						}
						if (level.originalName == selectedLevel.originalName) {
								GUI.color = Color.white;
						}
						++row;
				}
				GUI.EndScrollView ();

				//LEVEL INFO
				GUI.Box (new Rect (2 * Screen.width / 3 - bw, Screen.height / 15, 2 * bw, Screen.height - 2 * hh), "");
				// Stats are loaded through StatsManager on every OnGUI call.
				GUI.Label (new Rect (2 * Screen.width / 3 - bw, Screen.height / 15, 2 * bw, Screen.height - 2 * hh), selectedLevel.introDescription + "\n\n---\n\n" + StatsManager.loadStats (selectedLevel).getGUIString (), statsFont);

				//PLAY
				if (GUI.Button (new Rect (2 * Screen.width / 3 - bw, Screen.height - 2 * Screen.height / 15, 2 * bw, hh), "Play " + selectedLevel.originalName, buttonFont)) {
						Application.LoadLevel ("loading_scene");
				}		
		}
}
