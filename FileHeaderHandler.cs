/*
 * Stores fixed-size 150-byte header records in header.dat under the owner's data path, with record
 * indexes starting at 256 and capped at 20000 items. The file's first 20 bytes hold the stored
 * count and next free index as 16-bit values, which are read on open and written back after
 * changes.
 */
using System;
using System.IO;
using System.Threading.Tasks;

internal sealed class FileHeaderHandler : BarStore
{
    internal FileHeaderHandler(SeriesCache owner) : base(owner)
    {
    }

    internal override string GetPath()
    {
        // The path is built once from the owner and reused on every later call.
        if (string.IsNullOrEmpty(cachedPath))
        {
            cachedPath = GetOwner().GetDataPath() + "header.dat";
        }
        return cachedPath;
    }

    internal override int GetFirstIndex()
    {
        return 256;
    }

    internal override int GetMaxItems()
    {
        return 20000;
    }

    internal override int GetItemSize()
    {
        return 150;
    }

    protected override RecordBase CreateItem(bool attached)
    {
        // Attached records get this store through their constructor; detached ones are created
        // bare and then given it as context.
        if (attached)
        {
            return new HeaderRecord(this);
        }
        var record = new HeaderRecord();
        record.SetContext(this);
        return record;
    }

    protected override async Task ReadHeaderAsync(FileStream stream)
    {
        stream.Seek(0, SeekOrigin.Begin);
        // A file shorter than one item is treated as new, so count starts at 0 and the next index
        // at 256.
        if (stream.Length >= GetItemSize())
        {
            var buffer = new byte[20];
            stream.Seek(0, SeekOrigin.Begin);
            await stream.ReadAsync(buffer, 0, 20);
            // The count is read from bytes 10-11 and the next index from bytes 18-19.
            SetCount(BitConverter.ToUInt16(buffer, 10));
            SetNextIndex(BitConverter.ToUInt16(buffer, 18));
        }
        else
        {
            SetCount(0);
            SetNextIndex(GetFirstIndex());
        }
    }

    protected override async Task WriteHeaderAsync(FileStream stream)
    {
        stream.Seek(0, SeekOrigin.Begin);
        var buffer = new byte[GetItemSize()];
        buffer[0] = 0x5D;
        buffer[1] = 0xFE;
        buffer[2] = 0x58;
        buffer[3] = 0x4D;
        // Both values are cast to ushort, so anything above 65535 would wrap; 20000 items stays
        // within range.
        var count = BitConverter.GetBytes((ushort)GetCount());
        Buffer.BlockCopy(count, 0, buffer, 10, 2);
        // The count is written twice, at offsets 10 and 14, while only offset 10 is read back.
        Buffer.BlockCopy(count, 0, buffer, 14, 2);
        Buffer.BlockCopy(BitConverter.GetBytes((ushort)GetNextIndex()), 0, buffer, 18, 2);
        // A new or short file gets the full 150-byte first slot; an existing one has only its
        // first 20 bytes rewritten, leaving bytes 20-149 as they were.
        await stream.WriteAsync(buffer, 0, stream.Length < GetItemSize() ? GetItemSize() : 20);
    }
}
