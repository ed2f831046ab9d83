using UnityEngine;

/// <summary>
/// Cable stations that rotate by a fixed ±30 degrees per step; every second station may get extra
/// obstacles.
/// </summary>
public class PowerBlock : Block
{

    public PowerBlock(bool isBridge)
        : base(isBridge)
    {

    }

    protected override void Generate()
    {
        float startDist = IsBridge ? 5.0f : 3.0f;
        // The start offset scales with difficulty, so difficulty 0 begins at z 0.
        startDist *= difficulty / 10.0f;

        float lenght = IsBridge ? bridgeLength : blockLength;

        // Segment length 6.5 at difficulty 0 falling to 2.5 at difficulty 10.
        float seglen = (10.0f - difficulty) * 0.4f + 2.5f;
        float rotation = Random.Range(0, 2) != 0 ? 30.0f : -30.0f;

        float curAngle = 0;

        bool sec = false;
        for (float i = startDist; i < lenght - startDist; i += seglen)
        {
            AddObstacle("04c", i, curAngle);
            if (sec)
            {
                AddAnotherObstacle(i, curAngle);
            }
            curAngle += rotation;
            sec = !sec;
        }
    }

    private void AddAnotherObstacle(float pos, float angle)
    {
		// Nothing is added while difficulty is below a random 2..4, so difficulty under 2 never
		// adds anything.
		if(Random.Range(2, 5) > difficulty)
		{
			return;
		}
        // Two thirds of the time 04b is used, with three-way placement possible at high
        // difficulty; otherwise one or two 02c.
        if (Random.Range(0, 3) < 2)
        {
            AddObstacle("04b", pos, angle + 180);
            if(Random.Range(2, 10) < difficulty)
            {
                AddObstacle("04b", pos, angle + 120);
                AddObstacle("04b", pos, angle + 240);
            }
        }
        else
        {
            if (Random.Range(0, 2) == 0)
            {
                AddObstacle("02c", pos, angle + 180);
            }
            else
            {
                AddObstacle("02c", pos, angle + 120);
                AddObstacle("02c", pos, angle + 240);
            }
        }
    }

}
