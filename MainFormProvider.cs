using System;
using System.Windows.Forms;

/// <summary>
/// Reaches the main window from anywhere: its lights blink for received bytes (BlinkDownload),
/// sent bytes (BlinkUpload) and a logged error (BlinkError), and SetDisconnected shows the link
/// as down. Each call may come from any thread and does nothing before the window exists or after it closes.
/// </summary>
internal static class MainFormProvider
{
    private static MainForm mainForm;

    public static Form GetMainForm()
    {
        return mainForm;
    }

    public static void SetMainForm(MainForm form)
    {
        mainForm = form;
    }

    public static void BlinkDownload()
    {
        OnMainForm(form => form.BlinkDownload());
    }

    public static void BlinkUpload()
    {
        OnMainForm(form => form.BlinkUpload());
    }

    public static void BlinkError()
    {
        OnMainForm(form => form.BlinkError());
    }

    public static void SetDisconnected()
    {
        OnMainForm(form => form.SetLinkState(false));
    }

    private static void OnMainForm(Action<MainForm> action)
    {
        MainForm form = mainForm;
        if (form == null || form.IsDisposed || !form.IsHandleCreated)
        {
            return;
        }
        try
        {
            form.BeginInvoke(action, form);
        }
        catch (InvalidOperationException)
        {
            // The window closed between the check and the call.
        }
    }
}
