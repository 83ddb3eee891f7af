/*
 * Shows one price series from a per-type cache in a read-only grid with its metadata text boxes,
 * and lets the user export the grid to an Excel workbook, reload it or delete the series. The type
 * selector drives everything: a type change rebinds the series combo through LoadComboItems and
 * sets column visibility from the cache's scale mask. Selecting a series then reaches
 * LoadGridAsync, which binds the bars and fills the fields. The isUpdating flag is shared by these
 * paths, so each set and clear must stay around its binding or the combo handlers will react to
 * events the binding raises.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using DataPro.Shared.Classes;
using OfficeOpenXml;
using WelreTro.Utils;
using Log = WelreTro.Utils.Log;

public sealed partial class PriceExportForm : Form
{
    /// <summary>
    /// Set while a data source is being rebound, so the combo's TextChanged and
    /// SelectedIndexChanged handlers ignore the events that the binding raises. OnTypeChanged and
    /// LoadComboItems set it, and LoadComboItems clears it once the new list is bound.
    /// </summary>
    private bool isUpdating;

    #region Constructor

    /// <summary>
    /// Конструктор.
    /// </summary>
    public PriceExportForm()
    {
        // InitializeComponent enables all three selector options; the next two lines then override
        // the second and third from settings, so they must come after it.
        InitializeComponent();
        typeSelector.SetSecondOptionEnabled(AppSettings.GetSendReportEnabled());
        typeSelector.SetThirdOptionEnabled(AppSettings.GetAutoCheckEnabled());
        // From here on a type change reloads the combo list and the column visibility through
        // OnTypeChanged.
        typeSelector.AddTypeChanged(OnTypeChanged);
        // Only plain rows get this background; alternating rows keep the black background set in
        // the designer.
        gridBars.RowsDefaultCellStyle.BackColor = ColorTranslator.FromHtml(StringTable.Get(599750603));
    }

    #endregion

    #region Loading

    /// <summary>
    /// Загрузка данных выбранного ряда в таблицу и поля формы.
    /// </summary>
    private async Task LoadGridAsync()
    {
        SeriesCache cache;
        // Without a cache for the selected type nothing is loaded and the grid keeps its previous
        // contents.
        if (!AppPaths.SeriesCaches.TryGetValue(typeSelector.GetSelectedType(), out cache))
            return;

        string selectedName = (string)comboBoxSeries.SelectedItem;
        try
        {
            // The date format for the created and updated boxes depends on whether the selected
            // type is Stock; each GetText call takes two table strings.
            string dateFormat = typeSelector.GetSelectedType() == TypeEnum.Stock
                ? LocalizeHelper.GetText(StringTable.Get(599750537), StringTable.Get(599750264))
                : LocalizeHelper.GetText(StringTable.Get(599750581), StringTable.Get(599750547));

            MirroredStore store = cache[selectedName];
            if (store == null)
                return;

            // The bars are shown in the reverse of the order GetAllAsync returns them.
            List<PriceBar> bars = await store.GetAllAsync();
            bars.Reverse();

            // The flag is raised only for the bind itself, so combo events after it are handled
            // normally.
            isUpdating = true;
            gridBars.DataSource = bars;
            isUpdating = false;

            textBoxUpdated.Text = store.GetUpdated().ToString(dateFormat);
            textBoxCreated.Text = store.GetCreated().ToString(dateFormat);
            textBoxTitle.Text = store.GetTitle();
            textBoxDescription.Text = store.Describe();
            // Two counts are shown, the synchronous GetCount and the awaited GetCountAsync, both
            // with the same number format.
            textBoxCount.Text = store.GetCount().ToString(StringTable.Get(599739313));

            int storedCount = await store.GetCountAsync();
            textBoxStoredCount.Text = storedCount.ToString(StringTable.Get(599739313));
            textBoxRevision.Text = store.GetRevision().ToString(StringTable.Get(599739313));
            textBoxPriority.Text = store.GetPriority().ToString();
            textBoxState.Text = store.GetState().ToString();
            // Kind is left blank when the state text equals one table string.
            textBoxKind.Text = textBoxState.Text == StringTable.Get(599746395) ? string.Empty : store.GetKind().ToString();

            // Bit 128 of the level picks between two pairs of time formats, and the remember-login
            // setting picks within a pair; for example level 130 gives 130 & 128 = 128, so the
            // first pair is used.
            columnTime.DefaultCellStyle.Format = (store.GetLevel() & 128) > 0
                ? (AppSettings.GetRememberLogin() ? StringTable.Get(599746339) : StringTable.Get(599746375))
                : (AppSettings.GetRememberLogin() ? StringTable.Get(599750264) : StringTable.Get(599750537));
        }
        catch (Exception exception)
        {
            // Only one level of inner exception is unwrapped before its message is logged; the
            // stack trace is appended only when the debug level is not None.
            MainFormProvider.BlinkError();
            if (exception.InnerException != null) exception = exception.InnerException;
            Log.Write(LogType.Error, string.Format(StringTable.Get(599746335), cache.GetSourceType(), selectedName, exception.Message) + (DebugHelper.Level != DebugLevel.None ? StringTable.Get(599725677) + exception.StackTrace : string.Empty));
        }
    }

    /// <summary>
    /// Заполнение списка рядов для выбранного типа.
    /// </summary>
    private async void LoadComboItems()
    {
        SeriesCache cache;
        if (!AppPaths.SeriesCaches.TryGetValue(typeSelector.GetSelectedType(), out cache))
        {
            // OnTypeChanged may have set isUpdating before calling here, so it is cleared on this
            // early return too.
            MessageBox.Show(LocalizeHelper.GetText(StringTable.Get(599750875), StringTable.Get(599750806)),
                            LocalizeHelper.GetText(StringTable.Get(599746416), StringTable.Get(599746411)),
                            MessageBoxButtons.OK);
            isUpdating = false;
            return;
        }

        // The old label is looked up in the cache of the newly selected type, before the rebind
        // replaces the combo items.
        MirroredStore selectedItem = null;
        if (!string.IsNullOrEmpty((string)comboBoxSeries.SelectedItem))
            selectedItem = cache[(string)comboBoxSeries.SelectedItem];

        isUpdating = true;
        // Labels are sorted with the default string comparer, and the bound list is what FindIndex
        // searches below.
        comboBoxSeries.DataSource = cache.GetSeriesList()
                                         .Select(store => store.GetLabel())
                                         .OrderBy(title => title)
                                         .ToList();
        isUpdating = false;

        // With no previous series in this cache, the binding has already selected index 0 (an
        // empty list has nothing to select), so the selection handler is called directly.
        if (selectedItem == null)
        {
            if (comboBoxSeries.Items.Count > 0) OnSeriesSelectionChanged(comboBoxSeries, EventArgs.Empty);
            return;
        }

        // FindIndex returns -1 when the old label is absent. Any index other than 0, -1 included,
        // is assigned, and the resulting selection event loads the grid. Index 0 is already
        // selected by the bind and raises no event, so the grid is loaded directly.
        int index = ((List<string>)comboBoxSeries.DataSource).FindIndex(title => title == selectedItem.GetLabel());
        if (index != 0)
        {
            comboBoxSeries.SelectedIndex = index;
            return;
        }

        await LoadGridAsync();
    }

    #endregion

    #region Event's handlers

    private void OnFormLoad(object sender, EventArgs e)
    {
        // This must precede the first bind so the grid shows only the designer columns, filled
        // through their DataPropertyName.
        gridBars.AutoGenerateColumns = false;
        // LoadComboItems is async void, so this returns at its first await.
        LoadComboItems();
    }

    private void OnFormShown(object sender, EventArgs e)
    {
        // Focus goes to the combo so typed text goes straight into the series filter.
        comboBoxSeries.Focus();
    }

    /// <summary>
    /// Выгрузка содержимого таблицы в файл Excel.
    /// </summary>
    private void OnExportClick(object sender, EventArgs e)
    {
        // The button stays disabled while the modal dialog and the save run.
        buttonExport.Enabled = false;

        using (SaveFileDialog dialog = new SaveFileDialog())
        {
            dialog.Filter = StringTable.Get(599750179);
            dialog.DefaultExt = StringTable.Get(599750145);
            dialog.AddExtension = true;

            if (dialog.ShowDialog() == DialogResult.OK)
            {
                string fileName = dialog.FileName;
                using (ExcelPackage package = new ExcelPackage())
                {
                    // EPPlus cells are 1-based: row 1 holds headers and grid row r, column c goes
                    // to sheet row r + 2, column c + 1; grid row 0, column 0 lands in A2.
                    ExcelWorksheet sheet = package.Workbook.Worksheets.Add(StringTable.Get(599750158));

                    // Every grid column is written, hidden ones and the fill column included.
                    for (int column = 0; column < gridBars.Columns.Count; column++)
                        sheet.Cells[1, column + 1].Value = gridBars.Columns[column].HeaderText;

                    for (int row = 0; row < gridBars.Rows.Count; row++)
                    {
                        for (int column = 0; column < gridBars.Columns.Count; column++)
                        {
                            ExcelRange cell = sheet.Cells[row + 2, column + 1];
                            DataGridViewCell gridCell = gridBars.Rows[row].Cells[column];
                            // The formatted value is preferred, so the sheet holds the text the
                            // grid shows, including the volume text built in OnGridCellFormatting;
                            // all values are written as strings.
                            cell.Value = gridCell.FormattedValue?.ToString()
                                         ?? gridCell.Value?.ToString()
                                         ?? string.Empty;
                        }
                    }

                    package.SaveAs(new FileInfo(fileName));
                }
                // The confirmation appears only after a file was saved.
                MessageBox.Show(LocalizeHelper.GetText(StringTable.Get(599750395), StringTable.Get(599750362)));
            }
        }

        buttonExport.Enabled = true;
    }

    /// <summary>
    /// Ввод в список рядов только существующих значений.
    /// </summary>
    private void OnSeriesTextChanged(object sender, EventArgs e)
    {
        if (isUpdating)
            return;

        string upperText = comboBoxSeries.Text.ToUpper();
        // The text is uppercased before the prefix test. If no item starts with a non-empty text,
        // its last character is dropped and the caret moves to the end. Setting Text re-enters
        // this handler with the shorter text.
        if (upperText.Length > 0 && !comboBoxSeries.Items.Cast<string>().Any(item => item.StartsWith(upperText)))
        {
            comboBoxSeries.Text = upperText.Substring(0, upperText.Length - 1);
            comboBoxSeries.SelectionStart = comboBoxSeries.Text.Length;
            return;
        }

        // Otherwise the text is trimmed and uppercased and the caret is put back where it was.
        int selectionStart = comboBoxSeries.SelectionStart;
        comboBoxSeries.Text = comboBoxSeries.Text.Trim().ToUpper();
        comboBoxSeries.SelectionStart = selectionStart;
    }

    private void OnGridCellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
    {
        // Rows outside the bound list and null values are left to the grid's default formatting.
        if (e.RowIndex >= ((List<PriceBar>)gridBars.DataSource).Count || e.RowIndex < 0 || e.Value == null)
            return;

        // Columns whose property name contains this string get size formatting: the value must be
        // a float, is scaled in steps of 1000 with one decimal, and number and unit are joined by
        // a space.
        if (gridBars.Columns[e.ColumnIndex].DataPropertyName.Contains(StringTable.Get(599746503)))
        {
            var size = SystemHelper.FormatSizeLocalized((float)e.Value, 1000, 1);
            e.Value = new StringBuilder(size.Item1).Append(' ').Append(size.Item2).ToString();
            e.FormattingApplied = true;
        }
    }

    /// <summary>
    /// Удаление выбранного ряда после подтверждения.
    /// </summary>
    private async void OnDeleteClick(object sender, EventArgs e)
    {
        // The prompt ends with the selected label; anything but Yes leaves the series untouched.
        if (MessageBox.Show(LocalizeHelper.GetText(StringTable.Get(599751355), StringTable.Get(599751022)) + StringTable.Get(599723718) + (string)comboBoxSeries.SelectedItem,
                            LocalizeHelper.GetText(StringTable.Get(599734210), StringTable.Get(599730169)),
                            MessageBoxButtons.YesNo,
                            MessageBoxIcon.Asterisk) != DialogResult.Yes)
            return;

        SeriesCache cache = null;
        try
        {
            // A null selected value means nothing is bound or selected.
            if (comboBoxSeries.SelectedValue?.ToString() == null || !AppPaths.SeriesCaches.TryGetValue(typeSelector.GetSelectedType(), out cache))
                return;

            int deleted = await AppPaths.DeleteSeriesAsync(cache[comboBoxSeries.SelectedValue.ToString()], cache.GetSourceType());
            // The noun form depends on the count: 1 takes one table string, 2 or more the other.
            MessageBox.Show(string.Format(StringTable.Get(599750971),
                                          LocalizeHelper.GetText(StringTable.Get(599750952), StringTable.Get(599750917)),
                                          deleted,
                                          LocalizeHelper.GetText(StringTable.Get(599751159), deleted > 1 ? StringTable.Get(599751125) : StringTable.Get(599751146))));
        }
        catch (Exception exception)
        {
            MainFormProvider.BlinkError();
            if (exception.InnerException != null) exception = exception.InnerException;
            Log.Write(LogType.Error, string.Format(StringTable.Get(599751111), cache.GetSourceType(), (string)comboBoxSeries.SelectedItem, exception.Message) + (DebugHelper.Level != DebugLevel.None ? StringTable.Get(599725677) + exception.StackTrace : string.Empty));
        }
    }

    /// <summary>
    /// Повторная загрузка выбранного ряда.
    /// </summary>
    private async void OnRefreshClick(object sender, EventArgs e)
    {
        // With no selection there is nothing to reload.
        if (string.IsNullOrEmpty((string)comboBoxSeries.SelectedItem))
            return;

        // Disabling the button keeps a second click from starting an overlapping reload while the
        // load is awaited.
        buttonRefresh.Enabled = false;
        await LoadGridAsync();
        buttonRefresh.Enabled = true;
    }

    private async void OnSeriesSelectionChanged(object sender, EventArgs e)
    {
        if (isUpdating)
            return;

        SeriesCache cache;
        if (!AppPaths.SeriesCaches.TryGetValue(typeSelector.GetSelectedType(), out cache))
            return;

        try
        {
            // The lookup result is discarded; only an exception from it matters, since that
            // reaches the catch and is logged.
            _ = cache[(string)comboBoxSeries.SelectedItem];
            if (string.IsNullOrEmpty((string)comboBoxSeries.SelectedItem))
                return;

            // The hosting parent's caption gets the selected label appended.
            Parent.Text = LocalizeHelper.GetText(StringTable.Get(599750770), StringTable.Get(599750751)) + (string)comboBoxSeries.SelectedItem;
            await LoadGridAsync();
        }
        catch
        {
            MainFormProvider.BlinkError();
            Log.Write(LogType.Error, string.Format(StringTable.Get(599750705), cache.GetSourceType(), (string)comboBoxSeries.SelectedItem));
        }
    }

    /// <summary>
    /// Смена типа данных: перезагрузка списка и видимость колонок.
    /// </summary>
    private void OnTypeChanged(object sender, TypeEnum type)
    {
        // LoadComboItems clears this flag. Being async void, it runs synchronously up to its first
        // await, so by the next line the combo is already rebound.
        isUpdating = true;
        LoadComboItems();

        SeriesCache cache;
        if (AppPaths.SeriesCaches.TryGetValue(typeSelector.GetSelectedType(), out cache))
        {
            byte columnMask = cache.GetScale();
            // The previous type's bars are unbound before the columns are reconfigured.
            gridBars.DataSource = null;
            // Each column has its own scale bit; for example mask 62 (32+16+8+4+2) shows open,
            // high, low, close and volume but hides extra. The time column is always shown.
            columnOpen.Visible = (columnMask & 32) > 0;
            columnHigh.Visible = (columnMask & 8) > 0;
            columnLow.Visible = (columnMask & 16) > 0;
            columnClose.Visible = (columnMask & 2) > 0;
            columnVolume.Visible = (columnMask & 4) > 0;
            columnExtra.Visible = (columnMask & 64) > 0;
        }
    }

    #endregion
}
