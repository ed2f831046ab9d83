/*
 * Runs ElectronicsBlock generation in bridge mode, so bridgeLength and the 5-unit margins apply.
 */
using UnityEngine;

public class ElectronicsBridge : ElectronicsBlock
{
    private ElectronicsBridge()
        : base(true)
    {
    }

}
