/*
 * Base for pickups: when a collider whose object has ShipHealthManager enters, it adds bonus
 * score, runs the subclass's ApplyBonus, plays its clip at its position unless its own audio is
 * already playing, then destroys itself.
 */
using UnityEngine;

public abstract class Bonus : MonoBehaviour
{
	protected abstract void ApplyBonus();

	void OnTriggerEnter(Collider other)
	{
		ShipHealthManager hp = other.gameObject.GetComponent("ShipHealthManager") as ShipHealthManager;
		if(hp != null) {
			Debug.Log("Picked up :", this);
            GameplayManager.instance.currentStats.addScoreBonus();
            
			ApplyBonus();

			if(audio != null && !audio.isPlaying)
			{
				AudioSource.PlayClipAtPoint(audio.clip, transform.position);
			}
			Destroy(gameObject);
		}
	}
}
