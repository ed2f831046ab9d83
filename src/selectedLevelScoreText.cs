using UnityEngine;
using UnityEngine.UI;

public class selectedLevelScoreText : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {

		// Loads the stored stats every frame, so the shown score always matches the selected
		// level.
		LevelStats stats = StatsManager.loadStats(LevelManager.getSelectedLevel().originalName);

		GetComponent<GUIScoreText>().updateScoreText(stats.score);
	}
}
