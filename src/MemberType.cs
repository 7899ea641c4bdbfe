public enum MemberType
{
    /// <summary>
    /// None is the default value, so an unset member reads as neither gender.
    /// </summary>
    None,
    Man,        // 男
    Woman       // 女
}
