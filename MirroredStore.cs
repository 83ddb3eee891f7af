/*
 * Presents one price series as a pair of header records kept in step: a required primary record
 * and an optional secondary one. Every getter reads only the primary record. Every setter writes
 * to the primary record, and to the secondary one when present, but only if the primary value
 * differs from the new value. Bar data (reads, appends, rewrites, counts and sizes) is handed to a
 * SeriesFile that is created the first time it is needed and then reused.
 */
using System;
using System.Collections.Generic;
using DataPro.Shared;
using Newtonsoft.Json;
using System.Windows.Forms;
using WelreTro.Utils;
using WelreTro.Framework.Shared;
using System.Net.Http;
using System.Threading.Tasks;

public sealed class MirroredStore
{
    /// <summary>
    /// Stays null until GetSeriesFile first runs. It is built with a reference to this instance, so
    /// it can reach the context and the records through it.
    /// </summary>
    private SeriesFile seriesFile;
    private SeriesCache context;
    private readonly RecordBase primaryStore;
    private readonly RecordBase secondaryStore;
    /// <summary>
    /// Cache for Describe. It is filled on the first call and returned unchanged after that, even
    /// if SetContext later points at another data path.
    /// </summary>
    private string description = string.Empty;

    /// <summary>
    /// Passing a null cache or a null primary record throws before any field is set. A null
    /// secondary is allowed, and then every setter updates the primary record only.
    /// </summary>
    internal MirroredStore(SeriesCache cache, RecordBase primary, RecordBase secondary = null)
    {
        if (cache == null || primary == null)
            throw new Exception("sesion or user general config file are null");

        SetContext(cache);

        this.primaryStore = primary;
        this.secondaryStore = secondary;
    }

    /// <summary>
    /// These values are only exposed through the static GetDefaultLimit and GetMaxLimit. Nothing in
    /// this class checks counts against them.
    /// </summary>
    private static readonly int defaultLimit = 50_000;
    private static readonly int maxLimit = 65_500;


    private SeriesFile GetSeriesFile()
    {
        if (seriesFile == null)
            seriesFile = new SeriesFile(this);

        return seriesFile;
    }

    public string GetTitle()
    {
        return GetPrimaryStore().GetTitle();
    }

    public void SetTitle(string value)
    {
        // The change test looks only at the primary record. For example, if the primary title is
        // "A" and the secondary title is "B", then SetTitle("A") does nothing and the secondary
        // keeps "B". All the other setters below follow the same rule.
        if (GetPrimaryStore().GetTitle() != value)
        {
            GetPrimaryStore().SetTitle(value);
            if (GetSecondaryStore() != null)
            {
                GetSecondaryStore().SetTitle(value);
            }
        }
    }

    public string GetLabel()
    {
        return GetPrimaryStore().GetNote();
    }

    public void SetLabel(string value)
    {
        if(GetPrimaryStore().GetNote() != value)
        {
            GetPrimaryStore().SetNote(value);
            if (GetSecondaryStore() != null)
            {
                GetSecondaryStore().SetNote(value);
            }
        }
    }

    public string Describe()
    {
        // The text is built only while the cache is empty. It reflects the data path, number and
        // record type as they were at that first call.
        if (string.IsNullOrEmpty(description))
        {
            description = $"Workspace:   {GetContext().GetDataPath()}\r\n" +
                $"Use case:   {GetRevision()}\r\n" +
                $"Mode:   {((GetPrimaryStore() is HeaderRecord) ? "explicit" : "implicit")}";
        }
        return description;
    }

    /// <summary>
    /// The bars file: F and the series number in the data folder, .DAT for an indexed series and
    /// .MWD for one kept in the header store.
    /// </summary>
    public string GetFilePath()
    {
        return GetContext().GetDataPath() + "F" + GetRevision() + ((GetPrimaryStore() is HeaderRecord) ? ".MWD" : ".DAT");
    }

    public byte GetPriority()
    {
        return GetPrimaryStore().GetKind();
    }

    public void SetPriority(byte value)
    {
        if (GetPrimaryStore().GetKind() != value)
        {
            GetPrimaryStore().SetKind(value);
            if (GetSecondaryStore() != null)
            {
                GetSecondaryStore().SetKind(value);
            }
        }
    }

    public byte GetLevel()
    {
        return GetPrimaryStore().GetCategory();
    }

    public void SetLevel(byte value)
    {
        if (GetPrimaryStore().GetCategory() != value)
        {
            GetPrimaryStore().SetCategory(value);
            if (GetSecondaryStore() != null)
            {
                GetSecondaryStore().SetCategory(value);
            }
        }
    }

    public int GetCount()
    {
        return GetPrimaryStore().GetDataLength();
    }

