using UnityEngine;

/// <summary>
/// Child i gets level i, so there must be no more children than loaded levels, or the index throws.
/// </summary>
public class closeRingLevels : MonoBehaviour {

	// Use this for initialization
	void Start () {
        int n = transform.childCount;
        for (int i = 0; i < n; i++)
        {
            GameObject levelgeo = transform.GetChild(i).gameObject;
            string levelname = LevelManager.levelinfos[i].originalName;
            levelgeo.GetComponent<LevelSelectionObstacle>().levelName = levelname;
        }
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
