/*
 * A bridge whose Generate places nothing.
 */
using UnityEngine;

public class EmptyBridge : Block
{

    public EmptyBridge()
        : base(true)
    {

    }

    protected override void Generate()
    {
    }
}
