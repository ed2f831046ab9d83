using UnityEngine;

namespace Obstacles
{
    /// <summary>
    /// Defaults to non-destructible with zero damage. Touching it costs the ship a whole life.
    /// </summary>
    public class Obstacle : MonoBehaviour
    {

        public Obstacle()
        {
            damage = 0;
            isDestructible = false;
        }

        /// <summary>
        /// manual flag for which obstacles are destructible
        /// and thus shouldn't count for ship shields subtraction.
        /// </summary>
        public bool isDestructible { get; internal set; }

        public int damage { get; internal set; }


        void Update()
        {
        }
    }
}
