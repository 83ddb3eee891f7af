using System;
using System.Drawing;
using System.Windows.Forms;
using WelreTro.Utils;

/// <summary>
/// The progress window of the data downloads. The download code reports its step, the total and
/// completed sizes and the bytes just read from any thread; the window, once shown, shows the
/// latest of them twice a second until it is hidden or closed.
/// </summary>
public sealed class ProgressForm : BaseForm
{
    private static readonly object stateLock = new object();
    private static readonly SpeedStats speed = new SpeedStats();
    private static string detailText = string.Empty;
    private static double totalSize;
    private static double completedSize;
    private static ProgressForm current;

    private readonly Label detailLabel;
    private readonly ProgressBar progressBar;
    private readonly Label speedLabel;
    private readonly Timer refreshTimer;

    private ProgressForm()
    {
        detailLabel = new Label { Dock = DockStyle.Top, Height = 24 };
        progressBar = new ProgressBar { Dock = DockStyle.Top, Height = 20 };
        speedLabel = new Label { Dock = DockStyle.Top, Height = 24 };
        Panel content = CreateFrame(LocalizeHelper.GetText("Загрузка данных", "Data download"), new Size(420, 110));
        content.Padding = new Padding(8);
        content.Controls.AddRange(new Control[] { speedLabel, progressBar, detailLabel });
        refreshTimer = new Timer { Interval = 500 };
        refreshTimer.Tick += (sender, e) => ShowState();
        refreshTimer.Start();
        FormClosed += (sender, e) =>
        {
            refreshTimer.Dispose();
            current = null;
        };
        ShowState();
    }

    /// <summary>
    /// Shows the window over its owner without waiting for it; reset clears the sizes of an
    /// earlier download.
    /// </summary>
    public static void ShowInBackground(Form owner, bool reset)
    {
        if (reset)
        {
            SetTotalSize(0);
            SetCompletedSize(0);
        }
        if (current == null)
        {
            current = new ProgressForm();
            current.Show(owner);
        }
    }

    /// <summary>
    /// Closes the window when the work it shows has ended.
    /// </summary>
    public static void HideProgress()
    {
        ProgressForm form = current;
        if (form != null && form.IsHandleCreated)
        {
            form.BeginInvoke(new Action(form.Close));
        }
    }

    public static void SetDetailText(string text)
    {
        lock (stateLock) detailText = text;
    }

    public static void SetTotalSize(double size)
    {
        lock (stateLock) totalSize = size;
    }

    public static double GetCompletedSize()
    {
        lock (stateLock) return completedSize;
    }

    public static void SetCompletedSize(double size)
    {
        lock (stateLock) completedSize = size;
    }

    public static void AddSpeedSample(double bytes)
    {
        speed.PushData(bytes);
    }

    private void ShowState()
    {
        lock (stateLock)
        {
            detailLabel.Text = detailText;
            progressBar.Value = totalSize > 0 ? (int)Math.Min(100, completedSize * 100 / totalSize) : 0;
        }
        var (value, unit) = SystemHelper.FormatSizeLocalized(speed.Speed, 1024, 1);
        speedLabel.Text = value + " " + unit + LocalizeHelper.GetText("/с", "/s");
    }
}
