/// <summary>
/// A series entry kept only in the header store, once the index store is full.
/// </summary>
internal sealed class HeaderRecord : RecordBase
{
    public HeaderRecord()
    {
    }

    public HeaderRecord(BarStore owner) : base(owner)
    {
    }
}
