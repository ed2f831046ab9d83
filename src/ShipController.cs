/*
 * A singleton that flies the ship forward along its Z axis each frame and turns discrete
 * left/right/up/down commands into targets for the base class's alpha and radius SmoothTransients:
 * alpha steps by 30 and radius by radiusJump. getMovementLevel maps the radius targets 0,
 * radiusJump and maxRadius to the inner, middle and outer levels, and numMovementLevels limits
 * which of them can be reached. A held direction adds another step only once the eased value is
 * past halfway to the current target, and snapHorizontally/snapVertically then settle on the last
 * committed target. returnToPrevPos undoes latestMovement and blocks input for 0.3 s and until the
 * ship stops moving. Update also raises the camera with radius and banks the model toward
 * horizontal travel.
 */
using System.Diagnostics;
using UnityEngine;
using Debug = UnityEngine.Debug;

public class ShipController : ShipMovementBase
{
    public enum MovementDirection
    {
        Left, Right, Down, Up
    }

    public enum MovementLevels
    {
        inner = 3, middle = 2, outer = 1
    }

    /// <summary>
    /// The last direction that actually changed a target; returnToPrevPos moves the opposite way.
    /// </summary>
    MovementDirection latestMovement;
    /// <summary>
    /// Set by returnToPrevPos and cleared 0.3 s later by reenableControls; while it is set, move
    /// and jumpTo ignore input.
    /// </summary>
    bool controlsDisabled;

    /// <summary>
    /// Update sets its target from the horizontal movement and rotates the model by its delta.
    /// </summary>
    private SmoothTransient modelRotation = new SmoothTransient(0, 40);

    /// <summary>
    /// One flag per direction, indexed by MovementDirection. The first call with minimalShift steps
    /// at once; later calls, until a snap clears the flag, step only by the closer-to-target rule.
    /// </summary>
    private bool[] movementStarted = new bool[4];

    /// <summary>
    /// The target the ship is nearest to during a hold, restored by snapHorizontally. Example:
    /// holding right from 0, this stays 30 until alpha passes 45, then becomes 60.
    /// </summary>
    float targetHorizontal;

    /// <summary>
    /// The vertical counterpart of targetHorizontal, restored by snapVertically.
    /// </summary>
    float targetVertical;

    public int numMovementLevels = 3;

    public static ShipController instance { get; private set; }

    private float speed;
    public float fasterSpeed = 9;
    public float slowerSpeed = 7.85f;


    public void setNumMovementLevels(int numMovLevels)
    {
        // Out-of-range values are logged and ignored, so the previous count stays in force.
        if (numMovLevels < 1 || numMovLevels > 3)
        {
            Debug.LogError("numMovementLevels should be in integer range [1,3]");
        }
        else
        {
            numMovementLevels = numMovLevels;
        }
    }

    /// <summary>
    /// True from returnToPrevPos until Update sees the ship stop; while it is true, moves, jumps,
    /// snaps and further returns do nothing.
    /// </summary>
    public bool isShipReturning { get; private set; }

    // Use this for initialization
    void Awake()
    {
        // Through its setter this also sets speed to fasterSpeed.
        useSlowerForwardSpeed = false;
        defaultHSpeed = alpha.speed;
        defaultVSpeed = radius.speed;
        isShipReturning = false;
        targetVertical = radius.targetValue;
        targetHorizontal = alpha.targetValue;

        // A second ShipController throws here, so the first one stays the instance.
        if (instance != null)
        {
            throw new SingletonAlreadyInstantiatedException();
        }

        instance = this;
    }

    /// <summary>
    /// Only the instance itself clears the static, so a rejected duplicate never unsets the live
    /// one.
    /// </summary>
    void OnDestroy() { if (instance == this) instance = null; }

    public float zDistance
    {
        get { return transform.position.z; }
    }

    public bool moveUpAllowed
    {
        // With 3 levels the threshold is maxRadius − 2·radiusJump; e.g. maxRadius 2 and radiusJump
        // 1 allow up only while the target is above 0. With 1 level the threshold is maxRadius
        // itself.
        get { return radius.targetValue > maxRadius - ((numMovementLevels - 1) * radiusJump); }
    }

    public bool moveDownAllowed
    {
        // Down is allowed only from targets at or below radiusJump.
        get { return radius.targetValue <= radiusJump; }
    }

