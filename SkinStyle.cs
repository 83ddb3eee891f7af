/// <summary>
/// The look that the licence state gives the program.
/// </summary>
public enum SkinStyle
{
    Pending,
    Warning,
    Expired,
    Advanced
}
