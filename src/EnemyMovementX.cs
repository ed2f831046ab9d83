/*
 * Moves an enemy along a scripted path: each Update, the entry with the largest z is applied once
 * the ship's local z is at or below it, then base movement runs.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class EnemyMovementX : ShipMovementBase
{
		/// <summary>
		/// Sorted ascending by z, so the last index always holds the largest remaining z.
		/// </summary>
		public SortedList<float, TCoord2D> coords = new SortedList<float, TCoord2D> ();

		public void AddCoord (float z, float rot, int level = 1)
		{
				if (coords.ContainsKey (z)) {
						coords [z] = new TCoord2D (rot, level);
				} else {
						coords.Add (z, new TCoord2D (rot, level));
				}
		}

		void Start ()
		{
				radius.speed = 3.0f;
		}

		override protected void Update ()
		{
				if (coords.Keys.Count > 0) {
						int last = coords.Keys.Count - 1;
						float z = coords.Keys [last];
						TCoord2D jump = coords.Values [last];
						if (transform.localPosition.z <= z) {
								alpha.targetValue = jump.rot;
								// Level 1 gives (3-1-1)*radiusJump = radiusJump; level 2 gives 0.
								radius.targetValue = (3 - jump.level - 1) * radiusJump;
								coords.RemoveAt (last);
						}
				}
				
				base.Update ();
		}

}
