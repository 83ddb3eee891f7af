/// <summary>
/// The length of an intraday bar in minutes; daily series have none.
/// </summary>
public enum BarInterval : ushort
{
    None = 0,
    Minute = 1
}
