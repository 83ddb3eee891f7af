using System.Drawing;
using System.Windows.Forms;
using Krypton.Toolkit;
// ReSharper disable LocalizableElement

partial class DateRangeListForm
{
    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
            components.Dispose();
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        var resources = new System.ComponentModel.ComponentResourceManager(typeof(DateRangeListForm));
        var tableTitleStyle = new DataGridViewCellStyle();
        var poNameStyle = new DataGridViewCellStyle();
        var workloadStyle = new DataGridViewCellStyle();
        var managerStyle = new DataGridViewCellStyle();
        var reviewerStyle = new DataGridViewCellStyle();
        var userNameStyle = new DataGridViewCellStyle();
        var statusStyle = new DataGridViewCellStyle();
        var finishTimeStyle = new DataGridViewCellStyle();
        taskGrid = new KryptonDataGridView();
        codeColumn = new DataGridViewTextBoxColumn();
        tableTitleColumn = new DataGridViewTextBoxColumn();
        poNameColumn = new DataGridViewTextBoxColumn();
        workloadColumn = new DataGridViewTextBoxColumn();
        managerColumn = new DataGridViewTextBoxColumn();
        reviewerColumn = new DataGridViewTextBoxColumn();
        userNameColumn = new DataGridViewTextBoxColumn();
        statusColumn = new DataGridViewTextBoxColumn();
        finishTimeColumn = new DataGridViewTextBoxColumn();
        refreshButton = new KryptonButton();
        openButton = new KryptonButton();
        deleteButton = new KryptonButton();
        startDatePicker = new KryptonDateTimePicker();
        endDatePicker = new KryptonDateTimePicker();
        startLabel = new KryptonLabel();
        endLabel = new KryptonLabel();
        topPanel = new KryptonPanel();
        spacerPanel = new KryptonPanel();
        filterPanel = new KryptonPanel();
        buttonPanel = new KryptonPanel();
        buttonLayout = new TableLayoutPanel();
        gridPanel = new KryptonPanel();
        ((System.ComponentModel.ISupportInitialize)taskGrid).BeginInit();
        ((System.ComponentModel.ISupportInitialize)topPanel).BeginInit();
        topPanel.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)spacerPanel).BeginInit();
        ((System.ComponentModel.ISupportInitialize)filterPanel).BeginInit();
        filterPanel.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)buttonPanel).BeginInit();
        buttonPanel.SuspendLayout();
        buttonLayout.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)gridPanel).BeginInit();
        gridPanel.SuspendLayout();
        SuspendLayout();
        // 
        // dataGridView3
        // 
        resources.ApplyResources(taskGrid, "dataGridView3");
        taskGrid.AllowUserToAddRows = false;
        taskGrid.AllowUserToDeleteRows = false;
        taskGrid.AllowUserToResizeRows = false;
        taskGrid.BorderStyle = BorderStyle.Fixed3D;
        taskGrid.Columns.AddRange(new DataGridViewColumn[] { codeColumn, tableTitleColumn, poNameColumn, workloadColumn, managerColumn, reviewerColumn, userNameColumn, statusColumn, finishTimeColumn });
        taskGrid.MultiSelect = false;
        taskGrid.Name = "dataGridView3";
        taskGrid.ReadOnly = true;
        taskGrid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
        taskGrid.StateNormal.Background.Color1 = Color.DimGray;
        taskGrid.CellDoubleClick += TaskGrid_CellDoubleClick;
        taskGrid.CellFormatting += TaskGrid_CellFormatting;
        taskGrid.SelectionChanged += TaskGrid_SelectionChanged;
        // 
        // dataGridViewTextBoxColumn9
        // 
        codeColumn.DataPropertyName = "Code";
        codeColumn.Frozen = true;
        resources.ApplyResources(codeColumn, "dataGridViewTextBoxColumn9");
        codeColumn.Name = "dataGridViewTextBoxColumn9";
        codeColumn.ReadOnly = true;
        // 
        // dataGridViewTextBoxColumn12
        // 
        tableTitleColumn.DataPropertyName = "DataProTableCode";
        tableTitleStyle.ForeColor = Color.Black;
        tableTitleColumn.DefaultCellStyle = tableTitleStyle;
        resources.ApplyResources(tableTitleColumn, "dataGridViewTextBoxColumn12");
        tableTitleColumn.Name = "dataGridViewTextBoxColumn12";
        tableTitleColumn.ReadOnly = true;
        // 
        // dataGridViewTextBoxColumn8
        // 
        poNameColumn.DataPropertyName = "POName";
        poNameStyle.ForeColor = Color.Black;
        poNameColumn.DefaultCellStyle = poNameStyle;
        resources.ApplyResources(poNameColumn, "dataGridViewTextBoxColumn8");
        poNameColumn.Name = "dataGridViewTextBoxColumn8";
        poNameColumn.ReadOnly = true;
        // 
        // Column3
        // 
        workloadColumn.DataPropertyName = "工作量";
        workloadStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
        workloadStyle.ForeColor = Color.Black;
        workloadStyle.Format = "0.00";
        workloadColumn.DefaultCellStyle = workloadStyle;
        resources.ApplyResources(workloadColumn, "Column3");
        workloadColumn.Name = "Column3";
        workloadColumn.ReadOnly = true;
        // 
        // dataGridViewTextBoxColumn11
        // 
        managerColumn.DataPropertyName = "企业经理名";
        managerStyle.ForeColor = Color.Black;
        managerColumn.DefaultCellStyle = managerStyle;
        resources.ApplyResources(managerColumn, "dataGridViewTextBoxColumn11");
        managerColumn.Name = "dataGridViewTextBoxColumn11";
        managerColumn.ReadOnly = true;
        // 
        // dataGridViewTextBoxColumn13
        // 
        reviewerColumn.DataPropertyName = "审核人";
        reviewerStyle.ForeColor = Color.Black;
        reviewerColumn.DefaultCellStyle = reviewerStyle;
        resources.ApplyResources(reviewerColumn, "dataGridViewTextBoxColumn13");
        reviewerColumn.Name = "dataGridViewTextBoxColumn13";
        reviewerColumn.ReadOnly = true;
        // 
        // dataGridViewTextBoxColumn16
        // 
        userNameColumn.DataPropertyName = "UserName";
        userNameStyle.ForeColor = Color.Black;
        userNameColumn.DefaultCellStyle = userNameStyle;
        resources.ApplyResources(userNameColumn, "dataGridViewTextBoxColumn16");
        userNameColumn.Name = "dataGridViewTextBoxColumn16";
        userNameColumn.ReadOnly = true;
        // 
        // Column4
        // 
        statusColumn.DataPropertyName = "1010";
        statusStyle.ForeColor = Color.Black;
        statusColumn.DefaultCellStyle = statusStyle;
        resources.ApplyResources(statusColumn, "Column4");
        statusColumn.Name = "Column4";
        statusColumn.ReadOnly = true;
        // 
        // Column5
        // 
        finishTimeColumn.DataPropertyName = "企业完成时间";
        finishTimeStyle.ForeColor = Color.Black;
        finishTimeColumn.DefaultCellStyle = finishTimeStyle;
        resources.ApplyResources(finishTimeColumn, "Column5");
        finishTimeColumn.Name = "Column5";
        finishTimeColumn.ReadOnly = true;
        // 
        // button1
        // 
        resources.ApplyResources(refreshButton, "button1");
        refreshButton.Name = "button1";
        refreshButton.Values.DropDownArrowColor = Color.Empty;
        refreshButton.Values.ExtraText = resources.GetString("button1.ExtraText");
        refreshButton.Values.Image = ImageResources.GetBitmap54();
        refreshButton.Values.ImageTransparentColor = (Color)resources.GetObject("button1.ImageTransparentColor");
        refreshButton.Values.Text = resources.GetString("button1.Text");
        refreshButton.Click += LoadGrid;
        // 
        // button2
        // 
        resources.ApplyResources(openButton, "button2");
        openButton.Name = "button2";
        openButton.Values.DropDownArrowColor = Color.Empty;
        openButton.Values.ExtraText = resources.GetString("button2.ExtraText");
        openButton.Values.Image = ImageResources.GetBitmap4();
        openButton.Values.ImageTransparentColor = (Color)resources.GetObject("button2.ImageTransparentColor");
        openButton.Values.Text = resources.GetString("button2.Text");
        openButton.Click += OpenButton_Click;
        // 
        // button3
        // 
        resources.ApplyResources(deleteButton, "button3");
        deleteButton.Name = "button3";
        deleteButton.Values.DropDownArrowColor = Color.Empty;
        deleteButton.Values.ExtraText = resources.GetString("button3.ExtraText");
        deleteButton.Values.Image = ImageResources.GetBitmap6();
        deleteButton.Values.ImageTransparentColor = (Color)resources.GetObject("button3.ImageTransparentColor");
        deleteButton.Values.Text = resources.GetString("button3.Text");
        deleteButton.Click += DeleteButton_Click;
        // 
        // dateTimePicker1
        // 
        resources.ApplyResources(startDatePicker, "dateTimePicker1");
        startDatePicker.Format = DateTimePickerFormat.Short;
        startDatePicker.Name = "dateTimePicker1";
        // 
        // dateTimePicker2
        // 
        resources.ApplyResources(endDatePicker, "dateTimePicker2");
        endDatePicker.Format = DateTimePickerFormat.Short;
        endDatePicker.Name = "dateTimePicker2";
        // 
        // kryptonLabel3
        // 
        resources.ApplyResources(startLabel, "kryptonLabel3");
        startLabel.Name = "kryptonLabel3";
        startLabel.Values.ExtraText = resources.GetString("kryptonLabel3.ExtraText");
        startLabel.Values.ImageTransparentColor = (Color)resources.GetObject("kryptonLabel3.ImageTransparentColor");
        startLabel.Values.Text = resources.GetString("kryptonLabel3.Text");
        // 
        // kryptonLabel5
        // 
        resources.ApplyResources(endLabel, "kryptonLabel5");
        endLabel.Name = "kryptonLabel5";
        endLabel.Values.ExtraText = resources.GetString("kryptonLabel5.ExtraText");
        endLabel.Values.ImageTransparentColor = (Color)resources.GetObject("kryptonLabel5.ImageTransparentColor");
        endLabel.Values.Text = resources.GetString("kryptonLabel5.Text");
        // 
        // kryptonPanel13
        // 
        resources.ApplyResources(topPanel, "kryptonPanel13");
        topPanel.Controls.Add(spacerPanel);
        topPanel.Controls.Add(filterPanel);
        topPanel.Name = "kryptonPanel13";
        topPanel.StateNormal.Color1 = Color.Gainsboro;
        // 
        // kryptonPanel1
        // 
        resources.ApplyResources(spacerPanel, "kryptonPanel1");
        spacerPanel.Name = "kryptonPanel1";
        spacerPanel.StateNormal.Color1 = Color.Gainsboro;
        // 
        // kryptonPanel11
        // 
        resources.ApplyResources(filterPanel, "kryptonPanel11");
        filterPanel.Controls.Add(startLabel);
        filterPanel.Controls.Add(endDatePicker);
        filterPanel.Controls.Add(startDatePicker);
        filterPanel.Controls.Add(endLabel);
        filterPanel.Controls.Add(refreshButton);
        filterPanel.Name = "kryptonPanel11";
        filterPanel.StateNormal.Color1 = Color.Gainsboro;
        // 
        // kryptonPanel10
        // 
        resources.ApplyResources(buttonPanel, "kryptonPanel10");
        buttonPanel.Controls.Add(buttonLayout);
        buttonPanel.Name = "kryptonPanel10";
        // 
        // tableLayoutPanel1
        // 
        resources.ApplyResources(buttonLayout, "tableLayoutPanel1");
        buttonLayout.BackColor = Color.Gainsboro;
        buttonLayout.Controls.Add(openButton, 1, 0);
        buttonLayout.Controls.Add(deleteButton, 2, 0);
        buttonLayout.Name = "tableLayoutPanel1";
        // 
        // kryptonPanel6
        // 
        resources.ApplyResources(gridPanel, "kryptonPanel6");
        gridPanel.Controls.Add(taskGrid);
        gridPanel.Name = "kryptonPanel6";
        gridPanel.StateNormal.Color1 = Color.Gainsboro;
        // 
        // DateRangeListForm
        // 
        resources.ApplyResources(this, "$this");
        AutoScaleMode = AutoScaleMode.None;
        Controls.Add(gridPanel);
        Controls.Add(buttonPanel);
        Controls.Add(topPanel);
        FormBorderStyle = FormBorderStyle.None;
        Name = "DateRangeListForm";
        Shown += DateRangeListForm_Shown;
        ((System.ComponentModel.ISupportInitialize)taskGrid).EndInit();
        ((System.ComponentModel.ISupportInitialize)topPanel).EndInit();
        topPanel.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)spacerPanel).EndInit();
        ((System.ComponentModel.ISupportInitialize)filterPanel).EndInit();
        filterPanel.ResumeLayout(false);
        filterPanel.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)buttonPanel).EndInit();
        buttonPanel.ResumeLayout(false);
        buttonLayout.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)gridPanel).EndInit();
        gridPanel.ResumeLayout(false);
        ResumeLayout(false);

    }
}
