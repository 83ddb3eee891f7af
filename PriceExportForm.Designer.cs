partial class PriceExportForm
{
    private System.ComponentModel.IContainer components;
    private Krypton.Toolkit.KryptonPanel panelTop;
    private Krypton.Toolkit.KryptonLabel labelTitle;
    private Krypton.Toolkit.KryptonLabel labelDescription;
    private Krypton.Toolkit.KryptonTextBox textBoxDescription;
    private Krypton.Toolkit.KryptonTextBox textBoxTitle;
    private Krypton.Toolkit.KryptonLabel labelCreated;
    private Krypton.Toolkit.KryptonLabel labelUpdated;
    private Krypton.Toolkit.KryptonLabel labelSeries;
    private Krypton.Toolkit.KryptonLabel labelPriority;
    private Krypton.Toolkit.KryptonLabel labelCount;
    private Krypton.Toolkit.KryptonLabel labelStoredCount;
    private Krypton.Toolkit.KryptonLabel labelRevision;
    private Krypton.Toolkit.KryptonLabel labelPeriod;
    private Krypton.Toolkit.KryptonTextBox textBoxPriority;
    private Krypton.Toolkit.KryptonTextBox textBoxCount;
    private Krypton.Toolkit.KryptonTextBox textBoxRevision;
    private Krypton.Toolkit.KryptonTextBox textBoxStoredCount;
    private Krypton.Toolkit.KryptonButton buttonRefresh;
    private Krypton.Toolkit.KryptonButton buttonDelete;
    private Krypton.Toolkit.KryptonPanel panelGrid;
    private Krypton.Toolkit.KryptonDataGridView gridBars;
    private Krypton.Toolkit.KryptonLabel labelKind;
    private Krypton.Toolkit.KryptonLabel labelState;
    private Krypton.Toolkit.KryptonTextBox textBoxKind;
    private Krypton.Toolkit.KryptonTextBox textBoxState;
    private Krypton.Toolkit.KryptonComboBox comboBoxSeries;
    private Krypton.Toolkit.KryptonButton buttonExport;
    private Krypton.Toolkit.KryptonTextBox textBoxCreated;
    private Krypton.Toolkit.KryptonTextBox textBoxUpdated;
    private System.Windows.Forms.DataGridViewTextBoxColumn columnTime;
    private System.Windows.Forms.DataGridViewTextBoxColumn columnOpen;
    private System.Windows.Forms.DataGridViewTextBoxColumn columnHigh;
    private System.Windows.Forms.DataGridViewTextBoxColumn columnLow;
    private System.Windows.Forms.DataGridViewTextBoxColumn columnClose;
    private System.Windows.Forms.DataGridViewTextBoxColumn columnVolume;
    private System.Windows.Forms.DataGridViewTextBoxColumn columnExtra;
    private System.Windows.Forms.DataGridViewTextBoxColumn columnFill;
    private TypeSelectorControl typeSelector;

    /// <summary> 
    /// Освободить все используемые ресурсы.
    /// </summary>
    /// <param name="disposing">истинно, если управляемый ресурс должен быть удален; иначе ложно.</param>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (this.components != null))
        {
            this.components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region Windows Form Designer

    /// <summary>
    /// Требуемый метод для поддержки конструктора - не изменяйте 
    /// содержимое этого метода с помощью редактора кода.
    /// </summary>
    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PriceExportForm));
        System.Windows.Forms.DataGridViewCellStyle alternatingRowStyle = new System.Windows.Forms.DataGridViewCellStyle();
        System.Windows.Forms.DataGridViewCellStyle rowStyle = new System.Windows.Forms.DataGridViewCellStyle();
        System.Windows.Forms.DataGridViewCellStyle openStyle = new System.Windows.Forms.DataGridViewCellStyle();
        System.Windows.Forms.DataGridViewCellStyle highStyle = new System.Windows.Forms.DataGridViewCellStyle();
        System.Windows.Forms.DataGridViewCellStyle lowStyle = new System.Windows.Forms.DataGridViewCellStyle();
        System.Windows.Forms.DataGridViewCellStyle closeStyle = new System.Windows.Forms.DataGridViewCellStyle();
        System.Windows.Forms.DataGridViewCellStyle volumeStyle = new System.Windows.Forms.DataGridViewCellStyle();
        System.Windows.Forms.DataGridViewCellStyle extraStyle = new System.Windows.Forms.DataGridViewCellStyle();
        panelTop = new Krypton.Toolkit.KryptonPanel();
        textBoxCreated = new Krypton.Toolkit.KryptonTextBox();
        textBoxUpdated = new Krypton.Toolkit.KryptonTextBox();
        buttonExport = new Krypton.Toolkit.KryptonButton();
        comboBoxSeries = new Krypton.Toolkit.KryptonComboBox();
        labelKind = new Krypton.Toolkit.KryptonLabel();
        labelState = new Krypton.Toolkit.KryptonLabel();
        textBoxKind = new Krypton.Toolkit.KryptonTextBox();
        textBoxState = new Krypton.Toolkit.KryptonTextBox();
        labelPriority = new Krypton.Toolkit.KryptonLabel();
        labelCount = new Krypton.Toolkit.KryptonLabel();
        labelStoredCount = new Krypton.Toolkit.KryptonLabel();
        labelRevision = new Krypton.Toolkit.KryptonLabel();
        labelPeriod = new Krypton.Toolkit.KryptonLabel();
        textBoxPriority = new Krypton.Toolkit.KryptonTextBox();
        textBoxCount = new Krypton.Toolkit.KryptonTextBox();
        textBoxRevision = new Krypton.Toolkit.KryptonTextBox();
        textBoxStoredCount = new Krypton.Toolkit.KryptonTextBox();
        buttonRefresh = new Krypton.Toolkit.KryptonButton();
        buttonDelete = new Krypton.Toolkit.KryptonButton();
        labelSeries = new Krypton.Toolkit.KryptonLabel();
        labelTitle = new Krypton.Toolkit.KryptonLabel();
        labelDescription = new Krypton.Toolkit.KryptonLabel();
        textBoxDescription = new Krypton.Toolkit.KryptonTextBox();
        textBoxTitle = new Krypton.Toolkit.KryptonTextBox();
        labelCreated = new Krypton.Toolkit.KryptonLabel();
        labelUpdated = new Krypton.Toolkit.KryptonLabel();
        panelGrid = new Krypton.Toolkit.KryptonPanel();
        gridBars = new Krypton.Toolkit.KryptonDataGridView();
        columnTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
        columnOpen = new System.Windows.Forms.DataGridViewTextBoxColumn();
        columnHigh = new System.Windows.Forms.DataGridViewTextBoxColumn();
        columnLow = new System.Windows.Forms.DataGridViewTextBoxColumn();
        columnClose = new System.Windows.Forms.DataGridViewTextBoxColumn();
        columnVolume = new System.Windows.Forms.DataGridViewTextBoxColumn();
        columnExtra = new System.Windows.Forms.DataGridViewTextBoxColumn();
        columnFill = new System.Windows.Forms.DataGridViewTextBoxColumn();
        typeSelector = new TypeSelectorControl();
        ((System.ComponentModel.ISupportInitialize)panelTop).BeginInit();
        panelTop.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)comboBoxSeries).BeginInit();
        ((System.ComponentModel.ISupportInitialize)panelGrid).BeginInit();
        panelGrid.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)gridBars).BeginInit();
        this.SuspendLayout();
        // 
        // panelTop
        // 
        resources.ApplyResources(panelTop, StringTable.Get(599751895));
        panelTop.BackColor = System.Drawing.Color.Gainsboro;
        panelTop.Controls.Add(typeSelector);
        panelTop.Controls.Add(textBoxCreated);
        panelTop.Controls.Add(textBoxUpdated);
        panelTop.Controls.Add(buttonExport);
        panelTop.Controls.Add(comboBoxSeries);
        panelTop.Controls.Add(labelKind);
        panelTop.Controls.Add(labelState);
        panelTop.Controls.Add(textBoxKind);
        panelTop.Controls.Add(textBoxState);
        panelTop.Controls.Add(labelPriority);
        panelTop.Controls.Add(labelCount);
        panelTop.Controls.Add(labelStoredCount);
        panelTop.Controls.Add(labelRevision);
        panelTop.Controls.Add(labelPeriod);
        panelTop.Controls.Add(textBoxPriority);
        panelTop.Controls.Add(textBoxCount);
        panelTop.Controls.Add(textBoxRevision);
        panelTop.Controls.Add(textBoxStoredCount);
        panelTop.Controls.Add(buttonRefresh);
        panelTop.Controls.Add(buttonDelete);
        panelTop.Controls.Add(labelSeries);
        panelTop.Controls.Add(labelTitle);
        panelTop.Controls.Add(labelDescription);
        panelTop.Controls.Add(textBoxDescription);
        panelTop.Controls.Add(textBoxTitle);
        panelTop.Controls.Add(labelCreated);
        panelTop.Controls.Add(labelUpdated);
        panelTop.Name = StringTable.Get(599751895);
        panelTop.StateNormal.Color1 = System.Drawing.Color.Gainsboro;
        // 
        // textBoxCreated
        // 
        resources.ApplyResources(textBoxCreated, StringTable.Get(599746482));
        textBoxCreated.Name = StringTable.Get(599746482);
        textBoxCreated.ReadOnly = true;
        textBoxCreated.StateDisabled.Content.Color1 = System.Drawing.Color.Black;
        textBoxCreated.TabStop = false;
        // 
        // textBoxUpdated
        // 
        resources.ApplyResources(textBoxUpdated, StringTable.Get(599746465));
        textBoxUpdated.Name = StringTable.Get(599746465);
        textBoxUpdated.ReadOnly = true;
        textBoxUpdated.StateDisabled.Content.Color1 = System.Drawing.Color.Black;
        textBoxUpdated.TabStop = false;
        // 
        // buttonExport
        // 
        buttonExport.BackColor = System.Drawing.Color.White;
        resources.ApplyResources(buttonExport, StringTable.Get(599750083));
        buttonExport.ForeColor = System.Drawing.Color.Black;
        buttonExport.Name = StringTable.Get(599750083);
        buttonExport.TabStop = false;
        buttonExport.Values.DropDownArrowColor = System.Drawing.Color.Empty;
        buttonExport.Values.Image = ImageResources.GetBitmap18();
        buttonExport.Values.Text = resources.GetString(StringTable.Get(599750067));
        buttonExport.Click += new System.EventHandler(OnExportClick);
        // 
        // comboBoxSeries
        // 
        comboBoxSeries.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
        comboBoxSeries.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
        comboBoxSeries.DropDownWidth = 275;
        comboBoxSeries.IntegralHeight = false;
        resources.ApplyResources(comboBoxSeries, StringTable.Get(599750124));
        comboBoxSeries.Name = StringTable.Get(599750124);
        comboBoxSeries.StateCommon.ComboBox.Content.TextH = Krypton.Toolkit.PaletteRelativeAlign.Near;
        comboBoxSeries.SelectedIndexChanged += new System.EventHandler(OnSeriesSelectionChanged);
        comboBoxSeries.TextChanged += new System.EventHandler(OnSeriesTextChanged);
        // 
        // labelKind
        // 
        resources.ApplyResources(labelKind, StringTable.Get(599746454));
        labelKind.Name = StringTable.Get(599746454);
        labelKind.Values.Text = resources.GetString(StringTable.Get(599746436));
        // 
        // labelState
        // 
        resources.ApplyResources(labelState, StringTable.Get(599746150));
        labelState.Name = StringTable.Get(599746150);
        labelState.Values.Text = resources.GetString(StringTable.Get(599746134));
        // 
        // textBoxKind
        // 
        resources.ApplyResources(textBoxKind, StringTable.Get(599746098));
        textBoxKind.Name = StringTable.Get(599746098);
        textBoxKind.ReadOnly = true;
        textBoxKind.StateDisabled.Content.Color1 = System.Drawing.Color.Black;
        textBoxKind.TabStop = false;
        // 
        // textBoxState
        // 
        resources.ApplyResources(textBoxState, StringTable.Get(599746080));
        textBoxState.Name = StringTable.Get(599746080);
        textBoxState.ReadOnly = true;
        textBoxState.StateDisabled.Content.Color1 = System.Drawing.Color.Black;
        textBoxState.TabStop = false;
        // 
        // labelPriority
        // 
        resources.ApplyResources(labelPriority, StringTable.Get(599746075));
        labelPriority.Name = StringTable.Get(599746075);
        labelPriority.Values.Text = resources.GetString(StringTable.Get(599746052));
        // 
        // labelCount
        // 
        resources.ApplyResources(labelCount, StringTable.Get(599746273));
        labelCount.Name = StringTable.Get(599746273);
        labelCount.Values.Text = resources.GetString(StringTable.Get(599746261));
        // 
        // labelStoredCount
        // 
        resources.ApplyResources(labelStoredCount, StringTable.Get(599746229));
        labelStoredCount.Name = StringTable.Get(599746229);
        labelStoredCount.Values.Text = resources.GetString(StringTable.Get(599746215));
        // 
        // labelRevision
        // 
        resources.ApplyResources(labelRevision, StringTable.Get(599746205));
        labelRevision.Name = StringTable.Get(599746205);
        labelRevision.Values.Text = resources.GetString(StringTable.Get(599746184));
        // 
        // labelPeriod
        // 
        resources.ApplyResources(labelPeriod, StringTable.Get(599745895));
        labelPeriod.Name = StringTable.Get(599745895);
        labelPeriod.Values.Text = resources.GetString(StringTable.Get(599745879));
        // 
        // textBoxPriority
        // 
        resources.ApplyResources(textBoxPriority, StringTable.Get(599745843));
        textBoxPriority.Name = StringTable.Get(599745843);
        textBoxPriority.ReadOnly = true;
        textBoxPriority.StateDisabled.Content.Color1 = System.Drawing.Color.Black;
        textBoxPriority.TabStop = false;
        // 
        // textBoxCount
        // 
        resources.ApplyResources(textBoxCount, StringTable.Get(599745831));
        textBoxCount.Name = StringTable.Get(599745831);
        textBoxCount.ReadOnly = true;
        textBoxCount.StateDisabled.Content.Color1 = System.Drawing.Color.Black;
        textBoxCount.TabStop = false;
        // 
        // textBoxRevision
        // 
        resources.ApplyResources(textBoxRevision, StringTable.Get(599745809));
        textBoxRevision.Name = StringTable.Get(599745809);
        textBoxRevision.ReadOnly = true;
        textBoxRevision.StateDisabled.Content.Color1 = System.Drawing.Color.Black;
        textBoxRevision.TabStop = false;
        // 
        // textBoxStoredCount
        // 
        resources.ApplyResources(textBoxStoredCount, StringTable.Get(599745820));
        textBoxStoredCount.Name = StringTable.Get(599745820);
        textBoxStoredCount.ReadOnly = true;
        textBoxStoredCount.StateDisabled.Content.Color1 = System.Drawing.Color.Black;
        textBoxStoredCount.TabStop = false;
        // 
        // buttonRefresh
        // 
        resources.ApplyResources(buttonRefresh, StringTable.Get(599749729));
        buttonRefresh.Name = StringTable.Get(599749729);
        buttonRefresh.Values.DropDownArrowColor = System.Drawing.Color.Empty;
        buttonRefresh.Values.Image = ImageResources.GetBitmap49();
        buttonRefresh.Values.Text = resources.GetString(StringTable.Get(599749713));
        buttonRefresh.Click += new System.EventHandler(OnRefreshClick);
        // 
        // buttonDelete
        // 
        resources.ApplyResources(buttonDelete, StringTable.Get(599745804));
        buttonDelete.Name = StringTable.Get(599745804);
        buttonDelete.Values.DropDownArrowColor = System.Drawing.Color.Empty;
        buttonDelete.Values.Image = ImageResources.GetBitmap55();
        buttonDelete.Values.Text = resources.GetString(StringTable.Get(599746045));
        buttonDelete.Click += new System.EventHandler(OnDeleteClick);
        // 
        // labelSeries
        // 
        resources.ApplyResources(labelSeries, StringTable.Get(599746010));
        labelSeries.Name = StringTable.Get(599746010);
        labelSeries.Values.Text = resources.GetString(StringTable.Get(599745992));
        // 
        // labelTitle
        // 
        resources.ApplyResources(labelTitle, StringTable.Get(599732849));
        labelTitle.Name = StringTable.Get(599732849);
        labelTitle.Values.Text = resources.GetString(StringTable.Get(599732835));
        // 
        // labelDescription
        // 
        resources.ApplyResources(labelDescription, StringTable.Get(599745962));
        labelDescription.Name = StringTable.Get(599745962);
        labelDescription.Values.Text = resources.GetString(StringTable.Get(599745946));
        // 
        // textBoxDescription
        // 
        resources.ApplyResources(textBoxDescription, StringTable.Get(599745654));
        textBoxDescription.Name = StringTable.Get(599745654);
        textBoxDescription.ReadOnly = true;
        textBoxDescription.StateDisabled.Content.Color1 = System.Drawing.Color.Black;
        textBoxDescription.TabStop = false;
        // 
        // textBoxTitle
        // 
        resources.ApplyResources(textBoxTitle, StringTable.Get(599732451));
        textBoxTitle.Name = StringTable.Get(599732451);
        textBoxTitle.ReadOnly = true;
        textBoxTitle.StateDisabled.Content.Color1 = System.Drawing.Color.Black;
        textBoxTitle.TabStop = false;
        // 
        // labelCreated
        // 
        resources.ApplyResources(labelCreated, StringTable.Get(599745636));
        labelCreated.Name = StringTable.Get(599745636);
        labelCreated.Values.Text = resources.GetString(StringTable.Get(599745627));
        // 
        // labelUpdated
        // 
        resources.ApplyResources(labelUpdated, StringTable.Get(599745590));
        labelUpdated.Name = StringTable.Get(599745590);
        labelUpdated.Values.Text = resources.GetString(StringTable.Get(599745579));
        // 
        // panelGrid
        // 
        panelGrid.BackColor = System.Drawing.Color.Gainsboro;
        panelGrid.Controls.Add(gridBars);
        resources.ApplyResources(panelGrid, StringTable.Get(599732617));
        panelGrid.Name = StringTable.Get(599732617);
        panelGrid.StateNormal.Color1 = System.Drawing.Color.Gainsboro;
        // 
        // gridBars
        // 
        gridBars.AllowUserToAddRows = false;
        gridBars.AllowUserToDeleteRows = false;
        gridBars.AllowUserToOrderColumns = true;
        gridBars.AllowUserToResizeRows = false;
        alternatingRowStyle.BackColor = System.Drawing.Color.Black;
        alternatingRowStyle.ForeColor = System.Drawing.Color.White;
        alternatingRowStyle.SelectionBackColor = System.Drawing.Color.DarkSlateGray;
        alternatingRowStyle.SelectionForeColor = System.Drawing.Color.White;
        gridBars.AlternatingRowsDefaultCellStyle = alternatingRowStyle;
        gridBars.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
        gridBars.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        gridBars.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { columnTime, columnOpen, columnHigh, columnLow, columnClose, columnVolume, columnExtra, columnFill });
        resources.ApplyResources(gridBars, StringTable.Get(599749804));
        gridBars.MultiSelect = false;
        gridBars.Name = StringTable.Get(599749804);
        gridBars.ReadOnly = true;
        gridBars.RowHeadersVisible = false;
        rowStyle.Font = new System.Drawing.Font(StringTable.Get(599749795), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
        rowStyle.ForeColor = System.Drawing.Color.White;
        rowStyle.SelectionBackColor = System.Drawing.Color.DarkSlateGray;
        rowStyle.SelectionForeColor = System.Drawing.Color.White;
        gridBars.RowsDefaultCellStyle = rowStyle;
        gridBars.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
        gridBars.StateNormal.Background.Color1 = System.Drawing.Color.DimGray;
        gridBars.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(OnGridCellFormatting);
        // 
        // columnTime
        // 
        columnTime.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
        columnTime.DataPropertyName = StringTable.Get(599745540);
        columnTime.Frozen = true;
        resources.ApplyResources(columnTime, StringTable.Get(599745781));
        columnTime.Name = StringTable.Get(599745781);
        columnTime.ReadOnly = true;
        // 
        // columnOpen
        // 
        columnOpen.DataPropertyName = StringTable.Get(599745768);
        openStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
        openStyle.Format = StringTable.Get(599750309);
        columnOpen.DefaultCellStyle = openStyle;
        resources.ApplyResources(columnOpen, StringTable.Get(599745749));
        columnOpen.Name = StringTable.Get(599745749);
        columnOpen.ReadOnly = true;
        // 
        // columnHigh
        // 
        columnHigh.DataPropertyName = StringTable.Get(599745735);
        highStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
        highStyle.Format = StringTable.Get(599750309);
        columnHigh.DefaultCellStyle = highStyle;
        resources.ApplyResources(columnHigh, StringTable.Get(599745740));
        columnHigh.Name = StringTable.Get(599745740);
        columnHigh.ReadOnly = true;
        // 
        // columnLow
        // 
        columnLow.DataPropertyName = StringTable.Get(599745726);
        lowStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
        lowStyle.Format = StringTable.Get(599750309);
        columnLow.DefaultCellStyle = lowStyle;
        resources.ApplyResources(columnLow, StringTable.Get(599745700));
        columnLow.Name = StringTable.Get(599745700);
        columnLow.ReadOnly = true;
        // 
        // columnClose
        // 
        columnClose.DataPropertyName = StringTable.Get(599733394);
        closeStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
        closeStyle.Format = StringTable.Get(599750309);
        columnClose.DefaultCellStyle = closeStyle;
        resources.ApplyResources(columnClose, StringTable.Get(599745687));
        columnClose.Name = StringTable.Get(599745687);
        columnClose.ReadOnly = true;
        // 
        // columnVolume
        // 
        columnVolume.DataPropertyName = StringTable.Get(599746503);
        volumeStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
        volumeStyle.Format = StringTable.Get(599739313);
        columnVolume.DefaultCellStyle = volumeStyle;
        resources.ApplyResources(columnVolume, StringTable.Get(599749246));
        columnVolume.Name = StringTable.Get(599749246);
        columnVolume.ReadOnly = true;
        // 
        // columnExtra
        // 
        columnExtra.DataPropertyName = StringTable.Get(599745664);
        extraStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
        columnExtra.DefaultCellStyle = extraStyle;
        resources.ApplyResources(columnExtra, StringTable.Get(599748716));
        columnExtra.Name = StringTable.Get(599748716);
        columnExtra.ReadOnly = true;
        // 
        // columnFill
        // 
        columnFill.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
        resources.ApplyResources(columnFill, StringTable.Get(599745397));
        columnFill.Name = StringTable.Get(599745397);
        columnFill.ReadOnly = true;
        // 
        // typeSelector
        // 
        typeSelector.SetFirstOptionEnabled(true);
        typeSelector.SetSecondOptionEnabled(true);
        typeSelector.SetThirdOptionEnabled(true);
        resources.ApplyResources(typeSelector, StringTable.Get(599745382));
        typeSelector.Name = StringTable.Get(599745382);
        // 
        // PriceExportForm
        // 
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
        resources.ApplyResources(this, StringTable.Get(599732369));
        Controls.Add(panelGrid);
        Controls.Add(panelTop);
        FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
        Name = StringTable.Get(599745375);
        Load += new System.EventHandler(OnFormLoad);
        Shown += new System.EventHandler(OnFormShown);
        ((System.ComponentModel.ISupportInitialize)panelTop).EndInit();
        panelTop.ResumeLayout(false);
        panelTop.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)comboBoxSeries).EndInit();
        ((System.ComponentModel.ISupportInitialize)panelGrid).EndInit();
        panelGrid.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)gridBars).EndInit();
        ResumeLayout(false);
    }

    #endregion
}
