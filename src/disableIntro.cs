using UnityEngine;
using UnityEngine.UI;

public class disableIntro : MonoBehaviour {

    private GameObject ship;

	// Use this for initialization
	void Start () {
        ship = GameObject.Find("Ship");
    }
	
	// Update is called once per frame
	void Update () {
        // The intro image is hidden while the ship moves; this needs ShipController.instance.
        GetComponent<Image>().enabled = !ShipController.instance.isMoving;
	}
}
