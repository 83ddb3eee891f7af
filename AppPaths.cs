using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using DataPro.Shared.Classes;
using Newtonsoft.Json.Linq;
using WelreTro.Utils;

/// <summary>
/// The local data: the data folder, one quote store per data type, the session store that takes
/// the server's pushes, and one series store per data type (SeriesCaches). The main window starts
/// them and flushes them on close.
/// </summary>
internal static class AppPaths
{
    private static readonly TypeEnum[] dataTypes = { TypeEnum.Stock, TypeEnum.Daily, TypeEnum.Futures, TypeEnum.Investing };

    private static readonly Dictionary<TypeEnum, DataSource> sources = new Dictionary<TypeEnum, DataSource>();

    private static readonly Dictionary<long, SymbolInfo> symbols = new Dictionary<long, SymbolInfo>();

    private static DataSession session;

    /// <summary>
    /// The series stores by data type.
    /// </summary>
    public static readonly Dictionary<TypeEnum, SeriesCache> SeriesCaches = new Dictionary<TypeEnum, SeriesCache>();

    /// <summary>
    /// The data folder, always ending with a separator.
    /// </summary>
    public static string GetDataFolder()
    {
        string folder = AppSettings.GetDataFolder();
        return folder.EndsWith(Path.DirectorySeparatorChar.ToString()) ? folder : folder + Path.DirectorySeparatorChar;
    }

    /// <summary>
    /// Creates the stores, hands the server's pushes to the session store and starts them all.
    /// </summary>
    public static async Task StartAsync()
    {
        session = new DataSession();
        ServerLink.PushHandler(message => session.PushMessageAsync(message.ToObject<Msg>(), 0));
        foreach (TypeEnum type in dataTypes)
        {
            sources[type] = new DataSource(type);
            SeriesCache cache = CreateSeriesCache(type);
            SeriesCaches[type] = cache;
            await RunLogged(cache.InitializeAsync());
            cache.StartBackgroundWriter();
        }
        await Task.WhenAll(new[] { RunLogged(session.InitializeAsync()) }
            .Concat(sources.Values.Select(source => RunLogged(source.InitializeAsync()))));
    }

    private static SeriesCache CreateSeriesCache(TypeEnum type)
    {
        switch (type)
        {
        case TypeEnum.Daily:
            // Minute bars: date, time, open, high, low, close and volume.
            return new SeriesCache(type, GetDataFolder() + nameof(TypeEnum.Daily), PeriodKind.Intraday, BarInterval.Minute, 0xBF);
        case TypeEnum.Futures:
            // Daily bars with open interest.
            return new SeriesCache(type, GetDataFolder() + nameof(TypeEnum.Futures), PeriodKind.Daily, BarInterval.None, 0x7F);
        case TypeEnum.Investing:
            // Close and volume only.
            return new SeriesCache(type, GetDataFolder() + nameof(TypeEnum.Investing), PeriodKind.Daily, BarInterval.None, 0x07);
        default:
            return new SeriesCache(type, GetDataFolder() + nameof(TypeEnum.Stock), PeriodKind.Daily, BarInterval.None, 0x3F);
        }
    }

    private static async Task RunLogged(Task task)
    {
        try
        {
            await task;
        }
        catch (Exception ex)
        {
            ex = ex.InnerException ?? ex;
            Log.Write(LogType.Error, "AppPaths: " + ex.Message + (DebugHelper.Level != DebugLevel.None ? Environment.NewLine + ex.StackTrace : string.Empty));
            MainFormProvider.BlinkError();
        }
    }

    /// <summary>
    /// As RunLogged, giving the task's result, or null when it failed.
    /// </summary>
    private static async Task<T> RunLogged<T>(Task<T> task) where T : class
    {
        await RunLogged((Task)task);
        return task.Status == TaskStatus.RanToCompletion ? task.Result : null;
    }

    /// <summary>
    /// Stops the stores' write loops once what they hold is written, and saves the series stores.
    /// </summary>
    public static async Task FlushAsync()
    {
        List<Task> flushes = sources.Values.Select(source => RunLogged(source.FlushAndStopAsync())).ToList();
        if (session != null)
        {
            flushes.Add(RunLogged(session.FlushAndStopAsync()));
        }
        flushes.AddRange(SeriesCaches.Values.Select(cache => RunLogged(FlushSeriesAsync(cache))));
        await Task.WhenAll(flushes);
    }

