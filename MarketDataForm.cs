/*
 * Shows the price history of one symbol in a grid, with a period choice, a three-option type
 * selector and an Excel export. When the form is shown, the type options are enabled from app
 * settings, the first period is selected and the symbol list is loaded. Choosing a symbol, period
 * or type, or pressing refresh, all end in LoadDataAsync. It fetches the rows, reverses them and
 * binds them as the list type that matches the selected type. The fetched list stays in
 * historyData, and CellFormatting reads it by row index, so grid rows must keep that list's order.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using DataPro.Shared;
using DataPro.Shared.Classes;
using Krypton.Toolkit;
using OfficeOpenXml;
using WelreTro.Utils;

public sealed class MarketDataForm : Form
{
    /// <summary>
    /// Last fetched history, newest first after reversal. It is null before the first load and
    /// after a failed fetch; CellFormatting then leaves cells unformatted.
    /// </summary>
    private List<DataInfo> historyData;
    private IContainer components;
    private KryptonPanel topPanel;
    private KryptonDataGridView dataGridView;
    private KryptonPanel gridPanel;
    private KryptonComboBox periodComboBox;
    private KryptonButton refreshButton;
    private KryptonLabel rowsLabel;
    private KryptonButton exportButton;
    private KryptonComboBox symbolComboBox;
    private KryptonLabel label3;
    private KryptonLabel label1;
    private DataGridViewTextBoxColumn dateColumn;
    private DataGridViewTextBoxColumn bidColumn;
    private DataGridViewTextBoxColumn askColumn;
    private DataGridViewTextBoxColumn openPxColumn;
    private DataGridViewTextBoxColumn highPxColumn;
    private DataGridViewTextBoxColumn lowPxColumn;
    private DataGridViewTextBoxColumn closePxColumn;
    private DataGridViewTextBoxColumn changeColumn;
    private DataGridViewTextBoxColumn changePercentColumn;
    private DataGridViewTextBoxColumn volumeColumn;
    private DataGridViewTextBoxColumn avgVolumeColumn;
    private DataGridViewTextBoxColumn dividendColumn;
    private DataGridViewTextBoxColumn baseCapitalColumn;
    private DataGridViewTextBoxColumn tradedValueColumn;
    private DataGridViewTextBoxColumn currencyValueColumn;
    private DataGridViewTextBoxColumn capitalizationColumn;
    private DataGridViewTextBoxColumn growthColumn;
    private DataGridViewTextBoxColumn declineColumn;
    private DataGridViewTextBoxColumn growthPercentColumn;
    private DataGridViewTextBoxColumn declinePercentColumn;
    private DataGridViewTextBoxColumn yieldColumn;
    private DataGridViewTextBoxColumn peColumn;
    private DataGridViewTextBoxColumn pbvColumn;
    private DataGridViewTextBoxColumn indicatorColumn;
    private DataGridViewTextBoxColumn dBloombColumn;
    private DataGridViewTextBoxColumn dAdareColumn;
    private DataGridViewTextBoxColumn dInvestFundsColumn;
    private KryptonLabel label2;
    private TypeSelectorControl typeSelector;
    /// <summary>
    /// Days back from today that a load requests. The period handler overwrites the initial 3; 0
    /// means no lower bound.
    /// </summary>
    private int totalDays = 3;
    /// <summary>
    /// Date pattern for the date column: date only for Stock, date and time for other types.
    /// </summary>
    private string dateFormat = "dd.MM.yyyy";

    public MarketDataForm()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Callers check SelectedItem first, because a null item would fail when CId is read.
    /// </summary>
    private async Task LoadDataAsync()
    {
        var selectedItem = (SymbolInfo)symbolComboBox.SelectedItem;

        DateTime day = DateTime.Now.Date;
        // For example, today the 15th with totalDays 6 gives the 9th; totalDays 0 gives
        // DateTime.MinValue.
        day = totalDays > 0 ? day.AddDays(-totalDays) : DateTime.MinValue;
        var daystring = DataHelper.EncryptDate(day, typeSelector.GetSelectedType());

        historyData = await AppPaths.GetHistoryAsync(typeSelector.GetSelectedType(), (int)selectedItem.CId, (int)selectedItem.EId, daystring, 0);

        // On a null result the grid and row count keep their old content, but historyData is now
        // null.
        if (historyData == null) return;

        // Reverses in place; the cast lists below keep this order, so grid row i matches
        // historyData[i].
        historyData.Reverse();
        // The cast throws if an element is not of the type that matches the selected type.
        if (typeSelector.GetSelectedType() == TypeEnum.Stock) dataGridView.DataSource = historyData.Cast<DInfo>().ToList();
        else if (typeSelector.GetSelectedType() == TypeEnum.Investing) dataGridView.DataSource = historyData.Cast<TInfo>().ToList();
        else dataGridView.DataSource = historyData.Cast<MInfo>().ToList();
        // The "#,##0" format adds group separators, e.g. 1234 becomes "1,234" in an
        // invariant-style culture.
        rowsLabel.Text = LocalizeHelper.GetText("Строк получено: ", "Rows received: ") + historyData.Count().ToString("#,##0");
    }

    private async void OnFormShown(object sender, EventArgs e)
    {
        typeSelector.SetFirstOptionEnabled(AppSettings.GetIsTrial());
        typeSelector.SetSecondOptionEnabled(AppSettings.GetIsGraceActive());
        typeSelector.SetThirdOptionEnabled(AppSettings.GetIsReadOnly());

        // The list starts with no selection, so this fires the period handler, which sets
        // totalDays to 2.
        periodComboBox.SelectedIndex = 0;

        // AutoGenerateColumns is off, so only the designer columns appear, each bound by its
        // DataPropertyName.
        dataGridView.VirtualMode = true;
        dataGridView.AutoGenerateColumns = false;
        dataGridView.RowsDefaultCellStyle.BackColor = ColorTranslator.FromHtml("whitesmoke");

        // Subscribing here means type changes made before this point do not run the handler.
        typeSelector.AddTypeChanged(TypeSelector_TypeChanged);
        symbolComboBox.Focus();
        // Binding a list selects its first item, which raises SelectedIndexChanged and starts the
        // first load.
        symbolComboBox.DataSource = await AppPaths.GetSymbolsAsync(false);
    }

    private async void RefreshButton_Click(object sender, EventArgs e)
    {
        if (symbolComboBox.SelectedItem == null) return;

        // The button stays disabled while the request runs, so it cannot start overlapping loads.
        refreshButton.Enabled = false;
        await LoadDataAsync();
        refreshButton.Enabled = true;
    }

    private async void PeriodComboBox_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Maps period index to days back: 0→2, 1→6, 2→13, 3→182, 4→365. Index 5, or no selection,
        // maps to 0, which means all history.
        switch (periodComboBox.SelectedIndex)
        {
            case 0:
                totalDays = 2;
                break;
            case 1:
                totalDays = 6;
                break;
            case 2:
                totalDays = 13;
                break;
            case 3:
                totalDays = 182;
                break;
            case 4:
                totalDays = 365;
                break;
            default:
                totalDays = 0;
                break;
        }

        // Without a symbol, only totalDays is stored; the next load uses it.
        if (symbolComboBox.SelectedItem == null) return;

        await LoadDataAsync();
    }

    private async void SymbolComboBox_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (symbolComboBox.SelectedItem == null) return;
        var selectedItem = (SymbolInfo)symbolComboBox.SelectedItem;

        // Sets the caption of the hosting parent control.
        Parent.Text = LocalizeHelper.GetText("Код бумаги: ", "Ticket: ") + selectedItem.Symbol;
        label2.Text = new StringBuilder(LocalizeHelper.GetText("Биржа - ", "Exchange - ")).Append(
            selectedItem.Exchange).Append(' ').Append(
            LocalizeHelper.GetText("Тип - ", "Type - ")).Append(selectedItem.Type).ToString();

        // Bit 0 of BitFlag allows the third option and bit 1 the second; the app setting must also
        // be on. For example, BitFlag 2 enables the second option but not the third.
        typeSelector.SetThirdOptionEnabled((selectedItem.BitFlag & (1 << 0)) > 0 && AppSettings.GetIsReadOnly());
        typeSelector.SetSecondOptionEnabled((selectedItem.BitFlag & (1 << 1)) > 0 && AppSettings.GetIsGraceActive());

        // && binds tighter than ||. The selection falls back to Stock when the current type's
        // option was just disabled (Daily or Futures for the second, Investing for the third), and
        // only in trial mode.
        if (!typeSelector.GetSecondOptionEnabled() && (typeSelector.GetSelectedType() == TypeEnum.Daily || typeSelector.GetSelectedType() == TypeEnum.Futures)
            || !typeSelector.GetThirdOptionEnabled() && typeSelector.GetSelectedType() == TypeEnum.Investing)
        {
            if (AppSettings.GetIsTrial()) typeSelector.SetSelectedType(TypeEnum.Stock);
        }

        await LoadDataAsync();
    }

    private async void TypeSelector_TypeChanged(object sender, TypeEnum viewType)
    {
        // Stock rows carry one per day, so no time part is shown for them.
        dateFormat = viewType == TypeEnum.Stock
            ? "dd.MM.yyyy"
            : "dd.MM.yyyy HH:mm:ss";

        // Stock shows its stock-only columns. Investing hides the price and value columns and
        // shows dividend. Other types show neither the stock-only columns nor dividend.
        dInvestFundsColumn.Visible = viewType == TypeEnum.Stock;
        growthColumn.Visible = viewType == TypeEnum.Stock;
        declineColumn.Visible = viewType == TypeEnum.Stock;
        declinePercentColumn.Visible = viewType == TypeEnum.Stock;
        closePxColumn.Visible = viewType == TypeEnum.Stock;
        growthPercentColumn.Visible = viewType == TypeEnum.Stock;
        peColumn.Visible = viewType == TypeEnum.Stock;
        yieldColumn.Visible = viewType == TypeEnum.Stock;
        indicatorColumn.Visible = viewType == TypeEnum.Stock;
        pbvColumn.Visible = viewType == TypeEnum.Stock;
        dAdareColumn.Visible = viewType == TypeEnum.Stock;
        dBloombColumn.Visible = viewType == TypeEnum.Stock;
        avgVolumeColumn.Visible = viewType != TypeEnum.Investing;
        dividendColumn.Visible = viewType == TypeEnum.Investing;
        highPxColumn.Visible = viewType != TypeEnum.Investing;
        askColumn.Visible = viewType != TypeEnum.Investing;
        tradedValueColumn.Visible = viewType != TypeEnum.Investing;
        openPxColumn.Visible = viewType != TypeEnum.Investing;
        baseCapitalColumn.Visible = viewType != TypeEnum.Investing;
        currencyValueColumn.Visible = viewType != TypeEnum.Investing;
        capitalizationColumn.Visible = viewType != TypeEnum.Investing;

        if (symbolComboBox.SelectedItem == null) return;

        await LoadDataAsync();
    }

    /// <summary>
    /// The button is disabled while the dialog and the write run.
    /// </summary>
    private void ExportButton_Click(object sender, EventArgs e)
    {
        exportButton.Enabled = false;
        bool saved = false;

        using (var saveFileDialog = new SaveFileDialog
        {
            Filter = "Excel Files (*.xlsx)|*.xlsx",
            DefaultExt = "xlsx",
            AddExtension = true
        })
        {
            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                string excelFilePath = saveFileDialog.FileName;
                using (var package = new ExcelPackage())
                {
                    // Headers go in row 1 and data from row 2. All columns are written, hidden
                    // ones included, in designer order.
                    var worksheet = package.Workbook.Worksheets.Add("Данные");
                    // Заголовки столбцов
                    for (var i = 0; i < dataGridView.Columns.Count; i++)
                        worksheet.Cells[1, i + 1].Value = dataGridView.Columns[i].HeaderText;
                    for (var i = 0; i < dataGridView.Rows.Count; i++)
                    for (var j = 0; j < dataGridView.Columns.Count; j++)
                    {
                        var cell = worksheet.Cells[i + 2, j + 1];

                        // FormattedValue carries the CellFormatting output, such as adjusted
                        // prices and scaled volumes, so the sheet gets text. It falls back to the
                        // raw value, then to an empty string.
                        cell.Value = dataGridView.Rows[i].Cells[j].FormattedValue?.ToString()
                                     ?? dataGridView.Rows[i].Cells[j].Value?.ToString()
                                     ?? string.Empty;
                    }

                    // Сохранение файла
                    package.SaveAs(new FileInfo(excelFilePath));
                }

                // Set only after SaveAs returns, so the message appears only for a written file.
                saved = true;
            }
        }

        exportButton.Enabled = true;
        if (saved)
            MessageBox.Show(LocalizeHelper.GetText("Файл сохранен в \n", "File is saved to\n"));
    }

    /// <summary>
    /// Assigning Text raises TextChanged again. So once the text is longer than two characters, it
    /// loses one character per pass until it equals a listed symbol or is two characters long. For
    /// example, "SBERX" becomes "SBER" if "SBER" is listed; otherwise it shrinks to "SB".
    /// </summary>
    private void SymbolComboBox_TextChanged(object sender, EventArgs e)
    {
        var selectionStart = symbolComboBox.SelectionStart;
        // The caret position is saved first and restored after, because replacing Text moves it.
        symbolComboBox.Text = symbolComboBox.Text.Trim().ToUpper();

        symbolComboBox.SelectionStart = selectionStart;

        var txt = symbolComboBox.Text.ToUpper();

        if (txt.Length <= 2)
            return;
        if (!(symbolComboBox.DataSource is List<SymbolInfo> symbols) || symbols.Any(vm => vm.Symbol == txt)) return;
        symbolComboBox.Text = txt.Substring(0, txt.Length - 1);
        symbolComboBox.SelectionStart = symbolComboBox.Text.Length;
    }

    private void DataGridView_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
    {
        // Guards against rows outside the fetched list, e.g. header cells with index -1.
        if (historyData == null || e.RowIndex >= historyData.Count || e.RowIndex < 0)
        {
            return;
        }

        var row = historyData[e.RowIndex];
        var column = dataGridView.Columns[e.ColumnIndex];
        var market = (SymbolInfo)symbolComboBox.SelectedItem;
        double value = Convert.ToDouble(e.Value);
        // AdjustRate is read as parts per million off the price. For example, 250000 gives 0.75,
        // so a price of 200 shows as 150.00; 0 means no adjustment.
        var adjustment = row.AdjustRate == 0 ? 1 : (1000000 - row.AdjustRate) / 1000000.0;

        // The date comes from decoding TradingKey for the selected type, not from the bound value.
        // Its color compares ClosePx with RefPx.
        if (column == dateColumn)
        {
            e.Value = DataHelper.DecryptDate(row.TradingKey, typeSelector.GetSelectedType()).ToString(dateFormat);
            e.FormattingApplied = true;
            e.CellStyle.SelectionForeColor = e.CellStyle.ForeColor = SystemHelper.PickCompareColor(row.RefPx, row.ClosePx);
        }
        else if (column.DataPropertyName.Contains("Vol"))
        {
            var result = SystemHelper.FormatSizeLocalized(value, 1000, 1);
            e.Value = new StringBuilder(result.Item1).Append(' ').Append(result.Item2).ToString();
            e.FormattingApplied = true;
        }
        else if (column.DataPropertyName.Contains("Val"))
        {
            // The third argument is 1000000 for a Stock type or the FORTS exchange, and 1000
            // otherwise.
            var result = SystemHelper.FormatSizeLocalized(value, 1000, market?.Type == "Stock" || market?.Exchange == "FORTS" ? 1000 * 1000 : 1000);
            e.Value = new StringBuilder(result.Item1).Append(' ').Append(result.Item2).ToString();
            e.FormattingApplied = true;
        }
        else if (column.DataPropertyName.Contains("Px"))
        {
            // Color uses the unadjusted value against RefPx; only the shown text is adjusted.
            e.CellStyle.SelectionForeColor = e.CellStyle.ForeColor = SystemHelper.PickCompareColor(row.RefPx, value);
            e.Value = (value * adjustment).ToString("N2");
        }
        else if (column == changeColumn)
        {
            e.CellStyle.SelectionForeColor = e.CellStyle.ForeColor = SystemHelper.PickCompareColor(row.RefPx, row.ClosePx);
            e.Value = ((row.ClosePx - row.RefPx) * adjustment).ToString("N2");
        }
        else if (column == changePercentColumn)
        {
            e.CellStyle.SelectionForeColor = e.CellStyle.ForeColor = SystemHelper.PickCompareColor(row.RefPx, row.ClosePx);
            // The adjustment cancels out, so Ref 100 and Close 105 give 5.00. A RefPx of 0 gives a
            // non-finite double.
            e.Value = ((row.ClosePx - row.RefPx) * adjustment * 100 / (row.RefPx * adjustment)).ToString("N2");
        }
    }

    /// <summary>
    /// Child controls are disposed by base.Dispose; components holds only the designer's non-visual
    /// parts.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }

        base.Dispose(disposing);
    }

    /// <summary>
    /// Most layout and all visible text come from the form's resources. Columns are added in the
    /// order that the export writes.
    /// </summary>
    private void InitializeComponent()
    {
        ComponentResourceManager resources = new ComponentResourceManager(typeof(MarketDataForm));
        DataGridViewCellStyle dataGridViewCellStyle7 = new DataGridViewCellStyle();
        DataGridViewCellStyle dataGridViewCellStyle10 = new DataGridViewCellStyle();
        DataGridViewCellStyle dataGridViewCellStyle11 = new DataGridViewCellStyle();
        DataGridViewCellStyle dataGridViewCellStyle12 = new DataGridViewCellStyle();
        DataGridViewCellStyle dataGridViewCellStyle13 = new DataGridViewCellStyle();
        DataGridViewCellStyle dataGridViewCellStyle14 = new DataGridViewCellStyle();
        DataGridViewCellStyle dataGridViewCellStyle15 = new DataGridViewCellStyle();
        DataGridViewCellStyle dataGridViewCellStyle16 = new DataGridViewCellStyle();
        DataGridViewCellStyle dataGridViewCellStyle17 = new DataGridViewCellStyle();
        DataGridViewCellStyle dataGridViewCellStyle18 = new DataGridViewCellStyle();
        DataGridViewCellStyle dataGridViewCellStyle19 = new DataGridViewCellStyle();
        DataGridViewCellStyle dataGridViewCellStyle20 = new DataGridViewCellStyle();
        DataGridViewCellStyle dataGridViewCellStyle21 = new DataGridViewCellStyle();
        DataGridViewCellStyle dataGridViewCellStyle22 = new DataGridViewCellStyle();
        DataGridViewCellStyle dataGridViewCellStyle23 = new DataGridViewCellStyle();
        DataGridViewCellStyle dataGridViewCellStyle24 = new DataGridViewCellStyle();
        DataGridViewCellStyle dataGridViewCellStyle25 = new DataGridViewCellStyle();
        DataGridViewCellStyle dataGridViewCellStyle26 = new DataGridViewCellStyle();
        DataGridViewCellStyle dataGridViewCellStyle27 = new DataGridViewCellStyle();
        DataGridViewCellStyle dataGridViewCellStyle28 = new DataGridViewCellStyle();
        DataGridViewCellStyle dataGridViewCellStyle29 = new DataGridViewCellStyle();
        DataGridViewCellStyle dataGridViewCellStyle30 = new DataGridViewCellStyle();
        DataGridViewCellStyle dataGridViewCellStyle31 = new DataGridViewCellStyle();
        DataGridViewCellStyle dataGridViewCellStyle32 = new DataGridViewCellStyle();
        DataGridViewCellStyle dataGridViewCellStyle33 = new DataGridViewCellStyle();
        DataGridViewCellStyle dataGridViewCellStyle34 = new DataGridViewCellStyle();
        DataGridViewCellStyle dataGridViewCellStyle35 = new DataGridViewCellStyle();
        DataGridViewCellStyle dataGridViewCellStyle36 = new DataGridViewCellStyle();
        DataGridViewCellStyle dataGridViewCellStyle37 = new DataGridViewCellStyle();
        this.topPanel = new Krypton.Toolkit.KryptonPanel();
        this.label2 = new Krypton.Toolkit.KryptonLabel();
        this.label3 = new Krypton.Toolkit.KryptonLabel();
        this.label1 = new Krypton.Toolkit.KryptonLabel();
        this.symbolComboBox = new Krypton.Toolkit.KryptonComboBox();
        this.exportButton = new Krypton.Toolkit.KryptonButton();
        this.rowsLabel = new Krypton.Toolkit.KryptonLabel();
        this.refreshButton = new Krypton.Toolkit.KryptonButton();
        this.periodComboBox = new Krypton.Toolkit.KryptonComboBox();
        this.dataGridView = new Krypton.Toolkit.KryptonDataGridView();
        this.dateColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.bidColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.askColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.openPxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.highPxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.lowPxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.closePxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.changeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.changePercentColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.volumeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.avgVolumeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.dividendColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.baseCapitalColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.tradedValueColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.currencyValueColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.capitalizationColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.growthColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.declineColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.growthPercentColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.declinePercentColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.yieldColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.peColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.pbvColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.indicatorColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.dBloombColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.dAdareColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.dInvestFundsColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.gridPanel = new Krypton.Toolkit.KryptonPanel();
        this.typeSelector = new TypeSelectorControl();
        ((System.ComponentModel.ISupportInitialize)(this.topPanel)).BeginInit();
        this.topPanel.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.symbolComboBox)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.periodComboBox)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.gridPanel)).BeginInit();
        this.gridPanel.SuspendLayout();
        this.SuspendLayout();
        // 
        // panel1
        // 
        this.topPanel.Controls.Add(this.typeSelector);
        this.topPanel.Controls.Add(this.label2);
        this.topPanel.Controls.Add(this.label3);
        this.topPanel.Controls.Add(this.label1);
        this.topPanel.Controls.Add(this.symbolComboBox);
        this.topPanel.Controls.Add(this.exportButton);
        this.topPanel.Controls.Add(this.rowsLabel);
        this.topPanel.Controls.Add(this.refreshButton);
        this.topPanel.Controls.Add(this.periodComboBox);
        resources.ApplyResources(this.topPanel, "panel1");
        this.topPanel.Name = "panel1";
        this.topPanel.StateNormal.Color1 = System.Drawing.Color.Gainsboro;
        // 
        // label2
        // 
        resources.ApplyResources(this.label2, "label2");
        this.label2.Name = "label2";
        this.label2.Values.Text = resources.GetString("label2.Values.Text");
        // 
        // label3
        // 
        resources.ApplyResources(this.label3, "label3");
        this.label3.Name = "label3";
        this.label3.Values.Text = resources.GetString("label3.Values.Text");
        // 
        // label1
        // 
        resources.ApplyResources(this.label1, "label1");
        this.label1.Name = "label1";
        this.label1.Values.Text = resources.GetString("label1.Values.Text");
        // 
        // comboBox1
        // 
        this.symbolComboBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
        this.symbolComboBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
        this.symbolComboBox.DisplayMember = "Symbol";
        this.symbolComboBox.DropDownWidth = 121;
        this.symbolComboBox.IntegralHeight = false;
        resources.ApplyResources(this.symbolComboBox, "comboBox1");
        this.symbolComboBox.Name = "comboBox1";
        this.symbolComboBox.StateCommon.ComboBox.Content.TextH = Krypton.Toolkit.PaletteRelativeAlign.Near;
        this.symbolComboBox.SelectedIndexChanged += new System.EventHandler(this.SymbolComboBox_SelectedIndexChanged);
        this.symbolComboBox.TextChanged += new System.EventHandler(this.SymbolComboBox_TextChanged);
        // 
        // button2
        // 
        this.exportButton.BackColor = System.Drawing.Color.White;
        resources.ApplyResources(this.exportButton, "button2");
        this.exportButton.ForeColor = System.Drawing.Color.Black;
        this.exportButton.Name = "button2";
        this.exportButton.TabStop = false;
        this.exportButton.Values.DropDownArrowColor = System.Drawing.Color.Empty;
        this.exportButton.Values.Image = ImageResources.GetBitmap18();
        this.exportButton.Values.Text = resources.GetString("button2.Values.Text");
        this.exportButton.Click += new System.EventHandler(this.ExportButton_Click);
        // 
        // label4
        // 
        resources.ApplyResources(this.rowsLabel, "label4");
        this.rowsLabel.Name = "label4";
        this.rowsLabel.Values.Text = resources.GetString("label4.Values.Text");
        // 
        // button1
        // 
        this.refreshButton.BackColor = System.Drawing.Color.White;
        resources.ApplyResources(this.refreshButton, "button1");
        this.refreshButton.ForeColor = System.Drawing.Color.Black;
        this.refreshButton.Name = "button1";
        this.refreshButton.TabStop = false;
        this.refreshButton.Values.DropDownArrowColor = System.Drawing.Color.Empty;
        this.refreshButton.Values.Image = ImageResources.GetBitmap49();
        this.refreshButton.Values.Text = resources.GetString("button1.Values.Text");
        this.refreshButton.Click += new System.EventHandler(this.RefreshButton_Click);
        // 
        // comboBox2
        // 
        this.periodComboBox.BackColor = System.Drawing.Color.White;
        this.periodComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.periodComboBox.DropDownWidth = 121;
        this.periodComboBox.FormattingEnabled = true;
        this.periodComboBox.IntegralHeight = false;
        this.periodComboBox.Items.AddRange(new object[] {
        resources.GetString("typeComboBox.Items"),
        resources.GetString("typeComboBox.Items1"),
        resources.GetString("typeComboBox.Items2"),
        resources.GetString("typeComboBox.Items3"),
        resources.GetString("typeComboBox.Items4"),
        resources.GetString("typeComboBox.Items5")});
        resources.ApplyResources(this.periodComboBox, "comboBox2");
        this.periodComboBox.Name = "comboBox2";
        this.periodComboBox.SelectedIndexChanged += new System.EventHandler(this.PeriodComboBox_SelectedIndexChanged);
        // 
        // dataGridView1
        // 
        this.dataGridView.AllowUserToAddRows = false;
        this.dataGridView.AllowUserToDeleteRows = false;
        this.dataGridView.AllowUserToResizeRows = false;
        dataGridViewCellStyle7.BackColor = System.Drawing.Color.Black;
        dataGridViewCellStyle7.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        dataGridViewCellStyle7.ForeColor = System.Drawing.Color.White;
        dataGridViewCellStyle7.SelectionBackColor = System.Drawing.Color.DarkSlateGray;
        dataGridViewCellStyle7.SelectionForeColor = System.Drawing.Color.White;
        this.dataGridView.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle7;
        this.dataGridView.BorderStyle = System.Windows.Forms.BorderStyle.None;
        this.dataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
        this.dateColumn,
        this.bidColumn,
        this.askColumn,
        this.openPxColumn,
        this.highPxColumn,
        this.lowPxColumn,
        this.closePxColumn,
        this.changeColumn,
        this.changePercentColumn,
        this.volumeColumn,
        this.avgVolumeColumn,
        this.dividendColumn,
        this.baseCapitalColumn,
        this.tradedValueColumn,
        this.currencyValueColumn,
        this.capitalizationColumn,
        this.growthColumn,
        this.declineColumn,
        this.growthPercentColumn,
        this.declinePercentColumn,
        this.yieldColumn,
        this.peColumn,
        this.pbvColumn,
        this.indicatorColumn,
        this.dBloombColumn,
        this.dAdareColumn,
        this.dInvestFundsColumn});
        resources.ApplyResources(this.dataGridView, "dataGridView1");
        this.dataGridView.MultiSelect = false;
        this.dataGridView.Name = "dataGridView1";
        this.dataGridView.ReadOnly = true;
        this.dataGridView.RowHeadersVisible = false;
        dataGridViewCellStyle10.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        dataGridViewCellStyle10.ForeColor = System.Drawing.Color.White;
        dataGridViewCellStyle10.SelectionBackColor = System.Drawing.Color.DarkSlateGray;
        dataGridViewCellStyle10.SelectionForeColor = System.Drawing.Color.White;
        this.dataGridView.RowsDefaultCellStyle = dataGridViewCellStyle10;
        this.dataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
        this.dataGridView.StateCommon.BackStyle = Krypton.Toolkit.PaletteBackStyle.ControlClient;
        this.dataGridView.StateCommon.HeaderRow.Content.TextH = Krypton.Toolkit.PaletteRelativeAlign.Center;
        this.dataGridView.StateCommon.HeaderRow.Content.TextV = Krypton.Toolkit.PaletteRelativeAlign.Center;
        this.dataGridView.StateNormal.Background.Color1 = System.Drawing.Color.DimGray;
        this.dataGridView.StateNormal.DataCell.Border.Color1 = System.Drawing.Color.White;
        this.dataGridView.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.DataGridView_CellFormatting);
        // 
        // Date
        // 
        this.dateColumn.DataPropertyName = "Date";
        dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
        this.dateColumn.DefaultCellStyle = dataGridViewCellStyle11;
        this.dateColumn.Frozen = true;
        resources.ApplyResources(this.dateColumn, "Date");
        this.dateColumn.Name = "Date";
        this.dateColumn.ReadOnly = true;
        this.dateColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
        // 
        // Bid
        // 
        this.bidColumn.DataPropertyName = "Bid";
        dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
        dataGridViewCellStyle12.Format = "N2";
        this.bidColumn.DefaultCellStyle = dataGridViewCellStyle12;
        resources.ApplyResources(this.bidColumn, "Bid");
        this.bidColumn.Name = "Bid";
        this.bidColumn.ReadOnly = true;
        // 
        // Ask
        // 
        this.askColumn.DataPropertyName = "Ask";
        dataGridViewCellStyle13.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
        dataGridViewCellStyle13.Format = "N2";
        this.askColumn.DefaultCellStyle = dataGridViewCellStyle13;
        resources.ApplyResources(this.askColumn, "Ask");
        this.askColumn.Name = "Ask";
        this.askColumn.ReadOnly = true;
        // 
        // OpenPx
        // 
        this.openPxColumn.DataPropertyName = "OpenPx";
        dataGridViewCellStyle14.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
        dataGridViewCellStyle14.Format = "N2";
        this.openPxColumn.DefaultCellStyle = dataGridViewCellStyle14;
        resources.ApplyResources(this.openPxColumn, "OpenPx");
        this.openPxColumn.Name = "OpenPx";
        this.openPxColumn.ReadOnly = true;
        // 
        // HighPx
        // 
        this.highPxColumn.DataPropertyName = "HighPx";
        dataGridViewCellStyle15.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
        dataGridViewCellStyle15.Format = "N2";
        this.highPxColumn.DefaultCellStyle = dataGridViewCellStyle15;
        resources.ApplyResources(this.highPxColumn, "HighPx");
        this.highPxColumn.Name = "HighPx";
        this.highPxColumn.ReadOnly = true;
        // 
        // LowPx
        // 
        this.lowPxColumn.DataPropertyName = "LowPx";
        dataGridViewCellStyle16.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
        dataGridViewCellStyle16.Format = "N2";
        this.lowPxColumn.DefaultCellStyle = dataGridViewCellStyle16;
        resources.ApplyResources(this.lowPxColumn, "LowPx");
        this.lowPxColumn.Name = "LowPx";
        this.lowPxColumn.ReadOnly = true;
        // 
        // ClosePx
        // 
        this.closePxColumn.DataPropertyName = "ClosePx";
        dataGridViewCellStyle17.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
        dataGridViewCellStyle17.Format = "N2";
        this.closePxColumn.DefaultCellStyle = dataGridViewCellStyle17;
        resources.ApplyResources(this.closePxColumn, "ClosePx");
        this.closePxColumn.Name = "ClosePx";
        this.closePxColumn.ReadOnly = true;
        // 
        // PChange
        // 
        this.changeColumn.DataPropertyName = "PChange";
        dataGridViewCellStyle18.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
        dataGridViewCellStyle18.Format = "N2";
        this.changeColumn.DefaultCellStyle = dataGridViewCellStyle18;
        resources.ApplyResources(this.changeColumn, "PChange");
        this.changeColumn.Name = "PChange";
        this.changeColumn.ReadOnly = true;
        // 
        // PChangePercent
        // 
        this.changePercentColumn.DataPropertyName = "PChangePercent";
        dataGridViewCellStyle19.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
        dataGridViewCellStyle19.Format = "N2";
        this.changePercentColumn.DefaultCellStyle = dataGridViewCellStyle19;
        resources.ApplyResources(this.changePercentColumn, "PChangePercent");
        this.changePercentColumn.Name = "PChangePercent";
        this.changePercentColumn.ReadOnly = true;
        // 
        // Volume
        // 
        this.volumeColumn.DataPropertyName = "Vol";
        dataGridViewCellStyle20.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
        dataGridViewCellStyle20.Format = "#,##0";
        dataGridViewCellStyle20.NullValue = null;
        this.volumeColumn.DefaultCellStyle = dataGridViewCellStyle20;
        resources.ApplyResources(this.volumeColumn, "Volume");
        this.volumeColumn.Name = "Volume";
        this.volumeColumn.ReadOnly = true;
        // 
        // AvgVolume
        // 
        this.avgVolumeColumn.DataPropertyName = "Val";
        dataGridViewCellStyle21.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
        dataGridViewCellStyle21.Format = "#,##0";
        this.avgVolumeColumn.DefaultCellStyle = dataGridViewCellStyle21;
        resources.ApplyResources(this.avgVolumeColumn, "AvgVolume");
        this.avgVolumeColumn.Name = "AvgVolume";
        this.avgVolumeColumn.ReadOnly = true;
        // 
        // Divident
        // 
        this.dividendColumn.DataPropertyName = "Dividend";
        dataGridViewCellStyle22.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
        this.dividendColumn.DefaultCellStyle = dataGridViewCellStyle22;
        resources.ApplyResources(this.dividendColumn, "Divident");
        this.dividendColumn.Name = "Divident";
        this.dividendColumn.ReadOnly = true;
        // 
        // BaseCapital
        // 
        this.baseCapitalColumn.DataPropertyName = "BaseCapital";
        dataGridViewCellStyle23.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
        dataGridViewCellStyle23.Format = "#,##0";
        this.baseCapitalColumn.DefaultCellStyle = dataGridViewCellStyle23;
        resources.ApplyResources(this.baseCapitalColumn, "BaseCapital");
        this.baseCapitalColumn.Name = "BaseCapital";
        this.baseCapitalColumn.ReadOnly = true;
        // 
        // TradedValue
        // 
        this.tradedValueColumn.DataPropertyName = "TradedValue";
        dataGridViewCellStyle24.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
        dataGridViewCellStyle24.Format = "#,##0";
        this.tradedValueColumn.DefaultCellStyle = dataGridViewCellStyle24;
        resources.ApplyResources(this.tradedValueColumn, "TradedValue");
        this.tradedValueColumn.Name = "TradedValue";
        this.tradedValueColumn.ReadOnly = true;
        // 
        // CurrencyValue
        // 
        this.currencyValueColumn.DataPropertyName = "CurrencyValue";
        dataGridViewCellStyle25.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
        dataGridViewCellStyle25.Format = "#,##0";
        this.currencyValueColumn.DefaultCellStyle = dataGridViewCellStyle25;
        resources.ApplyResources(this.currencyValueColumn, "CurrencyValue");
        this.currencyValueColumn.Name = "CurrencyValue";
        this.currencyValueColumn.ReadOnly = true;
        // 
        // Capitalization
        // 
        this.capitalizationColumn.DataPropertyName = "Capitalization";
        dataGridViewCellStyle26.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
        dataGridViewCellStyle26.Format = "#,##0";
        this.capitalizationColumn.DefaultCellStyle = dataGridViewCellStyle26;
        resources.ApplyResources(this.capitalizationColumn, "Capitalization");
        this.capitalizationColumn.Name = "Capitalization";
        this.capitalizationColumn.ReadOnly = true;
        // 
        // Growth
        // 
        this.growthColumn.DataPropertyName = "Growth";
        dataGridViewCellStyle27.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
        dataGridViewCellStyle27.Format = "#,##0";
        this.growthColumn.DefaultCellStyle = dataGridViewCellStyle27;
        resources.ApplyResources(this.growthColumn, "Growth");
        this.growthColumn.Name = "Growth";
        this.growthColumn.ReadOnly = true;
        // 
        // Decline
        // 
        this.declineColumn.DataPropertyName = "Decline";
        dataGridViewCellStyle28.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
        this.declineColumn.DefaultCellStyle = dataGridViewCellStyle28;
        resources.ApplyResources(this.declineColumn, "Decline");
        this.declineColumn.Name = "Decline";
        this.declineColumn.ReadOnly = true;
        // 
        // GrowthPercent
        // 
        this.growthPercentColumn.DataPropertyName = "GrowthPercent";
        dataGridViewCellStyle29.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
        dataGridViewCellStyle29.Format = "#,##0";
        this.growthPercentColumn.DefaultCellStyle = dataGridViewCellStyle29;
        resources.ApplyResources(this.growthPercentColumn, "GrowthPercent");
        this.growthPercentColumn.Name = "GrowthPercent";
        this.growthPercentColumn.ReadOnly = true;
        // 
        // DeclinePercent
        // 
        this.declinePercentColumn.DataPropertyName = "DeclinePercent";
        dataGridViewCellStyle30.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
        dataGridViewCellStyle30.Format = "#,##0";
        this.declinePercentColumn.DefaultCellStyle = dataGridViewCellStyle30;
        resources.ApplyResources(this.declinePercentColumn, "DeclinePercent");
        this.declinePercentColumn.Name = "DeclinePercent";
        this.declinePercentColumn.ReadOnly = true;
        // 
        // Yield
        // 
        this.yieldColumn.DataPropertyName = "Yield";
        dataGridViewCellStyle31.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
        dataGridViewCellStyle31.Format = "#,##0";
        this.yieldColumn.DefaultCellStyle = dataGridViewCellStyle31;
        resources.ApplyResources(this.yieldColumn, "Yield");
        this.yieldColumn.Name = "Yield";
        this.yieldColumn.ReadOnly = true;
        // 
        // P_E
        // 
        this.peColumn.DataPropertyName = "P_E";
        dataGridViewCellStyle32.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
        dataGridViewCellStyle32.Format = "#,##0";
        this.peColumn.DefaultCellStyle = dataGridViewCellStyle32;
        resources.ApplyResources(this.peColumn, "P_E");
        this.peColumn.Name = "P_E";
        this.peColumn.ReadOnly = true;
        // 
        // P_BV
        // 
        this.pbvColumn.DataPropertyName = "P_BV";
        dataGridViewCellStyle33.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
        dataGridViewCellStyle33.Format = "#,##0";
        this.pbvColumn.DefaultCellStyle = dataGridViewCellStyle33;
        resources.ApplyResources(this.pbvColumn, "P_BV");
        this.pbvColumn.Name = "P_BV";
        this.pbvColumn.ReadOnly = true;
        // 
        // Indicator
        // 
        this.indicatorColumn.DataPropertyName = "Indicator";
        dataGridViewCellStyle34.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
        dataGridViewCellStyle34.Format = "#,##0";
        this.indicatorColumn.DefaultCellStyle = dataGridViewCellStyle34;
        resources.ApplyResources(this.indicatorColumn, "Indicator");
        this.indicatorColumn.Name = "Indicator";
        this.indicatorColumn.ReadOnly = true;
        // 
        // DBloomb
        // 
        this.dBloombColumn.DataPropertyName = "DBloomb";
        dataGridViewCellStyle35.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
        dataGridViewCellStyle35.Format = "#,##0";
        this.dBloombColumn.DefaultCellStyle = dataGridViewCellStyle35;
        resources.ApplyResources(this.dBloombColumn, "DBloomb");
        this.dBloombColumn.Name = "DBloomb";
        this.dBloombColumn.ReadOnly = true;
        // 
        // DAdare
        // 
        this.dAdareColumn.DataPropertyName = "DAdare";
        dataGridViewCellStyle36.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
        dataGridViewCellStyle36.Format = "#,##0";
        this.dAdareColumn.DefaultCellStyle = dataGridViewCellStyle36;
        resources.ApplyResources(this.dAdareColumn, "DAdare");
        this.dAdareColumn.Name = "DAdare";
        this.dAdareColumn.ReadOnly = true;
        // 
        // DInvestFunds
        // 
        this.dInvestFundsColumn.DataPropertyName = "DInvestFunds";
        dataGridViewCellStyle37.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
        this.dInvestFundsColumn.DefaultCellStyle = dataGridViewCellStyle37;
        resources.ApplyResources(this.dInvestFundsColumn, "DInvestFunds");
        this.dInvestFundsColumn.Name = "DInvestFunds";
        this.dInvestFundsColumn.ReadOnly = true;
        // 
        // panel2
        // 
        this.gridPanel.BackColor = System.Drawing.Color.Gainsboro;
        this.gridPanel.Controls.Add(this.dataGridView);
        resources.ApplyResources(this.gridPanel, "panel2");
        this.gridPanel.Name = "panel2";
        this.gridPanel.StateNormal.Color1 = System.Drawing.Color.Gainsboro;
        // 
        // typeSelectorControl1
        // 
        this.typeSelector.SetFirstOptionEnabled(true);
        this.typeSelector.SetSecondOptionEnabled(true);
        this.typeSelector.SetThirdOptionEnabled(true);
        resources.ApplyResources(this.typeSelector, "typeSelectorControl1");
        this.typeSelector.Name = "typeSelectorControl1";
        // 
        // Russian
        // 
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
        resources.ApplyResources(this, "$this");
        this.Controls.Add(this.gridPanel);
        this.Controls.Add(this.topPanel);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
        this.Name = "Russian";
        this.Shown += new System.EventHandler(this.OnFormShown);
        ((System.ComponentModel.ISupportInitialize)(this.topPanel)).EndInit();
        this.topPanel.ResumeLayout(false);
        this.topPanel.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.symbolComboBox)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.periodComboBox)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.gridPanel)).EndInit();
        this.gridPanel.ResumeLayout(false);
        this.ResumeLayout(false);
    }
}
