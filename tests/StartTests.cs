using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Xunit;

public class StartTests : KeepsSettings
{
    [Fact]
    public void MainWindowOpensAndIsTheMainForm()
    {
        Ui.Run(() =>
        {
            // Disposed rather than closed: closing signals the shutdown that stops the
            // background loops for the rest of the test run.
            MainForm form = new MainForm();
            // The task page reports at start that the server cannot be reached.
            Ui.WhenOpen("MessageBoxForm", box => box.Close());
            form.Show();
            Application.DoEvents();
            Assert.True(form.Visible);
            Assert.Same(form, MainFormProvider.GetMainForm());
            BindingFlags own = BindingFlags.NonPublic | BindingFlags.Instance;
            System.Windows.Forms.Timer[] lightTimers = typeof(MainForm).GetFields(own).Where(field => field.FieldType == typeof(BlinkIndicator)).Select(field => (System.Windows.Forms.Timer)typeof(BlinkIndicator).GetField("timer", own).GetValue(field.GetValue(form))).ToArray();
            form.Dispose();
            // The lights' timers stop with the window.
            Assert.Equal(3, lightTimers.Length);
            Assert.All(lightTimers, timer => Assert.False(timer.Enabled));
        });
    }

    [Fact]
    public void AboutOpensOwnedByTheMainWindowWithTheVersion()
    {
        Ui.Run(() =>
        {
            MainForm main = new MainForm();
            AboutForm about = null;
            Form owner = null;
            string texts = null;
            Ui.WhenOpen<AboutForm>(form =>
            {
                about = form;
                owner = form.Owner;
                texts = string.Join("|", Ui.All(form).Select(control => control.Text));
                Ui.All(form).OfType<ControlBoxButton>().Single().PerformClick();
            });
            AboutForm.Show(null);
            Assert.Same(main, owner);
            Assert.Contains(AppSettings.GetAppVersion(), texts);
            Assert.True(about.IsDisposed);
            main.Dispose();
        });
    }

    [Fact]
    public void LinkIsTriedAgainAfterAFailedConnect()
    {
        string path = WelreTro.Utils.Log.LogPath;
        long start = File.Exists(path) ? new FileInfo(path).Length : 0;
        // A retry renews the key, which fails without a server, and then connects again.
        Regex retry = new Regex("(" + StringTable.Get(599781727) + "|" + StringTable.Get(599781747) + ")[\\s\\S]*" + StringTable.Get(599781477));
        bool retried = false;
        ServerLink.ReconnectDelay(1);
        try
        {
            Ui.Run(() =>
            {
                MainForm form = new MainForm();
                Ui.WhenOpen("MessageBoxForm", box => box.Close());
                form.Show();
                Stopwatch watch = Stopwatch.StartNew();
                while (!retried && watch.Elapsed.TotalSeconds < 30)
                {
                    Application.DoEvents();
                    Thread.Sleep(50);
                    retried = File.Exists(path) && retry.IsMatch(Encoding.UTF8.GetString(File.ReadAllBytes(path).Skip((int)start).ToArray()));
                }
                form.Dispose();
            });
        }
        finally
        {
            ServerLink.ReconnectDelay(5);
        }
        Assert.True(retried);
    }
}
