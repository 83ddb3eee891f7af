partial class DigitPromptForm
{
    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    private Krypton.Toolkit.KryptonPanel headerPanel;
    private Krypton.Toolkit.KryptonPictureBox logoPictureBox;
    private Krypton.Toolkit.KryptonLabel titleLabel;
    private Krypton.Toolkit.KryptonLabel companyLabel;
    private Krypton.Toolkit.KryptonTextBox Company;
    private Krypton.Toolkit.KryptonPanel buttonsPanel;
    private Krypton.Toolkit.KryptonButton closeButton;
    private Krypton.Toolkit.KryptonButton okButton;
    private FormDragger formDragger;
    private ControlBoxButton controlBoxButton;
    private Krypton.Toolkit.KryptonPanel contentPanel;
    private System.Windows.Forms.Label separatorLabel;
    private Krypton.Toolkit.KryptonLabel headingLabel;
    private Krypton.Toolkit.KryptonLabel detailsLabel;
    private Krypton.Toolkit.KryptonTextBox Details;
    private Krypton.Toolkit.KryptonLabel siteLabel;
    private Krypton.Toolkit.KryptonTextBox Site;

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponents()
    {
        this.components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DigitPromptForm));
        this.headerPanel = new Krypton.Toolkit.KryptonPanel();
        this.controlBoxButton = new ControlBoxButton();
        this.logoPictureBox = new Krypton.Toolkit.KryptonPictureBox();
        this.titleLabel = new Krypton.Toolkit.KryptonLabel();
        this.companyLabel = new Krypton.Toolkit.KryptonLabel();
        this.Company = new Krypton.Toolkit.KryptonTextBox();
        this.buttonsPanel = new Krypton.Toolkit.KryptonPanel();
        this.separatorLabel = new System.Windows.Forms.Label();
        this.closeButton = new Krypton.Toolkit.KryptonButton();
        this.okButton = new Krypton.Toolkit.KryptonButton();
        this.formDragger = new FormDragger(this.components);
        this.contentPanel = new Krypton.Toolkit.KryptonPanel();
        this.headingLabel = new Krypton.Toolkit.KryptonLabel();
        this.detailsLabel = new Krypton.Toolkit.KryptonLabel();
        this.Details = new Krypton.Toolkit.KryptonTextBox();
        this.siteLabel = new Krypton.Toolkit.KryptonLabel();
        this.Site = new Krypton.Toolkit.KryptonTextBox();
        ((System.ComponentModel.ISupportInitialize)(this.headerPanel)).BeginInit();
        this.headerPanel.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.logoPictureBox)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.buttonsPanel)).BeginInit();
        this.buttonsPanel.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.contentPanel)).BeginInit();
        this.contentPanel.SuspendLayout();
        this.SuspendLayout();
        // 
        // headerPanel
        // 
        this.headerPanel.BackColor = System.Drawing.Color.Black;
        this.headerPanel.Controls.Add(this.controlBoxButton);
        this.headerPanel.Controls.Add(this.logoPictureBox);
        this.headerPanel.Controls.Add(this.titleLabel);
        resources.ApplyResources(this.headerPanel, "headerPanel");
        this.headerPanel.Name = "headerPanel";
        this.headerPanel.StateNormal.Color1 = System.Drawing.Color.Black;
        this.headerPanel.StateNormal.Color2 = System.Drawing.Color.Gray;
        this.headerPanel.StateNormal.ColorAngle = 90F;
        this.headerPanel.StateNormal.ColorStyle = Krypton.Toolkit.PaletteColorStyle.GlassNormalFull;
        // 
        // controlBoxButton
        // 
        resources.ApplyResources(this.controlBoxButton, "controlBoxButton");
        this.controlBoxButton.Name = "controlBoxButton";
        this.controlBoxButton.StateCommon.Back.Color1 = System.Drawing.Color.Gray;
        this.controlBoxButton.StateCommon.Back.Color2 = System.Drawing.Color.DarkGray;
        this.controlBoxButton.StateCommon.Border.Color1 = System.Drawing.Color.Transparent;
        this.controlBoxButton.StateCommon.Border.Color2 = System.Drawing.Color.Transparent;
        this.controlBoxButton.StateNormal.Back.Color1 = System.Drawing.Color.Transparent;
        this.controlBoxButton.StateNormal.Back.Color2 = System.Drawing.Color.Transparent;
        this.controlBoxButton.StateNormal.Back.ColorStyle = Krypton.Toolkit.PaletteColorStyle.Solid;
        this.controlBoxButton.StateNormal.Border.Color1 = System.Drawing.Color.Transparent;
        this.controlBoxButton.TabStop = false;
        this.controlBoxButton.Values.DropDownArrowColor = System.Drawing.Color.Empty;
        this.controlBoxButton.Values.Text = resources.GetString("controlBoxButton.Values.Text");
        // 
        // logoPictureBox
        // 
        this.logoPictureBox.Cursor = System.Windows.Forms.Cursors.Hand;
        this.logoPictureBox.Image = ImageResources.GetBitmap12();
        resources.ApplyResources(this.logoPictureBox, "logoPictureBox");
        this.logoPictureBox.Name = "logoPictureBox";
        this.logoPictureBox.TabStop = false;
        // 
        // titleLabel
        // 
        resources.ApplyResources(this.titleLabel, "titleLabel");
        this.titleLabel.ForeColor = System.Drawing.Color.White;
        this.titleLabel.Name = "titleLabel";
        this.titleLabel.StateNormal.ShortText.Color1 = System.Drawing.Color.White;
        this.titleLabel.Values.Text = resources.GetString("titleLabel.Values.Text");
        // 
        // companyLabel
        // 
        resources.ApplyResources(this.companyLabel, "companyLabel");
        this.companyLabel.ForeColor = System.Drawing.Color.Black;
        this.companyLabel.Name = "companyLabel";
        this.companyLabel.Values.Text = resources.GetString("companyLabel.Values.Text");
        // 
        // Company
        // 
        this.Company.BackColor = System.Drawing.Color.White;
        this.Company.Cursor = System.Windows.Forms.Cursors.IBeam;
        resources.ApplyResources(this.Company, "Company");
        this.Company.Name = "Company";
        // 
        // buttonsPanel
        // 
        this.buttonsPanel.Controls.Add(this.separatorLabel);
        this.buttonsPanel.Controls.Add(this.closeButton);
        this.buttonsPanel.Controls.Add(this.okButton);
        resources.ApplyResources(this.buttonsPanel, "buttonsPanel");
        this.buttonsPanel.Name = "buttonsPanel";
        this.buttonsPanel.StateNormal.Color1 = System.Drawing.Color.Gainsboro;
        // 
        // separatorLabel
        // 
        this.separatorLabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        resources.ApplyResources(this.separatorLabel, "separatorLabel");
        this.separatorLabel.Name = "separatorLabel";
        // 
        // closeButton
        // 
        this.closeButton.BackColor = System.Drawing.Color.White;
        resources.ApplyResources(this.closeButton, "closeButton");
        this.closeButton.Name = "closeButton";
        this.closeButton.TabStop = false;
        this.closeButton.Values.DropDownArrowColor = System.Drawing.Color.Empty;
        this.closeButton.Values.Image = ImageResources.GetBitmap20();
        this.closeButton.Values.Text = resources.GetString("closeButton.Values.Text");
        this.closeButton.Click += new System.EventHandler(this.CloseButton_Click);
        // 
        // okButton
        // 
        resources.ApplyResources(this.okButton, "okButton");
        this.okButton.ForeColor = System.Drawing.Color.White;
        this.okButton.Name = "okButton";
        this.okButton.TabStop = false;
        this.okButton.Values.DropDownArrowColor = System.Drawing.Color.Empty;
        this.okButton.Values.Image = ImageResources.GetBitmap21();
        this.okButton.Values.Text = resources.GetString("okButton.Values.Text");
        this.okButton.Click += new System.EventHandler(this.OkButton_Click);
        // 
        // formDragger
        // 
        this.formDragger.SetTargetControl(this.headerPanel);
        // 
        // contentPanel
        // 
        this.contentPanel.Controls.Add(this.headingLabel);
        this.contentPanel.Controls.Add(this.detailsLabel);
        this.contentPanel.Controls.Add(this.Details);
        this.contentPanel.Controls.Add(this.siteLabel);
        this.contentPanel.Controls.Add(this.Site);
        this.contentPanel.Controls.Add(this.companyLabel);
        this.contentPanel.Controls.Add(this.Company);
        resources.ApplyResources(this.contentPanel, "contentPanel");
        this.contentPanel.Name = "contentPanel";
        this.contentPanel.StateNormal.Color1 = System.Drawing.Color.Gainsboro;
        // 
        // headingLabel
        // 
        resources.ApplyResources(this.headingLabel, "headingLabel");
        this.headingLabel.ForeColor = System.Drawing.Color.Black;
        this.headingLabel.LabelStyle = Krypton.Toolkit.LabelStyle.TitleControl;
        this.headingLabel.Name = "headingLabel";
        this.headingLabel.Values.Text = resources.GetString("headingLabel.Values.Text");
        // 
        // detailsLabel
        // 
        resources.ApplyResources(this.detailsLabel, "detailsLabel");
        this.detailsLabel.ForeColor = System.Drawing.Color.Black;
        this.detailsLabel.Name = "detailsLabel";
        this.detailsLabel.Values.Text = resources.GetString("detailsLabel.Values.Text");
        // 
        // Details
        // 
        this.Details.BackColor = System.Drawing.Color.White;
        this.Details.Cursor = System.Windows.Forms.Cursors.IBeam;
        resources.ApplyResources(this.Details, "Details");
        this.Details.Name = "Details";
        // 
        // siteLabel
        // 
        resources.ApplyResources(this.siteLabel, "siteLabel");
        this.siteLabel.ForeColor = System.Drawing.Color.Black;
        this.siteLabel.Name = "siteLabel";
        this.siteLabel.Values.Text = resources.GetString("siteLabel.Values.Text");
        // 
        // Site
        // 
        this.Site.BackColor = System.Drawing.Color.White;
        this.Site.Cursor = System.Windows.Forms.Cursors.IBeam;
        resources.ApplyResources(this.Site, "Site");
        this.Site.Name = "Site";
        this.Site.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnlyNumberKeyPress);
        // 
        // DigitPromptForm
        // 
        resources.ApplyResources(this, "$this");
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this.contentPanel);
        this.Controls.Add(this.buttonsPanel);
        this.Controls.Add(this.headerPanel);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
        this.Name = "DigitPromptForm";
        this.ShowInTaskbar = false;
        this.TopMost = true;
        ((System.ComponentModel.ISupportInitialize)(this.headerPanel)).EndInit();
        this.headerPanel.ResumeLayout(false);
        this.headerPanel.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.logoPictureBox)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.buttonsPanel)).EndInit();
        this.buttonsPanel.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.contentPanel)).EndInit();
        this.contentPanel.ResumeLayout(false);
        this.contentPanel.PerformLayout();
        this.ResumeLayout(false);
    }
}
