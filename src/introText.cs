using UnityEngine;
using UnityEngine.UI;

public class introText : MonoBehaviour {

	// Use this for initialization
	void Start () { 

	}
	
	// Update is called once per frame
	void Update () {
        // Text is refreshed every frame so it follows the current selection.
        string text = LevelManager.getSelectedLevel().introDescription;
        GetComponent<Text>().text = text;
        GetComponent<Text>().enabled = !ShipController.instance.isMoving;
    }
}
