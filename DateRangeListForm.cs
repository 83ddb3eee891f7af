/*
 * Shows a read-only list of tasks that the server returns for the range between two date pickers,
 * and lets the user open or delete a task. When the form is first shown, it loads a code-to-title
 * header table and then fills the grid. The refresh button, opening a task and a successful delete
 * all reload the grid through LoadGrid. CellFormatting relies on headerTable to turn table codes
 * into titles. SelectionChanged turns the delete button on or off from the status column of the
 * selected row.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Windows.Forms;
using WelreTro.Data;
using WelreTro.Framework.Shared;
using WelreTro.Utils;
// ReSharper disable LocalizableElement

public sealed partial class DateRangeListForm : Form
{
    /// <summary>
    /// Rows with "Code" and "Title" fields, parsed from server CSV in DateRangeListForm_Shown and
    /// read by CellFormatting for every table-title cell.
    /// </summary>
    private DataTable headerTable;
    private IContainer components;
    private Krypton.Toolkit.KryptonDataGridView taskGrid;
    private Krypton.Toolkit.KryptonButton refreshButton;
    private Krypton.Toolkit.KryptonButton openButton;
    private Krypton.Toolkit.KryptonButton deleteButton;
    private Krypton.Toolkit.KryptonDateTimePicker startDatePicker;
    private Krypton.Toolkit.KryptonDateTimePicker endDatePicker;
    private Krypton.Toolkit.KryptonLabel startLabel;
    private Krypton.Toolkit.KryptonLabel endLabel;
    private Krypton.Toolkit.KryptonPanel topPanel;
    private Krypton.Toolkit.KryptonPanel buttonPanel;
    private Krypton.Toolkit.KryptonPanel gridPanel;
    private Krypton.Toolkit.KryptonPanel filterPanel;
    private TableLayoutPanel buttonLayout;
    private Krypton.Toolkit.KryptonPanel spacerPanel;
    private DataGridViewTextBoxColumn codeColumn;
    private DataGridViewTextBoxColumn tableTitleColumn;
    private DataGridViewTextBoxColumn poNameColumn;
    private DataGridViewTextBoxColumn workloadColumn;
    private DataGridViewTextBoxColumn managerColumn;
    private DataGridViewTextBoxColumn reviewerColumn;
    private DataGridViewTextBoxColumn userNameColumn;
    private DataGridViewTextBoxColumn statusColumn;
    private DataGridViewTextBoxColumn finishTimeColumn;
    public DateRangeListForm()
    {
        InitializeComponent();
        // With generation off, the grid shows only the designer columns, each bound by its
        // DataPropertyName.
        taskGrid.AutoGenerateColumns = false;
        // Stays off until a selected row's status cell matches the literal checked in
        // TaskGrid_SelectionChanged.
        deleteButton.Enabled = false;
    }

    private async void OpenButton_Click(object sender, EventArgs e)
    {
        try
        {
            // An empty D opens the code dialog (ActivationForm); otherwise D is passed to ProjectForm.
            var result = await ServerLink.Refresh();
            if (string.IsNullOrEmpty(result.D))
                ActivationForm.ShowDialog(null);
            else
                ProjectForm.OpenDialog(result.D, null);
            // Reloads after the modal dialog closes so the list reflects whatever the dialog
            // changed.
            LoadGrid(null, null);
            ActiveControl = null;
        }
        catch (Exception ex)
        {
            MessageBox.Show(LocalizeHelper.GetText("获取数据错误。说明：", "Error obtaining data. Description:") + ex.Message, LocalizeHelper.GetText("错误", "Error"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }
    }

    private async void LoadGrid(object sender, EventArgs e)
    {
        try
        {
            // Turned off while the request is pending so repeated clicks cannot start overlapping
            // loads; both the success and catch paths turn it back on.
            refreshButton.Enabled = false;
            var table = await ServerLink.GetTableByDateRange(startDatePicker.Value, endDatePicker.Value);
            taskGrid.DataSource = table;
            refreshButton.Enabled = true;
            // An empty table leaves no selected row, so SelectionChanged never updates the delete
            // button; it is turned off here instead.
            if (table.Rows.Count < 1) deleteButton.Enabled = false;
        }
        catch (Exception ex)
        {
            refreshButton.Enabled = true;
            MessageBox.Show(LocalizeHelper.GetText("获取数据错误。说明：", "Error obtaining data. Description:") + ex.Message, LocalizeHelper.GetText("错误", "Error"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }
    }

    private void TaskGrid_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
    {
        // A row index of -1 is the column header, which has no task.
        if (e.RowIndex >= 0)
            ProjectForm.OpenDialog(taskGrid.Rows[e.RowIndex].Cells[0].Value.ToString(), null);
    }

    private void TaskGrid_SelectionChanged(object sender, EventArgs e)
    {
        // MultiSelect is off, so at most one row is selected. With no selection the button keeps
        // its previous state.
        if (taskGrid.SelectedRows.Count > 0)
            deleteButton.Enabled = taskGrid.SelectedRows[0].Cells["Column4"].Value.ToString() == "等待";
    }

    private async void DeleteButton_Click(object sender, EventArgs e)
    {
        try
        {
            // If no row is selected, this index throws and the outer catch ends the click
            // silently.
            var taskCode = taskGrid.SelectedRows[0].Cells[0].Value.ToString();

            if (MessageBox.Show(LocalizeHelper.GetText("确定要删除流程任务号为" + taskCode + "的记录吗？",
                                    "Delete the workflow task number " + taskCode + "?"), LocalizeHelper.GetText("提示", "Information"), MessageBoxButtons.OKCancel,
                                MessageBoxIcon.Asterisk) == DialogResult.OK)
            {
                try
                {
                    if (!string.IsNullOrEmpty(taskCode))
                    {
                        // The grid reloads only on RslCode.Success; any other code leaves the list
                        // unchanged.
                        if ((await ServerLink.SendText(taskGrid.SelectedRows[0].Cells[0].Value.ToString()))
                            .C == RslCode.Success)
                        {
                            MessageBox.Show(
                                LocalizeHelper.GetText("恭喜，任务记录删除成功。", "Congratulation, the task was deleted successfully."),
                                LocalizeHelper.GetText("提示", "Information"),
                                MessageBoxButtons.OKCancel,
                                MessageBoxIcon.Asterisk);
                            LoadGrid(null, null); //刷新界面
                        }
                    }
                }
                catch
                {
                    // Any failure while sending or reloading lands here and is reported as having
                    // no data to delete.
                    MessageBox.Show(
                        LocalizeHelper.GetText("表格已无数据，程序无法执行删除操作。", "No data. Failed to Delete."),
                        LocalizeHelper.GetText("错误", "Error"),
                        MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
        }
        catch
        {
            // ignored
        }
    }

    private async void DateRangeListForm_Shown(object sender, EventArgs e)
    {
        try
        {
            // The text in the call result's D field is parsed as CSV into headerTable. If this
            // fails, the catch shows an error, headerTable stays null and the grid is not loaded.
            headerTable = await DataReaderHelper.GetDataTableFromCsvAsync(new StringReader((await ServerLink.CallFiltered(LocalizeHelper.GetText("未添加任务表头标题。", "No head title for taskform."), string.Empty)).D), false);
            // Set before the first load so the opening query covers the past year up to the end
            // picker's value.
            startDatePicker.Value = DateTime.Now.AddYears(-1);
            LoadGrid(null, null);
        }
        catch 
        {
            MessageBox.Show(LocalizeHelper.GetText("任务表头已经被删除。", "Header has been deleted."),
               LocalizeHelper.GetText("错误", "Error"),
               MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }
    }

    private void TaskGrid_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
    {
        // The row is taken from the bound DataTable at the grid's row index, so grid row order
        // must match table order.
        var row = ((DataTable)taskGrid.DataSource).Rows[e.RowIndex];
        var column = taskGrid.Columns[e.ColumnIndex];

        if (column == tableTitleColumn)
        {
            // For example, a cell value "A1" with a header row whose Code is "A1" and Title is "X"
            // displays "X". A code with no match keeps its raw value.
            var header = headerTable.AsEnumerable().ToList().FirstOrDefault(
                item => item.Field<string>("Code") == e.Value.ToString());
            if (header != null)
                e.Value = header["Title"];
        }
        else if (column == finishTimeColumn)
        {
            // Both language variants give the same pattern, so dates always show as year-month-day
            // and 24-hour time.
            e.Value = ((DateTime) row["企业完成时间"]).ToString(LocalizeHelper.GetText("yyyy-MM-dd HH:mm:ss", "yyyy-MM-dd HH:mm:ss"));
        }
    }
}
