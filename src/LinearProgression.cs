/*
 * Places rings at z positions whose gaps shrink by 0.6 each time. Rings alternate between three
 * obstacles 120 degrees apart and six obstacles 60 degrees apart, each at a new random rotation.
 */
using UnityEngine;
using System.Collections.Generic;

public class LinearProgression : Block
{

    public LinearProgression(bool isBridge = false)
        : base(isBridge)
    {

    }

    protected override void Generate()
    {
        List<float> positions = new List<float>();
        float spawnLength = 10.0f;
        // The gap shrinks after each add, giving positions 0, 10, 19.4, 28.2, 36.4 and so on until
        // blockLength.
        for (float i = 0; i < blockLength; i += spawnLength)
        {
            positions.Add(i);
            spawnLength -= 0.6f;
        }
        string obstacle = "02b";
        for (int i = 0; i < positions.Count; i++)
        {
            float rot = Random.Range(1, 12) * 30;
            float pos = positions[i];
			// The first ring is always the three-obstacle layout.
			if(obstacle == "02b")
			{
				AddObstacle("02b", pos, rot);
				AddObstacle("02b", pos, rot + 120);
				AddObstacle("02b", pos, rot + 240);
				obstacle = "01a";
			}
			else
			{
				AddObstacle("01a", pos, rot);
				AddObstacle("01a", pos, rot + 60);
				AddObstacle("01a", pos, rot + 120);
				AddObstacle("01a", pos, rot + 180);
				AddObstacle("01a", pos, rot + 240);
				AddObstacle("01a", pos, rot + 300);
				obstacle = "02b";
			}
        }
    }



}
