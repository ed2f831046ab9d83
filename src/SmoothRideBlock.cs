/*
 * Builds walls of struts every 14 - difficulty units, each leaving a gap that shifts one 30-degree
 * step per wall in a direction flipped at random.
 */
using UnityEngine;

public class SmoothRideBlock : Block
{
    public SmoothRideBlock() : base (false) { }

	protected override void Generate()
	{
		float spacing = 14f;
		spacing -= difficulty;
		
		int rotation = Random.Range(1,12) * 30;

		int dir = 1;
		float zPosition = 0.0f;

		while(zPosition < blockLength) {
			// обновление начальной позиции
			if(Random.Range(1,10) > 7) {
				dir *= -1;
			}
			rotation += dir*30;

			// обновление блока
			AddObstacle("03b", zPosition, rotation+30);
			AddObstacle("03b", zPosition, rotation+60);
			AddObstacle("03b", zPosition, rotation+90);
			AddObstacle("03b", zPosition, rotation+120);
			AddObstacle("03b", zPosition, rotation+150);
			AddObstacle("03b", zPosition, rotation+180);
			AddObstacle("03b", zPosition, rotation+210);
			AddObstacle("03b", zPosition, rotation+240);
			AddObstacle("03b", zPosition, rotation+270);

			// Nine struts leave the slots at rotation+300, +330 and +360 open; difficulty 8 closes
			// +300, and 9 or more also closes +330, leaving one slot.
			if(difficulty > 7) AddObstacle("03b", zPosition, rotation+300);
			if(difficulty > 8) AddObstacle("03b", zPosition, rotation+330);

			zPosition += spacing;
		}
	}
}
