/*
 * Moves the object around a loop of waypoints at speed units per second. Start appends the
 * object's starting position, so the loop comes back there after the last waypoint.
 */
using UnityEngine;
using System.Collections.Generic;

public class MoveableObstacle : MonoBehaviour {
    public int state = 0;
    public List<Vector3> positions = new List<Vector3>();
    public float speed = 1;
    
	void Start () {

        positions.Add(transform.position);
	}
	
	void Update () {


        float step = speed * Time.deltaTime;
        if (positions.Count > 1)
        {
            // Wraps to index 0 after the last entry; e.g. with 3 positions, state 2 targets index
            // 0.
            int nextState = (state + 1) < positions.Count ? state + 1 : 0;

            transform.position = Vector3.MoveTowards(transform.position, positions[nextState], step);

            if (transform.position == positions[nextState]) state = nextState;
           
        }

	}

}
