/*
 * Groups enums for play direction and enable or disable conditions, where negative values pair
 * with reverse and positive with forward.
 */
namespace AnimationOrTween
{
    public enum Direction
    {
        Reverse = -1,
        /// <summary>
        /// Zero sits between the two directions, so a default Direction is Toggle.
        /// </summary>
        Toggle = 0,
        Forward = 1,
    }

    public enum DisableCondition
    {
        DisableAfterReverse = -1,
        DoNotDisable = 0,
        DisableAfterForward = 1,
    }

    public enum EnableCondition
    {
        DoNothing = 0,
        EnableThenPlay = 1,
    }
}
