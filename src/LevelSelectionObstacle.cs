using UnityEngine;

public class LevelSelectionObstacle: MonoBehaviour {

	//reference to object with renderer, to be able to change color
	public Transform objectWithRenderer;

	Material defaultMaterial;
	Color c;


	/// <summary>
	/// Plain grey used for any tunnel that is not the selected level.
	/// </summary>
	Color greyedOut = new Color (0.3f, 0.3f, 0.3f);

	//level name which represents this tunnel/obstacle
	public string levelName;

	// Use this for initialization
	void Start () {


		defaultMaterial = objectWithRenderer.renderer.material;
		// The base color is cached once, so the highlight is always 1.2 times the original, never
		// compounded.
		c = defaultMaterial.color;

		// Locked tunnels get no collider, so flying through them cannot select them.
		if (LevelManager.isLevelLocked (levelName)) {
			GetComponent<Collider>().enabled = false;
			GetComponent<HitMaterialChanger>().enabled = false;

		} else {
			GetComponent<Collider>().enabled = true;
			GetComponent<HitMaterialChanger>().enabled = true;
		}
	}

	// Update is called once per frame
	void Update () {

		//if selected level name is name of this tunnel, light up color
		if (levelName == LevelManager.getSelectedLevel ().originalName) {
			// Writing renderer.material gives this object its own material copy, so each tunnel is
			// tinted separately.
			objectWithRenderer.renderer.material.color = c * 1.2f;

		} else {
			//grey out
			objectWithRenderer.renderer.material.color = greyedOut;
		}
	}


	void OnTriggerEnter(Collider other) { 
		//sets selected level in LevelManager which can be reference thanks too singleton pattern
		//does not select lock levels
		if (!LevelManager.isLevelLocked (levelName)) {
			// Checked again here because the lock state may have changed after Start set up the
			// collider.
			LevelManager.setSelectedLevel (levelName);
		}
	}
}
