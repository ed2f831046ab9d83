/*
 * Shared tunnel constants; radiusJump and maxRadius match ShipMovementBase.
 */
using UnityEngine;

public class TunnelProperties {

    public const float radiusJump = 0.75f;

    public const int maxMovementLevels = 3;

    public const float maxRadius = 1.5f;
}
