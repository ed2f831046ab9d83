/*
 * Abstract base for one tunnel segment: on Start the subclass's Generate adds obstacles, bonuses
 * and spawners as children, tunnel slices cover the segment, spawners copy their enemies, and all
 * children are deactivated until the ship's zDistance comes within blockLength of the segment's
 * start. Prefabs are loaded through Resources once per path into a static cache shared by every
 * block.
 */
using UnityEngine;

using System.Collections;

[ExecuteInEditMode]
public abstract class Block : MonoBehaviour
{
    public const float blockLength = 60;
    public const float bridgeLength = 20;

	public int difficulty = 1;
	
	public bool IsBridge;
	
	/// <summary>
	/// Counts non-bridge blocks that have finished generating; shared by all blocks, incremented
	/// under startedCounterLock and zeroed by resetCounter.
	/// </summary>
	public static volatile int startedCounter = 0;
	static object startedCounterLock = new object();

	protected CompoundObstacleFactory Factory;

	static Hashtable loadedObjects = new Hashtable();
	/// <summary>
	/// Created in Start and filled by CreateSpawner, so CreateSpawner must only run from Generate.
	/// </summary>
	ArrayList spawners;
	bool activated;

	protected abstract void Generate();

	protected Block(bool isBridge)
	{
		this.IsBridge = isBridge;
		this.Factory = new CompoundObstacleFactory(this);
	}

    protected Block() : this(false) { }
	
	public static void resetCounter()
	{
		startedCounter = 0;
	}
	
	protected GameObject AddObstacle(string name, float zDistance, float rotation, bool angleAutoRound = false)
	{
		if (angleAutoRound)
			rotation = roundAngle(rotation);
		// Obstacles get an extra 180 degrees about z that bonuses and spawners do not; with
		// angleAutoRound a rotation of 100 first becomes 90.
		return InstantiateGameObject("Obstacles/" + name, zDistance, 180+rotation);
	}

	protected GameObject AddBonus(string name, float zDistance, int level, float rotation)
	{
		GameObject bonus = InstantiateGameObject("Bonuses/" + name, zDistance, rotation);
		float levelDist = ((TunnelProperties.maxMovementLevels - level) - 1) * TunnelProperties.radiusJump;
		bonus.transform.Translate(Vector3.down * levelDist);
		return bonus;
	}

	protected class CompoundObstacleFactory
	{
		Block b;
		const float CABLE_LENGTH = 3;
		const float ENDING_LENGTH = 1;
		public CompoundObstacleFactory(Block b)
		{
			this.b = b;
		}
		// Длина >= 5
		public void buildLongCable(float start, float end, float rot)
		{
			b.AddObstacle("03a_1", start+0.5f, rot);
			float z;
			// Start cap at start+0.5, then middle pieces every 3 units from start+1 while a piece
			// and the end cap still fit before end, then the end cap at the first z that fails;
			// for start 0 and end 10 the pieces land at 1 and 4 and the cap at 7.5.
			for(z = start+1; z + CABLE_LENGTH + ENDING_LENGTH < end; z += CABLE_LENGTH)
			{
				b.AddObstacle("03a", z, rot);
			}
			b.AddObstacle("03a_2", z+0.5f, rot);
		}

		public float buildCableRing(float z) 
		{
			for (float rot=0.0f; rot < 360; rot += 30) {
				b.AddObstacle("03a_1", z + 0.5f, rot);
				b.AddObstacle("03a", z + 1.0f, rot);
				b.AddObstacle("03a_2", z + 1.0f + CABLE_LENGTH, rot);
			}
			return 5;
		}

		// чем меньше камер, тем больше расстояние между камерой и кораблем
		public void buildCameraRing(float z, int numCameras, float rot)
		{
			// Counts are snapped so 12 / numCameras is a whole number of 30-degree steps: 5
			// becomes 6 and 7 or more become 12, so 4 cameras sit 90 degrees apart and 6 sit 60
			// apart.
			if (numCameras == 5) numCameras = 6;
			else if (numCameras > 6) numCameras = 12;

			for (int i=0; i < numCameras; i++)
			{
				int cameraAngle = 12 / numCameras;
				b.AddObstacle("01a", z, rot + i*cameraAngle*30f);
			}
		}
	}

	// helpers
	protected Spawner CreateSpawner(float z)
	{
		Spawner s = InstantiateGameObject("Spawner", z).GetComponent("Spawner") as Spawner;
		spawners.Add(s);
		return s;
	}

	protected float roundAngle(float angle)
	{
		return Mathf.Round(angle / 30) * 30;
	}

	void Start()
	{
		spawners = new ArrayList();
		_generate();
		SetAllChildrenActive(false);
	}

	void Update()
	{
		if (activated) return;
		if (ShipController.instance.zDistance >= transform.position.z - blockLength) {
			SetAllChildrenActive(true);
			activated = true;
		}
	}

	void _generate()
	{
		// Generate must run first so spawners hold their reference enemies before
		// PrepareNewEnemies copies them.
		Generate();
		GenerateTunnel();
		foreach (Spawner spawner in spawners)
			spawner.PrepareNewEnemies();

		if (!IsBridge) {
			lock (startedCounterLock) {
				startedCounter++;
			}
		}
	}

	void GenerateTunnel()
	{
		float tunnelEnd = transform.position.z + (IsBridge ? bridgeLength : blockLength);
		for (float z = transform.position.z; z < tunnelEnd; z += 4f) {
			if (tunnelEnd - z < 4f)
				CreateTunnel(z, tunnelEnd - z);
			else
				CreateTunnel(z, 4f);
		}
	}

	void CreateTunnel(float zDistance, float size)
	{
		string resourceName = "Tunnels/tunnel";
		if (!loadedObjects.ContainsKey(resourceName))
			loadedObjects[resourceName] = Resources.Load(resourceName) as GameObject;

		GameObject tunnel = Instantiate(loadedObjects[resourceName] as Object) as GameObject;
		// Position is set before parenting, and Unity keeps the world position when the parent is
		// assigned, so zDistance here is a world z, unlike InstantiateGameObject, where it is
		// relative to the block.
		tunnel.transform.localPosition = new Vector3(0, 0, zDistance);
		tunnel.transform.parent = transform;
		tunnel.transform.localScale = new Vector3(1, 1, size / 4f);
	}

	GameObject InstantiateGameObject(string resourceName, float zDistance, float rotation = 0)
	{
		if (!loadedObjects.ContainsKey(resourceName))
			loadedObjects[resourceName] = Resources.Load(resourceName) as GameObject;

		GameObject obj = Instantiate(loadedObjects[resourceName] as Object) as GameObject;
		obj.transform.parent = transform;
		obj.transform.localPosition = new Vector3(0, 0, zDistance);
		if (rotation != 0)
			obj.transform.Rotate(0, 0, rotation);
		return obj;
	}

	void SetAllChildrenActive(bool enabled)
	{
		for (int i = 0; i < transform.childCount; i++)
		{
			GameObject child = transform.GetChild(i).gameObject;
			if (child != null)
				child.SetActive(enabled);
		}
	}

	void OnTriggerEnter(Collider other)
	{
		// The ship is matched by object name only; bridges add bridge score, other blocks score by
		// their difficulty.
		if (other.gameObject.name == "Ship") {
			if (IsBridge)
				GameplayManager.instance.currentStats.addScoreBridge();
			else
				GameplayManager.instance.currentStats.addScoreBlock(difficulty);
		}
	}
}
