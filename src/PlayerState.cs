/*
 * Player state enum numbered from 1, so the default value 0 matches no named state.
 */
using UnityEngine;

public enum PlayerState
{
    Idle = 1,
    Run = 2,
    Jump = 3,
    Hit = 4,
    Die = 5,
    Failed = 6,
    Rush = 7
}
