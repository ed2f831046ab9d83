/*
 * Spawns a bullet from BulletPrefab at this object's position and rotation every
 * secondsBetweenShots seconds from Start. Each bullet gets this manager's damage, speed and ship
 * ownership, and shotAudio plays at the muzzle when it is set. StopFiring cancels the repeat;
 * ShipHealthManager calls it on death and StartFiring on respawn.
 */
using UnityEngine;

public class ShootManager : MonoBehaviour
{
    public GameObject BulletPrefab;
    public AudioClip shotAudio;
    public float bulletDamage = 1f;
    public float bulletSpeed = 0.4f;
    public float secondsBetweenShots = 1f;
    private float delayInSecondsForStart = 0;
    public bool IsShipShots = true;
    public float shotVolume = 0.2f;
    private float zOffsetFromShip = 0f;

    void Start()
    {
        StartFiring();
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void StartFiring()
    {
        // Each call adds another repeating invoke, so two calls without a StopFiring in between
        // fire twice per interval.
        InvokeRepeating("FireBullet", delayInSecondsForStart, secondsBetweenShots);
    }

    public void StartFiring(float delay)
    {
        InvokeRepeating("FireBullet", delay, secondsBetweenShots);
    }

    public void StopFiring()
    {
        // Cancels every pending FireBullet invoke on this behaviour, including stacked ones.
        CancelInvoke("FireBullet");
    }

    void FireBullet()
    {
        Vector3 bulletPosition = new Vector3(transform.position.x, 
                                                transform.position.y,
                                                transform.position.z + zOffsetFromShip);
        GameObject go = Instantiate(BulletPrefab, bulletPosition, transform.rotation) as GameObject;

        Bullet b = go.GetComponent<Bullet>();
        b.Damage = bulletDamage;
        b.Speed = bulletSpeed;
        // IsFromShip decides whom the bullet hurts: DestructibleObstacle counts only ship bullets,
        // and ShipHealthManager counts only the others.
        b.IsFromShip = IsShipShots;

        if (shotAudio != null)
        { 
            AudioSource.PlayClipAtPoint(shotAudio, transform.position, shotVolume);
        }
    }

    public void IncreaseDamage(float damageToAdd)
    {
        // Affects only bullets fired after this call.
        bulletDamage += damageToAdd;
    }

}
