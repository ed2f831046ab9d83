/*
 * Shows Accelerometer for ControlMode.akc and Virtual Buttons for any other mode.
 */
using UnityEngine;

public class GUITextInputSettings : MonoBehaviour
{
		void Update ()
		{
				GetComponent<UnityEngine.UI.Text>().text = "Input: " + (ControlsManager.instance.getControlMode() == ControlsManager.ControlMode.akc ? "Accelerometer" : "Virtual Buttons");
		}

}