    public void left(bool minimalShift = true)
    {
        move(MovementDirection.Left, minimalShift);
    }

    public void right(bool minimalShift = true)
    {
        move(MovementDirection.Right, minimalShift);
    }

    public void up()
    {
        move(MovementDirection.Up, true);
    }

    public void down()
    {
        move(MovementDirection.Down, true);
    }

    public void snapHorizontally()
    {
        if (isShipReturning)
        {
            return;
        }

        // Clearing the flags lets the next horizontal press step at once again.
        movementStarted[(int)MovementDirection.Left] = false;
        movementStarted[(int)MovementDirection.Right] = false;
        alpha.targetValue = targetHorizontal;
    }

    public void snapVertically()
    {
        if (isShipReturning)
        {
            return;
        }

        movementStarted[(int)MovementDirection.Down] = false;
        movementStarted[(int)MovementDirection.Up] = false;
        radius.targetValue = targetVertical;
    }

    public void returnToPrevPos()
    {
        if (isShipReturning)
        {
            return;
        }

        // The opposite move also sets latestMovement to that opposite direction. isShipReturning
        // must be set only after it, because move refuses to act while that flag is true.
        switch (latestMovement)
        {
            case MovementDirection.Left:
                right();
                break;
            case MovementDirection.Right:
                left();
                break;
            case MovementDirection.Up:
                down();
                break;
            case MovementDirection.Down:
                up();
                break;
        }

        isShipReturning = true;
        controlsDisabled = true;
        Invoke("reenableControls", 0.3f);
    }

    public int getRotationAngle()
    {
        // Euler z truncated to an int in the range 0–359.
        return (int)transform.rotation.eulerAngles.z;
    }

    public MovementLevels getMovementLevel()
    {
        // These are exact float comparisons; a target that equals none of the three levels logs a
        // warning and reports inner.
        if (radius.targetValue == 0)
        {
            return MovementLevels.inner;
        }
        if (radius.targetValue == radiusJump)
        {
            return MovementLevels.middle;
        }
        if (radius.targetValue == maxRadius)
        {
            return MovementLevels.outer;
        }
        Debug.LogWarning("check mov levels!!");
        return MovementLevels.inner;
    }

    public float defaultHSpeed { get; private set; }

    public float defaultVSpeed { get; private set; }

    public float horizontalSpeed
    {
        // Write-only; defaultHSpeed and defaultVSpeed keep the Awake values so callers can restore
        // them.
        set { alpha.speed = value; }
    }

    public float verticalSpeed
    {
        set { radius.speed = value; }
    }

    /// <summary>
    /// Write-only switch between the two forward speeds; Update uses the new value from the next
    /// frame.
    /// </summary>
    public bool useSlowerForwardSpeed
    {
        set
        {
            if (value)
            {
                speed = slowerSpeed;
            }
            else
            {
                speed = fasterSpeed;
            }
        }
    }

    /// <summary>
    /// Sets the radius target directly, bypassing the step and hold rules, and records
    /// latestMovement so that returnToPrevPos moves one step back: Up toward inner, Down toward
    /// outer.
    /// </summary>
    public void jumpTo(MovementLevels level)
    {
        if (isShipReturning || controlsDisabled)
        {
            return;
        }

        switch (level)
        {
            case MovementLevels.inner:
                // Inner is reachable only with 3 levels and middle only with at least 2; outer is
                // always reachable.
                if (numMovementLevels < 3)
                {
                    break;
                }

                if (radius.targetValue == 0)
                {
                    break;
                }
                radius.targetValue = 0;
                latestMovement = MovementDirection.Up;

                break;
            case MovementLevels.middle:
                if (numMovementLevels < 2)
                {
                    break;
                }

                if (radius.targetValue == radiusJump)
                {
                    break;
                }
                if (radius.targetValue == 0)
                {
                    latestMovement = MovementDirection.Down;
                }
                else
                {
                    latestMovement = MovementDirection.Up;
                }
                radius.targetValue = radiusJump;

                break;
            case MovementLevels.outer:
                if (radius.targetValue == maxRadius)
                {
                    break;
                }

                latestMovement = MovementDirection.Down;
                radius.targetValue = maxRadius;

                break;
        }
    }

