/*
 * A non-bridge block whose Generate places nothing.
 */
using UnityEngine;

public class EmptyBlock : Block
{

    public EmptyBlock()
        : base(false)
    {

    }

    protected override void Generate()
    {
    }
}
