/*
 * Keeps a set of named price series for one data folder, each backed by an index record or only a
 * header record, and fills them from text batches through a background writer. The constructor
 * fixes the path, scale and row parser; InitializeAsync must then load the three stores before the
 * map of series can be built. Callers queue bar text with Enqueue or EnqueueRange, and
 * WriteLoopAsync parses each batch into bars, appends them to their series and saves the stores. A
 * single semaphore makes store saves and the creation of new series run one at a time.
 */
using DataPro.Shared;
using DataPro.Shared.Classes;
using Nito.AsyncEx;
using WelreTro.Framework.Shared.Data;
using WelreTro.Utils;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

public sealed class SeriesCache
{
    #region "Поля"

    private byte fieldCount;
    private byte scale;
    private string folderName;
    private string dataPath;
    private TypeEnum sourceType;
    private BarInterval interval;
    private bool loaded;
    private PeriodKind period;
    private ConcurrentDictionary<string, MirroredStore> seriesMap = new ConcurrentDictionary<string, MirroredStore>();
    private BarStore seriesIndex;
    private DetailPageDescriptor fileSeriesStore;
    private FileHeaderHandler headerStore;
    private Task writerTask;
    private SemaphoreSlim storeLock = new SemaphoreSlim(1, 1);

    #endregion

    #region "Конструктор"

