using UnityEngine;

public class GUITextInputSettings : MonoBehaviour
{
		void Update ()
		{
				// Any mode other than Accelerometer is shown as Virtual Buttons.
				GetComponent<UnityEngine.UI.Text>().text = "Input: " + (ControlsManager.instance.getControlMode() == ControlMode.Accelerometer ? "Accelerometer" : "Virtual Buttons");
		}

}
