/*
 * Fills the block with laser planes every spacing units and a camera ring midway between each
 * pair; from difficulty 4 the lasers use the rotating prefab with a random speed within plus or
 * minus 7 times difficulty.
 */
using UnityEngine;

public class SecurityBlock : Block
{
    public SecurityBlock() : base (false) { }

	protected override void Generate()
	{
		float spacing = 10 - difficulty / 4.5f;
		bool rotatableLasers = difficulty >= 4;
		float laserRotateSpeedLimit = difficulty * 7f;

		for(float zPosition = 0; zPosition < blockLength - spacing; zPosition += spacing) {
			int rotation = Random.Range(1,12) * 30;
			if (!rotatableLasers) {
				AddObstacle("01c", zPosition, rotation);
			}
			else {
				GameObject laser = AddObstacle("m01c", zPosition, rotation);
				RotableObstacle rotable = laser.GetComponent("RotableObstacle") as RotableObstacle;
				rotable.rotationSpeed = Random.Range(-laserRotateSpeedLimit, laserRotateSpeedLimit);
			}
		}

		// Integer division: difficulty 1 gives 1 camera, 4 gives 3, 8 gives 5, which becomes 6
		// here.
		int numCameras = 1 + difficulty / 2;
		if (numCameras == 5) numCameras = 6;
		for (float zPosition = spacing/2; zPosition < blockLength-spacing/2; zPosition += spacing)
		{
			int rotation = Random.Range(1,12) * 30;
			Factory.buildCameraRing(zPosition, numCameras, rotation);
		}
	}
}
