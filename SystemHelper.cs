/*
 * Static helpers for formatting sizes and dates, picking status colours, finding a drive, closing
 * windows, downloading files and unpacking zip archives into the backup folder, plus a borderless
 * form that shows a help document. The form loads a record by id from the server, shows its name
 * in the header and its HTML in a WebBrowser, and sends link clicks to the system's default
 * handler instead of the embedded browser. The download and extraction helpers run synchronously
 * and are independent: neither calls the other.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Windows.Forms;
using ICSharpCode.SharpZipLib.Zip;
using Nito.AsyncEx;
using WelreTro.Framework.Shared;
using Krypton.Toolkit;
using WelreTro.Utils;
using Timer = System.Windows.Forms.Timer;

internal static class SystemHelper
{
    #region Import

    [System.Runtime.InteropServices.DllImport(@"user32.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
    public static extern int PostMessage(IntPtr hWnd, int id, int wp, int lp);
    
    [System.Runtime.InteropServices.DllImport("user32.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
    public static extern int RegisterWindowMessage(string message);

    /// <summary>
    /// Windows returns the same id for the same string in every process, so separate windows
    /// registering this name can exchange this message.
    /// </summary>
    public static readonly int WindowMessageId = RegisterWindowMessage("DPRO.REFRESHSTATUS.MESSAGE");
    private static Color ColorTextOK = ColorTranslator.FromHtml("#62b56f");
    private static Color ColorTextWarning = ColorTranslator.FromHtml("#FF8C00");
    private static Color ColorTextError = ColorTranslator.FromHtml("#e85960");

    private const int WM_CLOSE = 0x0010;

    #endregion

    #region Ее величество логика

    /// <summary>
    /// Returns the number text and its unit. The value is first multiplied by bases, then divided
    /// by koeff while it stays strictly above it, at most three times; e.g. size 1.5, koeff 1024,
    /// bases 1048576 gives 1572864, then 1536 "Kb", then 1.5 "Mb", formatted "0.###" as "1.5". A
    /// value of exactly 1024 is not divided and returns "1024" with an empty unit.
    /// </summary>
    public static (string, string) FormatSizeUnits(double size, int koeff, int bases)
    {
        size *= bases;
        string end = string.Empty;
        if (size > koeff)
        {
            size /= koeff;
            end = "Kb";
            if (size > koeff)
            {
                size /= koeff;
                end = "Mb";

                if (size > koeff)
                {
                    size /= koeff;
                    // The third step is labelled "Gb" only when koeff is 1024; any other koeff
                    // gives "Gbit".
                    end = (koeff == 1024 ? "Gb" : "Gbit"); 
                }
            }
        }

        // Values of 100 or more lose their fraction; smaller ones keep up to three decimals.
        var len = size >= 100 ? "0" : "0.###";
        return (size.ToString(len, LocalizeHelper.CultureInfo), end);
    }

    /// <summary>
    /// Same scaling as FormatSizeUnits, but the unit names come from LocalizeHelper and the third
    /// step is always the localized gigabyte label.
    /// </summary>
    public static (string, string) FormatSizeLocalized(double size, int koeff, int bases)
    {
        size *= bases;
        var end = string.Empty;
        if (size > koeff)
        {
            size /= koeff;
            end = LocalizeHelper.GetText("Кб", "Kb");
            if (size > koeff)
            {
                size /= koeff;
                end = LocalizeHelper.GetText("Мб", "Mb");
                if (size > koeff)
                {
                    size /= koeff;
                    end = LocalizeHelper.GetText("Гб", "Gb");
                }
            }
        }

        var len = size >= 100 ? "0" : "0.###";
        return (size.ToString(len, LocalizeHelper.CultureInfo), end);
    }

    /// <summary>
    /// Picks the ready fixed drive with the most free space, not the largest capacity; returns null
    /// when no fixed drive is ready.
    /// </summary>
    public static DriveInfo GetLargestFixedDrive()
    {
        DriveInfo largest = null;
        foreach (DriveInfo d in DriveInfo.GetDrives())
            if (d.IsReady && d.DriveType == DriveType.Fixed)
                if (largest == null || d.AvailableFreeSpace > largest.AvailableFreeSpace)
                    largest = d;
        return largest;
    }

    public static void CloseWindow(IntPtr handle)
    {
        // PostMessage queues WM_CLOSE and returns at once without waiting for the window to close.
        PostMessage(handle, WM_CLOSE, 0, 0);
    }

    /// <summary>
    /// Equal values give the OK colour, a warning above current gives the warning colour, and
    /// anything else, including NaN, gives the error colour.
    /// </summary>
    public static Color PickCompareColor(double current, double warning)
    {
        if (warning == current) return ColorTextOK;
        return warning > current ? ColorTextWarning : ColorTextError;
    }

    /// <summary>
    /// Null and DBNull become an empty string; text that does not parse as a date is returned
    /// unchanged. Parsing and month names use the current thread culture.
    /// </summary>
    public static string FormatDateShort(object value)
    {
        if (value == null || value == DBNull.Value)
            return string.Empty;

        if (DateTime.TryParse(value.ToString(), out DateTime date))
            return date.ToString(LocalizeHelper.GetText("dd MMMM yyyy", "dd MMMM yyyy"));

        return value.ToString();
    }

    public static string FormatDateLong(object value)
    {
        if (value == null || value == DBNull.Value)
            return string.Empty;

        if (DateTime.TryParse(value.ToString(), out DateTime date))
            return date.ToString(LocalizeHelper.GetText("dd.MM.yyyy HH:mm:ss", "dd.MM.yyyy HH:mm:ss"));

        return value.ToString();
    }

    /// <summary>
    /// Any existing file at saveTo is deleted before the request, so it is already gone if the
    /// download then throws. The data is copied in 10 KB chunks.
    /// </summary>
    public static void DownloadFile(string fileUrl, string saveTo)
    {
        if (File.Exists(saveTo))
            File.Delete(saveTo);

        using (WebClient webClient = new WebClient())
        {
            webClient.Proxy = ServerLink.GetWebProxy();

            byte[] data;
            int bytesRead;
            string urlPath = $"{ServerLink.DownloadBaseUrl()}HttpUpdate.axd?path={fileUrl}";

            using (Stream stream = webClient.OpenRead(urlPath))
            {
                data = new byte[10240];
                using (FileStream fileStream = File.Create(saveTo))
                {
                    while ((bytesRead = stream.Read(data, 0, data.Length)) > 0)
                        fileStream.Write(data, 0, bytesRead);
                }
            }
        }
    }

    /// <summary>
    /// Exceptions are logged, not rethrown; the archive is deleted only after every entry was read
    /// without error.
    /// </summary>
    public static void ExtractZip(string pathZipFile, bool DeleteFile)
    {
        try
        {
            using (var stream = new ZipInputStream(File.OpenRead(pathZipFile)))
            {
                ZipEntry entry;
                while ((entry = stream.GetNextEntry()) != null)
                {
                    string backupFolder = AppSettings.GetBackupFolder();
                    // Entries whose path would resolve outside the backup folder are skipped.
                    if (!IsInsideFolder(backupFolder, entry.Name))
                        continue;

                    string target = Path.GetFullPath(Path.Combine(backupFolder, entry.Name));
                    // The parent directory is created for every entry, so directory entries
                    // produce their folder before being skipped.
                    Directory.CreateDirectory(Path.GetDirectoryName(target));
                    if (entry.IsDirectory)
                        continue;

                    using (var fileStream = File.Create(target))
                    {
                        int bufferSize = 20480;
                        var buffer = new byte[bufferSize];
                        while ((bufferSize = stream.Read(buffer, 0, bufferSize)) > 0)
                            fileStream.Write(buffer, 0, bufferSize);
                    }
                }
            }

            if (DeleteFile)
                File.Delete(pathZipFile);
        }
        catch (Exception ex)
        {
            // The stack trace is appended only when a debug level is set.
            Log.Write(LogType.Error, $"Ошибка при распаковке архива {ex.Message}{(DebugHelper.Level == DebugLevel.None ? string.Empty : $"{Environment.NewLine}{ex.StackTrace}")}");
        }
    }

    /// <summary>
    /// The root gets a trailing separator so that "C:\Backup2\x" does not count as inside
    /// "C:\Backup"; e.g. entry "..\x.txt" under "C:\Backup" resolves to "C:\x.txt" and returns
    /// false. An empty folder means the current directory, and the comparison ignores case.
    /// </summary>
    private static bool IsInsideFolder(string folder, string entryName)
    {
        string root = Path.GetFullPath(string.IsNullOrEmpty(folder) ? "." : folder)
            .TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
        string target = Path.GetFullPath(Path.Combine(root, entryName));
        return target.StartsWith(root, StringComparison.OrdinalIgnoreCase);
    }

    #endregion
}

public sealed class DocumentViewForm : BaseForm
{
    async void DocumentViewForm_Load(object sender, EventArgs e)
    {
        // While this flag is true the Navigating handler lets navigations through, including the
        // one caused by setting DocumentText.
        VisibilityWaitForm = true;

        var data = await ServerLink.GetTableById(id);
        if (data != null)
        {
            // Only the first row of the returned table is read.
            labelText.Text = data.Rows[0]["Name"].ToString();
            uiTextBox1.DocumentText = data.Rows[0]["HTML"].ToString();
        }

        VisibilityWaitForm = false;
    }

    #region Логика формы

    private bool VisibilityWaitForm;
    private readonly int id;

    /// <summary>
    /// Private, so instances are only created through ShowDocument.
    /// </summary>
    private DocumentViewForm(int id)
    {
        InitializeComponent();
        this.id = id;
    }

    /// <summary>
    /// Получаем данные с сервера и показываем справку
    /// </summary>
    /// <param name="id"></param>
    /// <param name="parent"></param>
    public static void ShowDocument(int id, Form parent) => new DocumentViewForm(id).ShowWithOwner(parent == null ? MainFormProvider.GetMainForm() : parent);

    /// <summary>
    /// Показываем справку
    /// </summary>
    /// <param name="HTML"></param>
    /// <param name="parent"></param>
    public static async void ShowDocumentAsync(string HTML, Form parent)
    {
        try
        {
            // The server's D field must parse as an integer id; a failed request or parse shows
            // the "not synchronized" message instead.
            var res = await ServerLink.SendRequest(HTML);
            ShowDocument(Int32.Parse(res.D), parent);
        }
        catch
        {
            System.Windows.Forms.MessageBox.Show(LocalizeHelper.GetText("Справка не засинхронизирована!", "The help file was not synchronized!"));
        }
    }

    private void WebBrowser_Navigating(object sender, WebBrowserNavigatingEventArgs e)
    {
        // Navigations into a named frame are left to the browser; all others are cancelled and the
        // URL is opened by the system's default handler.
        if (VisibilityWaitForm || !String.IsNullOrEmpty(e.TargetFrameName)) return;
        e.Cancel = true;
        if (!String.IsNullOrEmpty(e.Url.ToString()))
            System.Diagnostics.Process.Start(e.Url.ToString());
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing) components?.Dispose();
        base.Dispose(disposing);
    }

    #endregion

    #region Windows Form Designer generated code

    private System.ComponentModel.IContainer components;
    private KryptonPanel panelHeader;
    private ControlBoxButton buttonClose;
    private PictureBox pictureBoxIcon;
    private KryptonLabel labelText;
    private KryptonPanel panelContent;
    /// <summary>
    /// Shows the document HTML; its Navigating event is wired to WebBrowser_Navigating.
    /// </summary>
    private WebBrowser uiTextBox1;
    private FormDragger formDragger;

    /// <summary>
    /// Builds a header panel with icon, title and close button that also serves as the drag handle,
    /// and a content panel filled by the browser.
    /// </summary>
    private void InitializeComponent()
    {
        components = new System.ComponentModel.Container();
        panelHeader = new KryptonPanel();
        buttonClose = new ControlBoxButton();
        pictureBoxIcon = new PictureBox();
        labelText = new KryptonLabel();
        panelContent = new KryptonPanel();
        uiTextBox1 = new WebBrowser();
        formDragger = new FormDragger(components);
        ((System.ComponentModel.ISupportInitialize)panelHeader).BeginInit();
        panelHeader.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)pictureBoxIcon).BeginInit();
        ((System.ComponentModel.ISupportInitialize)panelContent).BeginInit();
        panelContent.SuspendLayout();
        SuspendLayout();
        // 
        // panelHeader
        // 
        panelHeader.BackColor = Color.Black;
        panelHeader.Controls.Add(buttonClose);
        panelHeader.Controls.Add(pictureBoxIcon);
        panelHeader.Controls.Add(labelText);
        panelHeader.Dock = DockStyle.Top;
        panelHeader.Location = new Point(1, 1);
        panelHeader.Name = "panelHeader";
        panelHeader.Size = new Size(534, 30);
        panelHeader.StateNormal.Color1 = Color.Black;
        panelHeader.StateNormal.Color2 = Color.Gray;
        panelHeader.StateNormal.ColorAngle = 90F;
        panelHeader.StateNormal.ColorStyle = PaletteColorStyle.GlassSimpleFull;
        panelHeader.TabIndex = 7;
        // 
        // buttonClose
        // 
        buttonClose.ImeMode = ImeMode.NoControl;
        buttonClose.Location = new Point(504, 0);
        buttonClose.Name = "buttonClose";
        buttonClose.Size = new Size(30, 30);
        buttonClose.StateCommon.Back.Color1 = Color.Gray;
        buttonClose.StateCommon.Back.Color2 = Color.DarkGray;
        buttonClose.StateCommon.Border.Color1 = Color.Transparent;
        buttonClose.StateCommon.Border.Color2 = Color.Transparent;
        buttonClose.StateNormal.Back.Color1 = Color.Transparent;
        buttonClose.StateNormal.Back.Color2 = Color.Transparent;
        buttonClose.StateNormal.Back.ColorStyle = PaletteColorStyle.Solid;
        buttonClose.StateNormal.Border.Color1 = Color.Transparent;
        buttonClose.TabIndex = 18;
        buttonClose.TabStop = false;
        buttonClose.Values.DropDownArrowColor = Color.Empty;
        buttonClose.Values.Text = string.Empty;
        // 
        // pictureBoxIcon
        // 
        pictureBoxIcon.BackColor = Color.Transparent;
        pictureBoxIcon.Cursor = Cursors.Hand;
        pictureBoxIcon.Image = ImageResources.GetBitmap12();
        pictureBoxIcon.ImeMode = ImeMode.NoControl;
        pictureBoxIcon.Location = new Point(6, 5);
        pictureBoxIcon.Name = "pictureBoxIcon";
        pictureBoxIcon.Size = new Size(20, 20);
        pictureBoxIcon.SizeMode = PictureBoxSizeMode.StretchImage;
        pictureBoxIcon.TabIndex = 14;
        pictureBoxIcon.TabStop = false;
        // 
        // labelText
        // 
        labelText.Font = new Font("Segoe UI", 9F);
        labelText.ForeColor = Color.White;
        labelText.ImeMode = ImeMode.NoControl;
        labelText.Location = new Point(30, 5);
        labelText.Name = "labelText";
        labelText.Size = new Size(34, 20);
        labelText.StateNormal.LongText.Color1 = Color.White;
        labelText.StateNormal.ShortText.Color1 = Color.White;
        labelText.TabIndex = 1;
        labelText.Values.Text = "Title";
        // 
        // panelContent
        // 
        panelContent.Controls.Add(uiTextBox1);
        panelContent.Dock = DockStyle.Fill;
        panelContent.Location = new Point(1, 31);
        panelContent.Name = "panelContent";
        panelContent.Size = new Size(534, 348);
        panelContent.TabIndex = 8;
        // 
        // uiTextBox1
        // 
        uiTextBox1.Dock = DockStyle.Fill;
        uiTextBox1.Location = new Point(0, 0);
        uiTextBox1.MinimumSize = new Size(20, 20);
        uiTextBox1.Name = "uiTextBox1";
        uiTextBox1.Size = new Size(534, 348);
        uiTextBox1.TabIndex = 0;
        uiTextBox1.Navigating += new WebBrowserNavigatingEventHandler(WebBrowser_Navigating);
        // 
        // formDragger
        // 
        formDragger.SetTargetControl(panelHeader);
        // 
        // DocumentViewForm
        // 
        AutoScaleDimensions = new SizeF(6F, 13F);
        AutoScaleMode = AutoScaleMode.Font;
        ClientSize = new Size(536, 380);
        Controls.Add(panelContent);
        Controls.Add(panelHeader);
        SetBorderless(true);
        FormBorderStyle = FormBorderStyle.None;
        Name = "DocumentViewForm";
        ShowInTaskbar = false;
        StartPosition = FormStartPosition.CenterParent;
        Text = "Help";
        Load += new EventHandler(DocumentViewForm_Load);
        ((System.ComponentModel.ISupportInitialize)panelHeader).EndInit();
        panelHeader.ResumeLayout(false);
        panelHeader.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)pictureBoxIcon).EndInit();
        ((System.ComponentModel.ISupportInitialize)panelContent).EndInit();
        panelContent.ResumeLayout(false);
        ResumeLayout(false);
    }

    #endregion
}
