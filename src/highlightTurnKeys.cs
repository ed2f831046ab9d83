/*
 * Briefly highlights a turn button: hightlightLeft and hightlightRight set the highlighted sprite
 * and restore the normal one 0.1 s later.
 */
using UnityEngine;

public class highlightTurnKeys : MonoBehaviour
{
		GameObject leftButt;
		GameObject rightButt;
		Sprite highlightedLeftSprite;
		Sprite leftSprite;
		Sprite highlightedRightSprite;
		Sprite rightSprite;

		void Start ()
		{
				// The buttons are found 0.1 s after Start, so highlight calls need lateStart to
				// have run.
				Invoke ("lateStart", 0.1f);
				highlightedLeftSprite = Resources.Load<Sprite> ("GUI/r-left-h");
				leftSprite = Resources.Load<Sprite> ("GUI/r-left");
				highlightedRightSprite = Resources.Load<Sprite> ("GUI/r-right-h");
				rightSprite = Resources.Load<Sprite> ("GUI/r-right");
		}

		void lateStart ()
		{
				leftButt = GameObject.Find ("ButtonLeft");
				rightButt = GameObject.Find ("ButtonRight");
		}

		public void hightlightLeft ()
		{
				leftButt.GetComponent<UnityEngine.UI.Image> ().sprite = highlightedLeftSprite;
				// Repeated calls within 0.1 s each schedule a reset, and the earliest one restores
				// the normal sprite.
				Invoke ("normalLeft", 0.1f);
		}

		void normalLeft ()
		{
				leftButt.GetComponent<UnityEngine.UI.Image> ().sprite = leftSprite;
		}

		public void hightlightRight ()
		{
				rightButt.GetComponent<UnityEngine.UI.Image> ().sprite = highlightedRightSprite;
				Invoke ("normalRight", 0.1f);
		}

		void normalRight ()
		{
				rightButt.GetComponent<UnityEngine.UI.Image> ().sprite = rightSprite;
		}
}
