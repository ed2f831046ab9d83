/*
 * Fills a UI Image each frame with the ship's health fraction.
 */
using UnityEngine;

public class GUIShieldBar : MonoBehaviour
{
		void Update ()
		{
				GetComponent<UnityEngine.UI.Image>().fillAmount=ShipHealthManager.instance.getHealthPercent();
		}
}
