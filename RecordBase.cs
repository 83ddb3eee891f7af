/*
 * Holds one fixed-size record that belongs to a BarStore and converts it to and from a byte block
 * whose length is the store's item size. Setters change a field only when the value differs, then
 * mark both the record and its store as changed. Serialize returns its cached bytes while the
 * record is clean; otherwise it rewrites the known offsets in place, so any byte it never writes
 * keeps what Deserialize copied in. SetContext, or the BarStore constructor, must run before any
 * setter, GetSize, Serialize or Deserialize, because each of these goes through the context.
 */
using System;
using System.Text;

internal class RecordBase
{
    protected byte kind;
    protected byte category;
    protected DateTime createdAt;
    protected BarInterval flags;
    protected DateTime modifiedAt;
    protected int dataLength;
    protected PeriodKind status;
    protected string title = string.Empty;
    protected string note = string.Empty;
    private byte checksum;
    /// <summary>
    /// Null after the parameterless constructor until SetContext is called.
    /// </summary>
    private BarStore context;
    /// <summary>
    /// Cached serialized form. It is created on the first Serialize and replaced by each
    /// Deserialize.
    /// </summary>
    private byte[] buffer;
    private bool dirty;
    protected int number;

    public RecordBase()
    {
    }

    public RecordBase(BarStore owner)
    {
        this.SetContext(owner);
        // Scale, period and interval are taken from the store's owner. kind is
        // FieldCodec.CountSetBits of category, and dataLength is four times kind, so a kind of 5
        // gives 20.
        this.category = owner.GetOwner().GetScale();
        this.status = owner.GetOwner().GetPeriod();
        this.flags = owner.GetOwner().GetInterval();
        this.kind = FieldCodec.CountSetBits(this.category);
        this.dataLength = this.kind * 4;
    }

    internal BarStore GetContext() => 
        this.context;

    internal void SetContext(BarStore value)
    {
        this.context = value;
    }

    public bool IsDirty() => 
        this.dirty;

    /// <summary>
    /// Only true is passed on to the store. Clearing the flag leaves the store's changed state
    /// alone.
    /// </summary>
    public void MarkDirty(bool value)
    {
        this.dirty = value;
        if (this.dirty)
        {
            this.GetContext().SetItemsChanged(true);
        }
    }

    public int GetSize() => 
        this.GetContext().GetItemSize();

    public int GetNumber() => 
        this.number;

    /// <summary>
    /// Setters compare first, so assigning the current value leaves both dirty flags unchanged.
    /// </summary>
    public void SetNumber(int value)
    {
        if (this.number != value)
        {
            this.number = value;
            this.MarkDirty(true);
        }
    }

    public string GetTitle() => 
        this.title;

    public void SetTitle(string value)
    {
        if (this.title != value)
        {
            this.title = value;
            this.MarkDirty(true);
        }
    }

    public string GetNote() => 
        this.note;

    public void SetNote(string value)
    {
        if (this.note != value)
        {
            this.note = value;
            this.MarkDirty(true);
        }
    }

    public byte GetKind() => 
        this.kind;

    public void SetKind(byte value)
    {
        if (this.kind != value)
        {
            this.kind = value;
            this.MarkDirty(true);
        }
    }

    public byte GetCategory() => 
        this.category;

    public void SetCategory(byte value)
    {
        if (this.category != value)
        {
            this.category = value;
            this.MarkDirty(true);
        }
    }

    public BarInterval GetFlags() => 
        this.flags;

    public void SetFlags(BarInterval value)
    {
        if (this.flags != value)
        {
            this.flags = value;
            this.MarkDirty(true);
        }
    }

    public DateTime GetCreatedAt() => 
        this.createdAt;

    public void SetCreatedAt(DateTime value)
    {
        if (this.createdAt != value)
        {
            this.createdAt = value;
            this.MarkDirty(true);
        }
    }

    public DateTime GetModifiedAt() => 
        this.modifiedAt;

    public void SetModifiedAt(DateTime value)
    {
        if (this.modifiedAt != value)
        {
            this.modifiedAt = value;
            this.MarkDirty(true);
        }
    }

    public int GetDataLength() => 
        this.dataLength;

