using System;
using Xunit;

public class AppSettingsTests : KeepsSettings
{
    [Theory]
    [InlineData(599723502, 1, true, false, false)]
    [InlineData(599723481, 1, true, true, false)]
    [InlineData(599723462, 1, true, true, true)]
    [InlineData(599723462, -1, false, false, false)]
    [InlineData(1, 1, false, false, false)]
    public void LicenceFlagsNestByStatusAndLapseWithTheExpiry(int status, int days, bool trial, bool grace, bool readOnly)
    {
        AppSettings.SetExpiryDate(DateTime.Now.AddDays(days));
        AppSettings.SetLicenseStatus(StringTable.Get(status));
        Assert.Equal(new[] { trial, grace, readOnly }, new[] { AppSettings.GetIsTrial(), AppSettings.GetIsGraceActive(), AppSettings.GetIsReadOnly() });
        // The effective report and check settings follow the grace and read-only flags.
        AppSettings.SetSendReportEnabled(true);
        AppSettings.SetAutoCheckEnabled(true);
        Assert.Equal(grace, AppSettings.GetSendReportEnabled());
        Assert.Equal(readOnly, AppSettings.GetAutoCheckEnabled());
    }

    [Fact]
    public void CanTradeSymbolUsesTheSymbolListOrTheCriteria()
    {
        SymbolInfo symbol = new SymbolInfo { Symbol = "B", Exchange = StringTable.Get(599722708), Type = StringTable.Get(599722676) };
        AppSettings.SetMode(FilterMode.SymbolList);
        AppSettings.SetProfile("A,,B");
        AppSettings.ClearCaches();
        Assert.True(AppSettings.CanTradeSymbol(symbol));
        AppSettings.SetProfile("A, B");
        AppSettings.ClearCaches();
        Assert.False(AppSettings.CanTradeSymbol(symbol));

        AppSettings.SetMode(FilterMode.Criteria);
        AppSettings.SetReportOnExit(true);
        AppSettings.SetAutoSaveOn(true);
        AppSettings.ClearCaches();
        Assert.True(AppSettings.CanTradeSymbol(symbol));
        AppSettings.SetAutoSaveOn(false);
        AppSettings.ClearCaches();
        Assert.False(AppSettings.CanTradeSymbol(symbol));
    }

    [Fact]
    public void FolderSettersAddTheSeparatorOnce()
    {
        string separator = StringTable.Get(599726736);
        AppSettings.SetDataFolder("data");
        Assert.Equal("data" + separator, AppSettings.GetDataFolder());
        AppSettings.SetDataFolder("data" + separator);
        Assert.Equal("data" + separator, AppSettings.GetDataFolder());
        AppSettings.LoadSettings();
        Assert.Equal("data" + separator, AppSettings.GetDataFolder());
    }
}
