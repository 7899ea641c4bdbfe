namespace AnimationOrTween
{
    /// <summary>
    /// What to do with the Animation's game object if it's currently disabled when the trigger occurs.
    /// </summary>

    public enum EnableCondition
    {
        /// <summary>
        /// DoNothing is zero, so it is the default.
        /// </summary>
        DoNothing,
        EnableThenPlay,
    }
}
