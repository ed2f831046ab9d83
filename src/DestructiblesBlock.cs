/*
 * Every 4 units, places two obstacles 60 degrees apart at a new random rotation.
 */
using UnityEngine;

public class DestructiblesBlock : Block
{

    public DestructiblesBlock()
        : base(false)
    {

    }

    protected override void Generate()
    {
        float midLenght = 4;
        // This first value is overwritten at the start of every loop pass before it is used.
        float rot = Random.Range(1, 12) * 30;
        for (float i = midLenght; i < blockLength; i += midLenght)
        {
            rot = Random.Range(1, 12) * 30;
            AddObstacle("01a", i, rot);
            AddObstacle("02b", i, rot + 60);
        }

    }
}
