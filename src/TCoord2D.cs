/*
 * Pairs a float rotation with an integer level.
 */
using UnityEngine;

public struct TCoord2D {

    public float rot;

    public int level;

    public TCoord2D(float rot, int level) {
        this.rot = rot;
        this.level = level;
    }
}
