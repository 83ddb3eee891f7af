/*
 * Keeps a time series of fixed-size price bar records in one file. The first record-sized block of
 * the file is a header, and bytes 2–3 of it hold a 16-bit count of records that includes the
 * header itself. Every read or write opens the file through OpenFileAsync, which loads that count
 * and the newest bar into cached fields on first use and writes the header when asked to create
 * the file. MergeBarsAsync writes incoming bars in one of three ways: it appends them, it
 * overwrites the newest record, or it rescales older stored prices by the first bar's adjust rate
 * and rewrites the file. Once the maximum limit is reached, it trims the series to the store's
 * default limit. The record size, level and two dates live on the owning MirroredStore.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;

internal sealed class SeriesFile
{
    private readonly MirroredStore store;
    /// <summary>
    /// Cached copy of the newest stored bar. It is null while the file holds only the header, and
    /// MergeBarsAsync compares incoming dates against it.
    /// </summary>
    private PriceBar lastBar;
    /// <summary>
    /// Cached record count, including the header. A value of zero or less means unknown, and
    /// OpenFileAsync then reloads it from the header.
    /// </summary>
    private int barCount;

    internal SeriesFile(MirroredStore owner)
    {
        store = owner;
    }

    private MirroredStore GetStore() => store;
    private string GetFilePath() => GetStore().GetFilePath();
    private byte GetLevel() => GetStore().GetLevel();
    /// <summary>
    /// The record size is whatever the store's GetCount returns. It is used for the header size and
    /// for every record offset.
    /// </summary>
    private int GetRecordSize() => GetStore().GetCount();
    internal PriceBar GetLastBar() => lastBar;
    private void SetLastBar(PriceBar bar) => lastBar = bar;
    internal int GetBarCount() => barCount;
    private void SetBarCount(int count) => barCount = count;

    /// <summary>
    /// Opening the file also fills the cached count and newest bar as a side effect. A missing file
    /// reports 0 without creating it.
    /// </summary>
    internal async Task<long> GetFileLengthAsync()
    {
        if (!File.Exists(GetFilePath()))
            return 0L;

        using (FileStream stream = await OpenFileAsync(false))
            return stream.Length;
    }

    internal async Task<int> GetBarCountAsync()
    {
        if (!File.Exists(GetFilePath()))
            return 0;

        // A cached positive count is returned without touching the file. Otherwise, opening the
        // file reads the count from the header.
        if (GetBarCount() > 0)
            return GetBarCount();

        using (FileStream stream = await OpenFileAsync(false))
            return GetBarCount();
    }

    internal PriceBar CreateBar()
    {
        return new PriceBar(GetLevel(), GetRecordSize());
    }

    internal async Task<List<PriceBar>> ReadAllBarsAsync()
    {
        List<PriceBar> result;
        if (!File.Exists(GetFilePath()))
        {
            result = new List<PriceBar>();
        }
        else
        {
            using (FileStream stream = await OpenFileAsync(false))
                result = await ReadBarsFromStreamAsync(stream);
        }
        return result;
    }

    internal async Task<PriceBar> ReadLastBarAsync()
    {
        PriceBar result;
        if (!File.Exists(GetFilePath()))
        {
            result = null;
        }
        else
        {
            using (FileStream stream = await OpenFileAsync(false))
                result = await ReadTailBarAsync(stream);
        }
        return result;
    }

    internal async Task<PriceBar> ReadOldestBarAsync()
    {
        PriceBar result;
        if (!File.Exists(GetFilePath()))
        {
            result = null;
        }
        else
        {
            using (FileStream stream = await OpenFileAsync(false))
                result = await ReadFirstBarAsync(stream);
        }
        return result;
    }

    /// <summary>
    /// Opens the file, shared for read and write, and syncs the cached state with it. Only
    /// create=true may create the file, and only then is a header written. The returned stream's
    /// position is not reset, so callers seek before reading.
    /// </summary>
    private async Task<FileStream> OpenFileAsync(bool create)
    {
        string path = GetFilePath();
        FileMode mode = (create ? FileMode.OpenOrCreate : FileMode.Open);
        FileAccess access = (create ? FileAccess.ReadWrite : FileAccess.Read);
        FileStream stream = new FileStream(path, mode, access, FileShare.ReadWrite);
        if (stream.Length >= GetRecordSize())
        {
            // The header count is read only when no count is cached yet. RewriteBarsAsync sets the
            // count to -1 to force this.
            if (GetBarCount() <= 0)
            {
                byte[] header = new byte[2];
                stream.Seek(2L, SeekOrigin.Begin);
                await stream.ReadAsync(header, 0, 2);
                SetBarCount(BitConverter.ToUInt16(header, 0));
            }
        }
        else
        {
            // A file shorter than one record is treated as holding only the header, so its count
            // is 1.
            SetBarCount(1);
            if (create)
            {
                stream.Seek(0L, SeekOrigin.Begin);
                byte[] header = new byte[GetRecordSize()];
                Buffer.BlockCopy(BitConverter.GetBytes((ushort)GetBarCount()), 0, header, 2, 2);
                // In this branch the length is below one record, so a full zeroed header record
                // carrying the count is written.
                await stream.WriteAsync(header, 0, (stream.Length > GetRecordSize()) ? 4 : GetRecordSize());
            }
        }
        if (GetBarCount() <= 1)
        {
            SetLastBar(null);
        }
        else if (GetLastBar() == null)
        {
            // With a count above 1, the newest record is read from the end of the file. Its
            // DateTime is then copied into the store's created date whenever the two differ.
            SetLastBar(await ReadTailBarAsync(stream));
            if (GetStore().GetCreated() != GetLastBar().DateTime)
            {
                GetStore().SetCreated(GetLastBar().DateTime);
            }
        }
        return stream;
    }

    /// <summary>
    /// Reads every byte after the header and parses whole records only. For example, with 32-byte
    /// records and a 112-byte file, the buffer is 80 bytes and yields 2 bars, and the trailing 16
    /// bytes are ignored.
    /// </summary>
    internal async Task<List<PriceBar>> ReadBarsFromStreamAsync(FileStream stream)
    {
        List<PriceBar> list = new List<PriceBar>();
        if (stream.Length > GetRecordSize())
        {
            stream.Seek(GetRecordSize(), SeekOrigin.Begin);
            byte[] buffer = new byte[stream.Length - stream.Position];
            await stream.ReadAsync(buffer, 0, buffer.Length);
            for (int i = 0; i + GetRecordSize() <= buffer.Length; i += GetRecordSize())
            {
                PriceBar item = CreateBar();
                item.FromBytes(buffer, i);
                list.Add(item);
            }
        }
        return list;
    }

    internal async Task<PriceBar> ReadFirstBarAsync(FileStream stream)
    {
        PriceBar bar = null;
        if (stream != null && stream.Length > GetRecordSize())
        {
            stream.Seek(GetRecordSize(), SeekOrigin.Begin);
            bar = await ReadBarAsync(stream);
        }
        return bar;
    }

    internal async Task<PriceBar> ReadTailBarAsync(FileStream stream)
    {
        PriceBar bar = null;
        if (stream != null && stream.Length > GetRecordSize())
        {
            stream.Seek(-GetRecordSize(), SeekOrigin.End);
            bar = await ReadBarAsync(stream);
        }
        return bar;
    }

    /// <summary>
    /// Reads the record at the current position only if at least one more full record follows it.
    /// This means the file's last record is never returned here.
    /// </summary>
    internal async Task<PriceBar> ReadBarIfRoomAsync(FileStream stream)
    {
        PriceBar bar = null;
        if (stream != null && stream.Length > GetRecordSize() && stream.Position < stream.Length - GetRecordSize())
        {
            bar = await ReadBarAsync(stream);
        }
        return bar;
    }

    internal async Task<PriceBar> ReadPreviousBarAsync(FileStream stream)
    {
        PriceBar bar = null;
        // Stepping back two records goes from the end of the record just read to the start of the
        // previous one. The check requires the position to be past three records. With 32-byte
        // records, a position of 128 seeks to 64 and reads the second data record, while a
        // position of 96 returns null.
        if (stream != null && stream.Position > GetRecordSize() * 3)
        {
            stream.Seek(-GetRecordSize() * 2, SeekOrigin.Current);
            bar = await ReadBarAsync(stream);
        }
        return bar;
    }

    internal async Task<PriceBar> ReadBarAsync(FileStream stream)
    {
        PriceBar bar = null;
        // Returns null when the position lies inside the header or when fewer than a full record's
        // bytes could be read.
        if (stream != null && stream.Length > GetRecordSize() && stream.Position >= GetRecordSize())
        {
            byte[] buffer = new byte[GetRecordSize()];
            int read = await stream.ReadAsync(buffer, 0, GetRecordSize());
            if (read == GetRecordSize())
            {
                PriceBar item = CreateBar();
                item.FromBytes(buffer, 0);
                bar = item;
            }
        }
        return bar;
    }

    internal async Task RewriteBarsAsync(List<PriceBar> bars)
    {
        if (File.Exists(GetFilePath()))
        {
            File.Delete(GetFilePath());
            // Deleting the file and setting the count to -1 makes OpenFileAsync write a fresh
            // header. Because the count is then 1, it also clears the cached newest bar.
            SetBarCount(-1);
        }
        using (FileStream stream = await OpenFileAsync(true))
            await ResetAndMergeBarsAsync(stream, bars);
    }

    internal async Task AppendBarsAsync(List<PriceBar> bars)
    {
        using (FileStream stream = await OpenFileAsync(true))
            await MergeBarsAsync(stream, bars);
    }

    /// <summary>
    /// Truncates the file to the header and clears the cached state. As a result, MergeBarsAsync
    /// takes its empty-file path and writes the bars from the first data record.
    /// </summary>
    internal async Task ResetAndMergeBarsAsync(FileStream stream, List<PriceBar> bars)
    {
        if (stream == null)
        {
            throw new Exception(StringTable.Get(599772170));
        }
        SetBarCount(1);
        SetLastBar(null);
        stream.SetLength(GetRecordSize());
        await MergeBarsAsync(stream, bars);
    }

    internal async Task MergeBarsAsync(FileStream stream, List<PriceBar> bars)
    {
        if (stream == null)
        {
            throw new Exception(StringTable.Get(599772260));
        }
        if (bars == null || bars.Count == 0)
        {
            throw new Exception(StringTable.Get(599772209));
        }
        // Incoming bars are expected in ascending DateTime order. The trimming and offset choices
        // below rely on that order.
        PriceBar first = bars[0];
        if (GetLastBar() != null && GetLastBar().DateTime > first.DateTime)
        {
            // If every incoming bar is older than the stored newest bar, nothing is written.
            if (bars.Count == 1 || GetLastBar().DateTime > bars[bars.Count - 1].DateTime)
            {
                return;
            }
            // Index 0 is already known to be older, so the scan starts at 1. It stops at the first
            // bar not older than the stored newest bar; the last bar guarantees this. Bars dated
            // equal to the stored newest bar are kept.
            int older = 1;
            for (; GetLastBar().DateTime > bars[older].DateTime; older++)
            {
            }
            bars.RemoveRange(0, older);
            first = bars[0];
        }
        long offset;
        int count;
        // For a file holding only the header, the bars go straight after it, and the store's
        // updated date becomes the first bar's date.
        if (stream.Length <= GetRecordSize())
        {
            count = bars.Count + 1;
            offset = GetRecordSize();
            GetStore().SetUpdated(first.DateTime);
        }
        else if (GetLastBar() != null && GetLastBar().DateTime == first.DateTime && first.GetAdjustRate() < 1000000 && GetLastBar().Open > first.Open)
        {
            List<PriceBar> list = await ReadBarsFromStreamAsync(stream);
            int index = list.Count - 1;
            if (index >= 0)
            {
                // Scans backward for the last stored bar dated before the first incoming bar. If
                // index 0 is reached and still is not earlier, the whole stored list is dropped.
                for (; list[index].DateTime >= first.DateTime; index--)
                {
                    if (index <= 0)
                    {
                        break;
                    }
                }
            }
            if (index < 0 || list[index].DateTime >= first.DateTime)
            {
                list.Clear();
            }
            else
            {
                list.RemoveRange(index + 1, list.Count - index - 1);
            }
            // A rate of 0 leaves prices unchanged. For example, a rate of 250000 gives a factor of
            // 0.75, so a stored open of 20 becomes 15.
            double factor = ((first.GetAdjustRate() == 0) ? 1.0 : ((1000000 - first.GetAdjustRate()) / 1000000.0));
            foreach (PriceBar item in list)
            {
                item.Open = (float)(item.Open * factor);
                item.High = (float)(item.High * factor);
                item.Low = (float)(item.Low * factor);
                item.Close = (float)(item.Close * factor);
            }
            list.AddRange(bars);
            if (list.Count >= MirroredStore.GetMaxLimit())
            {
                list.RemoveRange(0, list.Count - MirroredStore.GetDefaultLimit());
            }
            // After the reset, the cached newest bar is null. The recursive merge therefore takes
            // the empty-file path and cannot loop back into this branch.
            await ResetAndMergeBarsAsync(stream, list);
            return;
        }
        else
        {
            if (GetLastBar() != null)
            {
                if (GetLastBar().DateTime < first.DateTime)
                {
                    // A strictly newer first bar is appended after the last record. An equal date
                    // instead overwrites the last record.
                    offset = stream.Length;
                }
                else
                {
                    offset = stream.Length - GetRecordSize();
                }
            }
            else
            {
                offset = GetRecordSize();
            }
            // Offset divided by record size counts the records kept before the write, header
            // included. With 32-byte records and a 160-byte file, appending 2 bars gives 5 + 2 =
            // 7, while overwriting gives 4 + 2 = 6.
            count = (int)offset / GetRecordSize() + bars.Count;
        }
        if (count >= MirroredStore.GetMaxLimit())
        {
            if (offset != GetRecordSize())
            {
                List<PriceBar> list = await ReadBarsFromStreamAsync(stream);
                // These are the stored data records that lie before the write offset, so the
                // overwritten last record is excluded when the offset points at it.
                int keep = (int)offset / GetRecordSize() - 1;
                if (list.Count > keep)
                {
                    list.RemoveRange(keep, list.Count - keep);
                }
                list.AddRange(bars);
                bars = list;
            }
            // Drops the oldest bars so that only the default limit remains. When the offset is the
            // header, the caller's list itself is trimmed. The store's updated date then moves to
            // the oldest kept bar, and the file is cut to the new size before rewriting from the
            // first data record.
            bars.RemoveRange(0, bars.Count - MirroredStore.GetDefaultLimit());
            count = bars.Count + 1;
            GetStore().SetUpdated(bars[0].DateTime);
            int length = count * GetRecordSize();
            if (stream.Length > length)
            {
                stream.SetLength(length);
            }
            offset = GetRecordSize();
        }
        // The header is rewritten only when the count changes. The write covers 4 bytes, so bytes
        // 0–1 are zeroed and the count goes into bytes 2–3 as an unsigned 16-bit value.
        if (count != GetBarCount())
        {
            stream.Seek(0L, SeekOrigin.Begin);
            byte[] header = new byte[4];
            SetBarCount(count);
            Buffer.BlockCopy(BitConverter.GetBytes((ushort)GetBarCount()), 0, header, 2, 2);
            await stream.WriteAsync(header, 0, 4);
        }
        // All records are serialized into one buffer, so the write happens in a single call at the
        // chosen offset.
        byte[] buffer = new byte[bars.Count * GetRecordSize()];
        int position = 0;
        foreach (PriceBar item in bars)
        {
            Buffer.BlockCopy(item.ToBytes(), 0, buffer, position, GetRecordSize());
            position += GetRecordSize();
        }
        stream.Seek(offset, SeekOrigin.Begin);
        await stream.WriteAsync(buffer, 0, buffer.Length);
        // The last incoming bar becomes the cached newest bar, and its date becomes the store's
        // created date. The updated date is filled from the first written bar only if it is still
        // unset.
        SetLastBar(bars[bars.Count - 1]);
        GetStore().SetCreated(GetLastBar().DateTime);
        if (GetStore().GetUpdated() == DateTime.MinValue)
        {
            GetStore().SetUpdated(first.DateTime);
        }
    }
}
