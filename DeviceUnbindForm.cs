using System;
using System.Drawing;
using System.Windows.Forms;
using Krypton.Toolkit;
using WelreTro.Framework.Shared;
using WelreTro.Utils;

/// <summary>
/// The device unbind dialog opened from the profile: after confirmation it sends the login and
/// password with this machine's key (ServerLink.CallServiceEncrypted), so the server releases the
/// account from this device.
/// </summary>
public sealed class DeviceUnbindForm : BaseForm
{
    private DeviceUnbindForm() => InitializeComponent();

    /// <summary>
    /// A null owner is replaced by MainFormProvider.GetMainForm().
    /// </summary>
    public static void OpenForm(Form owner) => new DeviceUnbindForm().ShowWithOwner(owner == null ? MainFormProvider.GetMainForm() : owner);

    private async void OkButton_Click(object sender, EventArgs e)
    {
        if (MessageBox.Show(LocalizeHelper.GetText("Отвязать учётную запись от этого устройства?", "Unbind the account from this device?"), LocalizeHelper.GetText("Вопрос", "Question"), MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
        {
            return;
        }
        try
        {
            ActRsl result = await ServerLink.CallServiceEncrypted(loginTextBox.Text, passwordTextBox.Text);
            if (result.C == RslCode.Success)
            {
                MessageBox.Show(LocalizeHelper.GetText("Устройство отвязано", "The device is unbound"), LocalizeHelper.GetText("Сообщение", "Message"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                Close();
            }
            else
            {
                MessageBox.Show(LocalizeHelper.GetText(result.D, result.D), LocalizeHelper.GetText("Ошибка", "Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        catch
        {
            MessageBox.Show(LocalizeHelper.GetText("Ошибка при отвязке устройства", "The device could not be unbound"), LocalizeHelper.GetText("Ошибка", "Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }

    #region Layout

    private KryptonLabel labelLogin;
    private KryptonTextBox loginTextBox;
    private KryptonLabel labelPassword;
    private KryptonTextBox passwordTextBox;
    private KryptonButton okButton;
    private KryptonButton cancelButton;

    private void InitializeComponent()
    {
        KryptonPanel panelContent = CreateFrame(LocalizeHelper.GetText("Отвязка устройства", "Unbind device"), new Size(360, 150));
        labelLogin = new KryptonLabel { Location = new Point(12, 17) };
        labelLogin.Values.Text = LocalizeHelper.GetText("Логин", "Login");
        loginTextBox = new KryptonTextBox { Location = new Point(120, 14), Size = new Size(226, 20), TabIndex = 0 };
        labelPassword = new KryptonLabel { Location = new Point(12, 47) };
        labelPassword.Values.Text = LocalizeHelper.GetText("Пароль", "Password");
        passwordTextBox = new KryptonTextBox { Location = new Point(120, 44), Size = new Size(226, 20), TabIndex = 1, UseSystemPasswordChar = true };
        okButton = new KryptonButton { Location = new Point(160, 80), Size = new Size(90, 28), TabIndex = 2 };
        okButton.Values.Text = LocalizeHelper.GetText("Отвязать", "Unbind");
        okButton.Click += OkButton_Click;
        cancelButton = new KryptonButton { Location = new Point(256, 80), Size = new Size(90, 28), TabIndex = 3 };
        cancelButton.Values.Text = LocalizeHelper.GetText("Отмена", "Cancel");
        cancelButton.Click += (sender, e) => Close();
        panelContent.Controls.AddRange(new Control[] { labelLogin, loginTextBox, labelPassword, passwordTextBox, okButton, cancelButton });

        Name = "DeviceUnbindForm";
    }

    #endregion
}
