/*
 * Places a row every passageWidth units (7, or 6 above difficulty 9), each with a strut at a
 * random angle, sometimes a laser halfway to the next row, and extra struts at fixed angle offsets
 * whose count and odds rise by difficulty band.
 */
using UnityEngine;

public class StrutsLasers : Block 
{
    public StrutsLasers() : base(false) { }

	protected override void Generate()
	{
		float passageWidth = 7f;
		if(difficulty > 9) passageWidth--;

		// Width 7 gives rows at 0 to 56 (nine rows), width 6 rows at 0 to 54 (ten).
		for(float zPosition = 0; zPosition < blockLength; zPosition += passageWidth) {
			int rotation = Random.Range(1,12) * 30;

			AddObstacle("03b", zPosition, rotation, true);

			// Random.Range(1,10) gives 1 to 9, so > 5 is a 4-in-9 chance and > 2 a 7-in-9 chance.
			if(Random.Range(1,10) > 5) {
				AddObstacle("01c", zPosition + passageWidth/2, rotation);
			}
			
			// Difficulty above 10 matches no band and gets only the base strut and the optional
			// laser.
			if(difficulty <= 2) {
				if(Random.Range(1,10) > 2) AddObstacle("03b", zPosition, rotation+180, true);
 			}
			else if (difficulty <= 4) {
				if(Random.Range(1,10) > 2) AddObstacle("03b", zPosition, rotation-90, true);
				if(Random.Range(1,10) > 2) AddObstacle("03b", zPosition, rotation+90, true);
 			}
			else if (difficulty <= 6) {
				if(Random.Range(1,10) > 2) AddObstacle("03b", zPosition, rotation+60, true);
				if(Random.Range(1,10) > 4) AddObstacle("03b", zPosition, rotation+120, true);
				if(Random.Range(1,10) > 6) AddObstacle("03b", zPosition, rotation+180, true);
 			}
			else if (difficulty <= 8) {
				if(Random.Range(1,10) > 2) AddObstacle("03b", zPosition, rotation+30, true);
				if(Random.Range(1,10) > 3) AddObstacle("03b", zPosition, rotation+60, true);
				if(Random.Range(1,10) > 4) AddObstacle("03b", zPosition, rotation+90, true);
				if(Random.Range(1,10) > 5) AddObstacle("03b", zPosition, rotation+120, true);
				if(Random.Range(1,10) > 6) AddObstacle("03b", zPosition, rotation+150, true);
 			}
			else if (difficulty <= 10) {
				if(Random.Range(1,10) > 2) AddObstacle("03b", zPosition, rotation+30, true);
				if(Random.Range(1,10) > 5) AddObstacle("03b", zPosition, rotation+60, true);
				if(Random.Range(1,10) > 2) AddObstacle("03b", zPosition, rotation+90, true);
				if(Random.Range(1,10) > 5) AddObstacle("03b", zPosition, rotation+120, true);
				if(Random.Range(1,10) > 2) AddObstacle("03b", zPosition, rotation+150, true);
				if(Random.Range(1,10) > 3) AddObstacle("03b", zPosition, rotation+180, true);
 			}
		}
	}
}
