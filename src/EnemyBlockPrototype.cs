/*
 * Places enemy spawners from z 22 to 70 at a spacing that shrinks with difficulty. Each spawner
 * fills two of the three levels with enemies while a randomly drifting free level stays empty. The
 * method then lays segmented long cables on the six odd angular slots.
 */
using UnityEngine;

public class EnemyBlockPrototype : Block
{
    public EnemyBlockPrototype()
        : base(false)
    {

    }

    protected override void Generate()
    {
        // Example: difficulty 3 gives 10.7 - 2 = 8.7, and difficulty 9 gives 4.7.
        float spawnStep = 10.7f - difficulty / 1.5f;

        int freeLevel = 1;

        for (float z = 22; z <= 70.0f; z += spawnStep)
        {
            Spawner spawner = CreateSpawner(z);

            // Above difficulty 5, spawners more than two steps past 22 get 45 and those more than
            // one step past get 50; the rest keep their default.
            if (z > 22 + 2.0f * spawnStep && difficulty > 5)
            {
                spawner.activationDistance = 45;
            }
            else if (z > 22 + spawnStep && difficulty > 5)
            {
                spawner.activationDistance = 50;
            }

            // The free level moves by at most one per spawner and stays within 0..2, so an open
            // lane is always reachable.
            if (freeLevel == 0)
            {
                freeLevel += Random.Range(0, 2);
            }
            else if (freeLevel == 2)
            {
                freeLevel += Random.Range(-1, 1);
            }
            else
            {
                freeLevel += Random.Range(-1, 2);
            }

            for (int i = 0; i < 3; ++i)
            {
                if (i == freeLevel) { continue; }
                enemies(spawner, 0, i);
            }
        }

        // Levels 1, 3, ..., 11 correspond to angles 30, 90, ..., 330 degrees.
        for (int level = 1; level < 12; level += 2)
        {
            float pos = Random.Range(0.0f, 2.0f);
            do
            {
                // Each segment is 2..60 units long, capped at blockLength, with a 1-unit gap
                // before the next; the loop stops when less than 2 units remain.
                float next = Mathf.Min(pos + Random.Range(2.0f, 60.0f), blockLength);
                Factory.buildLongCable(pos, next, level * 30);
                pos = next + 1;
            } while (pos + 2.0f <= blockLength);
        }
    }

    void enemies(Spawner spawner, float z, int level)
    {
        // Level 2 gets one enemy at a random angle. Levels 0 and 1 each get six enemies on
        // alternate slots: 0, 60, ... for level 0 and 30, 90, ... for level 1.
        if (level == 2)
        {
            spawner.AddEnemy("shoot_01", z + Random.Range(0.0f, 4.0f), level, Random.Range(0.0f, 360.0f));
        } else {
            for (int angle = level % 2; angle < 12; angle += 2)
            {
                spawner.AddEnemy("shoot_01", z + Random.Range(0.0f, 4.0f), level, angle * 30);
            }
        }
    }
}
