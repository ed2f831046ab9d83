using UnityEngine;

public class distantRighLevels : MonoBehaviour {

    // Use this for initialization
    void Start () {
	    for (int i = 0; i < transform.childCount; i++) {
            GameObject o = transform.GetChild(i).gameObject;
            // Child i maps to level i + 6, so levelinfos must hold at least childCount + 6
            // entries.
            o.GetComponent<LevelSelectionObstacle>().levelName = LevelManager.levelinfos[i + 6].originalName;
        }
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
