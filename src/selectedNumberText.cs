/*
 * Each frame, colours this label red when its parent's level is the selected one, and hides the
 * label while that level is locked.
 */
using UnityEngine;
using UnityEngine.UI;

public class selectedNumberText : MonoBehaviour {
    
    private Color defaultColor;
    private Color highlightedColor;

    // Use this for initialization
    void Start () {
        // Captured in Start so the original colour can be restored after highlighting.
        defaultColor = GetComponent<Text>().color;
        highlightedColor = Color.red;
    }
	
	// Update is called once per frame
	void Update () {
        string text = transform.parent.GetComponent<LevelSelectionObstacle>().levelName;

        if (text == LevelManager.getSelectedLevel().originalName) {
            GetComponent<Text>().color = highlightedColor;
        } else {
            GetComponent<Text>().color = defaultColor;
        }

        if (LevelManager.isLevelLocked(text)) {
            GetComponent<Text>().enabled = false;
        } else {
            GetComponent<Text>().enabled = true;
        }
    }
}
