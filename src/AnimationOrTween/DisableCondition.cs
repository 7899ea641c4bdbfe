namespace AnimationOrTween
{
    /// <summary>
    /// What to do with the Animation's game object once the animation completes.
    /// </summary>

    public enum DisableCondition
    {
        /// <summary>
        /// The sign follows Direction, so the direction that ends play decides whether to disable.
        /// </summary>
        DisableAfterReverse = -1,
        DoNotDisable = 0,
        DisableAfterForward = 1,
    }
}
