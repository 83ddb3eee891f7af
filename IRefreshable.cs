/// <summary>
/// Lets callers trigger an implementing type's own update through one parameterless Refresh call.
/// </summary>
internal interface IRefreshable
{
    void Refresh();
}
