using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

public class SettingsFormTests : KeepsSettings
{
    [Fact]
    public void OkSavesTheEditsAndTheDependentBoxesFollow()
    {
        Ui.Run(() =>
        {
            AppSettings.LoadSettings();
            AppSettings.SetMode(FilterMode.Criteria);
            AppSettings.SetDarkTheme(true);
            AppSettings.SetLargeFont(true);
            AppSettings.SetShowBanner(true);
            bool[] dependentsEnabled = null;
            List<string> captions = ShowAndDrive(form =>
            {
                Get<CheckBox>(form, "checkExtraOptions").Checked = true;
                Get<CheckBox>(form, "checkDarkTheme").Checked = false;
                Get<ComboBox>(form, "comboBanner").SelectedIndex = 1;
                Get<TextBox>(form, "textPort").Text = "3128";
                Get<Button>(form, "kbtnOk").PerformClick();
                dependentsEnabled = new[] { Get<CheckBox>(form, "checkDebugMode").Enabled, Get<CheckBox>(form, "checkVerbose").Enabled };
                // The changed settings disconnect and show the progress window; the main window's
                // reconnect that would hide it does not run here.
                Application.OpenForms.OfType<ProgressForm>().Single().Close();
            });
            AppSettings.LoadSettings();
            Assert.False(AppSettings.GetDarkTheme());
            Assert.False(AppSettings.GetShowBanner());
            Assert.True(AppSettings.GetExtraOptionsEnabled());
            Assert.Equal(3128, AppSettings.GetPortNumber());
            Assert.Equal(new[] { false, true }, dependentsEnabled);
            Assert.Equal("Information", captions.Last());
        });
    }

    [Fact]
    public void UncheckingTheProxyBoxesDisablesTheirFields()
    {
        Ui.Run(() =>
        {
            AppSettings.LoadSettings();
            string[] fields = { "textProxyHost", "textPort", "textProxyUser", "textProxyPassword", "textProxyDomain" };
            bool[] enabled = null;
            ShowAndDrive(form =>
            {
                foreach (string box in new[] { "checkConnection", "checkProxyServer", "checkProxyCredentials" })
                {
                    Get<CheckBox>(form, box).Checked = true;
                }
                Get<CheckBox>(form, "checkProxyServer").Checked = false;
                Get<CheckBox>(form, "checkProxyCredentials").Checked = false;
                enabled = fields.Select(name => Get<TextBox>(form, name).Enabled).ToArray();
            });
            Assert.All(enabled, Assert.False);
        });
    }

    [Fact]
    public void DownloadToolReportsTheFailedDownload()
    {
        Ui.Run(() =>
        {
            AppSettings.LoadSettings();
            List<string> captions = ShowAndDrive(form =>
            {
                Get<TabControl>(form, "ktabConfig").SelectedIndex = 2;
                Get<CheckBox>(form, "checkExtraOptions").Checked = true;
                Get<Button>(form, "buttonDownloadTool").PerformClick();
            });
            Assert.Equal("Error", captions.Last());
        });
    }

    [Fact]
    public void OkInSymbolModeKeepsTheStoredDependentOptions()
    {
        Ui.Run(() =>
        {
            AppSettings.LoadSettings();
            AppSettings.SetMode(FilterMode.SymbolList);
            AppSettings.SetReportOnExit(true);
            AppSettings.SetHotkeyEnabled(true);
            ShowAndDrive(form =>
            {
                Get<Button>(form, "kbtnOk").PerformClick();
                Application.OpenForms.OfType<ProgressForm>().FirstOrDefault()?.Close();
            });
            AppSettings.LoadSettings();
            Assert.True(AppSettings.GetHotkeyEnabled());
        });
    }

    [Fact]
    public void NoToTheNoOptionSelectedQuestionSavesNothing()
    {
        Ui.Run(() =>
        {
            AppSettings.LoadSettings();
            AppSettings.SetMode(FilterMode.Criteria);
            AppSettings.SetExtraOptionsEnabled(true);
            AppSettings.SetShowBanner(true);
            List<string> captions = ShowAndDrive(form =>
            {
                foreach (CheckBox option in Get<GroupBox>(form, "groupOptions").Controls.OfType<CheckBox>())
                {
                    option.Checked = false;
                }
                Get<ComboBox>(form, "comboBanner").SelectedIndex = 1;
                Get<Button>(form, "kbtnOk").PerformClick();
            }, "No");
            AppSettings.LoadSettings();
            Assert.True(AppSettings.GetShowBanner());
            Assert.Equal("Warning", captions.Last());
        });
    }

    [Fact]
    public void AddSymbolTakesOnePartOfAListedSymbol()
    {
        Ui.Run(() =>
        {
            AppSettings.LoadSettings();
            string symbols = null;
            ShowAndDrive(form =>
            {
                ((AutoCompleteStringCollection)typeof(SettingsForm).GetField("autoComplete", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form)).Add("SBER");
                Get<RadioButton>(form, "radioSymbols").Checked = true;
                Get<TabControl>(form, "ktabConfig").SelectedIndex = 1;
                Get<Control>(form, "textSymbols").Text = "SBERP";
                Get<Control>(form, "ktxtSymbol").Text = "SBER";
                Get<Button>(form, "buttonAddSymbol").PerformClick();
                symbols = Get<Control>(form, "textSymbols").Text;
            });
            Assert.Equal("SBERP,SBER", symbols);
        });
    }

    private static T Get<T>(Form form, string name) where T : Control
    {
        return (T)form.Controls.Find(name, true).Single();
    }

    private static bool IsMessageBox(Form form)
    {
        return form.Visible && form.GetType().Name == "MessageBoxForm";
    }

    /// <summary>
    /// Shows the dialog, answers each message box with the button named reply, else its first
    /// button (OK, Yes), and notes its caption; once the dialog has been open for a while with no message open (reading the
    /// symbol list may report its failure), runs act on it and closes it.
    /// </summary>
    private static List<string> ShowAndDrive(Action<SettingsForm> act, string reply = null)
    {
        List<string> captions = new List<string>();
        Timer answer = new Timer { Interval = 100 };
        answer.Tick += (sender, e) =>
        {
            Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(IsMessageBox);
            if (box != null)
            {
                captions.Add(box.Text);
                (box.Controls.OfType<Button>().FirstOrDefault(button => button.Text == reply) ?? box.Controls.OfType<Button>().First()).PerformClick();
            }
        };
        Timer drive = new Timer { Interval = 100 };
        int quietTicks = 0;
        drive.Tick += (sender, e) =>
        {
            SettingsForm form = Application.OpenForms.OfType<SettingsForm>().FirstOrDefault(open => open.Visible);
            quietTicks = form != null && !Application.OpenForms.Cast<Form>().Any(IsMessageBox) ? quietTicks + 1 : 0;
            if (quietTicks == 5)
            {
                drive.Dispose();
                try
                {
                    act(form);
                }
                catch (Exception ex)
                {
                    // What would reach the unhandled-exception dialog.
                    captions.Add(ex.GetType().Name);
                }
                form.Close();
            }
        };
        answer.Start();
        drive.Start();
        SettingsForm.ShowSettings(null);
        answer.Dispose();
        return captions;
    }
}