    /// <summary>
    /// The data path always ends up with a trailing backslash, and the folder name is its last
    /// non-empty segment. For example, "C:\Data\Daily" becomes "C:\Data\Daily\" with folder name
    /// "Daily".
    /// </summary>
    public SeriesCache(TypeEnum sourceType, string dataPath, PeriodKind period, BarInterval interval, byte scale)
    {
        SetSourceType(sourceType);
        SetDataPath(dataPath);
        if (!GetDataPath().EndsWith(@"\"))
        {
            SetDataPath(GetDataPath() + @"\");
        }

        string[] sa = GetDataPath().Split(new char[] { '\\' },
            StringSplitOptions.RemoveEmptyEntries);
        SetFolderName(sa[sa.Length - 1]);
        SetPeriod(period);
        SetInterval(interval);
        SetScale(scale);
        // The field count is the number of set bits in the scale. For example, a scale of 5 (binary
        // 101) gives a count of 2.
        SetFieldCount(FieldCodec.CountSetBits(GetScale()));
        // The three stores are created only after the path, period, interval, scale and field
        // count are set, and each is given this cache.
        SetSeriesIndex(new BarStore(this));
        SetFileSeriesStore(new DetailPageDescriptor(this));
        SetHeaderStore(new FileHeaderHandler(this));
        // The parser is chosen once here, and WriteLoopAsync uses it for every queued item. Any
        // source type other than Full or SignalsOnly uses the index layout.
        switch (GetSourceType())
        {
            case TypeEnum.Full:
                parser = ParseFullBars;
                break;

            case TypeEnum.SignalsOnly:
                parser = ParseSignalBars;
                break;

            default:
                parser = ParseIndexBars;
                break;
        }
    }

    /// <summary>
    /// Takes a series and one blob of bar text and returns the decoded bars, with deltas summed and
    /// the adjustment already applied.
    /// </summary>
    private Func<MirroredStore, string, List<PriceBar>> parser;

    #endregion

    #region "Свойства"

    /// <summary>
    /// Only looks up an existing series and returns null for an unknown key; GetOrCreateSeriesAsync
    /// is the path that adds one.
    /// </summary>
    public MirroredStore this[string seriesKey]
    {
        get
        {
            MirroredStore series;
            return GetSeriesMap().TryGetValue(seriesKey, out series) ? series : null;
        }
    }

    public byte GetFieldCount()
    {
        return fieldCount;
    }
    public void SetFieldCount(byte value)
    {
        fieldCount = value;
    }

    public byte GetScale()
    {
        return scale;
    }
    public void SetScale(byte value)
    {
        scale = value;
    }

    public string GetFolderName()
    {
        return folderName;
    }
    private void SetFolderName(string value)
    {
        folderName = value;
    }

    public string GetDataPath()
    {
        return dataPath;
    }
    private void SetDataPath(string value)
    {
        dataPath = value;
    }

    public TypeEnum GetSourceType()
    {
        return sourceType;
    }
    private void SetSourceType(TypeEnum value)
    {
        sourceType = value;
    }

    public BarInterval GetInterval()
    {
        return interval;
    }
    protected void SetInterval(BarInterval value)
    {
        interval = value;
    }

    public bool IsLoaded()
    {
        return loaded;
    }
    private void SetLoaded(bool value)
    {
        loaded = value;
    }

    public int GetSeriesCount()
    {
        return GetSeriesMap().Count;
    }

    /// <summary>
    /// ToList copies the values at call time, so later additions to the map do not appear in the
    /// returned list.
    /// </summary>
    public List<MirroredStore> GetSeriesList()
    {
        return GetSeriesMap().Values.ToList();
    }

    public PeriodKind GetPeriod()
    {
        return period;
    }
    protected void SetPeriod(PeriodKind value)
    {
        period = value;
    }

    public ConcurrentDictionary<string, MirroredStore> GetSeriesMap()
    {
        return seriesMap;
    }
    private void SetSeriesMap(ConcurrentDictionary<string,
        MirroredStore> value)
    {
        seriesMap = value;
    }

    internal BarStore GetSeriesIndex()
    {
        return seriesIndex;
    }
    private void SetSeriesIndex(BarStore value)
    {
        seriesIndex = value;
    }

    internal DetailPageDescriptor GetFileSeriesStore()
    {
        return fileSeriesStore;
    }
    private void SetFileSeriesStore(DetailPageDescriptor value)
    {
        fileSeriesStore = value;
    }

    internal FileHeaderHandler GetHeaderStore()
    {
        return headerStore;
    }
    private void SetHeaderStore(FileHeaderHandler value)
    {
        headerStore = value;
    }

    protected Task GetWriterTask()
    {
        return writerTask;
    }
    protected void SetWriterTask(Task value)
    {
        writerTask = value;
    }

    /// <summary>
    /// Calls are queued here by Enqueue and EnqueueRange and drained in batches by WriteLoopAsync.
    /// </summary>
    private readonly MultipleBuffer<SeriesBarText> writeBuffer = new MultipleBuffer<SeriesBarText>(0);

    protected MultipleBuffer<SeriesBarText> GetWriteBuffer()
    {
        return writeBuffer;
    }

    #endregion

    #region "Методы"

    /// <summary>
    /// Создание свечек из полных данных
    /// </summary>
    private List<PriceBar> ParseFullBars(MirroredStore series, string data)
    {
        // Rows are separated by '#' and fields by '|'; empty rows are dropped, so empty data
        // yields an empty list. A row needs at least ten fields, because field 9 is read. Fields 3
        // and 8 are not read.
        PriceBar k = null;
        PriceBar temp;
        int prevDate = 0;
        List<PriceBar> barList = new List<PriceBar>();
        string[] dataStrings = data.Split(new char[] { '#' }, StringSplitOptions.RemoveEmptyEntries);
        foreach (string dataString in dataStrings)
        {
            string[] str = dataString.Split(new char[] { '|' });
            temp = series.GetRootItem();
            int intDate = DataHelper.ToInt(str[0]);
            temp.SetAdjustRate(DataHelper.ToInt(str[1]));
            temp.OpenInterest = DataHelper.ToFloat(str[2]);
            temp.Open = DataHelper.ToFloat(str[4]);
            temp.High = DataHelper.ToFloat(str[5]);
            temp.Low = DataHelper.ToFloat(str[6]);
            temp.Close = DataHelper.ToFloat(str[7]);
            temp.Volume = DataHelper.ToFloat(str[9]);
            // Every row after the first holds deltas from the previous row's summed values,
            // covering date, adjustment rate, open, high, low and close. Volume and open interest
            // are taken as they stand. For example, a first date of 100 followed by a delta of 5
            // gives 105 for the second row.
            if (k != null)
            {
                intDate = intDate + prevDate;
                temp.SetAdjustRate(temp.GetAdjustRate() + k.GetAdjustRate());
                temp.Open = temp.Open + k.Open;
                temp.High = temp.High + k.High;
                temp.Low = temp.Low + k.Low;
                temp.Close = temp.Close + k.Close;
            }
            // The date is decoded only after it has been summed, because the raw value of a later
            // row is a difference, not a date.
            temp.DateTime = DataHelper.DecryptDate(intDate, GetSourceType());
            k = temp;
            prevDate = intDate;
            barList.Add(temp);
        }
        // Scaling runs in a second pass because the deltas above must add up on unscaled values.
        // Scaling inside the first loop would compound into every following row. For example, an
        // adjustment rate of 25000 gives a factor of 0.975, so a close of 200 becomes 195.
        foreach (PriceBar bar in barList)
        {
            if (bar.GetAdjustRate() != 0)
            {
                double factor = (1000000 - bar.GetAdjustRate()) / 1000000.0;
                bar.Open = (float)(bar.Open * factor);
                bar.High = (float)(bar.High * factor);
                bar.Low = (float)(bar.Low * factor);
                bar.Close = (float)(bar.Close * factor);
            }
        }
        return barList;
    }

    /// <summary>
    /// Создание свечек из данных индекса
    /// </summary>
    private List<PriceBar> ParseIndexBars(MirroredStore series, string data)
    {
        PriceBar k = null;
        PriceBar temp;
        int prevDate = 0;
        List<PriceBar> barList = new List<PriceBar>();
        string[] dataStrings = data.Split(new char[] { '#' }, StringSplitOptions.RemoveEmptyEntries);
        foreach (string dataString in dataStrings)
        {
            string[] str = dataString.Split(new char[] { '|' });
            temp = series.GetRootItem();
            int intDate = DataHelper.ToInt(str[0]);
            temp.SetAdjustRate(DataHelper.ToInt(str[1]));
            temp.Open = DataHelper.ToFloat(str[2]);
            temp.High = DataHelper.ToFloat(str[3]);
            temp.Low = DataHelper.ToFloat(str[4]);
            temp.Close = DataHelper.ToFloat(str[5]);
            temp.Volume = DataHelper.ToFloat(str[7]);
            if (k != null)
            {
                intDate = intDate + prevDate;
                temp.SetAdjustRate(temp.GetAdjustRate() + k.GetAdjustRate());
                temp.Open = temp.Open + k.Open;
                temp.High = temp.High + k.High;
                temp.Low = temp.Low + k.Low;
                temp.Close = temp.Close + k.Close;
            }
            temp.DateTime = DataHelper.DecryptDate(intDate, GetSourceType());
            k = temp;
            prevDate = intDate;
            barList.Add(temp);
        }
        foreach (PriceBar bar in barList)
        {
            if (bar.GetAdjustRate() != 0)
            {
                double factor = (1000000 - bar.GetAdjustRate()) / 1000000.0;
                bar.Open = (float)(bar.Open * factor);
                bar.High = (float)(bar.High * factor);
                bar.Low = (float)(bar.Low * factor);
                bar.Close = (float)(bar.Close * factor);
            }
        }
        return barList;
    }

    /// <summary>
    /// Создание свечек из данных сигналов
    /// </summary>
    private List<PriceBar> ParseSignalBars(MirroredStore series, string data)
    {
        PriceBar k = null;
        PriceBar temp;
        int prevDate = 0;
        List<PriceBar> barList = new List<PriceBar>();
        string[] dataStrings = data.Split(new char[] { '#' }, StringSplitOptions.RemoveEmptyEntries);
        foreach (string dataString in dataStrings)
        {
            string[] str = dataString.Split(new char[] { '|' });
            temp = series.GetRootItem();
            int intDate = DataHelper.ToInt(str[0]);
            temp.SetAdjustRate(DataHelper.ToInt(str[1]));
            temp.Close = DataHelper.ToFloat(str[2]);
            temp.Volume = DataHelper.ToFloat(str[4]);
            if (k != null)
            {
                intDate = intDate + prevDate;
                temp.SetAdjustRate(temp.GetAdjustRate() + k.GetAdjustRate());
                temp.Close = temp.Close + k.Close;
            }
            temp.DateTime = DataHelper.DecryptDate(intDate, GetSourceType());
            k = temp;
            prevDate = intDate;
            barList.Add(temp);
        }
        foreach (PriceBar bar in barList)
        {
            if (bar.GetAdjustRate() != 0)
            {
                double factor = (1000000 - bar.GetAdjustRate()) / 1000000.0;
                bar.Close = (float)(bar.Close * factor);
            }
        }
        return barList;
    }

    /// <summary>
    /// Stores the running task so that MarkLoadedAsync can wait for the loop to finish.
    /// </summary>
    public void StartBackgroundWriter()
    {
        SetWriterTask(Task.Run(WriteLoopAsync));
    }

    /// <summary>
    /// Loads the series index first, then the file series store, then the header store.
    /// BuildSeriesMap reads all three, so it runs last.
    /// </summary>
    public async Task InitializeAsync()
    {
        if (!Directory.Exists(GetDataPath()))
        {
            Directory.CreateDirectory(GetDataPath());
        }
        await GetSeriesIndex().LoadAsync();
        await GetFileSeriesStore().LoadAsync();
        await GetHeaderStore().LoadAsync();
        BuildSeriesMap();
    }

    /// <summary>
    /// The loaded flag is set only after the buffer is flushed and, if a writer was started, after
    /// its task has completed. If StartBackgroundWriter was never called, the flag is set without
    /// waiting.
    /// </summary>
    public async Task MarkLoadedAsync()
    {
        if (!IsLoaded())
        {
            GetWriteBuffer().ReadyAndFlush();
            if (GetWriterTask() != null)
            {
                await GetWriterTask();
            }
            lock (this)
            {
                SetLoaded(true);
            }
        }
    }

    /// <summary>
    /// Takes the same lock as GetOrCreateSeriesAsync, so stores are never saved while a new series
    /// is being added to them. Each store is saved only if it exists.
    /// </summary>
    public async Task FlushSeriesAsync()
    {
        await storeLock.WaitAsync();
        try
        {
            if (GetSeriesIndex() != null)
            {
                await GetSeriesIndex().SaveAsync();
            }
            if (GetFileSeriesStore() != null)
            {
                await GetFileSeriesStore().SaveAsync();
            }
            if (GetHeaderStore() != null)
            {
                await GetHeaderStore().SaveAsync();
            }
        }
        finally
        {
            storeLock.Release();
        }
    }

    public void Enqueue(SeriesBarText item)
    {
        GetWriteBuffer().Push(item);
    }

    /// <summary>
    /// Runs until the shutdown signal is raised or GetAsync returns a null or empty batch. The
    /// empty batch is what lets MarkLoadedAsync's wait complete.
    /// </summary>
    protected async Task WriteLoopAsync()
    {
        while (!ShutdownSignal.NeedToStop)
        {
            Queue<SeriesBarText> queue = await GetWriteBuffer().GetAsync();
            if (queue == null || queue.Count == 0)
            {
                break;
            }
            // The count is taken before dequeuing, so the request totals below use the full batch
            // size. This holds even when an exception stops the batch partway.
            int count = queue.Count;
            try
            {
                while (queue.Count > 0)
                {
                    SeriesBarText item = queue.Dequeue();
                    // The item's bar text is passed to the parser as the raw bar data.
                    await item.GetSeries().AddAllAsync(parser(item.GetSeries(), item.GetBarText()));
                }
                // Stores are saved once per batch rather than once per item.
                await FlushSeriesAsync();
            }
            catch (Exception exception)
            {
                // An exception ends processing of the current batch, and the items still in the
                // queue are not parsed. The stack trace is added only when the debug level is not
                // None.
                Log.Write(LogType.Error, $"{Format.SeriesCacheTexts.TextList[0]} [{GetSourceType()}]: {exception.Message}{(DebugHelper.Level != DebugLevel.None ? $" [{exception.StackTrace}]" : string.Empty)}");
            }
            AppSettings.RecordRequest(count);
            AppSettings.SubtractRequestVolume(count);
            queue = null;
        }
    }

    public void EnqueueRange(IEnumerable<SeriesBarText> items)
    {
        GetWriteBuffer().Push(items);
    }

    /// <summary>
    /// Items at the same position in the file series store and the series index are paired. Both
    /// stores must therefore hold matching counts in the same order.
    /// </summary>
    private void BuildSeriesMap()
    {
        GetSeriesMap().Clear();
        for (int i = 0; i < GetFileSeriesStore().GetCount(); i++)
        {
            FileSeries fileSeries = (FileSeries)GetFileSeriesStore().GetItems()[i];
            MirroredStore series = new MirroredStore(this, fileSeries, GetSeriesIndex().GetItems()[i]);
            // TryAdd keeps the first entry for a label, so a file-backed series wins over a
            // header-only series with the same label.
            GetSeriesMap().TryAdd(series.GetLabel(), series);
        }
        // Header-only series have no index record, so null is passed in its place.
        for (int i = 0; i < GetHeaderStore().GetCount(); i++)
        {
            HeaderRecord header = (HeaderRecord)GetHeaderStore().GetItems()[i];
            MirroredStore series = new MirroredStore(this, header, null);
            GetSeriesMap().TryAdd(series.GetLabel(), series);
        }
    }

    /// <summary>
    /// The first lookup avoids the lock when the series already exists. The second lookup inside
    /// the lock stops two callers from creating the same name twice.
    /// </summary>
    public async Task<MirroredStore> GetOrCreateSeriesAsync(string name)
    {
        if (GetSeriesMap().TryGetValue(name, out MirroredStore series))
        {
            return series;
        }
        await storeLock.WaitAsync();
        try
        {
            if (GetSeriesMap().TryGetValue(name, out series))
            {
                return series;
            }
            // New series get an index record and a file series entry until the index reaches its
            // maximum item count. After that, each new series is backed only by a header record.
            if (GetSeriesIndex().GetCount() < GetSeriesIndex().GetMaxItems())
            {
                FileSeries fileSeries = (FileSeries)GetFileSeriesStore().AddItem();
                fileSeries.SetName(name);
                RecordBase record = GetSeriesIndex().AddItem();
                series = new MirroredStore(this, fileSeries, record);
                series.SetLabel(name);
            }
            else
            {
                HeaderRecord header = (HeaderRecord)GetHeaderStore().AddItem();
                series = new MirroredStore(this, header, null);
                series.SetLabel(name);
            }
            GetSeriesMap().TryAdd(name, series);
            // Any file already at the new series' path is deleted so the series starts with no
            // bars.
            if (File.Exists(series.GetFilePath()))
            {
                File.Delete(series.GetFilePath());
            }
        }
        finally
        {
            storeLock.Release();
        }
        return series;
    }

    #endregion
}
