/*
 * Sets up the on-screen controls for the current mode. updateControls first shows all turn and fly
 * buttons and turns accelerometer input off, then hides the fly buttons when the ship has one
 * movement level, and in akc mode hides both sets and turns accelerometer input on. Every frame,
 * Update copies the up and down flags from ShipController into the buttons' interactable state.
 */
using UnityEngine;

public class controllsButton : MonoBehaviour
{
		GameObject buttonUp;
		GameObject buttonDown;
		AccelerometerInput accelerometerInput;

		void Start ()
		{
				buttonUp = GameObject.Find ("ButtonUp");
				buttonDown = GameObject.Find ("ButtonDown");
				accelerometerInput = GameObject.Find ("_dummy").GetComponent<AccelerometerInput> ();
				updateControls ();
		}

		void Update ()
		{
				buttonUp.GetComponent<UnityEngine.UI.Button> ().interactable = ShipController.instance.moveUpAllowed;
				buttonDown.GetComponent<UnityEngine.UI.Button> ().interactable = ShipController.instance.moveDownAllowed;
		}

		public void updateControls ()
		{
				// Everything is reset first, so a later call after a mode change undoes any hiding
				// from an earlier call.
				setTurnButtonElements (true);
				setFlyButtonElements (true);
				accelerometerInput.enabled = false;
				if (ShipController.instance.numMovementLevels > 1) {
						buttonUp.GetComponent<UnityEngine.UI.Button> ().interactable = true;
						// Down starts non-interactable, but Update overwrites both flags from
						// ShipController on the next frame.
						buttonDown.GetComponent<UnityEngine.UI.Button> ().interactable = false;
				} else {
						setFlyButtonElements (false);
				}
				if (ControlsManager.instance.getControlMode () == ControlsManager.ControlMode.akc) {
						setFlyButtonElements (false);
						setTurnButtonElements (false);
						accelerometerInput.enabled = true;
				}
		}

		void setTurnButtonElements (bool value)
		{
				GameObject[] tbs = GameObject.FindGameObjectsWithTag ("TurnButton");
				foreach (GameObject tb in tbs) {
						tb.GetComponent<UnityEngine.UI.Image> ().enabled = value;
						UnityEngine.UI.Button b = tb.GetComponent<UnityEngine.UI.Button> ();
						// Tagged objects without a Button only have their Image toggled.
						if (b != null) {
								b.interactable = value;
								b.enabled = value;
						}
				}
		}
		void setFlyButtonElements (bool value)
		{
				GameObject[] tbs = GameObject.FindGameObjectsWithTag ("FlyButton");
				foreach (GameObject tb in tbs) {
						tb.GetComponent<UnityEngine.UI.Image> ().enabled = value;
						UnityEngine.UI.Button b = tb.GetComponent<UnityEngine.UI.Button> ();
						if (b != null) {
								b.interactable = value;
								b.enabled = value;
						}
				}
		}
}