    public void SetCount(int value)
    {
        if (GetPrimaryStore().GetDataLength() != value)
        {
            GetPrimaryStore().SetDataLength(value);
            if (GetSecondaryStore() != null)
            {
                GetSecondaryStore().SetDataLength(value);
            }
        }
    }

    public DateTime GetUpdated()
    {
        return GetPrimaryStore().GetModifiedAt();
    }

    public void SetUpdated(DateTime value)
    {
        // GetUpdated reads the primary record, so this check works the same way as in the other
        // setters.
        if (GetUpdated() != value)
        {
            GetPrimaryStore().SetModifiedAt(value);
            if (GetSecondaryStore() != null)
            {
                GetSecondaryStore().SetModifiedAt(value);
            }
        }
    }

    public BarInterval GetKind()
    {
        return GetPrimaryStore().GetFlags();
    }

    public void SetKind(BarInterval value)
    {
        if (GetPrimaryStore().GetFlags() != value)
        {
            GetPrimaryStore().SetFlags(value);
            if (GetSecondaryStore() != null)
            {
                GetSecondaryStore().SetFlags(value);
            }
        }
    }

    public DateTime GetCreated()
    {
        return GetPrimaryStore().GetCreatedAt();
    }

    public void SetCreated(DateTime value)
    {
        if (GetPrimaryStore().GetCreatedAt() != value)
        {
            GetPrimaryStore().SetCreatedAt(value);
            if (GetSecondaryStore() != null)
            {
                GetSecondaryStore().SetCreatedAt(value);
            }
        }
    }

    public PeriodKind GetState()
    {
        return GetPrimaryStore().GetStatus();
    }

    public void SetState(PeriodKind value)
    {
        if (GetPrimaryStore().GetStatus() != value)
        {
            GetPrimaryStore().SetStatus(value);
            if (GetSecondaryStore() != null)
            {
                GetSecondaryStore().SetStatus(value);
            }
        }
    }

    /// <summary>
    /// This number comes from the primary record and has no setter here. GetFilePath and Describe
    /// both build their text from it.
    /// </summary>
    public int GetRevision()
    {
        return GetPrimaryStore().GetNumber();
    }

    public static int GetDefaultLimit()
    {
        return defaultLimit;
    }

    public static int GetMaxLimit()
    {
        return maxLimit;
    }

    /// <summary>
    /// Get series cache
    /// </summary>
    /// <returns>Series cache</returns>
    internal SeriesCache GetContext()
    {
        return context;
    }

    /// <summary>
    /// Set series cache
    /// </summary>
    /// <param name="value">Series cache</param>
    internal void SetContext(SeriesCache value)
    {
        context = value;
    }

    /// <summary>
    /// Get primary record
    /// </summary>
    /// <returns>Primary record</returns>
    internal RecordBase GetPrimaryStore()
    {
        return primaryStore;
    }

    /// <summary>
    /// Get mirrored record
    /// </summary>
    /// <returns>Mirrored record, or null</returns>
    internal RecordBase GetSecondaryStore()
    {
        return secondaryStore;
    }

    public async Task ReplaceAllAsync(List<PriceBar> value)
    {
        // A null or empty list returns without touching the file, so the existing bars stay in
        // place and are not cleared.
        if (value != null && value.Count > 0)
        {
            await GetSeriesFile().RewriteBarsAsync(value);
        }
    }

    public async Task AddAllAsync(List<PriceBar> value)
    {
        // Same guard as ReplaceAllAsync. An empty batch never reaches the series file.
        if (value != null && value.Count > 0)
        {
            await GetSeriesFile().AppendBarsAsync(value);
        }
    }

    /// <summary>
    /// Delegates to the series file. No bar is read from or written to storage here.
    /// </summary>
    public PriceBar GetRootItem()
    {
        return GetSeriesFile().CreateBar();
    }

    public async Task<long> GetTotalSizeAsync()
    {
        return await GetSeriesFile().GetFileLengthAsync();
    }

    public async Task<int> GetCountAsync()
    {
        return await GetSeriesFile().GetBarCountAsync();
    }

    /// <summary>
    /// "Head" maps to the last bar in the file and "tail" (GetTailAsync below) to the oldest one.
    /// </summary>
    public async Task<PriceBar> GetHeadAsync()
    {
        return await GetSeriesFile().ReadLastBarAsync();
    }

    public async Task<PriceBar> GetTailAsync()
    {
        return await GetSeriesFile().ReadOldestBarAsync();
    }

    /// <summary>
    /// Returns whatever list the series file produces. No filtering or copying happens at this
    /// level.
    /// </summary>
    public async Task<List<PriceBar>> GetAllAsync()
    {
        return await GetSeriesFile().ReadAllBarsAsync();
    }
}
