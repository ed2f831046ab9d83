using UnityEngine;

public class GUIScoreText : MonoBehaviour
{
		private UnityEngine.UI.Text t;

		// Use this for initialization
		void Start ()
		{
				t = gameObject.GetComponent<UnityEngine.UI.Text> ();
		}

		// Use this method to update the score text
		public void updateScoreText (int score)
		{
				t.text = "" + score;
		}
}
