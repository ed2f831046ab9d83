/*
 * Moves the object speed units per second toward its local negative z, scaled by frame time.
 */
using UnityEngine;

public class EnemyMovementStraight : MonoBehaviour
{
	public float speed = 10.0f;
	
	void Update()
	{
		transform.Translate(0, 0, -speed * Time.deltaTime);
	}
}
