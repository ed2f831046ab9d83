/*
 * Turns pointer presses into a repeating event: while pressed, OnButtonHold fires every frame from
 * Update, and OnButtonUp fires once on release.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class HoldButton : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
		public Button.ButtonClickedEvent OnButtonHold;
		public Button.ButtonClickedEvent OnButtonUp;
		private bool isDown = false;

		public void OnPointerDown (PointerEventData data)
		{
				isDown = true;
		}

		public void OnPointerUp (PointerEventData data)
		{
				isDown = false;
				OnButtonUp.Invoke();
		}
		
		void Update ()
		{
				if (isDown) {
						OnButtonHold.Invoke ();
				}
		}
}
