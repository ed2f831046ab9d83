/*
 * Builds rings from z=5 to z=55, one every space units (closer at higher difficulty), each picked
 * at random among a cable ring, a camera ring, a strut with arm or three laser planes, and records
 * its type and angles in obstacles. GenerateEnemies places spawners midway between rings from the
 * third onward, and setPath walks the recorded rings back from a spawner, adding coordinates to
 * each enemy's EnemyMovementX for cable rings and for other rings whose angles match the enemy's.
 */
using UnityEngine;

public class Rings : Block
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

	const float laserSpace = 1.7f;
	
	const float start = 5;
	const float end = 55;

	ObstacleParams[] obstacles;
	int numObstacles;
	float space, cableLength;

	public Rings() : base(false){}

	protected override void Generate()
	{
		// For difficulty 1, space is 13.8, so the array holds (int)(50/13.8)+1 = 4 entries and the
		// loop fills z = 5, 18.8, 32.6 and 46.4, stopping at 60.2.
		space = 14.8f - difficulty;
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
	}
	
	ObstacleParams buildCables(float pos) 
	{
		cableLength = Factory.buildCableRing(pos);
		return new ObstacleParams(ObstacleType.Cables);
	}

	ObstacleParams buildCameras(float pos)
	{
		// Offset 0 or 30 degrees; with six cameras 60 degrees apart these are the two distinct
		// layouts, and p1 keeps which one was used.
		int rot = Random.Range(0, 2);
		Factory.buildCameraRing(pos, 6, rot * 30f);
		return new ObstacleParams(ObstacleType.Cameras, rot);

	}
	
	ObstacleParams buildStrut(float pos) 
	{
		float rot1 = Random.Range(0,12) * 30;
		AddObstacle("03b", pos, rot1);
		// The arm sits 90 to 270 degrees from the strut (3..9 steps of 30), so the two never share
		// an angle; kept below 360 so setPath can match it against enemy angles.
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
		AddObstacle("01c", pos+laserSpace, ret.p2 * 30);
		AddObstacle("01c", pos+3.4f, ret.p3 * 30);

		return ret;
	}

	void GenerateEnemies()
	{
		// The first spawner sits halfway past the third ring; with space 13.8 that is 5 + 6.9 +
		// 27.6 = 39.5, then 53.3, and 67.1 ends the loop.
		int lastObstacleIndex = 2;
		float z = start + space/2 + lastObstacleIndex * space;
		
		while (z <= end) {
			Spawner spawner = CreateSpawner(z);
			// Random.Range(2, 11) yields 2 to 10, so difficulty 1 always gives a step of 4 (three
			// enemies), difficulty 10 always a step of 2 (six), and difficulty 5 a step of 2 with
			// odds 4 in 9.
			int skip = (Random.Range(2, 11) <= difficulty) ? 2 : 4;
			for(int rot = Random.Range(0,2); rot < 12; rot += skip)
			{
				GameObject enemy = spawner.AddEnemy("shoot_01x", Random.Range(0f, space/4), 0, rot * 30f);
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
					// rot is a multiple of 30, so rot % 60 is 0 or 30, matching the camera ring's
					// stored offset; for example 90 gives 30 and matches p1 = 1.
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
					if(rot == obstacles[i].p1 || rot == obstacles[i].p2)
					{
						ctrl.AddCoord(z, 30f, 0);
						ctrl.AddCoord(z - space/2 - 1f, 0f, 0);
					}
					break;
				case ObstacleType.Lasers:
					float next = z - space/2 + 3.4f;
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

	/// <summary>
	/// True when rot sits 90 or 270 degrees from the laser's angle: a laser at 60 matches 150 and
	/// 330.
	/// </summary>
	bool rotInLaser(float rot, float laserRot)
	{
		return (rot % 360) == ((laserRot+90) % 360) || (rot % 360) == ((laserRot+180+90) % 360);
	}
}
