/*
 * Lays pairs of obstacle stations along a twisting path. Each station's angle follows z times 12
 * degrees plus an accumulated random offset. A second station sits half a gap further on, on the
 * opposite side. Spacing is 22 divided by difficulty.
 */
using UnityEngine;

public class EngineBlock : Block
{

    const float twist = 12;
    const float spaceConst = 22;
    public EngineBlock()
        : base(false)
    {

    }

    protected override void Generate()
    {
        // Example: difficulty 4 gives 5.5 units. At difficulty 0 the float division gives infinity
        // and the loop places nothing.
        float spaceBetweenStations = 1.0f / difficulty * spaceConst;
        float angleOff = 0;
        for (float z = 0; z < blockLength - spaceBetweenStations / 2; z += spaceBetweenStations)
        {
            float angle = roundAngle(z * twist);
            // Values 0..3 out of 0..9, so roughly 4 stations in 10 add to the running offset,
            // which then carries over to all later stations.
            if (Random.Range(0, 10) <= 3)
            {
                angleOff += roundAngle(Random.Range(-2, -1) * spaceBetweenStations * twist);
            }
            angle += angleOff;

            AddSomeObstacle(z, angle);
            AddSomeObstacle(z + spaceBetweenStations / 2, angle + 180);
        }
    }
    protected void AddSomeObstacle(float pos, float rot)
    {
        // A 4-in-10 chance places two stationOrCable obstacles at ±60 degrees. Otherwise, a chance
        // of (difficulty - 1)/10 places the "03b" pair, and the remaining case places a single
        // "04c".
        if (Random.Range(0, 10) <= 3)
        {
            AddObstacle(stationOrCable(), pos, rot - 60);
            AddObstacle(stationOrCable(), pos, rot + 60);
        }
        else if (Random.Range(1, 11) < difficulty)
        {
            AddObstacle("03b", pos, rot - 60);
            AddObstacle("03b_arm", pos, rot + 60);
        }
        else
        {
            AddObstacle("04c", pos, rot);
        }
    }

    protected string stationOrCable()
    {
        // Range(1, 3) yields 1 or 2, so each result has an even chance.
        if (Random.Range(1, 3) < 2)
        {
            return "04b";
        }
        return "02c";
    }
}
