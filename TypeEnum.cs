/// <summary>
/// The kinds of market data; the other names are what parts of the program call the same kinds.
/// </summary>
public enum TypeEnum
{
    Stock,
    Daily,
    Futures,
    Investing,
    GUI,
    Stocks = Stock,
    Data = Stock,
    Minute = Daily,
    Week = Futures,
    Bonds = Daily,
    Full = Futures,
    SignalsOnly = Investing
}
