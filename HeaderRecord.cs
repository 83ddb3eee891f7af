/// <summary>
/// A series entry kept only in the header store, once the index store is full. Like the detail
/// store's entries, it keeps the series' field set (category) after the common fields.
/// </summary>
internal sealed class HeaderRecord : RecordBase
{
    public HeaderRecord()
    {
    }

    public HeaderRecord(BarStore owner) : base(owner)
    {
    }

    public override byte[] Serialize()
    {
        byte[] buffer = base.Serialize();
        buffer[FileSeries.CategoryOffset] = this.category;
        return buffer;
    }

    public override void Deserialize(byte[] dsrc, int dsrcPos)
    {
        base.Deserialize(dsrc, dsrcPos);
        this.category = dsrc[dsrcPos + FileSeries.CategoryOffset];
    }
}
