/*
 * Every 8 units, places two obstacles on opposite sides, at a fixed base angle plus a fresh random
 * shift for each step.
 */
using UnityEngine;

public class CollisionsTestBlock : Block
{

    public CollisionsTestBlock()
        : base(false)
    {

    }

    protected override void Generate()
    {
        float midLenght = 8;
        float rot = Random.Range(1, 12) * 30;
        for (float i = midLenght; i < blockLength; i += midLenght)
        {
            // The shift changes per step while rot stays fixed for the whole block.
            float shift = Random.Range(1, 12) * 30;
            AddObstacle("02b", i, rot + shift);
            AddObstacle("02b", i, rot + 180 + shift);
        }
    }
}
