using UnityEngine;

/// <summary>
/// Power layout with the 20-unit bridge length and offsets.
/// </summary>
public class PowerBridge : PowerBlock
{
    private PowerBridge()
        : base(true)
    {
    }

}
