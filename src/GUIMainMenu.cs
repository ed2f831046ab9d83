/*
 * Menu handlers: Play loads the level selection scene and Quit exits the application.
 */
using UnityEngine;
using System.Xml.Serialization;

public class GUIMainMenu : MonoBehaviour
{

		// Use this for initialization
		void Start ()
		{
	
		}

		public void Quit ()
		{
				Application.Quit ();
		}

		public void Play ()
		{
				Application.LoadLevel ("level_selection");
		}
	
}
