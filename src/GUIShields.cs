using UnityEngine;

public class GUIShields : MonoBehaviour
{

		// Use this for initialization
		void Start ()
		{
		}
	
		// Update is called once per frame
		void Update ()
		{
				// The fraction is scaled to percent, so 0.75 shows "75%".
				guiText.text = "" + ShipHealthManager.instance.getHealthPercent () * 100 + "%";
				guiText.fontSize = Screen.width / 40;
		}

}
