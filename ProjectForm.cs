/*
 * Shows a borderless dialog with read-only details for one project, looked up by id through
 * ServerLink. OpenDialog builds the form, and its Shown event runs LoadProjectAsync. That method
 * fills the text boxes and the workspace combo box from the first row of a queried table, and
 * enables the three action buttons only when the row's State is "Exists". The delete,
 * open-document and open-location handlers all act on the shared projectId field, and a successful
 * open-location request reloads the details afterward. Server errors are caught and reported
 * through message boxes.
 */
using Krypton.Toolkit;
using WelreTro.Data;
using WelreTro.Framework.Shared;
using WelreTro.Utils;
using System;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;

public sealed class ProjectForm : BaseForm
{
    #region Construction

    /// <summary>
    /// Private, so outside code can only create the form through OpenDialog. The id is stored
    /// before the form is shown, so Form_Shown can load it.
    /// </summary>
    private ProjectForm(string id) : base()
    {
        InitializeComponent();
        projectId = id;
        SetBorderless(true);
    }

    #endregion Construction

    #region Fields

    /// <summary>
    /// Static, so every instance shares one id and each new form's constructor replaces it. Every
    /// handler reads this field, not a per-form value.
    /// </summary>
    private static string projectId = string.Empty;

    /// <summary>
    /// formDragger is created with this container, and Dispose disposes the container when
    /// disposing is true.
    /// </summary>
    private IContainer components;
    private KryptonPanel headerPanel;
    private Label titleLabel;
    private KryptonLabel descriptionLabel;
    private KryptonTextBox descriptionTextBox;
    private KryptonLabel sampleCountLabel;
    private KryptonTextBox sampleCountTextBox;
    private KryptonLabel fieldCountLabel;
    private KryptonTextBox fieldCountTextBox;
    private KryptonLabel detailLabel2;
    private KryptonLabel detailLabel1;
    private KryptonLabel stateLabel;
    private KryptonTextBox stateTextBox;
    private KryptonLabel nameLabel;
    private KryptonTextBox nameTextBox;
    private KryptonButton deleteButton;
    private FormDragger formDragger;
    private KryptonPanel bodyPanel;
    private ControlBoxButton closeButton;
    private KryptonPictureBox logoPictureBox;
    private Button openLocationButton;
    private Button openDocumentButton;
    private KryptonLabel hintLabel1;
    private KryptonLabel hintLabel2;
    private KryptonComboBox workspaceComboBox;
    private KryptonTextBox dateTextBox1;
    private KryptonLabel detailLabel4;
    private KryptonTextBox createdOnTextBox;
    private KryptonLabel detailLabel5;
    private KryptonLabel detailLabel6;
    private KryptonTextBox dateTextBox2;
    private KryptonLabel detailLabel3;
    private KryptonTextBox maintainedOnTextBox;
    private KryptonTextBox selectedSampleCountTextBox;

    #endregion Fields

    #region Show Window

    /// <summary>
    /// A null owner falls back to MainFormProvider.GetMainForm().
    /// </summary>
    public static void OpenDialog(string id, Form owner)
    {
        new ProjectForm(id).ShowWithOwner(owner ?? MainFormProvider.GetMainForm());
    }

    #endregion Show Window

    #region Methods

