using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using ICSharpCode.SharpZipLib.Zip;
using Xunit;

public class SeriesStoreTests : KeepsSettings
{
    private static string NewFolder()
    {
        return Path.Combine(Path.GetTempPath(), "series-" + Guid.NewGuid().ToString("N"));
    }

    private static async Task<SeriesCache> OpenAsync(string folder)
    {
        SeriesCache cache = new SeriesCache(TypeEnum.Stock, folder, PeriodKind.Daily, BarInterval.None, 0x3F);
        await cache.InitializeAsync();
        cache.StartBackgroundWriter();
        return cache;
    }

    [Fact]
    public async Task QueuedBarsAreWrittenAndReadBackAfterARestart()
    {
        string folder = NewFolder();
        SeriesCache cache = await OpenAsync(folder);
        MirroredStore first = await cache.GetOrCreateSeriesAsync("AAA");
        MirroredStore second = await cache.GetOrCreateSeriesAsync("BBB");
        cache.Enqueue(new SeriesBarText(first, "19000|0|10|12|9|11|0|500#1|0|1|1|1|1|0|600"));
        cache.Enqueue(new SeriesBarText(second, "19000|0|20|22|19|21|0|700"));
        await cache.MarkLoadedAsync();
        Assert.True(File.Exists(first.GetFilePath()));

        // A change to one entry alone must not lose the others when saved.
        SeriesCache renamed = await OpenAsync(folder);
        renamed.GetSeriesList().Single(s => s.GetLabel() == "BBB").SetTitle("Second");
        await renamed.FlushSeriesAsync();

        SeriesCache reopened = await OpenAsync(folder);
        Assert.Equal(new[] { "AAA", "BBB" }, reopened.GetSeriesList().Select(s => s.GetLabel()).OrderBy(l => l));
        Assert.Equal("Second", reopened["BBB"].GetTitle());
        var bars = await reopened["AAA"].GetAllAsync();
        Assert.Equal(new[] { 11f, 12f }, bars.Select(b => b.Close));
        Assert.Equal(new DateTime(2022, 1, 9), bars[1].DateTime);
        Assert.Equal(600f, bars[1].Volume);
        Directory.Delete(folder, true);
    }

    [Fact]
    public async Task DeletingASeriesRemovesItsBarsAndEntry()
    {
        string folder = NewFolder();
        SeriesCache cache = await OpenAsync(folder);
        AppPaths.SeriesCaches[TypeEnum.Stock] = cache;
        MirroredStore first = await cache.GetOrCreateSeriesAsync("AAA");
        MirroredStore second = await cache.GetOrCreateSeriesAsync("BBB");
        await first.AddAllAsync(new[] { Bar(first, 10), Bar(first, 11) }.ToList());
        await second.AddAllAsync(new[] { Bar(second, 20) }.ToList());
        await cache.FlushSeriesAsync();

        Assert.Equal(2, await AppPaths.DeleteSeriesAsync(first, TypeEnum.Stock));

        SeriesCache reopened = await OpenAsync(folder);
        Assert.Equal("BBB", reopened.GetSeriesList().Single().GetLabel());
        Assert.Equal(20f, (await reopened["BBB"].GetAllAsync()).Single().Close);
        Assert.False(File.Exists(first.GetFilePath()));
        AppPaths.SeriesCaches.Remove(TypeEnum.Stock);
        Directory.Delete(folder, true);
    }

    [Fact]
    public async Task AddingBarsKeepsTheStoredOnesAndReplacingDropsThem()
    {
        string folder = NewFolder();
        MirroredStore series = await (await OpenAsync(folder)).GetOrCreateSeriesAsync("AAA");
        await series.AddAllAsync(new[] { Bar(series, 10), Bar(series, 11) }.ToList());
        await series.AddAllAsync(new[] { Bar(series, 12) }.ToList());
        Assert.Equal(new[] { 10f, 11f, 12f }, (await series.GetAllAsync()).Select(b => b.Close));
        await series.ReplaceAllAsync(new[] { Bar(series, 13) }.ToList());
        Assert.Equal(13f, (await series.GetAllAsync()).Single().Close);
        Directory.Delete(folder, true);
    }

    [Fact]
    public async Task ASameTimeBarWithAnAdjustmentScalesAllEarlierBarsAndNoneElse()
    {
        string folder = NewFolder();
        MirroredStore series = await (await OpenAsync(folder)).GetOrCreateSeriesAsync("AAA");
        await series.AddAllAsync(new[] { Bar(series, 10), Bar(series, 11), Bar(series, 12) }.ToList());
        await series.AddAllAsync(new[] { Bar(series, 12, 6, 500000) }.ToList());
        Assert.Equal(new[] { 5f, 5.5f, 12f }, (await series.GetAllAsync()).Select(b => b.Close));
        await series.AddAllAsync(new[] { Bar(series, 12, 1, 1500000) }.ToList());
        Assert.Equal(new[] { 5f, 5.5f, 12f }, (await series.GetAllAsync()).Select(b => b.Close));
        Directory.Delete(folder, true);
    }

    [Fact]
    public async Task ASeriesWithoutBarsCountsNoneAndConcurrentCreatesShareOneSeries()
    {
        string folder = NewFolder();
        SeriesCache cache = await OpenAsync(folder);
        Assert.Equal(0, await (await cache.GetOrCreateSeriesAsync("AAA")).GetCountAsync());

        SemaphoreSlim gate = (SemaphoreSlim)typeof(SeriesCache).GetField("storeLock", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(cache);
        gate.Wait();
        Task<MirroredStore> first = cache.GetOrCreateSeriesAsync("BBB"), second = cache.GetOrCreateSeriesAsync("BBB");
        gate.Release();
        Assert.Same(await first, await second);
        Assert.Equal(2, cache.GetFileSeriesStore().GetCount());
        Directory.Delete(folder, true);
    }

    [Fact]
    public void ArchiveFoldersAreCreatedInTheBackupFolder()
    {
        string folder = NewFolder(), archive = folder + ".zip";
        using (ZipOutputStream zip = new ZipOutputStream(File.Create(archive)))
        {
            zip.PutNextEntry(new ZipEntry("sub/"));
            zip.PutNextEntry(new ZipEntry("sub/a.txt"));
            zip.Write(new byte[] { 1, 2 }, 0, 2);
        }
        AppSettings.SetBackupFolder(folder);
        SystemHelper.ExtractZip(archive, true);
        Assert.Equal(new byte[] { 1, 2 }, File.ReadAllBytes(Path.Combine(AppSettings.GetBackupFolder(), "sub", "a.txt")));
        Directory.Delete(AppSettings.GetBackupFolder(), true);
    }

    private static PriceBar Bar(MirroredStore series, float close, float open = 0, int adjustRate = 0)
    {
        PriceBar bar = series.GetRootItem();
        bar.DateTime = new DateTime(2024, 3, (int)close - 5);
        bar.Close = close;
        bar.Open = open == 0 ? close : open;
        bar.SetAdjustRate(adjustRate);
        return bar;
    }
}
