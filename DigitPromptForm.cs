/*
 * Builds a borderless prompt with Site, Company and Details boxes, shown over a caller-given owner
 * or, failing that, the main form. The OK handler checks Site before Company, focusing the first
 * failing box and showing a localized warning, while a key filter keeps non-digits out of Site as
 * they are typed.
 */
using System;
using System.Windows.Forms;
using DataPro.Client.Localizations;
using WelreTro.Utils;

public sealed partial class DigitPromptForm : BaseForm
{
    /// <summary>
    /// Private, so the static ShowDialog is the only way to open the prompt.
    /// </summary>
    private DigitPromptForm()
    {
        InitializeComponents();
        SetBorderless(true);
    }

    public static void ShowDialog(Form ownerForm)
    {
        new DigitPromptForm().ShowWithOwner(ownerForm ?? MainFormProvider.GetMainForm());
    }

    private void OkButton_Click(object sender, EventArgs e)
    {
        // Site must parse as an int of at least 10, so "7" fails and "12" passes; text beyond int
        // range, such as "99999999999", also fails TryParse.
        if (string.IsNullOrEmpty(Site.Text) || !int.TryParse(Site.Text, out var site) || site < 10)
        {
            Site.Focus();
            MessageBox.Show(LocalizeHelper.GetText(GlobalStrings.SITE_INVALID_MESSAGE_TEXT), 
                            LocalizeHelper.GetText(GlobalStrings.ATTENTION_TEXT), MessageBoxButtons.OK,
                            MessageBoxIcon.Exclamation);
            return;
        }

        // Reached only when Site is valid, so at most one warning shows per click.
        if (string.IsNullOrEmpty(Company.Text))
        {
            Company.Focus();
            MessageBox.Show(LocalizeHelper.GetText(GlobalStrings.COMPANY_IS_REQUIRED_NOTE_MESSAGE_TEXT),
                            LocalizeHelper.GetText(GlobalStrings.ATTENTION_TEXT), MessageBoxButtons.OK,
                            MessageBoxIcon.Exclamation);
        }
    }

    private void CloseButton_Click(object sender, EventArgs e)
    {
        Close();
    }

    private void OnlyNumberKeyPress(object sender, KeyPressEventArgs e)
    {
        // Control characters such as Backspace pass through, so editing still works while typed
        // letters and symbols are suppressed.
        if (char.IsControl(e.KeyChar))
        {
            return;
        }

        if (!char.IsDigit(e.KeyChar))
        {
            e.Handled = true;
        }
    }
}