    /// <summary>
    /// Acts only after OK in the confirmation box. An empty projectId does nothing. The form closes
    /// only when ServerLink.SendText returns RslCode.Success, so any other code leaves it open with
    /// no message.
    /// </summary>
    private async void DeleteButton_Click(object sender, EventArgs e)
    {
        if (MessageBox.Show(
            LocalizeHelper.GetText("Project Name: " + projectId + Environment.NewLine + Environment.NewLine + "Please enter the project name to confirm deletion:", "Project Name: " + projectId + Environment.NewLine + Environment.NewLine + "Please enter the project name to confirm deletion:"), 
            LocalizeHelper.GetText("Delete Project?", "Delete Project?"), MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk) == DialogResult.OK)
        {
            try
            {
                if (!string.IsNullOrEmpty(projectId))
                {
                    ActRsl result = await ServerLink.SendText(projectId);
                    if (result.C == RslCode.Success)
                    {
                        Close();
                    }
                }
            }
            catch
            {
                // Only exceptions from the server call reach this; a non-success result code does
                // not.
                MessageBox.Show(LocalizeHelper.GetText("An error occurred while trying to delete the project, please restart and try again.", "An error occurred while trying to delete the project, please restart and try again."), LocalizeHelper.GetText("Error", "Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }

    private void OpenDocumentButton_Click(object sender, EventArgs e)
    {
        // The returned task is not awaited, so this handler returns at once.
        DocumentViewForm.ShowDocumentAsync(projectId, this);
    }

    private async void OpenLocationButton_Click(object sender, EventArgs e)
    {
        ActRsl result;
        try
        {
            // If the request throws, its message is shown and the handler returns without
            // reloading.
            result = await ServerLink.SendPayload(projectId);
        }
        catch (Exception ex)
        {
            MessageBox.Show(ex.Message, LocalizeHelper.GetText("Error", "Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            return;
        }
        if (result.C == RslCode.Success)
        {
            // Strips leading and trailing brackets and double quotes from the reply, so
            // ["D:\Data\P1"] becomes D:\Data\P1; those characters inside the path are kept.
            string path = result.D.Trim(new char[] { '[', ']', '"' });
            try
            {
                if (!Directory.Exists(path))
                {
                    // Throwing here sends a missing directory into the same catch as a
                    // Process.Start failure, so both cases offer the clipboard fallback.
                    throw new DirectoryNotFoundException(path);
                }
                Process.Start(path);
            }
            catch (Exception ex)
            {
                if (MessageBox.Show(ex.Message + Environment.NewLine + LocalizeHelper.GetText("Clipboard Instead?", "Clipboard Instead?"), string.Empty, MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation) == DialogResult.OK)
                {
                    MessageBox.Show(LocalizeHelper.GetText("A copy of the path has been copied to your clipboard instead.", "A copy of the path has been copied to your clipboard instead."));
                    Clipboard.SetText(path);
                }
            }
            // Runs after any success reply, whether or not the folder opened, so the state and
            // buttons are refreshed from the server.
            await LoadProjectAsync();
        }
        else
        {
            // On a non-success code, the reply text itself is the message shown.
            MessageBox.Show(result.D);
        }
    }

    private async Task LoadProjectAsync()
    {
        try
        {
            // The buttons start disabled and are re-enabled only in the "Exists" case below. An
            // empty result, another state or an exception leaves them off.
            deleteButton.Enabled = false;
            openDocumentButton.Enabled = false;
            openLocationButton.Enabled = false;

            DataTable table = await ServerLink.QueryTable(projectId);
            if (table == null || table.Rows.Count == 0)
            {
                // With no rows, the method returns silently and the fields keep their earlier
                // values.
                return;
            }

            DataRow row = table.Rows[0];
            // The workspace list arrives as CSV text in workspaces.D. It is parsed and bound to
            // the combo box before the selection is set, because SelectedValue can only match
            // items once a data source exists.
            var workspaces = await ServerLink.CallFiltered(LocalizeHelper.GetText("Extract of Workspace", "Extract of Workspace"), string.Empty);
            StringReader reader = new StringReader(workspaces.D);
            workspaceComboBox.DataSource = await DataReaderHelper.GetDataTableFromCsvAsync(reader, mapIntToLong: false, hasTypeRecord: false);
            // This uses the same column key as the combo box's ValueMember in InitializeComponent,
            // so it selects the workspace whose value equals the project's.
            workspaceComboBox.SelectedValue = row[StringTable.Get(599739265)].ToString();
            nameTextBox.Text = row["Name"].ToString();
            dateTextBox1.Text = SystemHelper.FormatDateLong(row[StringTable.Get(599777101)]);
            dateTextBox2.Text = SystemHelper.FormatDateShort(row[StringTable.Get(599777057)]);
            createdOnTextBox.Text = SystemHelper.FormatDateShort(row["CreatedOn"]);
            maintainedOnTextBox.Text = SystemHelper.FormatDateLong(row["MaintainedOn"]);

            switch (row["State"].ToString())
            {
                case "Exists":
                    deleteButton.Enabled = true;
                    openDocumentButton.Enabled = true;
                    openLocationButton.Enabled = true;
                    stateTextBox.Text = LocalizeHelper.GetText("Project exists.", "Project exists.");
                    break;
                case "Unavailable":
                    stateTextBox.Text = LocalizeHelper.GetText("Project is unavailable.", "Project is unavailable.");
                    break;
                case "Missing":
                    stateTextBox.Text = LocalizeHelper.GetText("Project is missing.", "Project is missing.");
                    break;
                default:
                    stateTextBox.Text = string.Empty;
                    break;
            }

            // N0 adds group separators and no decimals, so 12345 shows as "12,345" under an en-US
            // culture. A non-numeric value makes Convert.ToInt32 throw, which lands in the catch.
            fieldCountTextBox.Text = System.Convert.ToInt32(row["FieldCount"]).ToString("N0");
            sampleCountTextBox.Text = System.Convert.ToInt32(row["SampleCount"]).ToString("N0");
            // This relies on the selection made above. If no workspace matches, SelectedItem is
            // null and the count shows 0.
            selectedSampleCountTextBox.Text = System.Convert.ToInt32((workspaceComboBox.SelectedItem as DataRowView)?["SampleCount"]).ToString("N0");
            descriptionTextBox.Text = row["Description"].ToString();
        }
        catch
        {
            // A failure at any step above, such as a missing column, shows this message; fields
            // filled before the failure keep their new values.
            MessageBox.Show(LocalizeHelper.GetText("Project not found.", ""), LocalizeHelper.GetText("Error", "Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }

    private async void Form_Shown(object sender, EventArgs e)
    {
        // LoadProjectAsync catches exceptions from its body, so they don't escape this async void
        // handler.
        await LoadProjectAsync();
    }

    #endregion Methods

    #region Designer

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Builds the controls and suspends layout while their properties are set. It wires Click for
    /// the delete, location and document buttons and Shown to Form_Shown, and attaches formDragger
    /// to headerPanel.
    /// </summary>
    private void InitializeComponent()
    {
        components = new Container();
        ComponentResourceManager resources = new ComponentResourceManager(typeof(ProjectForm));
        headerPanel = new KryptonPanel();
        logoPictureBox = new KryptonPictureBox();
        closeButton = new ControlBoxButton();
        titleLabel = new Label();
        nameLabel = new KryptonLabel();
        nameTextBox = new KryptonTextBox();
        stateLabel = new KryptonLabel();
        stateTextBox = new KryptonTextBox();
        detailLabel1 = new KryptonLabel();
        detailLabel2 = new KryptonLabel();
        fieldCountLabel = new KryptonLabel();
        fieldCountTextBox = new KryptonTextBox();
        sampleCountLabel = new KryptonLabel();
        sampleCountTextBox = new KryptonTextBox();
        descriptionLabel = new KryptonLabel();
        descriptionTextBox = new KryptonTextBox();
        deleteButton = new KryptonButton();
        formDragger = new FormDragger(components);
        bodyPanel = new KryptonPanel();
        selectedSampleCountTextBox = new KryptonTextBox();
        detailLabel3 = new KryptonLabel();
        maintainedOnTextBox = new KryptonTextBox();
        dateTextBox1 = new KryptonTextBox();
        detailLabel4 = new KryptonLabel();
        createdOnTextBox = new KryptonTextBox();
        detailLabel5 = new KryptonLabel();
        detailLabel6 = new KryptonLabel();
        dateTextBox2 = new KryptonTextBox();
        workspaceComboBox = new KryptonComboBox();
        openLocationButton = new Button();
        openDocumentButton = new Button();
        hintLabel1 = new KryptonLabel();
        hintLabel2 = new KryptonLabel();
        ((ISupportInitialize)headerPanel).BeginInit();
        headerPanel.SuspendLayout();
        ((ISupportInitialize)logoPictureBox).BeginInit();
        ((ISupportInitialize)bodyPanel).BeginInit();
        bodyPanel.SuspendLayout();
        ((ISupportInitialize)workspaceComboBox).BeginInit();
        SuspendLayout();

        resources.ApplyResources(headerPanel, StringTable.Get(599733110));
        headerPanel.BackColor = Color.Black;
        headerPanel.Controls.Add(logoPictureBox);
        headerPanel.Controls.Add(closeButton);
        headerPanel.Controls.Add(titleLabel);
        headerPanel.Name = StringTable.Get(599733110);
        headerPanel.StateNormal.Color1 = Color.Black;
        headerPanel.StateNormal.Color2 = Color.Gray;
        headerPanel.StateNormal.ColorAngle = 90f;
        headerPanel.StateNormal.ColorStyle = PaletteColorStyle.GlassPressedStump;

        resources.ApplyResources(logoPictureBox, StringTable.Get(599739320));
        logoPictureBox.Cursor = Cursors.Hand;
        logoPictureBox.Image = ImageResources.GetBitmap12();
        logoPictureBox.Name = StringTable.Get(599739320);
        logoPictureBox.TabStop = false;

        resources.ApplyResources(closeButton, StringTable.Get(599733094));
        closeButton.Name = StringTable.Get(599733094);
        closeButton.StateCommon.Back.Color1 = Color.Gray;
        closeButton.StateCommon.Back.Color2 = Color.DarkGray;
        closeButton.StateCommon.Border.Color1 = Color.Transparent;
        closeButton.StateCommon.Border.Color2 = Color.Transparent;
        closeButton.StateNormal.Back.Color1 = Color.Transparent;
        closeButton.StateNormal.Back.Color2 = Color.Transparent;
        closeButton.StateNormal.Back.ColorStyle = PaletteColorStyle.Solid;
        closeButton.StateNormal.Border.Color1 = Color.Transparent;
        closeButton.TabStop = false;
        closeButton.Values.DropDownArrowColor = Color.Empty;
        closeButton.Values.ExtraText = resources.GetString(StringTable.Get(599735987));
        closeButton.Values.ImageTransparentColor = (Color)resources.GetObject(StringTable.Get(599735955));
        closeButton.Values.Text = resources.GetString(StringTable.Get(599733079));

        resources.ApplyResources(titleLabel, StringTable.Get(599733052));
        titleLabel.BackColor = Color.Transparent;
        titleLabel.ForeColor = Color.White;
        titleLabel.Name = StringTable.Get(599733052);

        resources.ApplyResources(nameLabel, StringTable.Get(599776765));
        nameLabel.Name = StringTable.Get(599776765);
        nameLabel.Values.ExtraText = resources.GetString(StringTable.Get(599776722));
        nameLabel.Values.ImageTransparentColor = (Color)resources.GetObject(StringTable.Get(599776694));
        nameLabel.Values.Text = resources.GetString(StringTable.Get(599776646));

        resources.ApplyResources(nameTextBox, StringTable.Get(599776359));
        nameTextBox.BackColor = Color.White;
        nameTextBox.Cursor = Cursors.IBeam;
        nameTextBox.Name = StringTable.Get(599776359);
        nameTextBox.ReadOnly = true;
        nameTextBox.StateDisabled.Content.Color1 = Color.Black;

        resources.ApplyResources(stateLabel, StringTable.Get(599776340));
        stateLabel.Name = StringTable.Get(599776340);
        stateLabel.Values.ExtraText = resources.GetString(StringTable.Get(599776324));
        stateLabel.Values.ImageTransparentColor = (Color)resources.GetObject(StringTable.Get(599776299));
        stateLabel.Values.Text = resources.GetString(StringTable.Get(599776502));

        resources.ApplyResources(stateTextBox, StringTable.Get(599776466));
        stateTextBox.BackColor = Color.White;
        stateTextBox.Cursor = Cursors.IBeam;
        stateTextBox.Name = StringTable.Get(599776466);
        stateTextBox.ReadOnly = true;
        stateTextBox.StateDisabled.Content.Color1 = Color.Black;

        resources.ApplyResources(detailLabel1, StringTable.Get(599776450));
        detailLabel1.Name = StringTable.Get(599776450);
        detailLabel1.Values.ExtraText = resources.GetString(StringTable.Get(599776437));
        detailLabel1.Values.ImageTransparentColor = (Color)resources.GetObject(StringTable.Get(599776415));
        detailLabel1.Values.Text = resources.GetString(StringTable.Get(599776109));

        resources.ApplyResources(detailLabel2, StringTable.Get(599776076));
        detailLabel2.Name = StringTable.Get(599776076);
        detailLabel2.Values.ExtraText = resources.GetString(StringTable.Get(599776037));
        detailLabel2.Values.ImageTransparentColor = (Color)resources.GetObject(StringTable.Get(599776013));
        detailLabel2.Values.Text = resources.GetString(StringTable.Get(599776193));

        resources.ApplyResources(fieldCountLabel, StringTable.Get(599776166));
        fieldCountLabel.Name = StringTable.Get(599776166);
        fieldCountLabel.Values.ExtraText = resources.GetString(StringTable.Get(599776159));
        fieldCountLabel.Values.ImageTransparentColor = (Color)resources.GetObject(StringTable.Get(599775847));
        fieldCountLabel.Values.Text = resources.GetString(StringTable.Get(599775803));

        resources.ApplyResources(fieldCountTextBox, StringTable.Get(599775768));
        fieldCountTextBox.BackColor = Color.White;
        fieldCountTextBox.Cursor = Cursors.IBeam;
        fieldCountTextBox.Name = StringTable.Get(599775768);
        fieldCountTextBox.ReadOnly = true;
        fieldCountTextBox.StateDisabled.Content.Color1 = Color.Black;

        resources.ApplyResources(sampleCountLabel, StringTable.Get(599775757));
        sampleCountLabel.Name = StringTable.Get(599775757);
        sampleCountLabel.Values.ExtraText = resources.GetString(StringTable.Get(599775973));
        sampleCountLabel.Values.ImageTransparentColor = (Color)resources.GetObject(StringTable.Get(599775948));
        sampleCountLabel.Values.Text = resources.GetString(StringTable.Get(599775879));

        resources.ApplyResources(sampleCountTextBox, StringTable.Get(599775595));
        sampleCountTextBox.BackColor = Color.White;
        sampleCountTextBox.Cursor = Cursors.IBeam;
        sampleCountTextBox.Name = StringTable.Get(599775595);
        sampleCountTextBox.ReadOnly = true;
        sampleCountTextBox.StateDisabled.Content.Color1 = Color.Black;

        resources.ApplyResources(descriptionLabel, StringTable.Get(599775555));
        descriptionLabel.Name = StringTable.Get(599775555);
        descriptionLabel.Values.ExtraText = resources.GetString(StringTable.Get(599775536));
        descriptionLabel.Values.ImageTransparentColor = (Color)resources.GetObject(StringTable.Get(599775508));
        descriptionLabel.Values.Text = resources.GetString(StringTable.Get(599775716));

        resources.ApplyResources(descriptionTextBox, StringTable.Get(599775685));
        descriptionTextBox.BackColor = Color.White;
        descriptionTextBox.Cursor = Cursors.IBeam;
        descriptionTextBox.Name = StringTable.Get(599775685);
        descriptionTextBox.ReadOnly = true;
        descriptionTextBox.StateDisabled.Content.Color1 = Color.Black;

        resources.ApplyResources(deleteButton, StringTable.Get(599775674));
        deleteButton.ForeColor = Color.White;
        deleteButton.Name = StringTable.Get(599775674);
        deleteButton.TabStop = false;
        deleteButton.Values.DropDownArrowColor = Color.Empty;
        deleteButton.Values.ExtraText = resources.GetString(StringTable.Get(599775661));
        deleteButton.Values.Image = ImageResources.GetBitmap14();
        deleteButton.Values.ImageTransparentColor = (Color)resources.GetObject(StringTable.Get(599775351));
        deleteButton.Values.Text = resources.GetString(StringTable.Get(599775301));
        deleteButton.Click += new EventHandler(DeleteButton_Click);

        formDragger.SetTargetControl(headerPanel);

        resources.ApplyResources(bodyPanel, StringTable.Get(599732617));
        bodyPanel.Controls.Add(selectedSampleCountTextBox);
        bodyPanel.Controls.Add(detailLabel3);
        bodyPanel.Controls.Add(maintainedOnTextBox);
        bodyPanel.Controls.Add(dateTextBox1);
        bodyPanel.Controls.Add(detailLabel4);
        bodyPanel.Controls.Add(createdOnTextBox);
        bodyPanel.Controls.Add(detailLabel5);
        bodyPanel.Controls.Add(detailLabel6);
        bodyPanel.Controls.Add(dateTextBox2);
        bodyPanel.Controls.Add(workspaceComboBox);
        bodyPanel.Controls.Add(openLocationButton);
        bodyPanel.Controls.Add(openDocumentButton);
        bodyPanel.Controls.Add(nameTextBox);
        bodyPanel.Controls.Add(nameLabel);
        bodyPanel.Controls.Add(deleteButton);
        bodyPanel.Controls.Add(stateTextBox);
        bodyPanel.Controls.Add(descriptionLabel);
        bodyPanel.Controls.Add(stateLabel);
        bodyPanel.Controls.Add(descriptionTextBox);
        bodyPanel.Controls.Add(sampleCountLabel);
        bodyPanel.Controls.Add(detailLabel1);
        bodyPanel.Controls.Add(sampleCountTextBox);
        bodyPanel.Controls.Add(fieldCountLabel);
        bodyPanel.Controls.Add(fieldCountTextBox);
        bodyPanel.Controls.Add(hintLabel1);
        bodyPanel.Controls.Add(hintLabel2);
        bodyPanel.Controls.Add(detailLabel2);
        bodyPanel.Name = StringTable.Get(599732617);
        bodyPanel.StateNormal.Color1 = Color.Gainsboro;

        resources.ApplyResources(selectedSampleCountTextBox, StringTable.Get(599775268));
        selectedSampleCountTextBox.BackColor = Color.White;
        selectedSampleCountTextBox.Cursor = Cursors.IBeam;
        selectedSampleCountTextBox.Name = StringTable.Get(599775268);
        selectedSampleCountTextBox.ReadOnly = true;
        selectedSampleCountTextBox.StateDisabled.Content.Color1 = Color.Black;

        resources.ApplyResources(detailLabel3, StringTable.Get(599775261));
        detailLabel3.Name = StringTable.Get(599775261);
        detailLabel3.Values.ExtraText = resources.GetString(StringTable.Get(599775472));
        detailLabel3.Values.ImageTransparentColor = (Color)resources.GetObject(StringTable.Get(599775450));
        detailLabel3.Values.Text = resources.GetString(StringTable.Get(599775400));

        resources.ApplyResources(maintainedOnTextBox, StringTable.Get(599775375));
        maintainedOnTextBox.BackColor = Color.White;
        maintainedOnTextBox.Cursor = Cursors.IBeam;
        maintainedOnTextBox.Name = StringTable.Get(599775375);
        maintainedOnTextBox.ReadOnly = true;
        maintainedOnTextBox.StateDisabled.Content.Color1 = Color.Black;

        resources.ApplyResources(dateTextBox1, StringTable.Get(599770978));
        dateTextBox1.BackColor = Color.White;
        dateTextBox1.Cursor = Cursors.IBeam;
        dateTextBox1.Name = StringTable.Get(599770978);
        dateTextBox1.ReadOnly = true;
        dateTextBox1.StateDisabled.Content.Color1 = Color.Black;

        resources.ApplyResources(detailLabel4, StringTable.Get(599770964));
        detailLabel4.Name = StringTable.Get(599770964);
        detailLabel4.Values.ExtraText = resources.GetString(StringTable.Get(599770931));
        detailLabel4.Values.ImageTransparentColor = (Color)resources.GetObject(StringTable.Get(599770905));
        detailLabel4.Values.Text = resources.GetString(StringTable.Get(599771091));

        resources.ApplyResources(createdOnTextBox, StringTable.Get(599771062));
        createdOnTextBox.BackColor = Color.White;
        createdOnTextBox.Cursor = Cursors.IBeam;
        createdOnTextBox.Name = StringTable.Get(599771062);
        createdOnTextBox.ReadOnly = true;
        createdOnTextBox.StateDisabled.Content.Color1 = Color.Black;

        resources.ApplyResources(detailLabel5, StringTable.Get(599771053));
        detailLabel5.Name = StringTable.Get(599771053);
        detailLabel5.Values.ExtraText = resources.GetString(StringTable.Get(599771015));
        detailLabel5.Values.ImageTransparentColor = (Color)resources.GetObject(StringTable.Get(599770728));
        detailLabel5.Values.Text = resources.GetString(StringTable.Get(599770685));

        resources.ApplyResources(detailLabel6, StringTable.Get(599770627));
        detailLabel6.Name = StringTable.Get(599770627);
        detailLabel6.Values.ExtraText = resources.GetString(StringTable.Get(599770879));
        detailLabel6.Values.ImageTransparentColor = (Color)resources.GetObject(StringTable.Get(599770826));
        detailLabel6.Values.Text = resources.GetString(StringTable.Get(599770753));

        resources.ApplyResources(dateTextBox2, StringTable.Get(599770473));
        dateTextBox2.BackColor = Color.White;
        dateTextBox2.Cursor = Cursors.IBeam;
        dateTextBox2.Name = StringTable.Get(599770473);
        dateTextBox2.ReadOnly = true;
        dateTextBox2.StateDisabled.Content.Color1 = Color.Black;

        resources.ApplyResources(workspaceComboBox, StringTable.Get(599770437));
        workspaceComboBox.DisplayMember = StringTable.Get(599720361);
        workspaceComboBox.DropDownWidth = 155;
        workspaceComboBox.IntegralHeight = false;
        workspaceComboBox.Name = StringTable.Get(599770437);
        workspaceComboBox.StateCommon.ComboBox.Content.TextH = PaletteRelativeAlign.Near;
        workspaceComboBox.StateDisabled.ComboBox.Back.Color1 = Color.White;
        workspaceComboBox.StateDisabled.Item.Back.Color1 = Color.White;
        workspaceComboBox.StateDisabled.Item.Content.LongText.Color1 = Color.Black;
        workspaceComboBox.StateDisabled.Item.Content.ShortText.Color1 = Color.Black;
        workspaceComboBox.ValueMember = StringTable.Get(599739265);

        resources.ApplyResources(openLocationButton, StringTable.Get(599770427));
        openLocationButton.Image = ImageResources.GetBitmap44();
        openLocationButton.Name = StringTable.Get(599770427);
        openLocationButton.UseVisualStyleBackColor = true;
        openLocationButton.Click += new EventHandler(OpenLocationButton_Click);

        resources.ApplyResources(openDocumentButton, StringTable.Get(599770410));
        openDocumentButton.Image = ImageResources.GetBitmap43();
        openDocumentButton.Name = StringTable.Get(599770410);
        openDocumentButton.UseVisualStyleBackColor = true;
        openDocumentButton.Click += new EventHandler(OpenDocumentButton_Click);

        resources.ApplyResources(hintLabel1, StringTable.Get(599749977));
        hintLabel1.Name = StringTable.Get(599749977);
        hintLabel1.StateNormal.ShortText.Font = new Font(StringTable.Get(599732100), 8.25f, FontStyle.Italic);
        hintLabel1.Values.ExtraText = resources.GetString(StringTable.Get(599770396));
        hintLabel1.Values.ImageTransparentColor = (Color)resources.GetObject(StringTable.Get(599770599));
        hintLabel1.Values.Text = resources.GetString(StringTable.Get(599749965));

        resources.ApplyResources(hintLabel2, StringTable.Get(599749933));
        hintLabel2.Name = StringTable.Get(599749933);
        hintLabel2.StateNormal.ShortText.Font = new Font(StringTable.Get(599732100), 8.25f, FontStyle.Italic, GraphicsUnit.Point, 0);
        hintLabel2.Values.ExtraText = resources.GetString(StringTable.Get(599770550));
        hintLabel2.Values.ImageTransparentColor = (Color)resources.GetObject(StringTable.Get(599770521));
        hintLabel2.Values.Text = resources.GetString(StringTable.Get(599749889));

        resources.ApplyResources(this, StringTable.Get(599732369));
        AutoScaleMode = AutoScaleMode.Font;
        Controls.Add(bodyPanel);
        Controls.Add(headerPanel);
        FormBorderStyle = FormBorderStyle.None;
        Name = StringTable.Get(599770216);
        ShowInTaskbar = false;
        Shown += new EventHandler(Form_Shown);

        ((ISupportInitialize)headerPanel).EndInit();
        headerPanel.ResumeLayout(false);
        headerPanel.PerformLayout();
        ((ISupportInitialize)logoPictureBox).EndInit();
        ((ISupportInitialize)bodyPanel).EndInit();
        bodyPanel.ResumeLayout(false);
        bodyPanel.PerformLayout();
        ((ISupportInitialize)workspaceComboBox).EndInit();
        ResumeLayout(false);
    }

    #endregion Designer
}
