/// <summary>
/// The detail store: one 192-byte entry with the full name for each file-backed series, in the
/// same order as the index store.
/// </summary>
internal sealed class DetailPageDescriptor : BarStore
{
    internal DetailPageDescriptor(SeriesCache owner) : base(owner)
    {
    }

    internal override string GetPath()
    {
        if (string.IsNullOrEmpty(cachedPath))
        {
            cachedPath = GetOwner().GetDataPath() + "detail.dat";
        }
        return cachedPath;
    }

    internal override int GetItemSize()
    {
        return 192;
    }

    protected override RecordBase CreateItem(bool attached)
    {
        if (attached)
        {
            return new FileSeries(this);
        }
        var record = new FileSeries();
        record.SetContext(this);
        return record;
    }
}
