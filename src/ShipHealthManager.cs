/*
 * A singleton that tracks the ship's shields and lives. A non-destructible obstacle costs a life
 * on contact; destructible obstacles and enemy bullets subtract from shields and cost a life when
 * shields reach zero. Nothing is taken during the void phase, which begins at Start and at each
 * respawn and lasts until the ship has travelled voidDistance further along Z while the model
 * blinks. Losing a life detonates the child explosions, stops controls and firing, and hides the
 * model. With lives left, Update respawns the ship returnDistance back after a 2 s pause;
 * otherwise GameplayManager is told the level failed.
 */
using UnityEngine;
using System.Collections.Generic;

public class ShipHealthManager : MonoBehaviour
{

    public const int maxLifes = 10;

    public static ShipHealthManager instance { get; private set; }

    public int shields { get; set; }
    public int lifes { get; set; }
    const int startShields = 10;
    const int startLifes = 3;
    /// <summary>
    /// Set by looseLife, it blocks further hits until the respawn in Update clears it, and it stays
    /// set once lives run out.
    /// </summary>
    public bool isDead = false;

    public const float voidDistance = 30;
    public const float returnDistance = 33;

    public bool isVoid { get; set; }

    /// <summary>
    /// The Z position at which the current void phase ends.
    /// </summary>
    float voidEnd;

    GameObject model;

    /// <summary>
    /// The Time.time after which a dead ship with lives left respawns.
    /// </summary>
    float pauseEnd;

    private object collisionLock;
    private List<GameObject> explosions;

    void Awake()
    {
        // Each new instance replaces the previous one, unlike ShipController, which throws on a
        // duplicate.
        instance = this;

        this.collisionLock = new object();
    }


    // Use this for initialization
    void Start()
    {
        model = GameObject.Find("Model");

        explosions = new List<GameObject>();
        foreach (Transform child in transform)
        {
            if (child.name == "Explosion")
            {
                explosions.Add(child.gameObject);
            }
        }

        shields = startShields;

        lifes = startLifes;

        // The ship starts in void, so it cannot be hit during its first voidDistance units.
        makeVoid();
    }

    void Update()
    {
        if (isDead && lifes > 0 && Time.time > pauseEnd)
        {
            Vector3 newPos = transform.position;
            // For example, a death at z 50 respawns at 17, and a death at z 20 clamps to 0.
            newPos.z = Mathf.Max(0, newPos.z - returnDistance);
            transform.position = newPos;

            makeVoid();
            shields = startShields;

            // reenable ship controls.
            ShipController.instance.enabled = true;

            this.GetComponent<ShootManager>().StartFiring();

            GameplayManager.instance.applySettings();

            isDead = false;

            Spawner.ResetAllSpawners();
        }

        if (isVoid)
        {

            if (transform.position.z < voidEnd)
            {
                // Round(time·6) changes every 1/6 s and its parity alternates, so the model shows
                // and hides three times a second.
                model.SetActive(Mathf.Round(Time.time * 6) % 2 == 1);
            }
            else
            {
                model.SetActive(true);
                isVoid = false;
            }
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (isVoid) return;

        var o = (Obstacles.Obstacle)other.gameObject.GetComponent("Obstacle");

        if (o != null)
        {
            lock (collisionLock)
            {
                if (isDead)
                {
                    return;
                }

                // A non-destructible obstacle takes a life whatever the shields are. A
                // destructible one subtracts its damage: 10 shields against damage 3 lose a life
                // on the fourth hit.
                if (!o.isDestructible)
                {
                    looseLife();
                }
                else
                {
                    shields -= o.damage;
                    if (shields <= 0)
                    {
                        looseLife();
                    }
                }
            }
        }


        var b = (Bullet)other.gameObject.GetComponent("Bullet");

        if (b != null)
        {

            if (!b.IsFromShip)
            {
                lock (collisionLock)
                {
                    if (isDead)
                    {
                        return;
                    }

                    audio.Play();
                    // Bullet damage is truncated toward zero, so a damage of 0.5 costs no shields.
                    shields -= (int)b.Damage;
                    if (shields <= 0)
                    {
                        looseLife();
                    }
                }

            }
        }

    }

    void makeVoid()
    {
        isVoid = true;
        voidEnd = transform.position.z + voidDistance;
    }

    public void disableVoid()
    {
        isVoid = false;
    }

    void looseLife()
    {

        // The explosions play in both branches; what happens next depends on whether lives remain.
        lifes -= 1;
        isDead = true;

        detonate();

        if (lifes > 0)
        {
            pauseEnd = Time.time + 2;
            ShipController.instance.enabled = false;
            this.GetComponent<ShootManager>().StopFiring();
            model.SetActive(false);
        }
        else
        {
            shields = 0;
            ShipController.instance.enabled = false;
            this.GetComponent<ShootManager>().StopFiring();
            GameplayManager.instance.levelFail();
            model.SetActive(false);
        }
    }

    public float getHealthPercent()
    {
        // The fraction of startShields, floored at 0; e.g. 7 shields gives 0.7. AddShields caps
        // shields at startShields.
        return (float)Mathf.Max(shields, 0) / startShields;
    }

    void detonate()
    {
        foreach (GameObject explosion in explosions)
        {
            explosion.GetComponent<Explosion>().detonate();
        }
    }

    public void AddLifes(int lifesToAdd)
    {
        lifes += lifesToAdd;
        // Capped at maxLifes, so adding 5 to 8 lives gives 10.
        if (lifes > maxLifes) lifes = maxLifes;
    }

    public void AddShields(int shieldsToAdd)
    {
        shields += shieldsToAdd;
        if (shields > startShields) shields = startShields;
    }

}
