/*
 * Dialog that collects the old password and the new one twice and checks that the two new entries
 * match. It then asks the user to confirm and sends the old and new values through
 * ServerLink.SendEncryptedPair. The result code decides the outcome: a success message that closes
 * the form, or an error message that keeps it open for another try.
 */
using Krypton.Toolkit;
using WelreTro.Framework.Shared;
using WelreTro.Utils;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

public sealed class ChangePasswordForm : BaseForm
{
    private IContainer components;
    private KryptonLabel fieldLabel3;
    private KryptonLabel fieldLabel2;
    private KryptonPanel headerPanel;
    private KryptonPictureBox iconPictureBox;
    private KryptonLabel titleLabel;
    private KryptonLabel fieldLabel1;
    private KryptonPanel buttonPanel;
    private KryptonButton cancelButton;
    private KryptonButton okButton;
    private FormDragger formDragger;
    private KryptonPanel inputPanel;
    private ControlBoxButton closeButton;
    private KryptonTextBox confirmPasswordTextBox;
    private KryptonTextBox newPasswordTextBox;
    private KryptonTextBox oldPasswordTextBox;
    private Label separatorLabel;

    /// <summary>
    /// Private, so instances come only from ShowChangePassword. SetBorderless pairs with
    /// FormBorderStyle.None, which InitializeComponent sets.
    /// </summary>
    private ChangePasswordForm()
    {
        this.InitializeComponent();
        base.SetBorderless(true);
    }

    public static void ShowChangePassword(Form owner)
    {
        // A null owner falls back to MainFormProvider.GetMainForm().
        new ChangePasswordForm().ShowWithOwner((owner == null) ? MainFormProvider.GetMainForm() : owner);
    }

