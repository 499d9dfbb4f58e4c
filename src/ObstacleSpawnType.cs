/*
 * Names the two obstacle spawn modes, Challenge and Versus.
 */
using UnityEngine;

public enum ObstacleSpawnType
{
    Challenge,
    Versus
}
