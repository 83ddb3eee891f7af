/// <summary>
/// A series' bar period, stored as the letter that names it.
/// </summary>
public enum PeriodKind : byte
{
    Intraday = (byte)'I',
    Daily = (byte)'D'
}
