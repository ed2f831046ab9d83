/*
 * Slides this object along world Z at moveSpeed units per second, forward for direction 1 and
 * backward for -1, but only while isMoving is set through ActivateMovement and not yet cleared by
 * DeactivateMovement.
 */
using UnityEngine;

public class MoveTowardsObstacle : MonoBehaviour
{
    public bool isMoving;
    public float moveSpeed = 5;
    public int direction = 1;

    void Start()
    {

    }

    void Update()
    {

        if (isMoving)
        {

            transform.position += new Vector3(0,
                                              0,
                                              direction * moveSpeed * Time.deltaTime);
        }

    }

    public void ActivateMovement()
    {
        isMoving = true;
    }

    public void DeactivateMovement()
    {
        isMoving = false;
    }
}
