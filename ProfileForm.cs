using AutoUpdaterDotNET;
using Krypton.Toolkit;
using WelreTro.Framework.Shared;
using WelreTro.Utils;
using System;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;

public sealed class ProfileForm : BaseForm
{
	private bool isEditing;
	private System.ComponentModel.IContainer components;
	private Krypton.Toolkit.KryptonPanel headerPanel;
	private System.Windows.Forms.PictureBox logoPictureBox;
	private System.Windows.Forms.Label titleLabel;
	private Krypton.Toolkit.KryptonPanel footerPanel;
	private Krypton.Toolkit.KryptonLabel nameLabel;
	private Krypton.Toolkit.KryptonLabel captionLabel1;
	private Krypton.Toolkit.KryptonLabel captionLabel2;
	private Krypton.Toolkit.KryptonLabel captionLabel3;
	private Krypton.Toolkit.KryptonLabel captionLabel4;
	private Krypton.Toolkit.KryptonLabel captionLabel5;
	private Krypton.Toolkit.KryptonLabel captionLabel6;
	private Krypton.Toolkit.KryptonLabel captionLabel7;
	private Krypton.Toolkit.KryptonLabel captionLabel8;
	private Krypton.Toolkit.KryptonButton unbindButton;
	private Krypton.Toolkit.KryptonButton promptButton;
	private Krypton.Toolkit.KryptonButton editButton;
	private Krypton.Toolkit.KryptonButton cancelButton;
	private FormDragger formDragger;
	private ControlBoxButton closeButton;
	private Krypton.Toolkit.KryptonPanel contentPanel;
	private Krypton.Toolkit.KryptonTextBox dateTextBox4;
	private Krypton.Toolkit.KryptonTextBox dateTextBox3;
	private Krypton.Toolkit.KryptonTextBox dateTextBox2;
	private Krypton.Toolkit.KryptonTextBox shortDateTextBox;
	private Krypton.Toolkit.KryptonTextBox secondaryTextBox;
	private Krypton.Toolkit.KryptonTextBox infoTextBox;
	private Krypton.Toolkit.KryptonTextBox dateTextBox1;
	private Krypton.Toolkit.KryptonTextBox passwordTextBox;
	private Krypton.Toolkit.KryptonTextBox confirmPasswordTextBox;
	private System.Windows.Forms.Label separatorLabel;
	private Krypton.Toolkit.KryptonButton hostButton;
	/// <summary>
	/// These hold the last loaded values; edits are compared against them.
	/// </summary>
	private string originalPassword = string.Empty;
	private string originalSecondary = string.Empty;

	private ProfileForm() => InitializeComponent();

	/// <summary>
	/// A null owner is replaced by MainFormProvider.GetMainForm().
	/// </summary>
	public static void ShowProfile(Form owner) => new ProfileForm().ShowWithOwner(owner == null ? MainFormProvider.GetMainForm() : owner);

	/// <summary>
	/// Any exception here, from the server call or a missing column, is logged and reported, and
	/// the window is closed.
	/// </summary>
	private async Task LoadDataAsync()
	{
		try
		{
			DataRow row = await ServerLink.GetFirstRow();
			originalPassword = row[StringTable.Get(599720361)].ToString();
			passwordTextBox.Text = originalPassword;
			originalSecondary = row[StringTable.Get(599733525)].ToString();
			secondaryTextBox.Text = originalSecondary;
			infoTextBox.Text = row[StringTable.Get(599733505)].ToString();
			confirmPasswordTextBox.Text = row[StringTable.Get(599733744)].ToString();
			shortDateTextBox.Text = SystemHelper.FormatDateShort(row[StringTable.Get(599733728)]);
			dateTextBox1.Text = SystemHelper.FormatDateLong(row[StringTable.Get(599733717)]);
			dateTextBox2.Text = SystemHelper.FormatDateLong(row[StringTable.Get(599733706)]);
			dateTextBox3.Text = SystemHelper.FormatDateLong(row[StringTable.Get(599733695)]);
			dateTextBox4.Text = SystemHelper.FormatDateLong(row[StringTable.Get(599733651)]);
		}
		catch (Exception ex)
		{
			// The stack trace is appended only when the debug level is not None.
			Log.Write(LogType.Error, StringTable.Get(599733646) + ex.Message + (DebugHelper.Level != DebugLevel.None ? StringTable.Get(599725677) + ex.StackTrace : string.Empty));
			MainFormProvider.BlinkError();
			MessageBox.Show(LocalizeHelper.GetText(StringTable.Get(599733337), StringTable.Get(599733252)), LocalizeHelper.GetText(StringTable.Get(599733566), StringTable.Get(599733545)), MessageBoxButtons.OK, MessageBoxIcon.Hand);
			Close();
		}
	}

