using System;
using System.Drawing;
using System.Windows.Forms;
using Krypton.Toolkit;
using WelreTro.Utils;

/// <summary>
/// The server host dialog opened from the profile: shows the stored server host and saves the
/// edited one in the settings.
/// </summary>
public sealed class HostForm : BaseForm
{
    private HostForm()
    {
        InitializeComponent();
        hostTextBox.Text = AppSettings.GetServerHost();
    }

    /// <summary>
    /// A null owner is replaced by MainFormProvider.GetMainForm().
    /// </summary>
    public static void ShowHostForm(Form owner) => new HostForm().ShowWithOwner(owner == null ? MainFormProvider.GetMainForm() : owner);

    private void OkButton_Click(object sender, EventArgs e)
    {
        try
        {
            AppSettings.SetServerHost(hostTextBox.Text);
            MessageBox.Show(LocalizeHelper.GetText("Адрес сервера сохранён", "The server address is saved"), LocalizeHelper.GetText("Сообщение", "Message"), MessageBoxButtons.OK, MessageBoxIcon.Information);
            Close();
        }
        catch
        {
            MessageBox.Show(LocalizeHelper.GetText("Не удалось сохранить адрес сервера", "The server address could not be saved"), LocalizeHelper.GetText("Ошибка", "Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }

    #region Layout

    private KryptonLabel labelHost;
    private KryptonTextBox hostTextBox;
    private KryptonButton okButton;
    private KryptonButton cancelButton;

    private void InitializeComponent()
    {
        KryptonPanel panelContent = CreateFrame(LocalizeHelper.GetText("Сервер", "Server"), new Size(360, 146));
        labelHost = new KryptonLabel { Location = new Point(12, 17) };
        labelHost.Values.Text = LocalizeHelper.GetText("Адрес сервера", "Server address");
        hostTextBox = new KryptonTextBox { Location = new Point(12, 40), Size = new Size(334, 20), TabIndex = 0 };
        okButton = new KryptonButton { Location = new Point(160, 76), Size = new Size(90, 28), TabIndex = 1 };
        okButton.Values.Text = LocalizeHelper.GetText("Сохранить", "Save");
        okButton.Click += OkButton_Click;
        cancelButton = new KryptonButton { Location = new Point(256, 76), Size = new Size(90, 28), TabIndex = 2 };
        cancelButton.Values.Text = LocalizeHelper.GetText("Отмена", "Cancel");
        cancelButton.Click += (sender, e) => Close();
        panelContent.Controls.AddRange(new Control[] { labelHost, hostTextBox, okButton, cancelButton });

        Name = "HostForm";
    }

    #endregion
}
