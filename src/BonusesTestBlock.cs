/*
 * Every 8 units, places three bonuses that share one random rotation, offset by 0, 180 and 270
 * degrees.
 */
using UnityEngine;

public class BonusesTestBlock : Block
{

    public BonusesTestBlock()
        : base(false)
    {

    }

    protected override void Generate()
    {
        float midLenght = 8;
        float rot = Random.Range(1, 12) * 30;
        // Starts at 8, so nothing is placed at z 0, and stops before blockLength.
        for (float i = midLenght; i < blockLength; i += midLenght)
        {
            AddBonus("shield_01", i, 0, rot);
            AddBonus("life_01", i, 0, rot + 180);
            AddBonus("shoot_01", i, 0, rot + 270);
        }
    }
}
