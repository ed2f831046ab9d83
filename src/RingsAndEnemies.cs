/*
 * Lays rings from z=5 to z=55 every 16 - difficulty units, picking cables, cameras, a strut with
 * arm or three laser planes at random and recording each in obstacles. Generate then calls
 * GenerateEnemies, which puts spawners midway between rings from the third onward; setPath walks
 * back over the recorded rings and adds EnemyMovementX coordinates for cable rings and for rings
 * whose angles match the enemy's. Above difficulty 2 the enemies also have ShootManager enabled.
 */
using UnityEngine;

public class RingsAndEnemies : Block
{

	enum ObstacleType
	{
		Cables 	= 0,
		Cameras	= 1,
		Lasers	= 2,
		Strut	= 3
	};

	struct ObstacleParams 
	{
		public ObstacleType type;
		public int p1, p2, p3;

		public ObstacleParams(ObstacleType t, int p1 = 0, int p2 = 0, int p3 = 0)
		{
			this.type = t;
			this.p1 = p1;
			this.p2 = p2;
			this.p3 = p3;
		}
	};

	const float laserSpace = 2;
	
	const float start = 5;
	const float end = 55;

	ObstacleParams[] obstacles;
	int numObstacles;
	float space, cableLength;

	public RingsAndEnemies() : base(false){}

	protected override void Generate()
	{
		// Difficulty 6 gives space 10: six rings at 5, 15, ..., 55, and spawners at 30, 40 and 50
		// reading rings up to index 2, 3 and 4.
		space = 16 - difficulty;
		numObstacles = (int)(50 / space) + 1;
		obstacles = new ObstacleParams[numObstacles];
		int index = 0;
		for(float z = start; z <= end; index++, z += space) {
			int rand = Random.Range(0,4);
			switch (rand)
			{
				case 0:
					obstacles[index] = buildCables(z);
					break;
				case 1:
					obstacles[index] = buildCameras(z);
					break;
				case 2:
					obstacles[index] = buildStrut(z);
					break;
				case 3:
					obstacles[index] = buildLasers(z);
					break;
			}
		}
		// Runs after every ring is recorded because setPath reads obstacles by index, and inside
		// Generate so the enemies exist before Block copies them with PrepareNewEnemies.
		GenerateEnemies();
	}
	
	ObstacleParams buildCables(float pos) 
	{
		cableLength = Factory.buildCableRing(pos);
		return new ObstacleParams(ObstacleType.Cables);
	}

	ObstacleParams buildCameras(float pos)
	{
		int rot = Random.Range(0, 2);
		Factory.buildCameraRing(pos, 6, rot * 30f);
		return new ObstacleParams(ObstacleType.Cameras, rot);

	}
	
	ObstacleParams buildStrut(float pos) 
	{
		float rot1 = Random.Range(0,12) * 30;
		AddObstacle("03b", pos, rot1);
		float rot2 = (rot1 + Random.Range(3,10) * 30) % 360;
		AddObstacle("03b_arm", pos, rot2);
		return new ObstacleParams(ObstacleType.Strut, (int)rot1, (int)rot2);
	}
	
	ObstacleParams buildLasers(float pos) 
	{
		ObstacleParams ret = new ObstacleParams(
			ObstacleType.Lasers,
			Random.Range(0,12),
			Random.Range(0,12),
			Random.Range(0,12));
		AddObstacle("01c", pos, ret.p1 * 30);
		// These offsets must stay equal to the 4f and the two laserSpace steps used for lasers in
		// setPath.
		AddObstacle("01c", pos+laserSpace, ret.p2 * 30);
		AddObstacle("01c", pos+4, ret.p3 * 30);

		return ret;
	}

	void GenerateEnemies()
	{
		int lastObstacleIndex = 2;
		float z = start + space/2 + lastObstacleIndex * space;
		
		while (z <= end) {
			Spawner spawner = CreateSpawner(z);
			// Random.Range(2, 11) yields 2 to 10; at difficulty 6, five of nine values give a step
			// of 2 (six enemies), the rest a step of 4 (three).
			int skip = (Random.Range(2, 11) <= difficulty) ? 2 : 4;
			for(int rot = Random.Range(0,2); rot < 12; rot += skip)
			{
				GameObject enemy = spawner.AddEnemy("shoot_01x", Random.Range(0f, space/4), 0, rot * 30f);
				// Enabled on the reference enemy, so the copies made by PrepareNewEnemies carry it
				// too.
				if (difficulty > 2) {
					enemy.GetComponent<ShootManager>().enabled = true;
				}
				EnemyMovementX ctrl = enemy.GetComponent<EnemyMovementX>();
				setPath(ctrl, lastObstacleIndex, rot * 30);
			}
			
			// Поиск следующего препятствия
			lastObstacleIndex++;
			z += space;
		}
	}
	
	void setPath(EnemyMovementX ctrl, int lastObstacleIndex, float rot)
	{
		float z = 0.0f;
		// z starts at 0 for ring lastObstacleIndex and drops by space for each earlier ring.
		for(int i = lastObstacleIndex; i >= 0; z -= space, i--)
		{
			// В зависимости от того как выглядит препятствие на пути корабля
			//  добавляем необходимые точки в редактор пути корабля
			switch (obstacles[i].type)
			{
				case ObstacleType.Cables:
					ctrl.AddCoord(z, 0f);
					ctrl.AddCoord(z - cableLength, 0f, 0);
					break;
				case ObstacleType.Cameras:
					if ((int)(rot % 60f) == obstacles[i].p1 * 30)
					{
						if(i % 2 == 0) 
						{	
							ctrl.AddCoord(z, 30f, 0);
							ctrl.AddCoord(z - space/2 - 1f, 0f, 0);
						}
						else
						{
							ctrl.AddCoord(z, 0f);
							ctrl.AddCoord(z - space/2 - 1f, 0f, 0);
						}
					}
					break;
				case ObstacleType.Strut:
					// Both stored strut angles are whole degrees below 360 and rot runs 0 to 330,
					// so exact equality is enough.
					if(rot == obstacles[i].p1 || rot == obstacles[i].p2)
					{
						ctrl.AddCoord(z, 30f, 0);
						ctrl.AddCoord(z - space/2 - 1f, 0f, 0);
					}
					break;
				case ObstacleType.Lasers:
					// Starts at the third laser plane (pos+4) and steps back laserSpace for each
					// earlier plane.
					float next = z - space/2 + 4f;
					if(rotInLaser(rot, obstacles[i].p3 * 30)) {
						ctrl.AddCoord(next+1f, 30f, 0);
						ctrl.AddCoord(next-1f, 0, 0);
					}
					next -= laserSpace;
					if(rotInLaser(rot, obstacles[i].p2 * 30)) {
						ctrl.AddCoord(next+1f, 30f, 0);
						ctrl.AddCoord(next-1f, 0, 0);
					}
					next -= laserSpace;
					if(rotInLaser(rot, obstacles[i].p1 * 30)) {
						ctrl.AddCoord(next+1f, 30f, 0);
						ctrl.AddCoord(next-1f, 0, 0);
					}
					break;
			}
		}
	}

	bool rotInLaser(float rot, float laserRot)
	{
		// Matches only enemy angles a quarter turn either side of the laser's angle; a laser at
		// step 3 (90 degrees) matches 180 and 0.
		return (rot % 360) == ((laserRot+90) % 360) || (rot % 360) == ((laserRot+180+90) % 360);
	}
}
