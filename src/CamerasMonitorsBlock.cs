/*
 * Places obstacles at a fixed list of z positions, with more positions above difficulty 5. Each
 * position gets one guaranteed obstacle at a random angle plus candidates around the ring. Each
 * candidate is kept with a chance of difficulty/10. Obstacle type and angular spacing alternate
 * from one position to the next.
 */
using UnityEngine;
using System.Collections.Generic;

public class CamerasMonitorsBlock : Block
{
    public CamerasMonitorsBlock(bool isBridge = false)
        : base(isBridge)
    {

    }

    protected override void Generate()
    {
        List<float> positions = new List<float>();
        positions.Add(0);
        positions.Add(10);
        positions.Add(16);
        positions.Add(21);
        // Difficulty 5 or less gives 7 positions; above 5 gives 13.
        if (difficulty > 5) { positions.Add(25.5f); }
        positions.Add(30);
        if (difficulty > 5) { positions.Add(35.5f); }
        positions.Add(40);
        if (difficulty > 5) { positions.Add(44); }
        if (difficulty > 5) { positions.Add(48); }
        positions.Add(51.5f);
        if (difficulty > 5) { positions.Add(55); }
        if (difficulty > 5) { positions.Add(58); }

        string obstacle = "02b";
        int distance = 120;
        for (int i = 0; i < positions.Count; i++)
        {
            float rot = Random.Range(1, 12) * 30;
            float pos = positions[i];
            AddObstacle(obstacle, pos, rot);
            // A spacing of 120 gives three candidate angles and a spacing of 30 gives twelve; the
            // first candidate is rot itself.
            for (float ang = rot; ang < rot + 360; ang += distance)
            {
                // Range(1, 11) yields 1..10, so at difficulty 10 every candidate is placed.
                if (Random.Range(1, 11) <= difficulty)
                {
                    AddObstacle(obstacle, pos, ang);
                }
            }
            // The two toggles flip together, so "02b" always pairs with 120 and "01a" with 30.
            if (obstacle == "02b")
            {
                obstacle = "01a";
            }
            else {
                obstacle = "02b";
            }
            if (distance == 120)
            {
                distance = 30;
            }
            else {
                distance = 120;
            }
        }
    }
}