    // Update is called once per frame
    void Update()
    {
        base.Update();
        transform.Translate(Vector3.forward * Time.deltaTime * speed);

        // Looks up the object named Camera every frame and sets its local height from 0.3 to 0.6
        // as radius goes from 0 to maxRadius; half of maxRadius gives 0.45.
        var cam = GameObject.Find("Camera").transform;
        Vector3 cpos = cam.localPosition; 
        cpos.y = 0.3f + radius.value / maxRadius * 0.3f;
        cam.localPosition = cpos;

        // The bank target is 0 once horizontal easing is done; otherwise it is alpha.speed·0.03,
        // negated when moving toward a smaller alpha, e.g. ±3 for a speed of 100.
        if (alpha.value == alpha.targetValue)
            modelRotation.targetValue = 0;
        else
        {
            float next = alpha.speed * 0.03f;
            if (alpha.value > alpha.targetValue) next *= -1;
            modelRotation.targetValue = next;
        }

        float n = modelRotation.delta(Time.deltaTime);
        transform.FindChild("Model").Rotate(new Vector3(0, 0, n));

        if (isShipReturning)
        {

            // The return ends once the base class's isMoving reports that the ship has stopped.
            if (!isMoving)
            {
                isShipReturning = false;
            }
        }

    }

    void move(MovementDirection dir, bool minimalShift)
    {
        if (isShipReturning || controlsDisabled)
        {
            return;
        }

        SmoothTransient target;
        float step = 0;
        // Infinity means "not set"; horizontal moves leave it unset, and the else branch below
        // derives it from the step.
        float prevValue = Mathf.Infinity;
        bool isHorizontalMovement;

        switch (dir)
        {
            case MovementDirection.Left:
                movementStarted[(int)MovementDirection.Right] = false;
                target = alpha;
                step = -30;
                isHorizontalMovement = true;
                break;
            case MovementDirection.Right:
                movementStarted[(int)MovementDirection.Left] = false;
                target = alpha;
                step = 30;
                isHorizontalMovement = true;
                break;
            case MovementDirection.Up:
                movementStarted[(int)MovementDirection.Down] = false;
                target = radius;
                // A blocked vertical move keeps step 0 but still updates the flags, and it may
                // still commit targetVertical further down.
                if (moveUpAllowed)
                {
                    step = -radiusJump;
                }
                // For up, the target one level before is radiusJump further out.
                prevValue = (radius.targetValue + radiusJump);
                isHorizontalMovement = false;
                break;
            default:
                movementStarted[(int)MovementDirection.Up] = false;
                target = radius;
                if (moveDownAllowed)
                {
                    step = radiusJump;
                }
                prevValue = (radius.targetValue - radiusJump);
                isHorizontalMovement = false;
                break;
        }

        // A blocked up or down press moves nothing, so returnToPrevPos keeps undoing the last real
        // move.
        if (step != 0)
        {
            latestMovement = dir;
        }

        // A first press with minimalShift steps at once and commits the new target. Otherwise the
        // code steps only when the eased value is closer to the current target than to prevValue,
        // committing the target being passed before adding the step. Example: target 30 from 0
        // with value 20 gives |30−20| < |0−20|, so targetHorizontal becomes 30 and the target
        // becomes 60.
        if (movementStarted[(int)dir] == false && minimalShift == true)
        {
            target.targetValue += step;

            if (isHorizontalMovement)
            {
                targetHorizontal = target.targetValue;
            }
            else
            {
                targetVertical = target.targetValue;
            }
        }
        else
        {

            // if previousValue is not given use diff of current values
            if (prevValue == Mathf.Infinity)
            {
                prevValue = target.targetValue - step;
            }

            if (closerToTarget(target, prevValue))
            {
                if (isHorizontalMovement)
                {
                    targetHorizontal = target.targetValue;
                }
                else
                {
                    targetVertical = target.targetValue;
                }

                target.targetValue += step;
            }
        }


        // Marks this direction as started, so further calls before a snap take the
        // closer-to-target path.
        movementStarted[(int)dir] = true;


    }

    bool closerToTarget(SmoothTransient st, float prevValue)
    {
        // True once the value has passed the midpoint between prevValue and the target; e.g. prev
        // 0 and target 30 give true for values above 15.
        return Mathf.Abs(st.targetValue - st.value) < Mathf.Abs(prevValue - st.value);
    }

    void reenableControls()
    {
        controlsDisabled = false;
    }

}
