namespace AnimationOrTween
{

    /// <summary>
    /// Animation and Tween's playback mode.
    /// </summary>

    public enum Direction
    {
        /// <summary>
        /// The sign gives the play direction; zero plays neither way.
        /// </summary>
        Reverse = -1,
        Toggle = 0,
        Forward = 1,
    }
}