	private void UnbindButton_Click(object sender, EventArgs e)
	{
		DeviceUnbindForm.OpenForm(this);
	}

	private void PromptButton_Click(object sender, EventArgs e)
	{
		DigitPromptForm.ShowDialog(this);
	}

	private async void EditButton_Click(object sender, EventArgs e)
	{
		// The same button has two roles: the first click enters edit mode, and a click while
		// editing asks for confirmation before saving.
		if (this.isEditing)
		{
			if (MessageBox.Show(LocalizeHelper.GetText(StringTable.Get(599734104), StringTable.Get(599734025)), LocalizeHelper.GetText(StringTable.Get(599734210), StringTable.Get(599734194)), MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
			{
				return;
			}
		}
		else
		{
			this.isEditing = true;
			SetEditMode(enable: true);
			return;
		}
		try
		{
			// Only a changed value is sent; an unchanged one gets a local Success result, so the
			// check below treats it as passed without a server call.
			ActRsl passwordResult = ((!(passwordTextBox.Text == originalPassword)) ? (await ServerLink.ExecuteCommand(passwordTextBox.Text)) : new ActRsl
			{
				C = RslCode.Success
			});
			// This runs after the first request finishes. If this one fails, the first change may
			// already be applied, while the originals still hold the loaded values.
			ActRsl secondaryResult = ((!(secondaryTextBox.Text == originalSecondary)) ? (await ServerLink.ExecuteQuery(secondaryTextBox.Text)) : new ActRsl
			{
				C = RslCode.Success
			});
			// Edit mode ends only when both results succeed. On failure the form stays in edit
			// mode and keeps the typed text, so the user can retry or cancel.
			if (passwordResult.C == RslCode.Success && secondaryResult.C == RslCode.Success)
			{
				MessageBox.Show(LocalizeHelper.GetText(StringTable.Get(599734183), StringTable.Get(599734014)), LocalizeHelper.GetText(StringTable.Get(599734210), StringTable.Get(599734194)), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				this.isEditing = false;
				SetEditMode(enable: false);
			}
			else
			{
				MessageBox.Show(LocalizeHelper.GetText(StringTable.Get(599733891), StringTable.Get(599733598)), LocalizeHelper.GetText(StringTable.Get(599733566), StringTable.Get(599733545)), MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}
		catch
		{
			MessageBox.Show(LocalizeHelper.GetText(StringTable.Get(599733891), StringTable.Get(599733598)), LocalizeHelper.GetText(StringTable.Get(599733566), StringTable.Get(599733545)), MessageBoxButtons.OK, MessageBoxIcon.Hand);
		}
	}

	private async void CancelButton_Click(object sender, EventArgs e)
	{
		if (this.isEditing)
		{
			this.isEditing = false;
			SetEditMode(enable: false);
			// Cancel discards edits by reloading from the server, which also resets the originals
			// used for the change check.
			await LoadDataAsync();
		}
		else
		{
			Close();
		}
	}

	private void SetEditMode(bool enable)
	{
		passwordTextBox.ReadOnly = !enable;
		secondaryTextBox.ReadOnly = !enable;
		passwordTextBox.Enabled = enable;
		secondaryTextBox.Enabled = enable;
		// While editing, the side-window buttons are disabled so no other window opens mid-edit.
		hostButton.Enabled = !enable;
		unbindButton.Enabled = !enable;
		promptButton.Enabled = !enable;
		editButton.Values.Image = (enable ? ImageResources.GetBitmap51() : null);
		editButton.Text = (enable ? LocalizeHelper.GetText(StringTable.Get(599733449), StringTable.Get(599733428)) : LocalizeHelper.GetText(StringTable.Get(599733459), StringTable.Get(599733470)));
		cancelButton.Text = (enable ? LocalizeHelper.GetText(StringTable.Get(599733406), StringTable.Get(599733387)) : LocalizeHelper.GetText(StringTable.Get(599733409), StringTable.Get(599733394)));
	}

	private async void ProfileForm_Shown(object sender, EventArgs e)
	{
		await LoadDataAsync();
		// This runs only after the load has finished, whether it succeeded or closed the form.
		SetBorderless(true);
	}

	private void HostButton_Click(object sender, EventArgs e)
	{
		HostForm.ShowHostForm(this);
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	private void InitializeComponent()
	{
		this.components = new System.ComponentModel.Container();
		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProfileForm));
		this.headerPanel = new Krypton.Toolkit.KryptonPanel();
		this.closeButton = new ControlBoxButton();
		this.logoPictureBox = new System.Windows.Forms.PictureBox();
		this.titleLabel = new System.Windows.Forms.Label();
		this.footerPanel = new Krypton.Toolkit.KryptonPanel();
		this.separatorLabel = new System.Windows.Forms.Label();
		this.cancelButton = new Krypton.Toolkit.KryptonButton();
		this.editButton = new Krypton.Toolkit.KryptonButton();
		this.nameLabel = new Krypton.Toolkit.KryptonLabel();
		this.captionLabel1 = new Krypton.Toolkit.KryptonLabel();
		this.captionLabel2 = new Krypton.Toolkit.KryptonLabel();
		this.captionLabel3 = new Krypton.Toolkit.KryptonLabel();
		this.captionLabel4 = new Krypton.Toolkit.KryptonLabel();
		this.captionLabel5 = new Krypton.Toolkit.KryptonLabel();
		this.captionLabel6 = new Krypton.Toolkit.KryptonLabel();
		this.captionLabel7 = new Krypton.Toolkit.KryptonLabel();
		this.captionLabel8 = new Krypton.Toolkit.KryptonLabel();
		this.formDragger = new FormDragger(this.components);
		this.promptButton = new Krypton.Toolkit.KryptonButton();
		this.unbindButton = new Krypton.Toolkit.KryptonButton();
		this.contentPanel = new Krypton.Toolkit.KryptonPanel();
		this.dateTextBox4 = new Krypton.Toolkit.KryptonTextBox();
		this.dateTextBox3 = new Krypton.Toolkit.KryptonTextBox();
		this.dateTextBox2 = new Krypton.Toolkit.KryptonTextBox();
		this.shortDateTextBox = new Krypton.Toolkit.KryptonTextBox();
		this.secondaryTextBox = new Krypton.Toolkit.KryptonTextBox();
		this.infoTextBox = new Krypton.Toolkit.KryptonTextBox();
		this.dateTextBox1 = new Krypton.Toolkit.KryptonTextBox();
		this.passwordTextBox = new Krypton.Toolkit.KryptonTextBox();
		this.confirmPasswordTextBox = new Krypton.Toolkit.KryptonTextBox();
		this.hostButton = new Krypton.Toolkit.KryptonButton();
		((System.ComponentModel.ISupportInitialize)(this.headerPanel)).BeginInit();
		this.headerPanel.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)(this.logoPictureBox)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.footerPanel)).BeginInit();
		this.footerPanel.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)(this.contentPanel)).BeginInit();
		this.contentPanel.SuspendLayout();
		this.SuspendLayout();
		// 
		// kryptonPanel1
		// 
		this.headerPanel.BackColor = System.Drawing.Color.Black;
		this.headerPanel.Controls.Add(this.closeButton);
		this.headerPanel.Controls.Add(this.logoPictureBox);
		this.headerPanel.Controls.Add(this.titleLabel);
		resources.ApplyResources(this.headerPanel, "kryptonPanel1");
		this.headerPanel.Name = "kryptonPanel1";
		this.headerPanel.StateNormal.Color1 = System.Drawing.Color.Black;
		this.headerPanel.StateNormal.Color2 = System.Drawing.Color.Gray;
		this.headerPanel.StateNormal.ColorAngle = 90F;
		this.headerPanel.StateNormal.ColorStyle = Krypton.Toolkit.PaletteColorStyle.GlassPressedFull;
		// 
		// kryptonLabel10
		// 
		resources.ApplyResources(this.closeButton, "kryptonLabel10");
		this.closeButton.Name = "kryptonLabel10";
		this.closeButton.StateCommon.Back.Color1 = System.Drawing.Color.Gray;
		this.closeButton.StateCommon.Back.Color2 = System.Drawing.Color.DarkGray;
		this.closeButton.StateCommon.Border.Color1 = System.Drawing.Color.Transparent;
		this.closeButton.StateCommon.Border.Color2 = System.Drawing.Color.Transparent;
		this.closeButton.StateNormal.Back.Color1 = System.Drawing.Color.Transparent;
		this.closeButton.StateNormal.Back.Color2 = System.Drawing.Color.Transparent;
		this.closeButton.StateNormal.Back.ColorStyle = Krypton.Toolkit.PaletteColorStyle.Solid;
		this.closeButton.StateNormal.Border.Color1 = System.Drawing.Color.Transparent;
		this.closeButton.TabStop = false;
		this.closeButton.Values.DropDownArrowColor = System.Drawing.Color.Empty;
		this.closeButton.Values.Text = resources.GetString("kryptonLabel10.Values.Text");
		// 
		// kryptonPictureBox1
		// 
		this.logoPictureBox.BackColor = System.Drawing.Color.Transparent;
		this.logoPictureBox.Cursor = System.Windows.Forms.Cursors.Hand;
		this.logoPictureBox.Image = ImageResources.GetBitmap12();
		resources.ApplyResources(this.logoPictureBox, "kryptonPictureBox1");
		this.logoPictureBox.Name = "kryptonPictureBox1";
		this.logoPictureBox.TabStop = false;
		// 
		// label1
		// 
		resources.ApplyResources(this.titleLabel, "label1");
		this.titleLabel.BackColor = System.Drawing.Color.Transparent;
		this.titleLabel.ForeColor = System.Drawing.Color.White;
		this.titleLabel.Name = "label1";
		// 
		// kryptonPanel2
		// 
		this.footerPanel.Controls.Add(this.separatorLabel);
		this.footerPanel.Controls.Add(this.cancelButton);
		this.footerPanel.Controls.Add(this.editButton);
		resources.ApplyResources(this.footerPanel, "kryptonPanel2");
		this.footerPanel.Name = "kryptonPanel2";
		this.footerPanel.StateNormal.Color1 = System.Drawing.Color.Gainsboro;
		// 
		// sd
		// 
		this.separatorLabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
		resources.ApplyResources(this.separatorLabel, "sd");
		this.separatorLabel.Name = "sd";
		// 
		// kryptonButton4
		// 
		this.cancelButton.BackColor = System.Drawing.Color.White;
		resources.ApplyResources(this.cancelButton, "kryptonButton4");
		this.cancelButton.Name = "kryptonButton4";
		this.cancelButton.TabStop = false;
		this.cancelButton.Values.DropDownArrowColor = System.Drawing.Color.Empty;
		this.cancelButton.Values.Image = ImageResources.GetBitmap20();
		this.cancelButton.Values.Text = resources.GetString("kryptonButton4.Values.Text");
		this.cancelButton.Click += new System.EventHandler(this.CancelButton_Click);
		// 
		// kryptonButton5
		// 
		resources.ApplyResources(this.editButton, "kryptonButton5");
		this.editButton.ForeColor = System.Drawing.Color.White;
		this.editButton.Name = "kryptonButton5";
		this.editButton.TabStop = false;
		this.editButton.Values.DropDownArrowColor = System.Drawing.Color.Empty;
		this.editButton.Values.Image = ImageResources.GetBitmap17();
		this.editButton.Values.Text = resources.GetString("kryptonButton5.Values.Text");
		this.editButton.Click += new System.EventHandler(this.EditButton_Click);
		// 
		// nameLabel
		// 
		resources.ApplyResources(this.nameLabel, "nameLabel");
		this.nameLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
		this.nameLabel.Name = "nameLabel";
		this.nameLabel.Values.Text = resources.GetString("nameLabel.Values.Text");
		// 
		// kryptonLabel1
		// 
		resources.ApplyResources(this.captionLabel1, "kryptonLabel1");
		this.captionLabel1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
		this.captionLabel1.Name = "kryptonLabel1";
		this.captionLabel1.Values.Text = resources.GetString("kryptonLabel1.Values.Text");
		// 
		// kryptonLabel2
		// 
		resources.ApplyResources(this.captionLabel2, "kryptonLabel2");
		this.captionLabel2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
		this.captionLabel2.Name = "kryptonLabel2";
		this.captionLabel2.Values.Text = resources.GetString("kryptonLabel2.Values.Text");
		// 
		// kryptonLabel3
		// 
		resources.ApplyResources(this.captionLabel3, "kryptonLabel3");
		this.captionLabel3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
		this.captionLabel3.Name = "kryptonLabel3";
		this.captionLabel3.Values.Text = resources.GetString("kryptonLabel3.Values.Text");
		// 
		// kryptonLabel4
		// 
		resources.ApplyResources(this.captionLabel4, "kryptonLabel4");
		this.captionLabel4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
		this.captionLabel4.Name = "kryptonLabel4";
		this.captionLabel4.Values.Text = resources.GetString("kryptonLabel4.Values.Text");
		// 
		// kryptonLabel5
		// 
		resources.ApplyResources(this.captionLabel5, "kryptonLabel5");
		this.captionLabel5.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
		this.captionLabel5.Name = "kryptonLabel5";
		this.captionLabel5.Values.Text = resources.GetString("kryptonLabel5.Values.Text");
		// 
		// kryptonLabel6
		// 
		resources.ApplyResources(this.captionLabel6, "kryptonLabel6");
		this.captionLabel6.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
		this.captionLabel6.Name = "kryptonLabel6";
		this.captionLabel6.Values.Text = resources.GetString("kryptonLabel6.Values.Text");
		// 
		// kryptonLabel7
		// 
		resources.ApplyResources(this.captionLabel7, "kryptonLabel7");
		this.captionLabel7.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
		this.captionLabel7.Name = "kryptonLabel7";
		this.captionLabel7.Values.Text = resources.GetString("kryptonLabel7.Values.Text");
		// 
		// kryptonLabel8
		// 
		resources.ApplyResources(this.captionLabel8, "kryptonLabel8");
		this.captionLabel8.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
		this.captionLabel8.Name = "kryptonLabel8";
		this.captionLabel8.Values.Text = resources.GetString("kryptonLabel8.Values.Text");
		// 
		// kryptonDragControl1
		// 
		this.formDragger.SetTargetControl(this.headerPanel);
		// 
		// kryptonButton2
		// 
		this.promptButton.BackColor = System.Drawing.Color.White;
		resources.ApplyResources(this.promptButton, "kryptonButton2");
		this.promptButton.ForeColor = System.Drawing.Color.Black;
		this.promptButton.Name = "kryptonButton2";
		this.promptButton.TabStop = false;
		this.promptButton.Values.DropDownArrowColor = System.Drawing.Color.Empty;
		this.promptButton.Values.Image = ImageResources.GetBitmap55();
		this.promptButton.Values.Text = resources.GetString("kryptonButton2.Values.Text");
		this.promptButton.Click += new System.EventHandler(this.PromptButton_Click);
		// 
		// kryptonButton3
		// 
		this.unbindButton.BackColor = System.Drawing.Color.White;
		resources.ApplyResources(this.unbindButton, "kryptonButton3");
		this.unbindButton.ForeColor = System.Drawing.Color.Black;
		this.unbindButton.Name = "kryptonButton3";
		this.unbindButton.TabStop = false;
		this.unbindButton.Values.DropDownArrowColor = System.Drawing.Color.Empty;
		this.unbindButton.Values.Image = ImageResources.GetBitmap55();
		this.unbindButton.Values.Text = resources.GetString("kryptonButton3.Values.Text");
		this.unbindButton.Click += new System.EventHandler(this.UnbindButton_Click);
		// 
		// kryptonPanel3
		// 
		this.contentPanel.Controls.Add(this.dateTextBox4);
		this.contentPanel.Controls.Add(this.dateTextBox3);
		this.contentPanel.Controls.Add(this.dateTextBox2);
		this.contentPanel.Controls.Add(this.shortDateTextBox);
		this.contentPanel.Controls.Add(this.secondaryTextBox);
		this.contentPanel.Controls.Add(this.infoTextBox);
		this.contentPanel.Controls.Add(this.dateTextBox1);
		this.contentPanel.Controls.Add(this.passwordTextBox);
		this.contentPanel.Controls.Add(this.confirmPasswordTextBox);
		this.contentPanel.Controls.Add(this.promptButton);
		this.contentPanel.Controls.Add(this.nameLabel);
		this.contentPanel.Controls.Add(this.captionLabel1);
		this.contentPanel.Controls.Add(this.hostButton);
		this.contentPanel.Controls.Add(this.captionLabel3);
		this.contentPanel.Controls.Add(this.unbindButton);
		this.contentPanel.Controls.Add(this.captionLabel2);
		this.contentPanel.Controls.Add(this.captionLabel7);
		this.contentPanel.Controls.Add(this.captionLabel6);
		this.contentPanel.Controls.Add(this.captionLabel5);
		this.contentPanel.Controls.Add(this.captionLabel4);
		this.contentPanel.Controls.Add(this.captionLabel8);
		resources.ApplyResources(this.contentPanel, "kryptonPanel3");
		this.contentPanel.Name = "kryptonPanel3";
		this.contentPanel.StateNormal.Color1 = System.Drawing.Color.Gainsboro;
		// 
		// kryptonTextBox7
		// 
		resources.ApplyResources(this.dateTextBox4, "kryptonTextBox7");
		this.dateTextBox4.Name = "kryptonTextBox7";
		this.dateTextBox4.ReadOnly = true;
		this.dateTextBox4.StateDisabled.Content.Color1 = System.Drawing.Color.Black;
		// 
		// kryptonTextBox6
		// 
		resources.ApplyResources(this.dateTextBox3, "kryptonTextBox6");
		this.dateTextBox3.Name = "kryptonTextBox6";
		this.dateTextBox3.ReadOnly = true;
		this.dateTextBox3.StateDisabled.Content.Color1 = System.Drawing.Color.Black;
		// 
		// kryptonTextBox5
		// 
		resources.ApplyResources(this.dateTextBox2, "kryptonTextBox5");
		this.dateTextBox2.Name = "kryptonTextBox5";
		this.dateTextBox2.ReadOnly = true;
		this.dateTextBox2.StateDisabled.Content.Color1 = System.Drawing.Color.Black;
		// 
		// kryptonTextBox4
		// 
		resources.ApplyResources(this.shortDateTextBox, "kryptonTextBox4");
		this.shortDateTextBox.Name = "kryptonTextBox4";
		this.shortDateTextBox.ReadOnly = true;
		this.shortDateTextBox.StateDisabled.Content.Color1 = System.Drawing.Color.Black;
		// 
		// kryptonTextBox3
		// 
		resources.ApplyResources(this.secondaryTextBox, "kryptonTextBox3");
		this.secondaryTextBox.Name = "kryptonTextBox3";
		this.secondaryTextBox.ReadOnly = true;
		this.secondaryTextBox.StateDisabled.Content.Color1 = System.Drawing.Color.Black;
		// 
		// kryptonTextBox2
		// 
		resources.ApplyResources(this.infoTextBox, "kryptonTextBox2");
		this.infoTextBox.Name = "kryptonTextBox2";
		this.infoTextBox.ReadOnly = true;
		this.infoTextBox.StateDisabled.Content.Color1 = System.Drawing.Color.Black;
		// 
		// kryptonTextBox1
		// 
		resources.ApplyResources(this.dateTextBox1, "kryptonTextBox1");
		this.dateTextBox1.Name = "kryptonTextBox1";
		this.dateTextBox1.ReadOnly = true;
		this.dateTextBox1.StateDisabled.Content.Color1 = System.Drawing.Color.Black;
		// 
		// Password
		// 
		resources.ApplyResources(this.passwordTextBox, "Password");
		this.passwordTextBox.Name = "Password";
		this.passwordTextBox.ReadOnly = true;
		this.passwordTextBox.StateDisabled.Content.Color1 = System.Drawing.Color.Black;
		// 
		// ConfirmPassword
		// 
		resources.ApplyResources(this.confirmPasswordTextBox, "ConfirmPassword");
		this.confirmPasswordTextBox.Name = "ConfirmPassword";
		this.confirmPasswordTextBox.ReadOnly = true;
		this.confirmPasswordTextBox.StateDisabled.Content.Color1 = System.Drawing.Color.Black;
		// 
		// kryptonButton1
		// 
		this.hostButton.BackColor = System.Drawing.Color.White;
		resources.ApplyResources(this.hostButton, "kryptonButton1");
		this.hostButton.ForeColor = System.Drawing.Color.Black;
		this.hostButton.Name = "kryptonButton1";
		this.hostButton.TabStop = false;
		this.hostButton.Values.DropDownArrowColor = System.Drawing.Color.Empty;
		this.hostButton.Values.Image = ImageResources.GetBitmap40();
		this.hostButton.Values.Text = resources.GetString("kryptonButton1.Values.Text");
		this.hostButton.Click += new System.EventHandler(this.HostButton_Click);
		// 
		// Profile
		// 
		resources.ApplyResources(this, "$this");
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.BackColor = System.Drawing.Color.Gainsboro;
		this.Controls.Add(this.contentPanel);
		this.Controls.Add(this.footerPanel);
		this.Controls.Add(this.headerPanel);
		this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
		this.Name = "Profile";
		this.ShowInTaskbar = false;
		this.Shown += new System.EventHandler(this.ProfileForm_Shown);
		((System.ComponentModel.ISupportInitialize)(this.headerPanel)).EndInit();
		this.headerPanel.ResumeLayout(false);
		this.headerPanel.PerformLayout();
		((System.ComponentModel.ISupportInitialize)(this.logoPictureBox)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.footerPanel)).EndInit();
		this.footerPanel.ResumeLayout(false);
		((System.ComponentModel.ISupportInitialize)(this.contentPanel)).EndInit();
		this.contentPanel.ResumeLayout(false);
		this.contentPanel.PerformLayout();
		this.ResumeLayout(false);

	}
}
