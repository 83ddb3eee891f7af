/// <summary>
/// Bar text queued for a series: the series and the '#'-separated bar lines to append to it.
/// </summary>
public sealed class ActivationData
{
    private readonly MirroredStore series;

    private readonly string barText;

    public ActivationData(MirroredStore series, string barText)
    {
        this.series = series;
        this.barText = barText;
    }

    public MirroredStore GetProduct()
    {
        return series;
    }

    public string GetProductKey()
    {
        return barText;
    }
}
