/*
 * Marks the active control mode by giving ButtonAkc or ButtonButt its highlighted sprite and the
 * other one its normal sprite. Sprites load from Resources once in Start. setSprites is public and
 * reads the mode each time it is called.
 */
using UnityEngine;

public class highlightActiveControlModeButon : MonoBehaviour
{
		GameObject buttonA;
		GameObject buttonB;
		Sprite spriteAhighlighted;
		Sprite spriteBhighlighted;
		Sprite spriteA;
		Sprite spriteB;

		void Start ()
		{
				buttonA = GameObject.Find ("ButtonAkc");
				buttonB = GameObject.Find ("ButtonButt");
				spriteAhighlighted = Resources.Load<Sprite> ("GUI/r-akc-h");
				spriteBhighlighted = Resources.Load<Sprite> ("GUI/r-butt-h");
				spriteA = Resources.Load<Sprite> ("GUI/r-akc");
				spriteB = Resources.Load<Sprite> ("GUI/r-butt");
				setSprites ();
		}

		void Update ()
		{
		}

		public void setSprites ()
		{
				// akc highlights button A; any other mode highlights B.
				if (ControlsManager.instance.getControlMode () == ControlsManager.ControlMode.akc) {
						buttonA.GetComponent<UnityEngine.UI.Image> ().sprite = spriteAhighlighted;
						buttonB.GetComponent<UnityEngine.UI.Image> ().sprite = spriteB;
				} else {
						buttonA.GetComponent<UnityEngine.UI.Image> ().sprite = spriteA;
						buttonB.GetComponent<UnityEngine.UI.Image> ().sprite = spriteBhighlighted;
				}
		}
}
