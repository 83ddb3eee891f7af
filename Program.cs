using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Globalization;
using System.Resources;
using System.Windows.Forms;

[GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
[DebuggerNonUserCode]
internal sealed class LocalizedStrings
{
    private static ResourceManager resourceManager;

    private static CultureInfo resourceCulture;

    internal LocalizedStrings()
    {
    }

    internal static ResourceManager GetResourceManager()
    {
        if (resourceManager == null)
        {
            resourceManager = new ResourceManager("-1859208950", typeof(LocalizedStrings).Assembly);
        }
        return resourceManager;
    }

    internal static CultureInfo GetCulture()
    {
        return resourceCulture;
    }

    internal static void SetCulture(CultureInfo culture)
    {
        resourceCulture = culture;
    }
}

internal static class Program
{
    [STAThread]
    private static void Main()
    {
        Application.EnableVisualStyles();
        Application.SetCompatibleTextRenderingDefault(false);
        Application.Run(new MainForm());
    }
}

public sealed class MarketBar
{
    private long tradingTime;

    private long adjustRate;

    private double openPx;

    private double closePx;

    private double highPx;

    private double lowPx;

    private double refPx;

    private long vol;

    private long val;

    private long buyVol;

    private long sellVol;

    private long ptVol;

    private long ptVal;

    private long foreignBuy;

    private long foreignSell;

    private long openInterest;

    private long side;

    private long tradingKey;

    public MarketBar()
    {
    }

    public long TradingTime
    {
        get
        {
            return this.tradingTime;
        }
        set
        {
            this.tradingTime = value;
        }
    }

    public long AdjustRate
    {
        get
        {
            return this.adjustRate;
        }
        set
        {
            this.adjustRate = value;
        }
    }

    public double OpenPx
    {
        get
        {
            return this.openPx;
        }
        set
        {
            this.openPx = value;
        }
    }

    public double ClosePx
    {
        get
        {
            return this.closePx;
        }
        set
        {
            this.closePx = value;
        }
    }

    public double HighPx
    {
        get
        {
            return this.highPx;
        }
        set
        {
            this.highPx = value;
        }
    }

    public double LowPx
    {
        get
        {
            return this.lowPx;
        }
        set
        {
            this.lowPx = value;
        }
    }

    public double RefPx
    {
        get
        {
            return this.refPx;
        }
        set
        {
            this.refPx = value;
        }
    }

    public long Vol
    {
        get
        {
            return this.vol;
        }
        set
        {
            this.vol = value;
        }
    }

    public long Val
    {
        get
        {
            return this.val;
        }
        set
        {
            this.val = value;
        }
    }

    public long BuyVol
    {
        get
        {
            return this.buyVol;
        }
        set
        {
            this.buyVol = value;
        }
    }

    public long SellVol
    {
        get
        {
            return this.sellVol;
        }
        set
        {
            this.sellVol = value;
        }
    }

    public long PTVol
    {
        get
        {
            return this.ptVol;
        }
        set
        {
            this.ptVol = value;
        }
    }

    public long PTVal
    {
        get
        {
            return this.ptVal;
        }
        set
        {
            this.ptVal = value;
        }
    }

    public long ForeignBuy
    {
        get
        {
            return this.foreignBuy;
        }
        set
        {
            this.foreignBuy = value;
        }
    }

    public long ForeignSell
    {
        get
        {
            return this.foreignSell;
        }
        set
        {
            this.foreignSell = value;
        }
    }

    public long OpenInterest
    {
        get
        {
            return this.openInterest;
        }
        set
        {
            this.openInterest = value;
        }
    }

    public long Side
    {
        get
        {
            return this.side;
        }
        set
        {
            this.side = value;
        }
    }

    public long TradingKey
    {
        get
        {
            return this.tradingKey;
        }
        set
        {
            this.tradingKey = value;
        }
    }
}

public sealed class SecurityRecord
{
    private string symbol;

    private long id;

    private long cId;

    public SecurityRecord()
    {
    }

    public string Symbol
    {
        get
        {
            return this.symbol;
        }
        set
        {
            this.symbol = value;
        }
    }

    public long Id
    {
        get
        {
            return this.id;
        }
        set
        {
            this.id = value;
        }
    }

    public long CId
    {
        get
        {
            return this.cId;
        }
        set
        {
            this.cId = value;
        }
    }
}
