using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

/// <summary>
/// 统计和缓存类
/// </summary>
internal class BarStore
{
    /// <summary>
    /// 统计和缓存类
    /// </summary>
    internal BarStore( SeriesCache owner )
    {
        SetOwner(owner);
    }
    private SeriesCache owner;
    private bool itemsChanged = false;
    private bool headerChanged = false;

    private List<RecordBase> items = new();
    private int count = 0;
    private int nextIndex = 0;
    protected string cachedPath = string.Empty;

    /// <summary>
    /// 所属的序列缓存
    /// </summary>
    public SeriesCache GetOwner() => owner;

    private void SetOwner( SeriesCache value )
    {
        owner = value;
    }

    /// <summary>
    /// 列表是否有变化
    /// </summary>
    public bool HasItemsChanged() => itemsChanged;

    /// <summary>
    /// 列表是否有变化
    /// </summary>
    public void SetItemsChanged( bool value )
    {
        itemsChanged = value;
    }

    /// <summary>
    /// 文件头是否有变化
    /// </summary>
    public bool HasHeaderChanged() => headerChanged;

    /// <summary>
    /// 文件头是否有变化
    /// </summary>
    protected void SetHeaderChanged( bool value )
    {
        headerChanged = value;
    }

    /// <summary>
    /// 缓存列表
    /// </summary>
    public List<RecordBase> GetItems() => items;

    /// <summary>
    /// 缓存列表
    /// </summary>
    protected void SetItems( List<RecordBase> value )
    {
        items = value;
    }

    /// <summary>
    /// 总数
    /// </summary>
    public int GetCount() => count;

    /// <summary>
    /// 总数
    /// </summary>
    protected void SetCount( int value )
    {
        count = value;
    }

    /// <summary>
    /// 下一个索引
    /// </summary>
    /// <returns></returns>
    public int GetNextIndex() => nextIndex;

    /// <summary>
    /// 下一个索引
    /// </summary>
    /// <param name="value"></param>
    protected void SetNextIndex( int value )
    {
        nextIndex = value;
    }

    /// <summary>
    /// 返回统计文件路径
    /// </summary>
    internal virtual string GetPath()
    {
        if (string.IsNullOrEmpty(cachedPath))
        {
            // Computed on first use and cached; later calls return the stored path.
            cachedPath = GetOwner().GetDataPath() + StringTable.Get(599771969);
        }

        return cachedPath;
    }

    /// <summary>
    /// 返回起始索引
    /// </summary>
    internal virtual int GetFirstIndex()
    {
        return 1;
    }

    /// <summary>
    /// 返回最大数量
    /// </summary>
    internal virtual int GetMaxItems()
    {
        // Count and next index are stored as single header bytes, so this must not exceed 255.
        return 255;
    }

    /// <summary>
    /// 返回每条记录的字节数
    /// </summary>
    internal virtual int GetItemSize()
    {
        // The file holds one header slot of this size, then one slot per item. For example, 3
        // items take (3 + 1) * 53 = 212 bytes.
        return 53;
    }

    /// <summary>
    /// 缓存一个数据
    /// </summary>
    internal virtual RecordBase AddItem()
    {
        // 超过最大数量时抛出异常
        if (GetCount() >= GetMaxItems())
        {
            throw new Exception(string.Format(StringTable.Get(599771980), GetMaxItems()));
        }

        RecordBase item = this.CreateItem(true);
        item.SetNumber(GetNextIndex());

        // 递增最近索引
        if (GetNextIndex() < GetMaxItems())
        {
            SetNextIndex(GetNextIndex() + 1);
        }

        SetCount(GetCount() + 1);
        this.GetItems()
            .Add(item);
        // Both flags are set so SaveAsync rewrites the header and the items.
        SetHeaderChanged(true);
        SetItemsChanged(true);
        return item;
    }

    /// <summary>
    /// Removes an entry. The entries after it move up one slot, so all are marked to be written
    /// again.
    /// </summary>
    internal void RemoveItem(RecordBase item)
    {
        if (this.GetItems().Remove(item))
        {
            SetCount(GetCount() - 1);
            SetHeaderChanged(true);
            SetItemsChanged(true);
            foreach (var entry in this.GetItems())
            {
                entry.MarkDirty(true);
            }
        }
    }

