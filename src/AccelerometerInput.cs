/*
 * Turns device tilt into ship steering every frame. GetMovementVector subtracts a calibration
 * offset from the accelerometer reading, zeroes each axis inside its dead range and scales the
 * rest into -1..1. Update then sets the ShipController's horizontal and vertical speeds from those
 * values and chooses a side and a movement level. snappedH makes the ship snap horizontally only
 * once each time the tilt returns to neutral.
 */
using UnityEngine;
public class AccelerometerInput : MonoBehaviour
{
    /// <summary>
    /// The tilt treated as neutral; it is subtracted from every reading before the dead ranges
    /// apply.
    /// </summary>
    public Vector2 CalibrationVector = new Vector2(0f, -0.67f);
    public Vector2 DeadRange = new Vector2(0.2f, 0.05f), ActiveRange = new Vector2(0.25f, 0.24f);
    private bool snappedH = true;
    void Update()
    {
        Vector2 movementVector = GetMovementVector();
        ShipController sc = ShipController.instance;
        
        if(movementVector.x != 0)
        {
            // Speed grows with tilt: an x of 0.5 gives Lerp(0.18, 1.3, 0.5) = 0.74 times the
            // default speed.
            sc.horizontalSpeed = Mathf.Lerp(0.18f * sc.defaultHSpeed, 1.3f * sc.defaultHSpeed, Mathf.Abs(movementVector.x));
            if(movementVector.x < 0)
            {
                snappedH = false;
                // The flag is true only when the normalized tilt goes past 0.08.
                sc.left(movementVector.x < -0.08f);
            }
            else
            {
                snappedH = false;
                sc.right(movementVector.x > 0.08f);
            }
        }
        else
        {
            // Snapping happens on the first neutral frame after steering, not on every neutral
            // frame.
            if (!snappedH)
            {
                sc.snapHorizontally();
                snappedH = true;
            }
            sc.horizontalSpeed = sc.defaultHSpeed;
        }
        
        // Negative y selects the outer level, zero the middle level and positive the inner level;
        // vertical speed reaches twice the default at full tilt.
        if(movementVector.y < 0)
        {
            sc.verticalSpeed = Mathf.Lerp(0.0f, sc.defaultVSpeed * 2, -movementVector.y);
            sc.jumpTo(ShipController.MovementLevels.outer);
        }
        else if(movementVector.y == 0)
        {
            sc.verticalSpeed = sc.defaultVSpeed;
            sc.jumpTo(ShipController.MovementLevels.middle);
        }
        else
        {
            sc.verticalSpeed = Mathf.Lerp(0.0f, sc.defaultVSpeed * 2, movementVector.y);
            sc.jumpTo(ShipController.MovementLevels.inner);
        }
    }
    
    private Vector2 GetMovementVector()
    {
        Vector2 movementVector;
        movementVector = new Vector2(Input.acceleration.x, Input.acceleration.y);
        movementVector -= CalibrationVector;
        // Example: a raw x of 0.3 minus calibration 0 is 0.3, which is past the 0.2 dead range, so
        // it becomes 0.1 / 0.25 = 0.4. Results are clamped to ±1.
        if(Mathf.Abs(movementVector.x) < DeadRange.x)
        {
            movementVector.x = 0;
        }
        else
        {
            movementVector.x = movementVector.x - Mathf.Sign(movementVector.x) * DeadRange.x;
            movementVector.x = movementVector.x / ActiveRange.x;
            if(Mathf.Abs(movementVector.x) > 1) { movementVector.x = Mathf.Sign(movementVector.x); }
        }
        // Example: a raw y of -0.57 minus -0.67 is 0.1, which becomes (0.1 - 0.05) / 0.24 ≈ 0.21.
        if(Mathf.Abs(movementVector.y) < DeadRange.y)
        {
            movementVector.y = 0;
        }
        else
        {
            movementVector.y = movementVector.y - Mathf.Sign(movementVector.y) * DeadRange.y;
            movementVector.y = movementVector.y / ActiveRange.y;
            if(Mathf.Abs(movementVector.y) > 1) { movementVector.y = Mathf.Sign(movementVector.y); }
        }
        
        return movementVector;
    }
}
