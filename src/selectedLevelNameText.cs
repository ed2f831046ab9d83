using UnityEngine;
using UnityEngine.UI;

public class selectedLevelNameText : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		// Reads the selected level every frame, so the text follows the tunnel the ship last flew
		// into.
		GetComponent<Text>().text = LevelManager.getSelectedLevel().originalName;
	}
}
