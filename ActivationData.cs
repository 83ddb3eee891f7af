/// <summary>
/// Bar text queued for a series: the series and the '#'-separated bar lines to append to it.
/// </summary>
public sealed class ActivationData
{
    private readonly MirroredStore product;

    private readonly string productKey;

    public ActivationData(MirroredStore product, string productKey)
    {
        this.product = product;
        this.productKey = productKey;
    }

    public MirroredStore GetProduct()
    {
        return product;
    }

    public string GetProductKey()
    {
        return productKey;
    }
}
