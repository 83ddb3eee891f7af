/*
 * A borderless, topmost dialog takes a code from codeTextBox and submits it through
 * ServerLink.RequestByName when the activate button is clicked. InitializeComponent builds the
 * header, input and button panels and wires both buttons' Click handlers. OnActivateClick asks for
 * confirmation, awaits the request and shows an error or success box, closing the form only on
 * success.
 */
using System;
using System.Windows.Forms;
using Krypton.Toolkit;
using WelreTro.Utils;



public sealed class ActivationForm : BaseForm
{
    private System.ComponentModel.IContainer components = null;
    private KryptonPanel headerPanel;
    private KryptonPictureBox logoPictureBox;
    private KryptonLabel titleLabel;
    private KryptonLabel codeLabel;
    private KryptonTextBox codeTextBox;
    private KryptonPanel buttonPanel;
    private KryptonButton closeButton;
    private KryptonButton activateButton;
    private FormDragger formDragger = null;
    private ControlBoxButton controlBoxButton;
    private KryptonPanel inputPanel;
    private Label separatorLabel;

    /// <summary>
    /// The constructor is private, so this is the way in from outside the class; each call shows a
    /// new instance.
    /// </summary>
    public static void ShowDialog(Form owner)
    {
        // A null owner falls back to MainFormProvider.GetMainForm().
        new ActivationForm().ShowWithOwner(owner == null ? MainFormProvider.GetMainForm() : owner);
    }