    private async void OnOkClick(object sender, EventArgs e)
    {
        // Nothing is sent while the confirmation differs from the new password, nor unless the
        // user confirms with OK.
        if (this.newPasswordTextBox.Text != this.confirmPasswordTextBox.Text)
        {
            MessageBox.Show(LocalizeHelper.GetText(StringTable.Get(599734975), string.Empty), LocalizeHelper.GetText(StringTable.Get(599734210), string.Empty), MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }
        else if (MessageBox.Show(LocalizeHelper.GetText(StringTable.Get(599734821), string.Empty), LocalizeHelper.GetText(StringTable.Get(599734210), string.Empty), MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
        {
            // Any exception from the send or from handling the result ends in the generic error
            // message, so nothing escapes this async void handler.
            try
            {
                ActRsl result = await ServerLink.SendEncryptedPair(this.oldPasswordTextBox.Text, this.newPasswordTextBox.Text);
                // Any code other than RslCode.Success counts as failure, and the entered text
                // stays in place.
                if (result.C == RslCode.Success)
                {
                    MessageBox.Show(LocalizeHelper.GetText(StringTable.Get(599735012), string.Empty), LocalizeHelper.GetText(StringTable.Get(599734210), string.Empty), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    this.Close();
                }
                else
                {
                    // The failure message includes result.D.
                    MessageBox.Show(LocalizeHelper.GetText(StringTable.Get(599734975) + result.D, string.Empty), LocalizeHelper.GetText(StringTable.Get(599734210), string.Empty), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
            catch
            {
                MessageBox.Show(LocalizeHelper.GetText(StringTable.Get(599734975), string.Empty), LocalizeHelper.GetText(StringTable.Get(599734210), string.Empty), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }
    }

    private void OnCancelClick(object sender, EventArgs e)
    {
        this.Close();
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && (this.components != null))
        {
            this.components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// The header panel is the drag target for formDragger, since the form has no system border.
    /// All three text boxes mask their input with the system password character.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new Container();
        ComponentResourceManager resources = new ComponentResourceManager(typeof(ChangePasswordForm));
        this.headerPanel = new KryptonPanel();
        this.closeButton = new ControlBoxButton();
        this.iconPictureBox = new KryptonPictureBox();
        this.titleLabel = new KryptonLabel();
        this.fieldLabel1 = new KryptonLabel();
        this.fieldLabel2 = new KryptonLabel();
        this.fieldLabel3 = new KryptonLabel();
        this.buttonPanel = new KryptonPanel();
        this.separatorLabel = new Label();
        this.cancelButton = new KryptonButton();
        this.okButton = new KryptonButton();
        this.formDragger = new FormDragger(this.components);
        this.inputPanel = new KryptonPanel();
        this.confirmPasswordTextBox = new KryptonTextBox();
        this.newPasswordTextBox = new KryptonTextBox();
        this.oldPasswordTextBox = new KryptonTextBox();
        this.headerPanel.BeginInit();
        this.headerPanel.SuspendLayout();
        this.iconPictureBox.BeginInit();
        this.buttonPanel.BeginInit();
        this.buttonPanel.SuspendLayout();
        this.inputPanel.BeginInit();
        this.inputPanel.SuspendLayout();
        base.SuspendLayout();
        this.headerPanel.BackColor = Color.Black;
        this.headerPanel.Controls.Add(this.closeButton);
        this.headerPanel.Controls.Add(this.iconPictureBox);
        this.headerPanel.Controls.Add(this.titleLabel);
        resources.ApplyResources(this.headerPanel, StringTable.Get(599733110));
        this.headerPanel.Name = StringTable.Get(599733110);
        this.headerPanel.StateNormal.Color1 = Color.Black;
        this.headerPanel.StateNormal.Color2 = Color.Gray;
        this.headerPanel.StateNormal.ColorAngle = 90f;
        this.headerPanel.StateNormal.ColorStyle = PaletteColorStyle.LinearBoxDiagBackward;
        resources.ApplyResources(this.closeButton, StringTable.Get(599733094));
        this.closeButton.Name = StringTable.Get(599733094);
        this.closeButton.StateCommon.Back.Color1 = Color.Gray;
        this.closeButton.StateCommon.Back.Color2 = Color.DarkGray;
        this.closeButton.StateCommon.Border.Color1 = Color.Transparent;
        this.closeButton.StateCommon.Border.Color2 = Color.Transparent;
        this.closeButton.StateNormal.Back.Color1 = Color.Transparent;
        this.closeButton.StateNormal.Back.Color2 = Color.Transparent;
        this.closeButton.StateNormal.Back.ColorStyle = PaletteColorStyle.Solid;
        this.closeButton.StateNormal.Border.Color1 = Color.Transparent;
        this.closeButton.TabStop = false;
        this.closeButton.Values.DropDownArrowColor = Color.Empty;
        this.closeButton.Values.Text = resources.GetString(StringTable.Get(599733079));
        this.iconPictureBox.Cursor = Cursors.Hand;
        this.iconPictureBox.Image = ImageResources.GetBitmap12();
        resources.ApplyResources(this.iconPictureBox, StringTable.Get(599733068));
        this.iconPictureBox.Name = StringTable.Get(599733068);
        this.iconPictureBox.TabStop = false;
        resources.ApplyResources(this.titleLabel, StringTable.Get(599733052));
        this.titleLabel.ForeColor = Color.White;
        this.titleLabel.Name = StringTable.Get(599733052);
        this.titleLabel.StateNormal.LongText.Color1 = Color.White;
        this.titleLabel.StateNormal.ShortText.Color1 = Color.White;
        this.titleLabel.Values.Text = resources.GetString(StringTable.Get(599735593));
        resources.ApplyResources(this.fieldLabel1, StringTable.Get(599734926));
        this.fieldLabel1.ForeColor = Color.Black;
        this.fieldLabel1.Name = StringTable.Get(599734926);
        this.fieldLabel1.Values.Text = resources.GetString(StringTable.Get(599734625));
        resources.ApplyResources(this.fieldLabel2, StringTable.Get(599734592));
        this.fieldLabel2.ForeColor = Color.Black;
        this.fieldLabel2.Name = StringTable.Get(599734592);
        this.fieldLabel2.Values.Text = resources.GetString(StringTable.Get(599734583));
        resources.ApplyResources(this.fieldLabel3, StringTable.Get(599734546));
        this.fieldLabel3.ForeColor = Color.Black;
        this.fieldLabel3.Name = StringTable.Get(599734546);
        this.fieldLabel3.Values.Text = resources.GetString(StringTable.Get(599734530));
        this.buttonPanel.Controls.Add(this.separatorLabel);
        this.buttonPanel.Controls.Add(this.cancelButton);
        this.buttonPanel.Controls.Add(this.okButton);
        resources.ApplyResources(this.buttonPanel, StringTable.Get(599733036));
        this.buttonPanel.Name = StringTable.Get(599733036);
        this.buttonPanel.StateNormal.Color1 = Color.Gainsboro;
        this.separatorLabel.BorderStyle = BorderStyle.FixedSingle;
        resources.ApplyResources(this.separatorLabel, StringTable.Get(599733020));
        this.separatorLabel.Name = StringTable.Get(599733020);
        this.cancelButton.BackColor = Color.White;
        resources.ApplyResources(this.cancelButton, StringTable.Get(599733001));
        this.cancelButton.Name = StringTable.Get(599733001);
        this.cancelButton.TabStop = false;
        this.cancelButton.Values.DropDownArrowColor = Color.Empty;
        this.cancelButton.Values.Image = ImageResources.GetBitmap20();
        this.cancelButton.Values.Text = resources.GetString(StringTable.Get(599733241));
        this.cancelButton.Click += new EventHandler(this.OnCancelClick);
        resources.ApplyResources(this.okButton, StringTable.Get(599735365));
        this.okButton.ForeColor = Color.White;
        this.okButton.Name = StringTable.Get(599735365);
        this.okButton.TabStop = false;
        this.okButton.Values.DropDownArrowColor = Color.Empty;
        this.okButton.Values.Image = ImageResources.GetBitmap51();
        this.okButton.Values.Text = resources.GetString(StringTable.Get(599735527));
        this.okButton.Click += new EventHandler(this.OnOkClick);
        this.formDragger.SetTargetControl(this.headerPanel);
        this.inputPanel.Controls.Add(this.confirmPasswordTextBox);
        this.inputPanel.Controls.Add(this.newPasswordTextBox);
        this.inputPanel.Controls.Add(this.oldPasswordTextBox);
        this.inputPanel.Controls.Add(this.fieldLabel1);
        this.inputPanel.Controls.Add(this.fieldLabel2);
        this.inputPanel.Controls.Add(this.fieldLabel3);
        resources.ApplyResources(this.inputPanel, StringTable.Get(599732617));
        this.inputPanel.Name = StringTable.Get(599732617);
        this.inputPanel.StateNormal.Color1 = Color.Gainsboro;
        this.confirmPasswordTextBox.BackColor = Color.White;
        resources.ApplyResources(this.confirmPasswordTextBox, StringTable.Get(599734782));
        this.confirmPasswordTextBox.Name = StringTable.Get(599734782);
        this.confirmPasswordTextBox.UseSystemPasswordChar = true;
        this.newPasswordTextBox.BackColor = Color.White;
        resources.ApplyResources(this.newPasswordTextBox, StringTable.Get(599734766));
        this.newPasswordTextBox.Name = StringTable.Get(599734766);
        this.newPasswordTextBox.UseSystemPasswordChar = true;
        this.oldPasswordTextBox.BackColor = Color.White;
        resources.ApplyResources(this.oldPasswordTextBox, StringTable.Get(599734749));
        this.oldPasswordTextBox.Name = StringTable.Get(599734749);
        this.oldPasswordTextBox.UseSystemPasswordChar = true;
        resources.ApplyResources(this, StringTable.Get(599732369));
        base.AutoScaleMode = AutoScaleMode.Font;
        base.Controls.Add(this.inputPanel);
        base.Controls.Add(this.buttonPanel);
        base.Controls.Add(this.headerPanel);
        this.FormBorderStyle = FormBorderStyle.None;
        base.Name = StringTable.Get(599734704);
        base.ShowInTaskbar = false;
        this.headerPanel.EndInit();
        this.headerPanel.ResumeLayout(false);
        this.headerPanel.PerformLayout();
        this.iconPictureBox.EndInit();
        this.buttonPanel.EndInit();
        this.buttonPanel.ResumeLayout(false);
        this.inputPanel.EndInit();
        this.inputPanel.ResumeLayout(false);
        this.inputPanel.PerformLayout();
        base.ResumeLayout(false);
    }
}
