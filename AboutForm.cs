using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;
using Krypton.Toolkit;

public sealed class AboutForm
  : BaseForm
{
  private IContainer components;

  private KryptonPanel headerPanel;

  private ControlBoxButton closeButton;

  private KryptonPictureBox logoPictureBox;

  private KryptonLabel titleLabel;

  private KryptonPanel contentPanel;

  private KryptonLabel productLabel;

  private LinkLabel websiteLinkLabel;

  private KryptonLabel copyrightLabel;

  private FormDragger formDragger;

  private AboutForm()
  {
    InitializeComponent();
    // This runs after InitializeComponent, so the localized prefix and the app version are set
    // after the resource text loaded there.
    copyrightLabel.Text = WelreTro.Utils.LocalizeHelper.GetText("AboutAlnoVio", "Copyright") + AppSettings.GetAppVersion();
  }

  // Shows the about dialog.

  public static void Show(Form owner)
  {
    new AboutForm().ShowWithOwner(owner == null ? MainFormProvider.GetMainForm() : owner);
  }

  private void OnLinkLabelLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
  {
    Process.Start("http://www.alnovio.net");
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
    // Initialize components.

    components = new Container();

    var resource = new ComponentResourceManager(typeof(AboutForm));

    // contentPanel.

    contentPanel = new KryptonPanel();

    copyrightLabel = new KryptonLabel();

    productLabel = new KryptonLabel();

    websiteLinkLabel = new LinkLabel();

    // headerPanel.

    headerPanel = new KryptonPanel();

    closeButton = new ControlBoxButton();

    logoPictureBox = new KryptonPictureBox();

    titleLabel = new KryptonLabel();

    // Form dragger.

    formDragger = new FormDragger(components);

    ((ISupportInitialize)contentPanel).BeginInit();
    contentPanel.SuspendLayout();

    ((ISupportInitialize)headerPanel).BeginInit();
    headerPanel.SuspendLayout();

    ((ISupportInitialize)logoPictureBox).BeginInit();

    SuspendLayout();

    // KryptonPanel_v.

    contentPanel.Controls.Add(copyrightLabel);
    contentPanel.Controls.Add(productLabel);
    contentPanel.Controls.Add(websiteLinkLabel);

    resource.ApplyResources(contentPanel, "KryptonPanel_v");

    contentPanel.Name = "KryptonPanel_v";

    contentPanel.StateNormal.Image = ImageResources.GetBitmap9();
    contentPanel.StateNormal.ImageStyle = PaletteImageStyle.CenterRight;

    // KryptonLabel_g.

    resource.ApplyResources(copyrightLabel, "KryptonLabel_g");

    copyrightLabel.Name = "KryptonLabel_g";

    copyrightLabel.StateCommon.ShortText.Color1 = System.Drawing.Color.Black;

    copyrightLabel.StateCommon.ShortText.Font = new System.Drawing.Font("Arial",
      9F, System.Drawing.FontStyle.Bold);

    copyrightLabel.StateNormal.ShortText.Color1 = System.Drawing.Color.Black;

    copyrightLabel.StateNormal.ShortText.Font = new System.Drawing.Font("Arial",
      9F, System.Drawing.FontStyle.Bold,
      System.Drawing.GraphicsUnit.Point, ((byte)(0)));

    copyrightLabel.Values.Text = resource.GetString("KryptonLabel_g.Values.Text");

    // KryptonLabel_w.

    resource.ApplyResources(productLabel, "KryptonLabel_w");

    productLabel.Name = "KryptonLabel_w";

    productLabel.StateCommon.ShortText.Color1 = System.Drawing.Color.Maroon;
    productLabel.StateCommon.ShortText.Color2 = System.Drawing.Color.Red;

    productLabel.StateCommon.ShortText.ColorStyle = PaletteColorStyle.Rounding5;

    productLabel.StateCommon.ShortText.Font =
      new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);

    productLabel.StateNormal.ShortText.Color1 = System.Drawing.Color.Maroon;
    productLabel.StateNormal.ShortText.Color2 = System.Drawing.Color.Red;

    productLabel.StateNormal.ShortText.ColorStyle = PaletteColorStyle.Rounding5;

    productLabel.StateNormal.ShortText.Font =
      new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold,
        System.Drawing.GraphicsUnit.Point, ((byte)(0)));

    productLabel.Values.Text = resource.GetString("KryptonLabel_w.Values.Text");

    // LinkLabel_x.

    websiteLinkLabel.ActiveLinkColor = System.Drawing.Color.FromArgb(0, 36, 72);

    resource.ApplyResources(websiteLinkLabel, "LinkLabel_x");

    websiteLinkLabel.BackColor = System.Drawing.Color.Transparent;
    websiteLinkLabel.Cursor = Cursors.Hand;
    websiteLinkLabel.LinkBehavior = LinkBehavior.AlwaysUnderline;
    websiteLinkLabel.LinkColor = System.Drawing.Color.FromArgb(0, 102, 204);
    websiteLinkLabel.Name = "LinkLabel_x";

    websiteLinkLabel.TabStop = true;

    websiteLinkLabel.LinkClicked += OnLinkLabelLinkClicked;

    // KryptonPanel_p.

    headerPanel.BackColor = System.Drawing.Color.Black;
    headerPanel.Controls.Add(closeButton);
    headerPanel.Controls.Add(logoPictureBox);
    headerPanel.Controls.Add(titleLabel);

    resource.ApplyResources(headerPanel, "KryptonPanel_p");

    headerPanel.Name = "KryptonPanel_p";

    headerPanel.StateNormal.Color1 = System.Drawing.Color.Black;
    headerPanel.StateNormal.Color2 = System.Drawing.Color.Gray;

    headerPanel.StateNormal.ColorAngle = 90F;

    headerPanel.StateNormal.ColorStyle = PaletteColorStyle.GlassNormalFull;

    // KryptonButton_cz.

    resource.ApplyResources(closeButton, "KryptonButton_cz");

    closeButton.Name = "KryptonButton_cz";

    closeButton.StateCommon.Back.Color1 = System.Drawing.Color.Gray;
    closeButton.StateCommon.Back.Color2 = System.Drawing.Color.DarkGray;

    closeButton.StateCommon.Border.Color1 = System.Drawing.Color.Transparent;
    closeButton.StateCommon.Border.Color2 = System.Drawing.Color.Transparent;

    closeButton.StateNormal.Back.Color1 = System.Drawing.Color.Transparent;
    closeButton.StateNormal.Back.Color2 = System.Drawing.Color.Transparent;

    closeButton.StateNormal.Back.ColorStyle = PaletteColorStyle.Solid;

    closeButton.StateNormal.Border.Color1 = System.Drawing.Color.Transparent;

    closeButton.TabStop = false;

    closeButton.Values.DropDownArrowColor = System.Drawing.Color.Empty;
    closeButton.Values.Text = resource.GetString("KryptonButton_cz.Values.Text");

    // KryptonPictureBox_y.

    logoPictureBox.Cursor = Cursors.Hand;

    logoPictureBox.Image = ImageResources.GetBitmap12();

    resource.ApplyResources(logoPictureBox, "KryptonPictureBox_y");

    logoPictureBox.Name = "KryptonPictureBox_y";

    logoPictureBox.TabStop = false;

    // KryptonLabel_o.

    resource.ApplyResources(titleLabel, "KryptonLabel_o");

    titleLabel.ForeColor = System.Drawing.Color.White;

    titleLabel.Name = "KryptonLabel_o";

    titleLabel.StateNormal.LongText.Color1 = System.Drawing.Color.White;

    titleLabel.StateNormal.ShortText.Color1 = System.Drawing.Color.White;

    titleLabel.Values.Text = resource.GetString("KryptonLabel_o.Values.Text");

    // Drag the form by the header panel.

    formDragger.SetTargetControl(headerPanel);

    // AlnoVioAboutBelle.

    resource.ApplyResources(this, "$this");

    AutoScaleMode = AutoScaleMode.Font;

    Controls.Add(contentPanel);
    Controls.Add(headerPanel);

    SetBorderless(true);

    FormBorderStyle = FormBorderStyle.None;

    Name = "AlnoVioAboutBelle";

    ShowInTaskbar = false;

    ((ISupportInitialize)contentPanel).EndInit();
    contentPanel.ResumeLayout(false);
    contentPanel.PerformLayout();

    ((ISupportInitialize)headerPanel).EndInit();
    headerPanel.ResumeLayout(false);
    headerPanel.PerformLayout();

    ((ISupportInitialize)logoPictureBox).EndInit();

    ResumeLayout(false);
  }
}