    public void SetDataLength(int value)
    {
        if (this.dataLength != value)
        {
            this.dataLength = value;
            this.MarkDirty(true);
        }
    }

    public PeriodKind GetStatus() => 
        this.status;

    public void SetStatus(PeriodKind value)
    {
        if (this.status != value)
        {
            this.status = value;
            this.MarkDirty(true);
        }
    }

    public byte GetChecksum() => 
        this.checksum;

    /// <summary>
    /// Unlike the other setters, this one does not mark the record dirty.
    /// </summary>
    public void SetChecksum(byte value)
    {
        this.checksum = value;
    }

    public virtual byte[] Serialize()
    {
        if ((this.GetBuffer() != null) && !this.IsDirty())
        {
            return this.GetBuffer();
        }
        if (this.GetBuffer() == null)
        {
            this.SetBuffer(new byte[this.GetSize()]);
        }
        // Layout: number at 0 and dataLength at 3 are each truncated to one byte (300 is stored as
        // 44), and kind is at 4. Title takes 16 bytes from 7, and modifiedAt and createdAt are
        // 4-byte encoded floats at 25 and 29. Status is at 33, flags is a 2-byte value at 34, note
        // takes 14 bytes from 36, and the checksum is at 51. Bytes 1, 2, 5, 6, 23, 24, 50 and
        // those past 51 are never written here, and category is not stored.
        this.GetBuffer()[0] = (byte) this.number;
        this.GetBuffer()[3] = (byte) this.dataLength;
        this.GetBuffer()[4] = this.kind;
        FieldCodec.CopyPaddedSingleByte(Encoding.ASCII.GetBytes(this.title), this.GetBuffer(), 7, 0x10, 0);
        Buffer.BlockCopy(FieldCodec.EncodeFloat(FieldCodec.DateToFloat(this.modifiedAt)), 0, this.GetBuffer(), 0x19, 4);
        Buffer.BlockCopy(FieldCodec.EncodeFloat(FieldCodec.DateToFloat(this.createdAt)), 0, this.GetBuffer(), 0x1d, 4);
        this.GetBuffer()[0x21] = (byte) this.status;
        Buffer.BlockCopy(BitConverter.GetBytes((ushort) this.flags), 0, this.GetBuffer(), 0x22, 2);
        FieldCodec.CopyPaddedSingleByte(Encoding.ASCII.GetBytes(this.note), this.GetBuffer(), 0x24, 14, 0);
        this.GetBuffer()[0x33] = this.GetChecksum();
        // Clearing dirty lets the next call return this buffer unchanged.
        this.MarkDirty(false);
        return this.GetBuffer();
    }

    private byte[] GetBuffer() => 
        this.buffer;

    private void SetBuffer(byte[] value)
    {
        this.buffer = value;
    }

    public virtual void Deserialize(byte[] dsrc, int dsrcPos)
    {
        // A new buffer is made on every call. BlockCopy throws if dsrc holds fewer than GetSize
        // bytes from dsrcPos.
        this.SetBuffer(new byte[this.GetSize()]);
        Buffer.BlockCopy(dsrc, dsrcPos, this.GetBuffer(), 0, this.GetSize());
        // Fields are assigned directly rather than through setters, so loading does not mark the
        // store changed. number and dataLength read back in the range 0 to 255.
        this.number = this.GetBuffer()[0];
        this.dataLength = this.GetBuffer()[3];
        this.kind = this.GetBuffer()[4];
        this.title = FieldCodec.ReadAsciiString(this.GetBuffer(), 7, 0x10);
        this.modifiedAt = FieldCodec.FloatToDate(FieldCodec.DecodeFloatAt(this.GetBuffer(), 0x19));
        this.createdAt = FieldCodec.FloatToDate(FieldCodec.DecodeFloatAt(this.GetBuffer(), 0x1d));
        this.status = (PeriodKind) this.GetBuffer()[0x21];
        this.flags = (BarInterval) BitConverter.ToUInt16(this.GetBuffer(), 0x22);
        this.note = FieldCodec.ReadAsciiString(this.GetBuffer(), 0x24, 14);
        this.SetChecksum(this.GetBuffer()[0x33]);
        // The freshly loaded bytes count as clean, so Serialize returns them as they are until a
        // setter changes something.
        this.MarkDirty(false);
    }
}
