/*
 * Moves a projectile forward each physics step, removes it after a fixed lifetime, and removes it
 * on any collision or when its trigger touches an obstacle or another bullet.
 */
using UnityEngine;
using Obstacles;

public class Bullet : MonoBehaviour {
	public static Bullet instance { get; private set; }
	public float Damage = 1.0f;

	public float Speed = 0.4f;

	public float SecondsUntilDestroy = 10.0f;

	public bool IsFromShip = true;

    private float startTime;

    private Bullet() {
        instance = this;
    }

    private void Start() {
        startTime = Time.time;
	}

    // Update is called once per frame
    private void Update() {

    }

    private void FixedUpdate() {

        // Speed is a distance per physics step, not per second.
        gameObject.transform.position += Speed * gameObject.transform.forward;

		// Lifetime counts from Start, so with the defaults a bullet lasts 10 seconds.
		if ((Time.time - startTime) >= SecondsUntilDestroy) {
			Destroy (gameObject);
		}
    }

    private void OnCollisionEnter(Collision collision) {
        Destroy(this.gameObject);
    }

    private void OnTriggerEnter(Collider other) {
        Obstacle obstacleScript = (Obstacle)other.gameObject.GetComponent("Obstacle");
		Bullet bulletScript = other.gameObject.GetComponent<Bullet> ();

        // Triggers from any other collider leave the bullet alive.
        if ((obstacleScript != null) || (bulletScript != null))
		{
            Destroy(this.gameObject);
        }
    }
}
