/*
 * Builds a bridge from repeating sets 3.5 units apart. Each set places cameras, a three-part cable
 * run just behind them, and extra obstacles whose chance grows with difficulty. The rotation
 * cycles through 0, 120 and 240 degrees; after every third set it advances by 60 degrees and the z
 * gap grows by 4.
 */
using UnityEngine;

public class InformationBridge : Block
{
	const float margin = 3;
	const float cableLength = 3;
	
	public InformationBridge() : base(true)
	{
	
	}
	
	protected override void Generate()
	{
		float curZ = margin;
		float zOff = 0;
		int i = 0;
		do
		{
			int setIndex = i % 3;
			// Example: setIndex 1 with zOff 2 gives (4 + 2) * 30 = 180 degrees.
			float rot = (setIndex * 4 + zOff) * 30;
			if(obstacleProb()) putCameras3x(curZ, rot);
			else putCameras(curZ, rot);
			float cableZ = curZ + 1.5f;
			
			AddObstacle("03a_1", cableZ + .5f, rot);
			AddObstacle("03a", cableZ + 1, rot);
			AddObstacle("03a_2", cableZ + cableLength + 1.5f, rot);
			
			if(obstacleProb()) AddObstacle("02b", cableZ + cableLength + 2.5f, rot);
			if(obstacleProb()) AddObstacle("01c", curZ, rot);
			
			if(setIndex == 2)
			{
				zOff += 2;
				curZ += 4;
			}
			++i;
			curZ += 3.5f;
		}while(curZ + 1.5f + cableLength + margin * 2.0f / 3.0f < 17);
	}
	
	private void putCameras(float z, float rot)
	{
		AddObstacle("01a", z, rot);
		AddObstacle("01a", z, rot + 180);
	}
	
	private void putCameras3x(float z, float rot)
	{
		// Angles -30, 0 and +30, each with an opposite partner, give six cameras.
		for(float ang = -30; ang <= 30; ang += 30)
		{
			putCameras(z, rot + ang);
		}
	}
	
	private bool obstacleProb()
	{
		// Range(2, 10) yields 2..9, so difficulty 5 passes half the time, 9 or more always passes,
		// and 1 or less never does.
		return Random.Range(2, 10) <= difficulty;
	}
}
