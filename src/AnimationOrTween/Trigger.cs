namespace AnimationOrTween
{
    /// <summary>
    /// Animation's trigger condition -- when it will be playing the tween forward or in reverse.
    /// </summary>

    public enum Trigger
    {
        /// <summary>
        /// Plain names fire on both edges of an event; the True and False variants fire on only
        /// one. Values are positional, so reordering changes anything stored as a number.
        /// </summary>
        OnClick,
        OnHover,
        OnPress,
        OnHoverTrue,
        OnHoverFalse,
        OnPressTrue,
        OnPressFalse,
        OnActivate,
        OnActivateTrue,
        OnActivateFalse,
        OnDoubleClick,
        OnSelect,
        OnSelectTrue,
        OnSelectFalse
    }
}
