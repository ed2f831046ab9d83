using UnityEngine;

public class strechGUIShip : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		// Integer division: on a 1920x1080 screen width is 120 and height is 90, so x is 1680 and
		// y is 960.
		float width = Screen.width / 16;
		float height = Screen.height / 12;
		float x = Screen.width - width - width;
		float y = Screen.height - height - height/3;


		GetComponent<GUITexture> ().pixelInset = new Rect (x,y ,width,height);

	}
}
