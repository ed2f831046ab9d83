/*
 * Fills a block or a bridge with sections whose spacing narrows as difficulty rises. Each section
 * picks a layout at random: 40% monitors, 25% cable decks, 30% a cable, and 5% a camera ring. The
 * helper methods add more obstacles at higher difficulty. The parameterless constructor relies on
 * Block's own parameterless constructor.
 */
using UnityEngine;

public class ElectronicsBlock : Block
{
    public ElectronicsBlock()
    {
    }

    public ElectronicsBlock(bool isBridge)
        : base(isBridge)
    {
    }

    protected override void Generate()
    {
        // Bridges keep a 5-unit margin at each end; blocks keep 3.
        float startDist = !IsBridge ? 3 : 5;
        // Example: difficulty 10 gives 2.5, difficulty 5 gives 4.0, and difficulty 0 gives 5.5.
        float sectLen = (10 - difficulty) * 0.3f + 2.5f;
        float lenght = !IsBridge ? blockLength : bridgeLength;

        for (float curDist = startDist; curDist < lenght - startDist; curDist += sectLen)
        {
            int type = Random.Range(0, 100);
            float angle = Random.Range(0, 12) * 30;
            if (type < 40)
            {
                putMonitors(curDist, angle);
            }
            else if (type < 65)
            {
                putCableDecks(curDist, angle);
            }
            else if (type < 95)
            {
                putCable(curDist, angle);
            }
            else
            {
                // Example: difficulty 5 gives (int)3.5 = 3 cameras, and difficulty 10 gives
                // (int)6.5 = 6.
                Factory.buildCameraRing(curDist, (int)((difficulty / 10.0f) * 6 + 0.5f), angle);
            }
        }
    }

    private void putMonitors(float pos, float rot)
    {
        int n = 1;
        // Range(2, 10) yields 2..9, so a second pair never appears at difficulty 2 or below and
        // always appears at 10.
        if (Random.Range(2, 10) < difficulty)
        {
            ++n;
        }
        for (int i = 0; i < n; ++i)
        {
            AddObstacle("02b", pos + 1, rot);
            // Range(2, 20) yields 2..19; at difficulty 10, 8 of the 18 values add the pair.
            bool hasCameras = Random.Range(2, 20) < difficulty;
            if (hasCameras)
            {
                AddObstacle("01a", pos - 1, rot - 30);
                AddObstacle("01a", pos - 1, rot + 30);
            }
            // The second pair, when present, mirrors the first on the opposite side.
            rot += 180;
        }
    }

    private void putCableDecks(float pos, float rot)
    {
        // Range(1, 3 + difficulty) yields 1..2+difficulty and is capped at 3, so the chance of 3
        // decks rises with difficulty.
        int decks = Random.Range(1, 3 + difficulty);
        if (decks > 3)
        {
            decks = 3;
        }
        AddObstacle("02c", pos, rot);
        // Two decks sit on opposite sides; three are spaced 120 degrees apart.
        if (decks == 2)
        {
            AddObstacle("02c", pos, rot + 180);
        }
        else if (decks == 3)
        {
            AddObstacle("02c", pos, rot + 120);
            AddObstacle("02c", pos, rot - 120);
        }
    }

    private void putCable(float pos, float rot)
    {
        AddObstacle("04c", pos, rot);
        // Below difficulty 2, a section gets only the single cable obstacle.
        if (difficulty < 2)
        {
            return;
        }
        string additional;
        switch (Random.Range(0, 3))
        {
            case 0:
                additional = "01a";
                break;
            case 1:
                additional = "02b";
                break;
            default:
                additional = "02c";
                break;
        }
        AddObstacle(additional, pos, rot + 180);
    }
}
