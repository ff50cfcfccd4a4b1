/// <summary>
/// The enum for selecting a Toast length
/// </summary>
public enum ToastType
{
    /// <summary>
    /// SHORT is 0, the length used when none is set.
    /// </summary>
    SHORT,
    LONG
}
