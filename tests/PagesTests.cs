using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using DataPro.Shared.Classes;
using OfficeOpenXml;
using Xunit;

public class PagesTests : KeepsSettings
{
    /// <summary>
    /// History rows in place of the SQLite stores, which the hidden connection string keeps shut.
    /// </summary>
    private sealed class HistorySource : DataSource
    {
        private readonly DataInfo[] rows;

        public HistorySource(TypeEnum type, DataInfo[] rows) : base(type)
        {
            this.rows = rows;
        }

        public override Task<List<DataInfo>> FetchRangeAsync(int index, int startIndex, int endIndex, int pageSize)
        {
            return Task.FromResult(rows.ToList());
        }
    }

    /// <summary>
    /// Puts the page in a window as the main window hosts it; check shows the page and tries it.
    /// </summary>
    private static void OnPage<T>(Func<T> create, Action<T, Form> check) where T : Form
    {
        Ui.Run(() =>
        {
            Form host = new Form();
            T page = create();
            page.TopLevel = false;
            host.Controls.Add(page);
            host.Shown += (sender, e) =>
            {
                check(page, host);
                host.Close();
            };
            Application.Run(host);
        });
    }

    private static T Named<T>(Control parent, string name) where T : Control
    {
        return Ui.All(parent).OfType<T>().Single(control => control.Name == name);
    }

    private static void Until(Func<bool> done)
    {
        for (int i = 0; i < 100 && !done(); i++)
        {
            Application.DoEvents();
            Thread.Sleep(50);
        }
    }

    /// <summary>
    /// The symbol list comes from the session store, which cannot open here, so the page is given
    /// the symbol as its symbol list would; the history comes from rows.
    /// </summary>
    private static void OnMarketPage(DataInfo[] rows, Action<MarketDataForm, Form> check)
    {
        var sources = (Dictionary<TypeEnum, DataSource>)typeof(AppPaths).GetField("sources", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
        foreach (TypeEnum type in new[] { TypeEnum.Stock, TypeEnum.Daily, TypeEnum.Investing })
        {
            sources[type] = new HistorySource(type, rows);
        }
        OnPage(() => new MarketDataForm(), (page, host) =>
        {
            page.Show();
            check(page, host);
        });
    }

    private static void SelectSymbol(MarketDataForm page, SymbolInfo symbol)
    {
        Named<ComboBox>(page, "comboBox1").DataSource = new List<SymbolInfo> { symbol };
    }

    [Theory]
    [InlineData(599723462, 3, true, true, TypeEnum.Investing)]
    [InlineData(599723462, 1, false, true, TypeEnum.Investing)]
    [InlineData(599723481, 3, true, false, TypeEnum.Stock)]
    [InlineData(599723502, 3, false, false, TypeEnum.Stock)]
    [InlineData(0, 3, false, false, TypeEnum.Investing)]
    public void MarketTypeOptionsFollowTheLicenceAndTheSymbolFlags(int status, long bitFlag, bool second, bool third, TypeEnum kept)
    {
        AppSettings.SetExpiryDate(DateTime.Now.AddDays(1));
        AppSettings.SetLicenseStatus(StringTable.Get(status));
        object seen = null;
        OnMarketPage(new DataInfo[0], (page, host) =>
        {
            TypeSelectorControl selector = Ui.All(page).OfType<TypeSelectorControl>().Single();
            selector.SetSelectedType(TypeEnum.Investing);
            SelectSymbol(page, new SymbolInfo { Symbol = "SBER", BitFlag = bitFlag });
            seen = (selector.GetSecondOptionEnabled(), selector.GetThirdOptionEnabled(), selector.GetSelectedType());
        });
        AppSettings.SetLicenseStatus(string.Empty);
        Assert.Equal((second, third, kept), seen);
    }

    [Fact]
    public void MarketHistoryShowsAndExportsVolumesValuesAndDays()
    {
        string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xlsx");
        DInfo day = new DInfo { TradingKey = 19700, Vol = 1234567, Val = 100, ClosePx = 252, RefPx = 250 };
        string[] shown = null;
        bool told = false;
        OnMarketPage(new DataInfo[] { day }, (page, host) =>
        {
            SelectSymbol(page, new SymbolInfo { Symbol = "SBER" });
            DataGridView grid = Ui.All(page).OfType<DataGridView>().Single();
            shown = new[] { "Date", "Volume", "AvgVolume" }.Select(column => grid.Rows[0].Cells[column].FormattedValue.ToString()).Concat(new[] { host.Text }).ToArray();
            Ui.WhenOpen("DialogForm", dialog =>
            {
                Ui.All(dialog).OfType<ComboBox>().First(box => box.DropDownStyle == ComboBoxStyle.DropDown).Text = file;
                Ui.All(dialog).OfType<Button>().Single(button => button.Text == "Save").PerformClick();
            });
            Ui.WhenOpen("MessageBoxForm", box =>
            {
                told = true;
                box.Close();
            });
            Named<Button>(page, "button2").PerformClick();
        });
        Assert.Equal(new[] { "09.12.2023", "1.235 Mb", "100 Kb", "Ticket: SBER" }, shown);
        Assert.True(told);
        using (ExcelPackage package = new ExcelPackage(new FileInfo(file)))
        {
            ExcelWorksheet sheet = package.Workbook.Worksheets["Данные"];
            Assert.Equal(new object[] { "Date", "09.12.2023", "Volume", "1.235 Mb" }, new[] { sheet.Cells[1, 1].Value, sheet.Cells[2, 1].Value, sheet.Cells[1, 10].Value, sheet.Cells[2, 10].Value });
        }
        File.Delete(file);
    }

    private static async Task<string> StoreSeriesAsync(TypeEnum type, byte scale, params string[] names)
    {
        string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString()) + Path.DirectorySeparatorChar;
        SeriesCache cache = new SeriesCache(type, folder, PeriodKind.Daily, BarInterval.None, scale);
        await cache.InitializeAsync();
        foreach (string name in names)
        {
            MirroredStore series = await cache.GetOrCreateSeriesAsync(name);
            await series.AddAllAsync(Enumerable.Range(1, 3).Select(day =>
            {
                PriceBar bar = series.GetRootItem();
                bar.DateTime = new DateTime(2024, 3, day);
                bar.Close = 250 + day;
                return bar;
            }).ToList());
        }
        await cache.FlushSeriesAsync();
        AppPaths.SeriesCaches[type] = cache;
        return folder;
    }

