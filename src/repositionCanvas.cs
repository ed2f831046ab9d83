using UnityEngine;

public class repositionCanvas : MonoBehaviour {

	GameObject ship;
	float speed = 9f;
	float distanceFromShip = 12f;
	// Use this for initialization
	void Start () {
		ship = GameObject.Find ("Ship");
	}
	
	// Update is called once per frame
	void FixedUpdate () {

		//move forward
		transform.Translate(Vector3.forward * Time.deltaTime * speed);

	}

	//reposition relative to ship
	public void reposition () {
		
		// Only z is changed, so the canvas keeps its own x and y and sits distanceFromShip (12)
		// units ahead of the ship.
		transform.position = new Vector3 (transform.position.x, transform.position.y, ship.transform.position.z + distanceFromShip);
	}
}