    private ActivationForm()
        : base()
    {
        this.InitializeComponent();
        SetBorderless(true);
    }
    private async void OnActivateClick(object sender, System.EventArgs e)
    {
        try
        {
            // Cancelling returns before any request is sent. The entered code is appended to the
            // prompt text.
            if (MessageBox.Show(
                LocalizeHelper.GetText("لطفا صبر کنید تا فعالسازی فعلی نرم افزار شما منقضی شود" +
                codeTextBox.Text, string.Empty),
                LocalizeHelper.GetText("سوال", string.Empty),
                MessageBoxButtons.OKCancel,
                MessageBoxIcon.Asterisk) != DialogResult.OK) return;

            var saveResult = await ServerLink.RequestByName(codeTextBox.Text);
            // Any result other than RslCode.Cmp shows D in an error box and returns, leaving the
            // form open so the code can be edited and resubmitted.
            if (saveResult.C != WelreTro.Framework.Shared.RslCode.Cmp)
            {
                MessageBox.Show(LocalizeHelper.GetText(saveResult.D, saveResult.D),
                    LocalizeHelper.GetText("خطا", "عنوان پیام"),
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            else
            {
                MessageBox.Show(LocalizeHelper.GetText("تخفیف شما با موفقیت ثبت شد", string.Empty),
                    LocalizeHelper.GetText("هشدار", string.Empty),
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                this.Close();
            }
        }
        catch
        {
            // An async void handler has no caller to observe exceptions, so this catch turns any
            // failure into a fixed error box and leaves the form open.
            MessageBox.Show(LocalizeHelper.GetText("خطا در فرایند ثبت تخفیف", "Code: 7858A88D-661D"),
                LocalizeHelper.GetText("خطا", "عنوان پیام"),
                MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }

    private void OnCloseClick(object sender, System.EventArgs e)
    {
        Close();
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null) {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Layout is suspended on each panel and the form while children are added and resources are
    /// applied. It is resumed afterwards, so each container lays out once.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ActivationForm));
        this.headerPanel = new KryptonPanel();
        this.controlBoxButton = new ControlBoxButton();
        this.logoPictureBox = new KryptonPictureBox();
        this.titleLabel = new KryptonLabel();
        this.codeLabel = new KryptonLabel();
        this.codeTextBox = new KryptonTextBox();
        this.buttonPanel = new KryptonPanel();
        this.separatorLabel = new Label();
        this.closeButton = new KryptonButton();
        this.activateButton = new KryptonButton();
        this.formDragger = new FormDragger(this.components);
        this.inputPanel = new KryptonPanel();
        ((System.ComponentModel.ISupportInitialize)(this.headerPanel)).BeginInit();
        this.headerPanel.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.logoPictureBox)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.buttonPanel)).BeginInit();
        this.buttonPanel.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.inputPanel)).BeginInit();
        this.inputPanel.SuspendLayout();
        this.SuspendLayout();
        resources.ApplyResources(this.headerPanel, "resource");
        this.headerPanel.BackColor = global::System.Drawing.Color.Black;
        this.headerPanel.Controls.Add(this.controlBoxButton);
        this.headerPanel.Controls.Add(this.logoPictureBox);
        this.headerPanel.Controls.Add(this.titleLabel);
        this.headerPanel.Name = "resource";
        this.headerPanel.StateNormal.Color1 = global::System.Drawing.Color.Black;
        this.headerPanel.StateNormal.Color2 = global::System.Drawing.Color.Gray;
        this.headerPanel.StateNormal.ColorAngle = 90F;
        this.headerPanel.StateNormal.ColorStyle = Krypton.Toolkit.PaletteColorStyle.Linear;
        resources.ApplyResources(this.controlBoxButton, "pictureBox1");
        this.controlBoxButton.Name = "pictureBox1";
        this.controlBoxButton.StateCommon.Back.Color1 = global::System.Drawing.Color.Gray;
        this.controlBoxButton.StateCommon.Back.Color2 = global::System.Drawing.Color.DarkGray;
        this.controlBoxButton.StateCommon.Border.Color1 = global::System.Drawing.Color.Transparent;
        this.controlBoxButton.StateCommon.Border.Color2 = global::System.Drawing.Color.Transparent;
        this.controlBoxButton.StateNormal.Back.Color1 = global::System.Drawing.Color.Transparent;
        this.controlBoxButton.StateNormal.Back.Color2 = global::System.Drawing.Color.Transparent;
        this.controlBoxButton.StateNormal.Back.ColorStyle = Krypton.Toolkit.PaletteColorStyle.Solid;
        this.controlBoxButton.StateNormal.Border.Color1 = global::System.Drawing.Color.Transparent;
        this.controlBoxButton.TabStop = false;
        this.controlBoxButton.Values.DropDownArrowColor = global::System.Drawing.Color.Empty;
        this.controlBoxButton.Values.ExtraText = resources.GetString("kryptonPictureBox1.Values.ExtraText");
        this.controlBoxButton.Values.ImageTransparentColor = ((global::System.Drawing.Color)(resources.GetObject("kryptonPictureBox1.Values.ImageTransparentColor")));
        this.controlBoxButton.Values.Text = resources.GetString("kryptonPictureBox1.Values.Text");
        resources.ApplyResources(this.logoPictureBox, "kryptonPictureBox2");
        this.logoPictureBox.Cursor = System.Windows.Forms.Cursors.Hand;
        this.logoPictureBox.Image = ImageResources.GetBitmap12();
        this.logoPictureBox.Name = "kryptonPictureBox2";
        this.logoPictureBox.TabStop = false;
        resources.ApplyResources(this.titleLabel, "kryptonLabel1");
        this.titleLabel.ForeColor = global::System.Drawing.Color.White;
        this.titleLabel.Name = "kryptonLabel1";
        this.titleLabel.StateNormal.ShortText.Color1 = System.Drawing.Color.White;
        this.titleLabel.Values.ExtraText = resources.GetString("kryptonLabel1.Values.ExtraText");
        this.titleLabel.Values.ImageTransparentColor = ((global::System.Drawing.Color)(resources.GetObject("kryptonLabel1.Values.ImageTransparentColor")));
        this.titleLabel.Values.Text = resources.GetString("kryptonLabel1.Values.Text");
        resources.ApplyResources(this.codeLabel, "label1");
        this.codeLabel.ForeColor = global::System.Drawing.Color.Black;
        this.codeLabel.Name = "label1";
        this.codeLabel.Values.ExtraText = resources.GetString("kryptonLabel2.Values.ExtraText");
        this.codeLabel.Values.ImageTransparentColor = ((global::System.Drawing.Color)(resources.GetObject("kryptonLabel2.Values.ImageTransparentColor")));
        this.codeLabel.Values.Text = resources.GetString("kryptonLabel2.Values.Text");
        resources.ApplyResources(this.codeTextBox, "kryptonTextBox1");
        this.codeTextBox.BackColor = global::System.Drawing.Color.White;
        this.codeTextBox.Cursor = System.Windows.Forms.Cursors.IBeam;
        this.codeTextBox.Name = "kryptonTextBox1";
        resources.ApplyResources(this.buttonPanel, "kryptonPanel4");
        this.buttonPanel.Controls.Add(this.separatorLabel);
        this.buttonPanel.Controls.Add(this.closeButton);
        this.buttonPanel.Controls.Add(this.activateButton);
        this.buttonPanel.Name = "kryptonPanel4";
        this.buttonPanel.StateNormal.Color1 = global::System.Drawing.Color.Gainsboro;
        resources.ApplyResources(this.separatorLabel, "label2");
        this.separatorLabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.separatorLabel.Name = "label2";
        resources.ApplyResources(this.closeButton, "button3");
        this.closeButton.BackColor = global::System.Drawing.Color.White;
        this.closeButton.Name = "button3";
        this.closeButton.TabStop = false;
        this.closeButton.Values.DropDownArrowColor = global::System.Drawing.Color.Empty;
        this.closeButton.Values.ExtraText = resources.GetString("kryptonButtonEx2.Values.ExtraText");
        this.closeButton.Values.Image = ImageResources.GetBitmap20();
        this.closeButton.Values.ImageTransparentColor = ((global::System.Drawing.Color)(resources.GetObject("kryptonButtonEx2.Values.ImageTransparentColor")));
        this.closeButton.Values.Text = resources.GetString("kryptonButtonEx2.Values.Text");
        this.closeButton.Click += new System.EventHandler(this.OnCloseClick);
        resources.ApplyResources(this.activateButton, "button4");
        this.activateButton.ForeColor = global::System.Drawing.Color.White;
        this.activateButton.Name = "button4";
        this.activateButton.TabStop = false;
        this.activateButton.Values.DropDownArrowColor = global::System.Drawing.Color.Empty;
        this.activateButton.Values.ExtraText = resources.GetString("kryptonButtonEx1.Values.ExtraText");
        this.activateButton.Values.Image = ImageResources.GetBitmap21();
        this.activateButton.Values.ImageTransparentColor = ((global::System.Drawing.Color)(resources.GetObject("kryptonButtonEx1.Values.ImageTransparentColor")));
        this.activateButton.Values.Text = resources.GetString("kryptonButtonEx1.Values.Text");
        this.activateButton.Click += new System.EventHandler(this.OnActivateClick);
        this.formDragger.SetTargetControl(this.headerPanel);
        resources.ApplyResources(this.inputPanel, "panel5");
        this.inputPanel.Controls.Add(this.codeLabel);
        this.inputPanel.Controls.Add(this.codeTextBox);
        this.inputPanel.Name = "panel5";
        this.inputPanel.StateNormal.Color1 = global::System.Drawing.Color.Gainsboro;
        resources.ApplyResources(this, "$this");
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this.inputPanel);
        this.Controls.Add(this.buttonPanel);
        this.Controls.Add(this.headerPanel);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
        this.Name = "ActivationForm";
        this.ShowInTaskbar = false;
        this.TopMost = true;
        ((System.ComponentModel.ISupportInitialize)(this.headerPanel)).EndInit();
        this.headerPanel.ResumeLayout(false);
        this.headerPanel.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.logoPictureBox)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.buttonPanel)).EndInit();
        this.buttonPanel.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.inputPanel)).EndInit();
        this.inputPanel.ResumeLayout(false);
        this.inputPanel.PerformLayout();
        this.ResumeLayout(false);

    }
}
