/*
 * Places camera rings of six cameras every 10 units from z 35, turning each ring 30 degrees
 * further than the last. At most two rings are built.
 */
using UnityEngine;

public class LevelSelectionPseudoBlock : Block
{
    public LevelSelectionPseudoBlock()
        : base(false)
    {

    }

    protected override void Generate()
    {
        float spacing = 10;
        float angle = 30;
        int numCameras = 6;
        int ringCount = 0;
        for (float z = 35; z < blockLength - spacing / 2; z += spacing)
        {
            Factory.buildCameraRing(z, numCameras, angle);
            angle += 30;
            ++ringCount;
            // The break after the second ring caps the count at two, at z 35 and 45, when
            // blockLength allows.
            if (ringCount > 1)
            {
                break;
            }
        }
    }
}
