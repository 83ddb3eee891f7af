using System.Linq;
using System.Windows.Forms;
using Xunit;

public class StartTests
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
            form.Dispose();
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
}
