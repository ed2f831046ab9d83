/*
 * Loads the scene named "scene" as soon as this object starts.
 */
using UnityEngine;

public class LoadLevel : MonoBehaviour {

	void Start () {
		Application.LoadLevel ("scene");
	}
}
