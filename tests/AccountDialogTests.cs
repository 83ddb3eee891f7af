using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DataPro.Client.Localizations;
using Xunit;

public class AccountDialogTests : KeepsSettings
{
    /// <summary>
    /// Reads the text of the next MessageBox (under Mono a form of its own), clicks its OK and
    /// passes the text on.
    /// </summary>
    private static void WhenMessageBox(Action<string> handle)
    {
        Timer timer = new Timer { Interval = 100 };
        timer.Tick += (sender, e) =>
        {
            Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(open => open.GetType().Name == "MessageBoxForm" && open.Visible && open.DialogResult == DialogResult.None);
            if (box != null)
            {
                timer.Dispose();
                string text = (string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
                box.Controls.OfType<Button>().First(button => button.Text == "OK").PerformClick();
                handle(text);
            }
        };
        timer.Start();
    }

    [Theory]
    [InlineData("", "", GlobalStrings.SITE_INVALID_MESSAGE_TEXT)]
    [InlineData("Acme", "1x", GlobalStrings.SITE_INVALID_MESSAGE_TEXT)]
    [InlineData("Acme", "9", GlobalStrings.SITE_INVALID_MESSAGE_TEXT)]
    [InlineData("", "10", GlobalStrings.COMPANY_IS_REQUIRED_NOTE_MESSAGE_TEXT)]
    public void PromptWarnsForABadSiteBeforeAnEmptyCompany(string company, string site, string expected)
    {
        Ui.Run(() =>
        {
            MainForm main = new MainForm();
            string warning = null;
            Ui.WhenOpen<DigitPromptForm>(prompt =>
            {
                Control[] all = Ui.All(prompt).ToArray();
                all.Single(control => control.Name == "Company").Text = company;
                all.Single(control => control.Name == "Site").Text = site;
                WhenMessageBox(text => warning = text);
                // The warning shows and is answered within the click.
                ((Button)all.Single(control => control.Name == "okButton")).PerformClick();
                prompt.Close();
            });
            DigitPromptForm.ShowDialog(main);
            Assert.Equal(expected, warning);
            main.Dispose();
        });
    }

    [Theory]
    [InlineData("new", "new", true)]
    [InlineData("new", "newer", false)]
    public void ChangePasswordAsksThenReportsTheFailedServerCallUnlessTheConfirmationDiffers(string password, string confirmation, bool asks)
    {
        Ui.Run(() =>
        {
            MainForm main = new MainForm();
            List<string> messages = new List<string>();
            Ui.WhenOpen<ChangePasswordForm>(form =>
            {
                Control[] all = Ui.All(form).ToArray();
                all.Single(control => control.Name == StringTable.Get(599734766)).Text = password;
                all.Single(control => control.Name == StringTable.Get(599734782)).Text = confirmation;
                WhenMessageBox(first =>
                {
                    messages.Add(first);
                    if (first != StringTable.Get(599734821))
                    {
                        form.Close();
                        return;
                    }
                    WhenMessageBox(failure =>
                    {
                        messages.Add(failure);
                        form.Close();
                    });
                });
                ((Button)all.Single(control => control.Name == StringTable.Get(599735365))).PerformClick();
            });
            ChangePasswordForm.ShowChangePassword(main);
            Assert.Equal(asks ? new[] { StringTable.Get(599734821), StringTable.Get(599734975) } : new[] { StringTable.Get(599734975) }, messages);
            main.Dispose();
        });
    }
}
