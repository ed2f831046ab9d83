/*
 * Builds a bridge with two long cables from z 5 to 15, one at angle 0 and one at a random second
 * angle. It scatters obstacles on one cable or the other, then adds either a row of obstacles or a
 * third cable, depending on difficulty.
 */
using UnityEngine;

public class BridgeFour : Block
{

    public BridgeFour()
        : base(true)
    {

    }

    protected override void Generate()
    {
        float baseAngle = 0;
        // Integer Range gives 0..3, which maps to -1, 1, 3 or 4; multiplied by 30 this becomes
        // -30, 30, 90 or 120 degrees.
        float shift = Random.Range(0, 4);
        switch ((int)shift)
        {
            case 0:
                shift = -1;
                break;
            case 1:
                shift = 1;
                break;
            default:
                ++shift;
                break;
        }
        shift *= 30;

        Factory.buildLongCable(5.0f, 15.0f, baseAngle);
        Factory.buildLongCable(5.0f, 15.0f, shift);

        // The first obstacle sits just past the cables' start at 5.
        float distToStation = 5 + 0.25f;
        float stationOff = 5;

        do
        {
            if (Random.Range(0, 2) == 0)
            {
                AddObstacle("04c", distToStation, baseAngle);
            }
            else
            {
                AddObstacle("04c", distToStation, shift);
            }
            // The step shrinks as difficulty rises; at difficulty 3 it lies between 4.0 and 3.3.
            // Placement continues while distToStation stays below 14.75.
            distToStation += Random.Range(5.5f - difficulty / 2.0f, 4.3f - difficulty / 3.0f);
        } while (distToStation + stationOff + 0.25f < 20);

        // Range(7, 10) gives slots 7..9, which is 210..270 degrees.
        float midRot = Random.Range(7, 10) * 30;
        // At difficulty 5 or less, i takes the values 5, 10 and 15, so obstacles land at 8, 13 and
        // 18.
        if (difficulty <= 5)
        {
            for (float i = stationOff; i < 20; i += stationOff)
            {

                AddObstacle("02c", i + 3, midRot);
            }
        }
        else
        {
            Factory.buildLongCable(5.0f, 15.0f, midRot);
        }

    }
}
