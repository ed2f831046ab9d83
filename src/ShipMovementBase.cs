/*
 * Moves a ship by easing two values toward their targets each frame. The angle's change rotates
 * the ship around the world z axis through the origin, and the radius's change translates it along
 * its local down axis. isMoving reports whether either changed this frame.
 */
using UnityEngine;

public class ShipMovementBase : MonoBehaviour {

    public bool isMoving {get; private set;}

    private void Start() {
        this.isMoving = false;
    }

    protected const float radiusJump = 0.75f;

    protected const float maxRadius = 1.5f;

    protected SmoothTransient alpha = new SmoothTransient(0, 210);

    protected SmoothTransient radius = new SmoothTransient(maxRadius, maxRadius * 3);

	protected virtual void Update () {

        // Reset every frame, so isMoving is true only while a transient is still stepping.
        this.isMoving = false;
        if (!this.enabled) {
            return;
        }

        float movementAlpha = alpha.delta(Time.deltaTime);
        if (movementAlpha != 0) {
            transform.RotateAround(Vector3.zero, Vector3.forward, movementAlpha);
            this.isMoving = true;
        }
        
        float movementRadius = radius.delta(Time.deltaTime);
        if (movementRadius != 0) {
            transform.Translate(Vector3.down * movementRadius);
            this.isMoving = true;
        }
		
	}

    protected class SmoothTransient {

        public SmoothTransient(float value, float speed) {
            this.value = value;
            this.targetValue = value;
            this.speed = speed;
        }

        public float value;

        public float targetValue;

        public float speed;

        /// <summary>
        /// Steps value toward targetValue by speed per second and returns the signed step, clamped
        /// so it never overshoots; value 0, target 90, speed 210 and deltaTime 0.5 give 105, which
        /// is clamped to 90.
        /// </summary>
        public float delta(float deltaTime) {
            if (value == targetValue) {
                return 0;
            }
            float change = speed * deltaTime;
            if (targetValue > value) {
                if (value + change > targetValue) {
                    change = targetValue - value;
                }
            } else {
                if (value - change < targetValue) {
                    change = value - targetValue;
                }
                // Negated so a decreasing value returns a negative change.
                change *= -1;
            }

            value += change;
            return change;
        }
    }

}
