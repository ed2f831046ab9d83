/*
 * When any collider enters this trigger while the ship is alive and not already bouncing back, a
 * moving ship plays the sound and is sent back to its previous lane. A stationary ship in its void
 * phase plays the sound and is pushed up one level instead.
 */
using UnityEngine;

public class LongObstacleCollisionHandler : MonoBehaviour
{
    private object collisionLock = new object();

    void OnTriggerEnter(Collider other)
    {
        lock (collisionLock)
        {
            if (ShipHealthManager.instance.isDead)
            {
                return;
            }
            if (ShipController.instance.isShipReturning)
            {
                return;
            }

            if (ShipController.instance.isMoving)
            {
                if (!this.audio.isPlaying) this.audio.Play();
                ShipController.instance.returnToPrevPos();
            }
            else if (ShipHealthManager.instance.isVoid)
            {
                this.audio.Play();
                ShipController.instance.up();
            }
        }
    }

}
