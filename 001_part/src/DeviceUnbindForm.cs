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

    protected override void Dispose(bool disposing)
    {
        if (disposing) components?.Dispose();
        base.Dispose(disposing);
    }

    #region Layout

    private System.ComponentModel.IContainer components;
    private KryptonPanel panelHeader;
    private ControlBoxButton buttonClose;
    private PictureBox pictureBoxIcon;
    private KryptonLabel labelTitle;
    private KryptonPanel panelContent;
    private KryptonLabel labelLogin;
    private KryptonTextBox loginTextBox;
    private KryptonLabel labelPassword;
    private KryptonTextBox passwordTextBox;
    private KryptonButton okButton;
    private KryptonButton cancelButton;
    private FormDragger formDragger;

    private void InitializeComponent()
    {
        components = new System.ComponentModel.Container();
        panelHeader = new KryptonPanel { Dock = DockStyle.Top, Height = 30, BackColor = Color.Black };
        panelHeader.StateNormal.Color1 = Color.Black;
        buttonClose = new ControlBoxButton { Location = new Point(330, 0), Size = new Size(30, 30), TabStop = false };
        buttonClose.StateNormal.Back.Color1 = Color.Transparent;
        pictureBoxIcon = new PictureBox { Location = new Point(6, 5), Size = new Size(20, 20), SizeMode = PictureBoxSizeMode.StretchImage, Image = ImageResources.GetBitmap12() };
        labelTitle = new KryptonLabel { Location = new Point(30, 7), ForeColor = Color.White };
        labelTitle.Values.Text = LocalizeHelper.GetText("Отвязка устройства", "Unbind device");
        panelHeader.Controls.AddRange(new Control[] { buttonClose, pictureBoxIcon, labelTitle });

        panelContent = new KryptonPanel { Dock = DockStyle.Fill };
        panelContent.StateNormal.Color1 = Color.Gainsboro;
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

        formDragger = new FormDragger(components);
        formDragger.SetTargetControl(panelHeader);

        ClientSize = new Size(360, 150);
        Controls.Add(panelContent);
        Controls.Add(panelHeader);
        SetBorderless(true);
        Name = "DeviceUnbindForm";
        ShowInTaskbar = false;
        StartPosition = FormStartPosition.CenterParent;
        Text = LocalizeHelper.GetText("Отвязка устройства", "Unbind device");
    }

    #endregion
}
