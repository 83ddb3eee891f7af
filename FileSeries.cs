using System.Text;

/// <summary>
/// A series entry of the detail store, which also keeps the series' field set (category) and
/// full name after the common fields.
/// </summary>
internal sealed class FileSeries : RecordBase
{
    internal const int CategoryOffset = 0x34;

    private const int NameOffset = 0x35;

    private const int NameLength = 45;

    private string name = string.Empty;

    public FileSeries()
    {
    }

    public FileSeries(BarStore owner) : base(owner)
    {
    }

    public void SetName(string value)
    {
        if (this.name != value)
        {
            this.name = value;
            this.MarkDirty(true);
        }
    }

    public override byte[] Serialize()
    {
        bool changed = this.IsDirty();
        byte[] buffer = base.Serialize();
        buffer[CategoryOffset] = this.category;
        if (changed)
        {
            FieldCodec.CopyPadded(Encoding.ASCII.GetBytes(this.name), buffer, NameOffset, NameLength, 0);
        }
        return buffer;
    }

    public override void Deserialize(byte[] dsrc, int dsrcPos)
    {
        base.Deserialize(dsrc, dsrcPos);
        this.category = dsrc[dsrcPos + CategoryOffset];
        this.name = FieldCodec.ReadAsciiString(dsrc, dsrcPos + NameOffset, NameLength);
    }
}