    /// <summary>
    /// 保存统计文件
    /// </summary>
    internal virtual async Task SaveAsync()
    {
        // 刷新时，如果list个数为0则删除
        if (this.GetCount() == 0)
        {
            if (File.Exists(this.GetPath()))
            {
                File.Delete(this.GetPath());
            }

            // The flags are cleared so a later save does not recreate the deleted file when
            // nothing changed.
            this.SetItemsChanged(false);
            this.SetHeaderChanged(false);
            return;
        }

        if (!this.HasHeaderChanged() && !this.HasItemsChanged())
        {
            return;
        }

        // An existing file keeps its records; a new file is exactly one slot long after the full
        // header write.
        using var stream = 
        this.OpenFile(this.GetPath(), false);

        if (this.HasHeaderChanged())
        {
            await this.WriteHeaderAsync(stream);
            this.SetHeaderChanged(false);
        }

        if (this.HasItemsChanged())
        {
            // 需要保存所有的点，注意操作指针
            if (stream.Length == this.GetItemSize())
            {
                byte[] buffer = new byte[this.GetItems()
                        .Count * this.GetItemSize()];
                int offset = 0;
                foreach (var entry in this.GetItems())
                {
                    Buffer.BlockCopy(entry.Serialize(), 0, 
                    buffer, offset, this.GetItemSize());
                    offset += this.GetItemSize();
                }

                // Items start right after the header slot.
                stream.Seek(this.GetItemSize(), SeekOrigin.Begin);
                await stream.WriteAsync(buffer, 0, buffer.Length);
            }
            else
            {
                // 截断多余部分，只写入有变化的点
                if (stream.Length > (this.GetItems()
                            .Count + 1) * this.GetItemSize())
                {
                    // Keeps the header plus one slot per item. For example, 4 items leave 5 * 53 =
                    // 265 bytes.
                    stream.SetLength((this.GetItems()
                                .Count + 1) * this.GetItemSize());
                }

                int position = this.GetItemSize();
                foreach (var item in this.GetItems()
                            .ToList())
                {
                    if (item.IsDirty())
                    {
                        // Seeks only when clean items were skipped and left the stream behind the
                        // slot being written.
                        if (position != stream.Position)
                        {
                            stream.Seek(position, SeekOrigin.Begin);
                        }

                        await stream.WriteAsync(item.Serialize(), 0, this.GetItemSize());
                    }

                    position += this.GetItemSize();
                }
            }

            this.SetItemsChanged(false);
            await stream.FlushAsync();
        }
    }

    /// <summary>
    /// 加载统计文件
    /// </summary>
    internal virtual async Task<int> LoadAsync()
    {
        SetItems(new());
        SetHeaderChanged(false);
        SetItemsChanged(false);

        // 载入前置头
        SetNextIndex(this.GetFirstIndex());

        if (!File.Exists(this.GetPath()))
        {
            return 0;
        }

        using var stream = this.OpenFile(this.GetPath(), true);
        await this.ReadHeaderAsync(stream);
        if (stream.Length > this.GetItemSize())
        {
            stream.Seek(this.GetItemSize(), SeekOrigin.Begin);
            byte[] buffer = new byte[stream.Length - this.GetItemSize()];
            await stream.ReadAsync(buffer, 0, buffer.Length);
            int offset, length = buffer.Length;
            // Trailing bytes shorter than one record are ignored.
            for (offset = 0; offset + this.GetItemSize() <= length; offset += this.GetItemSize())
            {
                var item = this.CreateItem(false);
                item.Deserialize(buffer, offset);
                this.GetItems()
                    .Add(item);
            }

            buffer = null;
        }

        // The header count must equal the number of records read; otherwise loading throws.
        if (this.GetCount() != this.GetItems()
                .Count)
        {
            throw new Exception(string.Format(StringTable.Get(599772333), this.GetCount(), this.GetItems()
                    .Count));
        }

        return this.GetCount();
    }

    /// <summary>
    /// 创建数据项
    /// </summary>
    protected virtual RecordBase CreateItem( bool isNew )
    {
        if (isNew)
        {
            return new(this);
        }

        RecordBase item = new RecordBase();
        item.SetContext(this);
        return item;
    }

    /// <summary>
    /// 读取文件头
    /// </summary>
    protected virtual async Task ReadHeaderAsync( FileStream stream )
    {
        stream.Seek(0, SeekOrigin.Begin);

        // 存储的字节数不够
        if (stream.Length < this.GetItemSize())
        {
            // A file shorter than one slot has no usable header and is treated as empty.
            this.SetCount(0);
            this.SetNextIndex(this.GetFirstIndex());
            return;
        }

        byte[] header = new byte[3];
        stream.Seek(0, SeekOrigin.Begin);
        await stream.ReadAsync(header, 0, 3);
        // Byte 0 is the count and byte 2 the next index; byte 1 is not read.
        this.SetCount(header[0]);
        this.SetNextIndex(header[2]);
        header = null;
    }

    /// <summary>
    /// 写入文件头
    /// </summary>
    protected virtual async Task WriteHeaderAsync( FileStream stream )
    {
        stream.Seek(0, SeekOrigin.Begin);
        // The header is padded to a full slot so items stay aligned on GetItemSize boundaries.
        var header = new byte[this.GetItemSize()];
        header[0] = (byte)this.GetCount();
        header[2] = (byte)this.GetNextIndex();
        // The whole slot is written only when the file is shorter than one slot; otherwise only
        // the first 3 bytes are replaced.
        await stream.WriteAsync(header, 0, stream.Length < this.GetItemSize() ? this.GetItemSize() : 3);
    }

    /// <summary>
    /// 按照行为方式打开文件
    /// </summary>
    protected FileStream OpenFile( string path, bool readOnly )
    {
        if (File.Exists(path))
        {
            if (!readOnly)
            {
                // The ReadOnly attribute is cleared so the file can be opened for writing.
                File.SetAttributes(path, File.GetAttributes(path) & ~FileAttributes.ReadOnly);
            }
        }
        else
        {
            // 只读时文件不存在则返回空
            if (readOnly)
            {
                return null;
            }
        }

        FileMode mode = readOnly ? FileMode.Open : FileMode.OpenOrCreate;
        FileAccess access = readOnly ? FileAccess.Read : FileAccess.ReadWrite;
        // FileShare.ReadWrite lets other handles to the same file stay open while this one is in
        // use.
        return new(path, mode, access, FileShare.ReadWrite);
    }
}