    private static async Task FlushSeriesAsync(SeriesCache cache)
    {
        await cache.MarkLoadedAsync();
        await cache.FlushSeriesAsync();
    }

    /// <summary>
    /// Removes the downloaded databases of one data type, or of all when type is null, and
    /// downloads them again.
    /// </summary>
    public static async Task RedownloadDatabasesAsync(TypeEnum? type)
    {
        foreach (TypeEnum each in dataTypes.Where(each => type == null || each == type))
        {
            if (sources.TryGetValue(each, out DataSource source))
            {
                await RunLogged(source.FlushAndStopAsync());
                foreach (SqliteDataStore store in source.GetLoaders())
                {
                    File.Delete(store.DownloadPath());
                }
            }
        }
        await ReloadAsync(type);
    }

    /// <summary>
    /// Reloads every data type after a database version was installed.
    /// </summary>
    public static async Task ReloadAllAsync()
    {
        foreach (DataSource source in sources.Values)
        {
            await RunLogged(source.FlushAndStopAsync());
        }
        await ReloadAsync(null);
    }

    private static async Task ReloadAsync(TypeEnum? type)
    {
        List<Task> loads = new List<Task>();
        foreach (TypeEnum each in dataTypes.Where(each => type == null || each == type))
        {
            DataSource source = new DataSource(each);
            sources[each] = source;
            loads.Add(RunLogged(source.InitializeAsync()));
        }
        await Task.WhenAll(loads);
        ProgressForm.HideProgress();
    }

    /// <summary>
    /// Deletes a series with its bars and returns how many bars it held.
    /// </summary>
    public static async Task<int> DeleteSeriesAsync(MirroredStore series, TypeEnum type)
    {
        SeriesCache cache = SeriesCaches[type];
        int count = (await series.GetAllAsync()).Count;
        series.GetPrimaryStore().GetContext().RemoveItem(series.GetPrimaryStore());
        series.GetSecondaryStore()?.GetContext().RemoveItem(series.GetSecondaryStore());
        cache.GetSeriesMap().TryRemove(series.GetLabel(), out _);
        await cache.FlushSeriesAsync();
        File.Delete(series.GetFilePath());
        return count;
    }

    /// <summary>
    /// The symbols read so far, by id.
    /// </summary>
    public static Dictionary<long, SymbolInfo> GetSymbols()
    {
        lock (symbols)
        {
            return new Dictionary<long, SymbolInfo>(symbols);
        }
    }

    /// <summary>
    /// Reads the symbols from the session store; marketsOnly keeps only those with a market row.
    /// A failed read is logged and gives an empty list.
    /// </summary>
    public static async Task<List<SymbolInfo>> GetSymbolsAsync(bool marketsOnly)
    {
        List<SymbolInfo> list = await RunLogged(session.GetRecordsAsync(marketsOnly)) ?? new List<SymbolInfo>();
        lock (symbols)
        {
            foreach (SymbolInfo symbol in list)
            {
                symbols[symbol.Id] = symbol;
            }
        }
        return list;
    }

    /// <summary>
    /// The records of a symbol's store (cid) for its code (eid) from the encoded date key on; a
    /// failed read is logged and gives null.
    /// </summary>
    public static async Task<List<DataInfo>> GetHistoryAsync(TypeEnum type, int cid, int eid, string day, int maxCount)
    {
        return await RunLogged(sources[type].FetchRangeAsync(cid, eid, DataHelper.ToInt(day), maxCount));
    }

    /// <summary>
    /// The server cleared its markets: the symbols read so far are dropped.
    /// </summary>
    public static Task NotifyListenersOnMarketUpdateAsync()
    {
        lock (symbols)
        {
            symbols.Clear();
        }
        return Task.CompletedTask;
    }

    /// <summary>
    /// A new symbol arrived from the server.
    /// </summary>
    public static Task NotifyListenersOnUpdateAsync(SymbolInfo symbol)
    {
        lock (symbols)
        {
            symbols[symbol.Id] = symbol;
        }
        return Task.CompletedTask;
    }
}
