using System;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using Krypton.Toolkit;
using WelreTro.Utils;

/// <summary>
/// The main window: the link state and the download, upload and error lights in the header, the
/// dialog buttons, and the market history, series and task pages. It loads the settings, starts
/// the local data and connects to the server, and again while the link is down; closing it stops
/// them.
/// </summary>
public sealed class MainForm : Form
{
    private bool closing;
    private volatile bool linked;
    private bool connecting;

    public MainForm()
    {
        InitializeComponent();
        MainFormProvider.SetMainForm(this);
    }

    private async void MainForm_Load(object sender, EventArgs e)
    {
        AppSettings.LoadSettings();
        ServerLink.AddConnected(() => OnLinkChanged(true));
        ServerLink.AddDisconnected(() => OnLinkChanged(false));
        Task started = AppPaths.StartAsync();
        // The pages read the settings and the local data as they open, so they come after both.
        HostPage(tabPages.TabPages[0], new MarketDataForm());
        HostPage(tabPages.TabPages[1], new PriceExportForm());
        HostPage(tabPages.TabPages[2], new DateRangeListForm());
        await started;
        connecting = true;
        await ServerLink.ConnectAsync();
        KeepLink();
    }

    private Task OnLinkChanged(bool connected)
    {
        linked = connected;
        BeginInvoke(new Action(() =>
        {
            SetLinkState(connected);
            if (!connected && !connecting)
            {
                KeepLink();
            }
        }));
        return Task.CompletedTask;
    }

    /// <summary>
    /// While the link is down, waits ReconnectDelay() seconds and tries again in the start's
    /// order: a new key, the local data checked again, then the connect. It runs on the window's
    /// thread, one at a time, so the disconnect that each connect begins with starts no other.
    /// </summary>
    private async void KeepLink()
    {
        connecting = true;
        while (!linked && ServerLink.AutoReconnect() && await ShutdownSignal.WaitAsync(ServerLink.ReconnectDelay() * 1000) && !IsDisposed)
        {
            await ServerLink.RotateSecretKey();
            await AppPaths.ReloadAllAsync();
            await ServerLink.ConnectAsync();
        }
        connecting = false;
    }

    public void SetLinkState(bool connected)
    {
        labelLink.Text = connected ? LocalizeHelper.GetText("Подключено", "Connected") : LocalizeHelper.GetText("Нет связи", "Disconnected");
        labelLink.ForeColor = connected ? Color.LightGreen : Color.Salmon;
    }

    public void BlinkDownload() => lightDownload.AutoBlink = true;

    public void BlinkUpload() => lightUpload.AutoBlink = true;

    public void BlinkError() => lightError.AutoBlink = true;

    private async void MainForm_FormClosing(object sender, FormClosingEventArgs e)
    {
        if (closing)
        {
            return;
        }
        // The window stays until the link is closed and the data is written.
        e.Cancel = true;
        closing = true;
        ShutdownSignal.Set();
        await ServerLink.DisconnectAsync();
        await AppPaths.FlushAsync();
        MainFormProvider.SetMainForm(null);
        Close();
    }

    private static void HostPage(TabPage page, Form form)
    {
        form.TopLevel = false;
        form.FormBorderStyle = FormBorderStyle.None;
        form.Dock = DockStyle.Fill;
        page.Controls.Add(form);
        form.Show();
    }

    #region Layout

    private AspectImagePanel panelHeader;
    private KryptonLabel labelTitle;
    private KryptonLabel labelLink;
    private BlinkIndicator lightDownload;
    private BlinkIndicator lightUpload;
    private BlinkIndicator lightError;
    private FlowLayoutPanel panelButtons;
    private TabControl tabPages;

    private KryptonButton AddButton(string text, EventHandler click)
    {
        KryptonButton button = new KryptonButton { AutoSize = true, Margin = new Padding(4) };
        button.Values.Text = text;
        button.Click += click;
        panelButtons.Controls.Add(button);
        return button;
    }

    private BlinkIndicator AddLight(string text, Color color, int left)
    {
        KryptonLabel label = new KryptonLabel { Location = new Point(left + 20, 16), ForeColor = Color.White };
        label.Values.Text = text;
        BlinkIndicator light = new BlinkIndicator { Location = new Point(left, 16), OnColor = color, OffColor = Color.DimGray };
        panelHeader.Controls.Add(light);
        panelHeader.Controls.Add(label);
        return light;
    }

    private void InitializeComponent()
    {
        panelHeader = new AspectImagePanel { Dock = DockStyle.Top, Height = 48, BackColor = Color.Black };
        labelTitle = new KryptonLabel { Location = new Point(10, 14), ForeColor = Color.White };
        labelTitle.Values.Text = "DataPro " + AppSettings.GetAppVersion();
        labelTitle.StateCommon.ShortText.Font = new Font("Arial", 11F, FontStyle.Bold);
        labelLink = new KryptonLabel { Location = new Point(250, 16) };
        panelHeader.Controls.Add(labelTitle);
        panelHeader.Controls.Add(labelLink);
        lightDownload = AddLight(LocalizeHelper.GetText("Приём", "Download"), Color.LimeGreen, 420);
        lightUpload = AddLight(LocalizeHelper.GetText("Передача", "Upload"), Color.DodgerBlue, 540);
        lightError = AddLight(LocalizeHelper.GetText("Ошибка", "Error"), Color.Red, 660);
        SetLinkState(false);

        panelButtons = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 40, Padding = new Padding(4) };
        AddButton(LocalizeHelper.GetText("Настройки", "Settings"), (s, e) => SettingsForm.ShowSettings(this));
        AddButton(LocalizeHelper.GetText("Сменить пароль", "Change password"), (s, e) => ChangePasswordForm.ShowChangePassword(this));
        AddButton(LocalizeHelper.GetText("Код", "Code"), (s, e) => ActivationForm.ShowDialog(this));
        AddButton(LocalizeHelper.GetText("Профиль", "Profile"), (s, e) => ProfileForm.ShowProfile(this));
        AddButton(LocalizeHelper.GetText("О программе", "About"), (s, e) => AboutForm.Show(this));

        tabPages = new TabControl { Dock = DockStyle.Fill };
        TabPage pageMarket = new TabPage(LocalizeHelper.GetText("История торгов", "Price history"));
        TabPage pageSeries = new TabPage(LocalizeHelper.GetText("Серии", "Series"));
        TabPage pageTasks = new TabPage(LocalizeHelper.GetText("Задачи", "Tasks"));
        tabPages.TabPages.AddRange(new[] { pageMarket, pageSeries, pageTasks });

        Controls.Add(tabPages);
        Controls.Add(panelButtons);
        Controls.Add(panelHeader);
        ClientSize = new Size(1000, 680);
        StartPosition = FormStartPosition.CenterScreen;
        Text = "DataPro";
        Load += MainForm_Load;
        FormClosing += MainForm_FormClosing;
    }

    #endregion
}
