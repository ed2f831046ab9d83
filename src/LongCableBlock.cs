/*
 * Lays out a hand-placed course along a long cable at 30 degrees running from z 0 to 59, with
 * groups of obstacles at fixed z values and angles. Extra pieces appear as difficulty passes
 * thresholds of 5, 6, 7 and 8. Angles are written as 30 times a slot index out of twelve.
 */
using UnityEngine;

public class LongCableBlock : Block
{

    public LongCableBlock()
        : base(false)
    {

    }

    protected override void Generate()
    {
        // dist2obstacle is a z cursor that moves in small steps within a group and is reset to a
        // fixed z at the start of each group.
        float dist2obstacle = 0;
        Factory.buildLongCable(0, 59, 30);
        dist2obstacle += 2;
        AddObstacle("02b", dist2obstacle, 30 * 8);
        // Above difficulty 5, pieces are added at z 3 and 5.
        if (difficulty > 5)
        {
            ++dist2obstacle;
            AddObstacle("03b", dist2obstacle, 30 * 11);
            AddObstacle("03b_arm", dist2obstacle, 30 * 5);
            dist2obstacle += 2;
            AddObstacle("04c", dist2obstacle, 0);
        }

        // This group places pieces at z 6, 8, 10 and 12, then 16, 18 and 20.
        dist2obstacle = 6;
        AddObstacle("02c", dist2obstacle, 0);
        dist2obstacle += 2;
        AddObstacle("04c", dist2obstacle, 30);
        dist2obstacle += 2;
        AddObstacle("04c", dist2obstacle, 0);
        dist2obstacle += 2;
        AddObstacle("03b", dist2obstacle, 0);
        AddObstacle("03b_arm", dist2obstacle, 30 * 4);
        AddObstacle("03b_arm", dist2obstacle, 30 * 5);
        // Above difficulty 7, the station at z 12 gets a third arm.
        if (difficulty > 7)
        {
            AddObstacle("03b_arm", dist2obstacle, 30 * 9);
        }
        dist2obstacle += 4;
        AddObstacle("03b", dist2obstacle, 30 * 3);
        AddObstacle("03b_arm", dist2obstacle, 30 * 5);
        AddObstacle("03b_arm", dist2obstacle, 30 * 9);
        AddObstacle("03b_arm", dist2obstacle, 30 * 11);
        // At difficulty 10, the station at z 16 carries arms at slots 5, 8, 9, 10 and 11.
        if (difficulty > 5)
        {
            AddObstacle("03b_arm", dist2obstacle, 30 * 8);
        }
        if (difficulty > 7)
        {
            AddObstacle("03b_arm", dist2obstacle, 30 * 10);
        }
        dist2obstacle += 2;
        AddObstacle("04c", dist2obstacle, 0);
        dist2obstacle += 2;
        AddObstacle("04c", dist2obstacle, 0);

        // This group places pieces at z 25, 27 and 32.
        dist2obstacle = 25;
        AddObstacle("03b", dist2obstacle, 0);
        AddObstacle("03b_arm", dist2obstacle, 30 * 5);
        dist2obstacle += 2;
        AddObstacle("02b", dist2obstacle, 90);
        dist2obstacle += 5;
        AddObstacle("03b", dist2obstacle, 0);
        AddObstacle("03b_arm", dist2obstacle, 30 * 6);
        // Each threshold of 5, 6, 7 and 8 adds one arm at z 32, so difficulty 9 or more adds all
        // four.
        if (difficulty > 5)
        {
            AddObstacle("03b_arm", dist2obstacle, 30 * 11);
        }
        if (difficulty > 6)
        {
            AddObstacle("03b_arm", dist2obstacle, 30 * 5);
        }
        if (difficulty > 7)
        {
            AddObstacle("03b_arm", dist2obstacle, 30 * 8);
        }
        if (difficulty > 8)
        {
            AddObstacle("03b_arm", dist2obstacle, 30 * 9);
        }

        dist2obstacle = 36;
        AddObstacle("03b", dist2obstacle, 0);
        AddObstacle("03b_arm", dist2obstacle, 30 * 7);

        
        float midLen = 30;
        // A short cable from z 0 to 9 at slot 10, which is 300 degrees.
        Factory.buildLongCable(0, 9, 30 * 10);

        //last part
        dist2obstacle = 38;
        AddObstacle("02b", dist2obstacle, 30 * 3);
        dist2obstacle += 3;
        midLen = dist2obstacle;
        // The cable runs from z 41 to 59 at 180 degrees, ending where the main cable ends.
        Factory.buildLongCable(midLen, midLen + 6 * 3, 30 * 6);
        if (difficulty > 5)
        {
            // Above difficulty 5, a cable from 47 to 53 is added at 90 degrees.
            Factory.buildLongCable(midLen + 2 * 3, midLen + 4 * 3, 30 * 3);
        }

        //station with destructibles #1
        dist2obstacle = 40;
        // This station exists only above difficulty 7, with pieces at z 40 and 45.
        if (difficulty > 7)
        {
            AddObstacle("03b", dist2obstacle, 30 * 11);
            AddObstacle("03b_arm", dist2obstacle, 30 * 9);
            AddObstacle("03b_arm", dist2obstacle, 30 * 5);
            dist2obstacle += 5;
            AddObstacle("03b", dist2obstacle, 30 * 9);
            AddObstacle("03b_arm", dist2obstacle, 30 * 8);
            AddObstacle("03b_arm", dist2obstacle, 30 * 7);
            AddObstacle("03b_arm", dist2obstacle, 30 * 5);
            AddObstacle("03b_arm", dist2obstacle, 30 * 0);
            AddObstacle("03b_arm", dist2obstacle, 30 * 2);
        }

        //station with destructibles #2
        dist2obstacle = 50;
        // Always placed at z 50; the piece at 52 appears only above difficulty 5.
        AddObstacle("03b", dist2obstacle, 30 * 11);
        AddObstacle("03b_arm", dist2obstacle, 30 * 10);
        AddObstacle("03b_arm", dist2obstacle, 30 * 2);
        AddObstacle("03b_arm", dist2obstacle, 30 * 5);
        dist2obstacle += 2;
        if (difficulty > 5)
        {
            AddObstacle("02b", dist2obstacle, 30 * 8);
        }

        //short distracting cable
        dist2obstacle = 57;
        // The pieces at z 57 appear only above difficulty 8.
        if (difficulty > 8)
        {
            AddObstacle("03b", dist2obstacle, 30 * 11);
            AddObstacle("03b_arm", dist2obstacle, 30 * 3);
        }

        //final station
        AddObstacle("03b", 59, 30 * 10);
        // Arms at 0, 30, ..., 180 degrees, which is seven arms around the station at slot 10.
        for (float angle = 0; angle < 210; angle += 30)
        {
            AddObstacle("03b_arm", 59, angle);
        }
        if (difficulty > 5)
        {
            AddObstacle("03b_arm", 59, 30 * 8);
            AddObstacle("03b_arm", 59, 30 * 9);
        }
    }
}
