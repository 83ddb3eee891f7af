// Stand-in for the program's hidden string table, whose encoded data is not in the sources.
// Every lookup returns the id itself as invariant decimal text, so a hidden text, name or
// address is that token (for example "599784660"); nothing is decoded.
using System.Globalization;

internal static class StringTable
{
    public static string Get(int id)
    {
        return id.ToString(CultureInfo.InvariantCulture);
    }
}
