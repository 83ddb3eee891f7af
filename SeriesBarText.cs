/// <summary>
/// Bar text queued for a series: the series and the '#'-separated bar lines to append to it.
/// </summary>
public sealed class SeriesBarText
{
    private readonly MirroredStore series;

    private readonly string barText;

    public SeriesBarText(MirroredStore series, string barText)
    {
        this.series = series;
        this.barText = barText;
    }

    public MirroredStore GetSeries()
    {
        return series;
    }

    public string GetBarText()
    {
        return barText;
    }
}
