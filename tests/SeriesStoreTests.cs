using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Xunit;

public class SeriesStoreTests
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
        cache.Enqueue(new ActivationData(first, "19000|0|10|12|9|11|0|500#1|0|1|1|1|1|0|600"));
        cache.Enqueue(new ActivationData(second, "19000|0|20|22|19|21|0|700"));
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
        AppPaths.cak[TypeEnum.Stock] = cache;
        MirroredStore first = await cache.GetOrCreateSeriesAsync("AAA");
        MirroredStore second = await cache.GetOrCreateSeriesAsync("BBB");
        await first.AddAllAsync(new[] { Bar(first, 10), Bar(first, 11) }.ToList());
        await second.AddAllAsync(new[] { Bar(second, 20) }.ToList());
        await cache.FlushSeriesAsync();

        Assert.Equal(2, await AppPaths.car(first, TypeEnum.Stock));

        SeriesCache reopened = await OpenAsync(folder);
        Assert.Equal("BBB", reopened.GetSeriesList().Single().GetLabel());
        Assert.Equal(20f, (await reopened["BBB"].GetAllAsync()).Single().Close);
        Assert.False(File.Exists(first.GetFilePath()));
        AppPaths.cak.Remove(TypeEnum.Stock);
        Directory.Delete(folder, true);
    }

    private static PriceBar Bar(MirroredStore series, float close)
    {
        PriceBar bar = series.GetRootItem();
        bar.DateTime = new DateTime(2024, 3, (int)close - 5);
        bar.Close = close;
        return bar;
    }
}
