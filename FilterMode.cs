/// <summary>
/// How the tradable symbols are chosen: by the exchange and type criteria, or by a symbol list.
/// </summary>
public enum FilterMode
{
    Criteria = 1,
    SymbolList
}
