/*
 * Makes an obstacle breakable. At Awake it marks the sibling Obstacle destructible and copies its
 * damage; at Start it sets full hitpoints, collects the child objects named Explosion and builds a
 * solid-color material copy for each renderer outside those explosions. A ship bullet that leaves
 * hitpoints above zero briefly swaps every renderer to its solid copy, then restores the defaults
 * after timeForBlink. A bullet that empties hitpoints scores the kill, detonates the explosions
 * and destroys the object after a short delay. A ship touching it outside its void phase detonates
 * it the same way, without scoring.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Obstacles
{
    public class DestructibleObstacle : MonoBehaviour {

        public bool isEnabledBlink = true;
        public float timeForBlink = 0.1f;

        /// <summary>
        /// These three lists run in parallel: index i of each material list belongs to
        /// objectsWithRenderer[i], and the blink and restore loops depend on that pairing.
        /// </summary>
        List<Material> solidColorMaterials;
        List<Material> defaultMaterials;
        List<Transform> objectsWithRenderer;

        public float hitpoints;

        public int damage = 1;
        public float maxHitpoints = 1;

        List<GameObject> explosions;


	    void Awake () {

            var thisScript = gameObject.GetComponent<Obstacle>();
            thisScript.isDestructible = true;
            // Copied once at Awake, so later changes to damage here do not reach the Obstacle that
            // ShipHealthManager reads.
            thisScript.damage = damage;


	    }

        void Start()
        {

            hitpoints = maxHitpoints;

            explosions = new List<GameObject>();
            foreach (Transform child in transform)
            {
                if (child.name == "Explosion")
                {
                    explosions.Add(child.gameObject);
                }
            }


            defaultMaterials = new List<Material>();
            solidColorMaterials = new List<Material>();


            {
                objectsWithRenderer = new List<Transform>(this.GetComponentsInChildren<Transform>());

                // Drops transforms that have no renderer or material, and those whose parent is
                // named Explosion, so explosion children keep their own look.
                objectsWithRenderer.RemoveAll(t => t.renderer == null || t.renderer.material == null || t.parent.name == "Explosion");

                foreach (var child in objectsWithRenderer)
                {
                    // Reading .material gives this renderer its own material instance; that
                    // instance is what setDefaultMaterial puts back.
                    defaultMaterials.Add(child.renderer.material);
                    {
                        // Each renderer gets a new material that keeps its original main texture.
                        var m = new Material(Shader.Find("Custom/SolidColorShader"));
                        m.mainTexture = child.renderer.material.mainTexture;
                        solidColorMaterials.Add(m);
                    }
                }
            }

        }

        void Update()
        {
        }

        void OnTriggerEnter(Collider other)
        {
            if (other.gameObject.tag == "Ship")
            {
                // Ship entered the gameobject

                if (!ShipHealthManager.instance.isVoid && hitpoints > 0)
                {
                    detonate();
                    Invoke("destroyThisGameObject", 0.125f); // leave extra time for ship opacity
                }

            }
            else if (other.gameObject.tag == "Bullet")
            {

                var bullet = other.gameObject.GetComponent<Bullet>();
                if (bullet.IsFromShip && hitpoints > 0)
                {

                    // For example, with maxHitpoints 3 and bullet damage 1, the first two hits
                    // blink and the third one breaks the obstacle.
                    hitpoints -= bullet.Damage;
                    if (hitpoints <= 0)
                    {

                        // Only a bullet kill scores; a ship collision destroys the obstacle
                        // without calling addScoreObstacle.
                        GameplayManager.instance.currentStats.addScoreObstacle(maxHitpoints, damage);
                        
                        detonate();
                        Invoke("destroyThisGameObject", 0.125f); // leave extra time for particles
                    }
                    else
                    {
                        if (isEnabledBlink)
                        {
                            var i = 0;
                            foreach (Transform child in objectsWithRenderer)
                            {
                                child.renderer.material = solidColorMaterials[i];
                                i++;
                            }
                            // Each blinking hit schedules its own restore, so an earlier pending
                            // restore can bring back the default materials before this one fires.
                            Invoke("setDefaultMaterial", timeForBlink);
                        }
                    }

                }
            }






        }

        private void detonate()
        {
            foreach (GameObject explosion in explosions)
            {
				// Unparenting lets the explosion outlive this object, which is destroyed 0.125 s
				// later together with its children.
				explosion.transform.parent = null;
                explosion.GetComponent<Explosion>().detonate();
            }
        }

        private void destroyThisGameObject()
        {
            Destroy(gameObject);
        }

        void setDefaultMaterial()
        {
            var i = 0;
            foreach (Transform child in objectsWithRenderer)
            {
                child.renderer.material = defaultMaterials[i];
                i++;
            }
        }

        void OnDestroy()
        {
            // The solid-color copies were made for this obstacle alone.
            if (solidColorMaterials != null)
            {
                foreach (Material m in solidColorMaterials) Destroy(m);
            }
        }
    }
}