    [Fact]
    public async Task SeriesPageListsStoredSeriesWithBarsAndTimeFormatByLevel()
    {
        // The series shown is not in the next type's cache, and the last type has none.
        string[] folders = { await StoreSeriesAsync(TypeEnum.Stock, 0x3F, "SBER"), await StoreSeriesAsync(TypeEnum.Daily, 0xBF, "GAZP"), await StoreSeriesAsync(TypeEnum.Investing, 0x3F) };
        List<string> seen = new List<string>();
        OnPage(() => new PriceExportForm(), (page, host) =>
        {
            page.Show();
            DataGridView grid = Ui.All(host).OfType<DataGridView>().Single();
            Until(() => grid.Rows.Count == 3);
            ComboBox series = Named<ComboBox>(host, StringTable.Get(599750124));
            seen.AddRange(new[] { string.Join(",", series.Items.Cast<string>()), host.Text, grid.Rows.Count.ToString(), grid.Columns[0].DefaultCellStyle.Format });
            Ui.All(host).OfType<TypeSelectorControl>().Single().SetSelectedType(TypeEnum.Daily);
            Until(() => grid.Columns[0].DefaultCellStyle.Format != seen[3]);
            seen.Add(grid.Columns[0].DefaultCellStyle.Format);
            Ui.All(host).OfType<TypeSelectorControl>().Single().SetSelectedType(TypeEnum.Investing);
            Until(() => grid.Rows.Count == 0);
            series.Text = string.Empty;
            seen.Add(grid.Rows.Count + " " + series.Items.Count);
        });
        Assert.Equal(new[] { "SBER", StringTable.Get(599750751) + "SBER", "3" }, seen.Take(3));
        Assert.Contains(seen[3], new[] { StringTable.Get(599750264), StringTable.Get(599750537) });
        Assert.Contains(seen[4], new[] { StringTable.Get(599746339), StringTable.Get(599746375) });
        Assert.Equal("0 0", seen[5]);
        foreach (string folder in folders)
        {
            Directory.Delete(folder, true);
        }
    }

    [Fact]
    public void TaskListShowsTableTitlesAndFinishTimesAndReportsFailedRowActions()
    {
        DataTable headers = new DataTable();
        headers.Columns.Add("Code");
        headers.Columns.Add("Title");
        headers.Rows.Add("T1", "Prices");
        DataTable tasks = new DataTable();
        foreach (string column in new[] { "Code", "DataProTableCode", "POName", "工作量", "企业经理名", "审核人", "UserName", "1010" })
        {
            tasks.Columns.Add(column);
        }
        tasks.Columns.Add("企业完成时间", typeof(DateTime));
        tasks.Rows.Add("7", "T1", "", "", "", "", "", "等待", new DateTime(2024, 3, 5, 14, 30, 0));
        List<string> seen = new List<string>();
        MainFormProvider.SetMainForm(null);
        OnPage(() => new DateRangeListForm(), (page, host) =>
        {
            // The header table comes from the server, whose address is hidden here: the page says
            // so, and the test gives it the table.
            Ui.WhenOpen("MessageBoxForm", box => box.Close());
            page.Show();
            typeof(DateRangeListForm).GetField("headerTable", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(page, headers);
            DataGridView grid = Ui.All(page).OfType<DataGridView>().Single();
            grid.DataSource = tasks;
            seen.Add(grid.Rows[0].Cells["dataGridViewTextBoxColumn12"].FormattedValue + " " + grid.Rows[0].Cells["Column5"].FormattedValue);
            Ui.WhenOpen("MessageBoxForm", confirm =>
            {
                confirm.DialogResult = DialogResult.OK;
                Ui.WhenOpen("MessageBoxForm", error => { seen.Add(error.Text); error.Close(); });
            });
            Named<Button>(page, "button3").PerformClick();
            Until(() => seen.Count == 2);
            Ui.WhenOpen<ProjectForm>(project => Ui.WhenOpen("MessageBoxForm", error =>
            {
                seen.Add(error.Text);
                error.Close();
                // Opening the project's folder fails at the server too, and says so.
                Ui.WhenOpen("MessageBoxForm", failure =>
                {
                    seen.Add(failure.Text);
                    failure.Close();
                    project.Close();
                });
                typeof(ProjectForm).GetMethod("OpenLocationButton_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(project, new object[] { null, EventArgs.Empty });
            }));
            typeof(DataGridView).GetMethod("OnCellDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(grid, new object[] { new DataGridViewCellEventArgs(0, 0) });
            // A failed reload leaves Refresh usable.
            Ui.WhenOpen("MessageBoxForm", error => error.Close());
            Button refresh = Named<Button>(page, "button1");
            refresh.PerformClick();
            Until(() => refresh.Enabled);
            seen.Add(refresh.Enabled.ToString());
        });
        Assert.Equal(new[] { "Prices 2024-03-05 14:30:00", "Error", "Error", "Error", "True" }, seen);
    }
}
