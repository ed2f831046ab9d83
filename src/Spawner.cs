/*
 * Keeps enemies in an inactive reference container filled by AddEnemy, and PrepareNewEnemies
 * clones them as inactive copies under a fresh container, each with its own coords list. When the
 * ship comes within activationDistance, Spawn activates that batch once and keeps it as
 * oldEnemies; ResetAllSpawners destroys spawned batches and prepares fresh copies so they can
 * spawn again. PrepareNewEnemies must run before the ship gets in range, since Spawn reads
 * newEnemies.
 */
using UnityEngine;
using System.Collections;

public class Spawner : MonoBehaviour
{
	public float activationDistance = 55;

	bool spawned;
	GameObject referenceEnemiesGameObj;
	ArrayList referenceEnemies = new ArrayList();
	GameObject newEnemies;
	GameObject oldEnemies;

	public static void ResetAllSpawners()
	{
		Spawner[] spawners = FindObjectsOfType<Spawner>();
		foreach(Spawner spawner in spawners)
		{
			if(!spawner.spawned) continue;
			Destroy(spawner.oldEnemies);
			spawner.PrepareNewEnemies();
			spawner.spawned = false;
		}
	}
	
	public GameObject AddEnemy(string name, float zDistance, int level, float rotation)
	{
		GameObject enemy = Instantiate(Resources.Load("Enemies/" + name)) as GameObject;
		enemy.transform.parent = referenceEnemiesGameObj.transform;
		enemy.transform.localPosition = new Vector3(0, 0, zDistance);
		enemy.transform.Rotate(0, 0, rotation);
		float levelDist = ((TunnelProperties.maxMovementLevels - level) - 1) * TunnelProperties.radiusJump;
		enemy.transform.Translate(Vector3.down * levelDist);
		
		// Зарегистрируем врага в списке
		referenceEnemies.Add(enemy);

		return enemy;
	}

	public void PrepareNewEnemies()
	{
		newEnemies = new GameObject();
		newEnemies.transform.parent = transform;
		newEnemies.transform.position = transform.position;
		newEnemies.transform.rotation = transform.rotation;

		foreach(GameObject refEnemy in referenceEnemies)
			InstantiateEnemy(refEnemy);
	}

	void Awake()
	{
		referenceEnemiesGameObj = new GameObject("Reference enemies");
		referenceEnemiesGameObj.transform.parent = transform;
		referenceEnemiesGameObj.transform.localPosition = new Vector3(0, 0, 0);
		referenceEnemiesGameObj.SetActive(false);
	}
	
	void Update()
	{
		float oldSpawnersRemoverDist = ShipController.instance.zDistance-ShipHealthManager.returnDistance;
		// With the default activationDistance of 55, the spawner is destroyed once the ship's
		// zDistance passes its z by more than returnDistance - 25.
		if (transform.position.z - oldSpawnersRemoverDist < activationDistance-30)
			Destroy(gameObject);

		if(spawned) return;
		if(ShipController.instance.zDistance > transform.position.z - activationDistance) {
			Spawn ();
		}
	}
	
	void Spawn()
	{
		for (int i=0; i < newEnemies.transform.childCount; i++) 
		{
			GameObject child = newEnemies.transform.GetChild(i).gameObject;
			if (child != null) {
				// Copies become active only while this Spawner component is enabled; either way
				// the batch counts as spawned.
				child.SetActive(this.enabled);
			}
		}
		spawned = true;
		oldEnemies = newEnemies;
	}

	void InstantiateEnemy(GameObject reference)
	{
		GameObject newEnemy = Instantiate(reference) as GameObject;
		// Position and rotation are set before parenting, which keeps the world pose, so copies
		// match the reference enemies' world placement.
		newEnemy.transform.position = reference.transform.position;
		newEnemy.transform.rotation = reference.transform.rotation;
		newEnemy.transform.parent = newEnemies.transform;
		newEnemy.SetActive(false);

		EnemyMovementX refCtrl = reference.GetComponent<EnemyMovementX>();
		if (refCtrl)
		{
			// Иначе у нового корабля будет coords, ссылающийся на референсный
			System.Collections.Generic.SortedList<float, TCoord2D> newSortedCoord = new System.Collections.Generic.SortedList<float, TCoord2D>(refCtrl.coords);
			newEnemy.GetComponent<EnemyMovementX>().coords = newSortedCoord;
		}
	}
}
