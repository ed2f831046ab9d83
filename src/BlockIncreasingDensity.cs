/*
 * Generates a block of 13 obstacles at fixed z positions whose gaps shrink from 10 units down to
 * 3, each at its own random rotation.
 */
using UnityEngine;
using System.Collections.Generic;

public class BlockIncreasingDensity : Block
{

    public BlockIncreasingDensity()
        : base(false)
    {

    }

    protected override void Generate()
    {
        List<float> positions = new List<float>();
        positions.Add(0);
        positions.Add(10);
        positions.Add(16);
        positions.Add(21);
        positions.Add(25.5f);
        positions.Add(30);
        positions.Add(35.5f);
        positions.Add(40);
        positions.Add(44);
        positions.Add(48);
        positions.Add(51.5f);
        positions.Add(55);
        positions.Add(58);
        for (int i = 0; i < positions.Count; i++)
        {
            // The integer Random.Range excludes 12, so rotations run from 30 to 330 degrees in
            // 30-degree steps and are never 0.
            float rot = Random.Range(1, 12) * 30;
            float pos = positions[i];

            AddObstacle("01c", pos, rot);
        }
    }
}
