/*
 * Loads the workplace settings from AppSettings into the controls of a borderless tabbed form,
 * lets the user edit them, and writes them back when OK is pressed. Load fills every control and
 * then calls ShowDependentOptions. That method ties each checkbox in groupOptions to a parent
 * checkbox in groupFilter: the child is enabled only while its parent is checked. Shown loads the
 * symbol list for autocomplete and sets the mode radio buttons. OK saves the values, and if
 * anything changed it shows a progress form and disconnects from the server. Other buttons
 * download or start a tool, redownload data, or install a database version into the report folder.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DataPro.Shared.Classes;
using Krypton.Navigator;
using Krypton.Toolkit;
using WelreTro.Utils;

/// <summary>
/// Окно настроек рабочего места
/// </summary>
public sealed class SettingsForm : BaseForm
{
	/// <summary>
	/// These names start with "/" and are appended directly to folder paths read from AppSettings.
	/// For example, a backup folder "C:\Backup" gives "C:\Backup/tool.zip". The tool and database
	/// names are also passed to SystemHelper.DownloadFile as the remote file name.
	/// </summary>
	private const string ToolArchiveName = @"/tool.zip";
	private const string ToolFileName = @"/tool.exe";
	private const string DatabaseFileName = @"/Data-pro.db3";
	/// <summary>
	/// Only the first character is used when the symbol list is split; buttonRemoveSymbol_Click
	/// uses a literal ',' instead of this constant.
	/// </summary>
	private const string SymbolSeparator = @",";

	private IContainer components;
	private KryptonPage pageFolders;
	private KryptonPage pageProxy;
	private KryptonPage pageSymbols;
	private KryptonPanel panelHeader;
	private KryptonPictureBox pictureLogo;
	private KryptonPage pageExtra;
	private FormDragger formDragger;
	private KryptonLabel labelBanner;
	private KryptonComboBox comboBanner;
	private KryptonDropButton buttonRemoveData;
	private KryptonButton buttonBackupFolder;
	/// <summary>
	/// Holds the backup folder. It is saved only by KbtnOk_Click, and only when it differs from the
	/// stored value.
	/// </summary>
	private KryptonTextBox ktxtDirectoryCopy;
	private KryptonLabel labelBackupFolder;
	private KryptonPanel panelProxy;
	private KryptonTextBox textProxyDomain;
	private KryptonTextBox textProxyPassword;
	private KryptonTextBox textProxyUser;
	private KryptonTextBox textPort;
	private KryptonTextBox textProxyHost;
	private KryptonLabel labelProxy1;
	private KryptonLabel labelProxy2;
	private KryptonLabel labelProxy3;
	private KryptonLabel labelProxy4;
	private KryptonLabel labelProxy5;
	private KryptonCheckBox checkProxyCredentials;
	private KryptonCheckBox checkProxyServer;
	private KryptonCheckBox checkConnection;
	private KryptonPanel panelExtra;
	private KryptonCheckBox checkRunTool;
	private KryptonButton buttonOpenTool;
	private KryptonButton buttonDownloadTool;
	private KryptonCheckBox checkTelemetry;
	private KryptonCheckBox checkSound;
	private KryptonCheckBox checkAutoCheck;
	private KryptonCheckBox checkSendReport;
	private KryptonButton buttonDataFolder;
	/// <summary>
	/// Holds the data folder, saved on OK.
	/// </summary>
	private KryptonTextBox ktbnAutoStart;
	private KryptonLabel labelDataFolder;
	private KryptonCheckBox checkExtraOptions;
	private KryptonNavigator ktabConfig;
	private KryptonPanel panelButtons;
	private KryptonButton kbtnCansel;
	private KryptonButton kbtnOk;
	private GroupBox groupSymbols;
	private KryptonPanel panelModeHeader;
	private KryptonLabel labelModeHeader;
	private KryptonRadioButton radioFilter;
	private KryptonRadioButton radioSymbols;
	private GroupBox groupFilter;
	private KryptonCheckBox checkDarkTheme;
	private KryptonCheckBox checkLargeFont;
	private KryptonCheckBox checkCloudSync;
	private KryptonCheckBox checkRecentFiles;
	private KryptonCheckBox checkConfirmDelete;
	private KryptonCheckBox checkShowHiddenFiles;
	private KryptonCheckBox checkSoundAlert;
	private KryptonCheckBox checkAutoSave;
	private KryptonLabel labelSymbols;
	private KryptonTextBox ktxtSymbol;
	private KryptonTextBox textSymbols;
	private KryptonButton buttonRemoveSymbol;
	private KryptonButton buttonAddSymbol;
	private ControlBoxButton buttonControlBox;
	private KryptonPanel panelMain;
	private KryptonCheckBox checkStartWithSystem;
	private KryptonCheckBox checkAutoUpdate;
	private KryptonCheckBox checkReportOnExit;
	private KryptonContextMenu menuRemoveData;
	private KryptonContextMenuItems menuRemoveDataItems;
	private KryptonContextMenuItem menuRemoveType1;
	private KryptonContextMenuItem menuRemoveType2;
	private KryptonContextMenuItem menuRemoveType3;
	private KryptonContextMenu menuInstall;
	private KryptonContextMenuItems menuInstallItems;
	private KryptonContextMenuItem menuInstall32;
	private KryptonContextMenuItem menuInstall64;
	private KryptonLabel labelFilter1;
	private KryptonLabel labelFilter2;
	private KryptonLabel labelFilter3;
	private KryptonLabel labelFilter4;
	private GroupBox groupOptions;
	private KryptonLabel labelOptions1;
	private KryptonLabel labelOptions2;
	private KryptonLabel labelOptions3;
	private KryptonLabel labelOptions4;
	private KryptonCheckBox checkStartupDelayed;
	private KryptonCheckBox checkDebugMode;
	private KryptonCheckBox checkTrayIcon;
	private KryptonCheckBox checkVerbose;
	private KryptonCheckBox checkHotkey;
	private KryptonCheckBox checkAnimated;
	private KryptonCheckBox checkHighlight;
	private KryptonCheckBox checkZoom;
	private KryptonCheckBox checkGrouping;
	private KryptonCheckBox checkSortedByName;
	private KryptonCheckBox checkFilterOn;
	private KryptonContextMenuItem menuRemoveAll;
	private KryptonContextMenuItems menuItemsSpare;
	private Label labelSeparator;
	/// <summary>
	/// Holds the report folder. buttonReportFolder_Click also saves it at once, without waiting for
	/// OK.
	/// </summary>
	private KryptonTextBox ktxtDirectoryDatabase;
	private KryptonLabel labelReportFolder;
	private KryptonButton buttonReportFolder;
	private KryptonDropButton buttonInstall;
	private Label labelTitle;

	/// <summary>
	/// Конструктор
	/// </summary>
	private SettingsForm()
	{
		// The constructor is private, so the form is created only through ShowSettings.
		this.InitializeComponent();
		SetBorderless(true);
	}

	/// <summary>
	/// Авто комплит
	/// </summary>
	private AutoCompleteStringCollection autoComplete = new AutoCompleteStringCollection();

	/// <summary>
	/// Показ формы
	/// </summary>
	public static void ShowSettings(Form owner)
	{
		SettingsForm newForm = new SettingsForm()
		{
			Owner = owner
		};

		// The owner is set both as the form's Owner and passed to ShowWithOwner.
		newForm.ShowWithOwner(owner);
	}

	/// <summary>
	/// отобразить зависимые параметры
	/// </summary>
	private void ShowDependentOptions()
	{
		// Pairs each child option with its parent: hotkey/report on exit, tray icon/auto update,
		// delayed start/start with system, filter/auto save, sort by name/sound alert,
		// grouping/hidden files, highlight/recent files, zoom/confirm delete, animation/cloud
		// sync, debug/dark theme, verbose/large font. Only Load and OK call this method, so
		// ticking a parent does not enable its child until the settings are saved.
		checkHotkey.Enabled = checkReportOnExit.Checked;
		checkTrayIcon.Enabled = checkAutoUpdate.Checked;
		checkStartupDelayed.Enabled = checkStartWithSystem.Checked;
		checkFilterOn.Enabled = checkAutoSave.Checked;
		checkSortedByName.Enabled = checkSoundAlert.Checked;
		checkGrouping.Enabled = checkShowHiddenFiles.Checked;
		checkHighlight.Enabled = checkRecentFiles.Checked;
		checkZoom.Enabled = checkConfirmDelete.Checked;
		checkAnimated.Enabled = checkCloudSync.Checked;
		checkDebugMode.Enabled = checkDarkTheme.Checked;
		checkVerbose.Enabled = checkLargeFont.Checked;

		// A child shows its stored value only while its parent box is ticked; otherwise it is
		// forced off. KbtnOk_Click saves the same rule by writing false for children whose parent
		// is off.
		checkHotkey.Checked = checkReportOnExit.Checked ? AppSettings.GetHotkeyEnabled()
			: false;
		checkTrayIcon.Checked = checkAutoUpdate.Checked ? AppSettings.GetTrayIconShown()
			: false;
		checkStartupDelayed.Checked = checkStartWithSystem.Checked ? AppSettings.GetStartupDelayed()
			: false;
		checkFilterOn.Checked = checkAutoSave.Checked ? AppSettings.GetFilterOn()
			: false;
		checkSortedByName.Checked = checkSoundAlert.Checked ? AppSettings.GetSortedByName()
			: false;
		checkGrouping.Checked = checkShowHiddenFiles.Checked ? AppSettings.GetGroupingOn()
			: false;
		checkHighlight.Checked = checkRecentFiles.Checked ? AppSettings.GetHighlightOn()
			: false;
		checkZoom.Checked = checkConfirmDelete.Checked ? AppSettings.GetZoomEnabled()
			: false;
		checkAnimated.Checked = checkCloudSync.Checked ? AppSettings.GetIsAnimated()
			: false;
		checkDebugMode.Checked = checkDarkTheme.Checked ? AppSettings.GetIsDebugMode()
			: false;
		checkVerbose.Checked = checkLargeFont.Checked ? AppSettings.GetIsVerbose()
			: false;
	}

	/// <summary>
	/// Загрузка списка символов для авто комплита
	/// </summary>
	private async void LoadAutoComplete()
	{
		// This method is async void and is called from SettingsForm_Shown. The collection is
		// attached to ktxtSymbol before it is filled, so suggestions appear as symbols arrive.
		try
		{
			foreach (SymbolInfo symbol in await AppPaths.GetSymbolsAsync(false))
			{
				autoComplete.Add(symbol.Symbol);
			}
		}
		catch
		{
			// Any failure of the symbol request, including one from the awaited call, ends up
			// here. The list then stays empty, and buttonAddSymbol_Click and the Enter key can add
			// nothing.
			MessageBox.Show(
				LocalizeHelper.GetText("Не удалось загрузить список символов", "Failed to load the symbol list"),
				LocalizeHelper.GetText("Информация", "Information"),
				MessageBoxButtons.OK,
				MessageBoxIcon.Error);
		}
	}

	/// <summary>
	/// Обработчик закрытия
	/// </summary>
	private void kbtnCansel_Click(object sender, EventArgs e) => Close();

	/// <summary>
	/// Обработчик загрузки формы
	/// </summary>
	private void SettingsForm_Load(object sender, EventArgs e)
	{
		// radioSymbols is checked by default in the designer, so the symbols group starts enabled.
		// Setting radioFilter below raises radioMode_CheckedChanged, which updates these groups
		// again.
		groupSymbols.Enabled = radioSymbols.Checked;
		groupFilter.Enabled = groupOptions.Enabled = !radioSymbols.Checked;

		textSymbols.Text = AppSettings.GetProfile();
		// Redownloading data is offered only with the Advanced skin.
		buttonRemoveData.Enabled = AppSettings.GetSkin() == SkinStyle.Advanced;
		radioFilter.Checked = AppSettings.GetMode() == FilterMode.Criteria;

		checkReportOnExit.Checked = AppSettings.GetReportOnExit();
		checkAutoUpdate.Checked = AppSettings.GetAutoUpdate();
		checkStartWithSystem.Checked = AppSettings.GetStartWithSystem();
		// Item 0 of comboBanner means the banner is shown; item 1 means it is hidden.
		comboBanner.SelectedIndex = AppSettings.GetShowBanner() ? 0 : 1;

		checkDarkTheme.Checked = AppSettings.GetDarkTheme();
		checkLargeFont.Checked = AppSettings.GetLargeFont();
		checkAutoSave.Checked = AppSettings.GetAutoSaveOn();
		checkShowHiddenFiles.Checked = AppSettings.GetShowHiddenFiles();
		checkConfirmDelete.Checked = AppSettings.GetConfirmDelete();
		checkSoundAlert.Checked = AppSettings.GetSoundAlert();
		checkRecentFiles.Checked = AppSettings.GetRecentFiles();
		checkCloudSync.Checked = AppSettings.GetCloudSync();

		checkExtraOptions.Checked = AppSettings.GetExtraOptionsEnabled();
		ktbnAutoStart.Text = AppSettings.GetDataFolder();
		ktxtDirectoryDatabase.Text = AppSettings.GetReportFolder();

		checkTelemetry.Checked = AppSettings.GetTelemetryOn();
		checkSound.Checked = AppSettings.GetSoundEnabled();
		checkRunTool.Checked = AppSettings.GetRunTool();
		checkConnection.Checked = AppSettings.GetUseProxy();
		checkProxyServer.Checked = AppSettings.GetUseDefaultProxy();

		// The port is shown as text. KbtnOk_Click writes it back only if it parses as an integer.
		textPort.Text = AppSettings.GetPortNumber().ToString();
		textProxyHost.Text = AppSettings.GetProxyHost();
		checkProxyCredentials.Checked = AppSettings.GetUseProxyCredentials();
		textProxyUser.Text = AppSettings.GetProxyUser();
		textProxyPassword.Text = AppSettings.GetProxyPassword();
		textProxyDomain.Text = AppSettings.GetProxyDomain();

		// Automatic checking can be changed only when the license status string is exactly
		// "Licensed"; otherwise the box keeps its stored value but is disabled.
		checkAutoCheck.Enabled = AppSettings.GetLicenseStatus() == "Licensed";
		ktxtDirectoryCopy.Text = AppSettings.GetBackupFolder();
		checkSendReport.Checked = AppSettings.GetSendReportEnabled();
		checkAutoCheck.Checked = AppSettings.GetAutoCheckEnabled();

		// Must come after the parent checkboxes are set, because every child's enabled state and
		// value is read from them.
		ShowDependentOptions();
	}

	/// <summary>
	/// Добавление символа в список
	/// </summary>
	private void buttonAddSymbol_Click(object sender, EventArgs e)
	{
		// The symbol is upper-cased and must match an entry loaded into autoComplete exactly. It
		// is refused if it is already in the list. For example, with "ABC" in the list, typing
		// "xyz" appends ",XYZ" to give "ABC,XYZ", while typing "abc" adds nothing.
		if (autoComplete.IndexOf(ktxtSymbol.Text.ToUpper()) >= 0 && !textSymbols.Text.Split(SymbolSeparator[0]).Contains(ktxtSymbol.Text.ToUpper()))
		{
			if (textSymbols.Text.Length > 0)
			{
				textSymbols.Text = textSymbols.Text + SymbolSeparator + ktxtSymbol.Text.ToUpper();
				return;
			}

			// Empty list: the symbol is added without a leading separator.
			textSymbols.Text = textSymbols.Text + ktxtSymbol.Text.ToUpper();
		}
	}

	/// <summary>
	/// Добавление символа в список по Enter
	/// </summary>
	private void ktxtSymbol_KeyDown(object sender, KeyEventArgs e)
	{
		// Same rule as buttonAddSymbol_Click, but it fires only on the Enter key. Keys that do not
		// add a symbol pass through unchanged.
		if (autoComplete.IndexOf(ktxtSymbol.Text.ToUpper()) >= 0 && !textSymbols.Text.Split(SymbolSeparator[0]).Contains(ktxtSymbol.Text.ToUpper()) && e.KeyCode == Keys.Return)
		{
			if (textSymbols.Text.Length > 0)
			{
				textSymbols.Text = textSymbols.Text + SymbolSeparator + ktxtSymbol.Text.ToUpper();
			}
			else
			{
				textSymbols.Text = textSymbols.Text + ktxtSymbol.Text.ToUpper();
			}

			// Suppressing the key press stops Enter from reaching the text box, for example as a
			// beep or as a new line.
			e.SuppressKeyPress = true;
		}
	}

	/// <summary>
	/// Keeps the symbol box upper case as the user types. Replacing Text moves the caret, so the
	/// caret position is saved and restored; without that, each keystroke would push the caret to
	/// the start.
	/// </summary>
	private void ktxtSymbol_TextChanged(object sender, EventArgs e)
	{
		int sPos = ktxtSymbol.SelectionStart;
		ktxtSymbol.Text = ktxtSymbol.Text.ToUpper();
		ktxtSymbol.SelectionStart = sPos;
	}

	/// <summary>
	/// Кнопка выбора папки отчетов
	/// </summary>
	private void buttonReportFolder_Click(object sender, EventArgs e)
	{
		FolderBrowserDialog fbd = new FolderBrowserDialog
		{
			ShowNewFolderButton = true
		};

		// Unlike the other folder buttons, this one writes the report folder to AppSettings
		// immediately. Pressing Cancel on the form does not undo it.
		if (fbd.ShowDialog() == DialogResult.OK)
		{
			string folder = fbd.SelectedPath;
			ktxtDirectoryDatabase.Text = folder;
			AppSettings.SetReportFolder(folder);
		}
	}

	/// <summary>
	/// Кнопка выбора папки резервных копий
	/// </summary>
	private void buttonBackupFolder_Click(object sender, EventArgs e)
	{
		FolderBrowserDialog fbd = new FolderBrowserDialog
		{
			ShowNewFolderButton = true
		};

		// The chosen folder only goes into the text box and is saved when OK is pressed.
		if (fbd.ShowDialog(this) == DialogResult.OK)
		{
			string folder = fbd.SelectedPath;
			ktxtDirectoryCopy.Text = folder;
		}
	}

	/// <summary>
	/// Кнопка выбора рабочей папки
	/// </summary>
	private void buttonDataFolder_Click(object sender, EventArgs e)
	{
		FolderBrowserDialog fbd = new FolderBrowserDialog
		{
			ShowNewFolderButton = true
		};

		if (fbd.ShowDialog() == DialogResult.OK)
		{
			string folder = fbd.SelectedPath;
			ktbnAutoStart.Text = folder;
		}
	}

	/// <summary>
	/// Удаление последнего символа из списка
	/// </summary>
	private void buttonRemoveSymbol_Click(object sender, EventArgs e)
	{
		// Commas are trimmed from both ends before the search, so a comma can never sit at index
		// 0. A result above 0 therefore means there are at least two entries. For example,
		// "ABC,XYZ" has its last comma at index 3 and becomes "ABC". A single entry such as "ABC"
		// gives -1, and the list is cleared.
		if (textSymbols.Text.Trim(new char[] { ',' }).LastIndexOf(',') > 0)
		{
			textSymbols.Text = textSymbols.Text.Substring(0, textSymbols.Text.Trim(new char[] { ',' }).LastIndexOf(','));
			return;
		}

		textSymbols.Text = string.Empty;
	}

	/// <summary>
	/// Обработчик кнопки ок
	/// </summary>
	private async void KbtnOk_Click(object sender, EventArgs e)
	{
		bool changed = false;

		// Asked before anything is written, so that No saves nothing.
		if (!radioSymbols.Checked && checkExtraOptions.Checked)
		{
			// Counts only boxes in groupOptions that are both enabled and checked. A child whose
			// parent is unticked does not count, even if it is checked.
			bool anySelected = false;
			foreach (object item in groupOptions.Controls)
			{
				KryptonCheckBox checkBox = item as KryptonCheckBox;
				if (checkBox != null && checkBox.Enabled && checkBox.Checked)
				{
					anySelected = true;
					break;
				}
			}

			if (!anySelected && MessageBox.Show(
				LocalizeHelper.GetText("Не выбран ни один параметр. Сохранить настройки?", "No option is selected. Save the settings?"),
				LocalizeHelper.GetText("Предупреждение", "Warning"),
				MessageBoxButtons.YesNo,
				MessageBoxIcon.Warning)
			== DialogResult.No)
			{
				return;
			}
		}

		// The symbol profile is written only in symbol mode. The filter checkboxes below are
		// written only in filter mode, so the settings of the mode that is not selected stay as
		// they were.
		if (radioSymbols.Checked && AppSettings.GetProfile() != textSymbols.Text)
		{
			changed = true;
			AppSettings.SetProfile(textSymbols.Text);
		}

		if (radioFilter.Checked)
		{
			// The comparison is made before the writes that follow, so `changed` reflects whether
			// any filter option really differs from the stored one.
			if (AppSettings.GetDarkTheme() != checkDarkTheme.Checked
				|| AppSettings.GetLargeFont() != checkLargeFont.Checked
				|| AppSettings.GetAutoSaveOn() != checkAutoSave.Checked
				|| AppSettings.GetShowHiddenFiles() != checkShowHiddenFiles.Checked
				|| AppSettings.GetConfirmDelete() != checkConfirmDelete.Checked
				|| AppSettings.GetSoundAlert() != checkSoundAlert.Checked
				|| AppSettings.GetRecentFiles() != checkRecentFiles.Checked
				|| AppSettings.GetCloudSync() != checkCloudSync.Checked
				|| AppSettings.GetReportOnExit() != checkReportOnExit.Checked
				|| AppSettings.GetAutoUpdate() != checkAutoUpdate.Checked
				|| AppSettings.GetStartWithSystem() != checkStartWithSystem.Checked)
			{
				changed = true;
			}

			AppSettings.SetDarkTheme(checkDarkTheme.Checked);
			AppSettings.SetLargeFont(checkLargeFont.Checked);
			AppSettings.SetAutoSaveOn(checkAutoSave.Checked);
			AppSettings.SetShowHiddenFiles(checkShowHiddenFiles.Checked);
			AppSettings.SetConfirmDelete(checkConfirmDelete.Checked);
			AppSettings.SetSoundAlert(checkSoundAlert.Checked);
			AppSettings.SetRecentFiles(checkRecentFiles.Checked);
			AppSettings.SetCloudSync(checkCloudSync.Checked);
			AppSettings.SetReportOnExit(checkReportOnExit.Checked);
			AppSettings.SetAutoUpdate(checkAutoUpdate.Checked);
			AppSettings.SetStartWithSystem(checkStartWithSystem.Checked);
		}

		// Changing the backup folder also sets the running flag before the new folder is stored.
		if (AppSettings.GetBackupFolder() != ktxtDirectoryCopy.Text)
		{
			changed = true;
			AppSettings.SetIsRunning(true);
			AppSettings.SetBackupFolder(ktxtDirectoryCopy.Text);
		}

		// This runs after the filter-mode writes, so the parent values read here, such as
		// GetDarkTheme, are the ones just saved. A child counts as changed only while its saved
		// parent is on. The mode comparison also catches a switch between symbol list and
		// criteria.
		if (AppSettings.GetExtraOptionsEnabled() != checkExtraOptions.Checked
			|| (AppSettings.GetIsDebugMode() != checkDebugMode.Checked && AppSettings.GetDarkTheme())
			|| (AppSettings.GetIsVerbose() != checkVerbose.Checked && AppSettings.GetLargeFont())
			|| AppSettings.GetTelemetryOn() != checkTelemetry.Checked
			|| AppSettings.GetSoundEnabled() != checkSound.Checked
			|| AppSettings.GetRunTool() != checkRunTool.Checked
			|| AppSettings.GetSendReportEnabled() != checkSendReport.Checked
			|| AppSettings.GetAutoCheckEnabled() != checkAutoCheck.Checked
			|| AppSettings.GetUseProxy() != checkConnection.Checked
			|| AppSettings.GetUseDefaultProxy() != checkProxyServer.Checked
			|| AppSettings.GetShowBanner() != (comboBanner.SelectedIndex == 0)
			|| (AppSettings.GetHotkeyEnabled() != checkHotkey.Checked && AppSettings.GetReportOnExit())
			|| (AppSettings.GetTrayIconShown() != checkTrayIcon.Checked && AppSettings.GetAutoUpdate())
			|| (AppSettings.GetStartupDelayed() != checkStartupDelayed.Checked && AppSettings.GetStartWithSystem())
			|| (AppSettings.GetFilterOn() != checkFilterOn.Checked && AppSettings.GetAutoSaveOn())
			|| (AppSettings.GetSortedByName() != checkSortedByName.Checked && AppSettings.GetSoundAlert())
			|| (AppSettings.GetGroupingOn() != checkGrouping.Checked && AppSettings.GetShowHiddenFiles())
			|| (AppSettings.GetHighlightOn() != checkHighlight.Checked && AppSettings.GetRecentFiles())
			|| (AppSettings.GetZoomEnabled() != checkZoom.Checked && AppSettings.GetConfirmDelete())
			|| (AppSettings.GetIsAnimated() != checkAnimated.Checked && AppSettings.GetCloudSync())
			|| AppSettings.GetMode() != (radioSymbols.Checked ? FilterMode.SymbolList : FilterMode.Criteria))
		{
			changed = true;
		}

		AppSettings.SetExtraOptionsEnabled(checkExtraOptions.Checked);
		AppSettings.SetDataFolder(ktbnAutoStart.Text);
		AppSettings.SetReportFolder(ktxtDirectoryDatabase.Text);
		// The saved parent decides what is stored. For example, with dark theme off, debug mode is
		// saved as false whatever its checkbox shows.
		AppSettings.SetIsDebugMode(AppSettings.GetDarkTheme() ? checkDebugMode.Checked : false);
		AppSettings.SetIsVerbose(AppSettings.GetLargeFont() ? checkVerbose.Checked : false);
		AppSettings.SetTelemetryOn(checkTelemetry.Checked);
		AppSettings.SetSoundEnabled(checkSound.Checked);
		AppSettings.SetRunTool(checkRunTool.Checked);
		AppSettings.SetSendReportEnabled(checkSendReport.Checked);
		AppSettings.SetAutoCheckEnabled(checkAutoCheck.Checked);
		AppSettings.SetUseProxy(checkConnection.Checked);
		AppSettings.SetUseDefaultProxy(checkProxyServer.Checked);
		// Text that is not a number, such as "80a" or an empty box, leaves the stored port
		// unchanged.
		if (int.TryParse(textPort.Text, out int port))
		{
			AppSettings.SetPortNumber(port);
		}
		AppSettings.SetProxyHost(textProxyHost.Text);
		AppSettings.SetUseProxyCredentials(checkProxyCredentials.Checked);
		AppSettings.SetProxyUser(textProxyUser.Text);
		AppSettings.SetProxyPassword(textProxyPassword.Text);
		AppSettings.SetProxyDomain(textProxyDomain.Text);
		AppSettings.SetShowBanner(comboBanner.SelectedIndex == 0);
		AppSettings.SetHotkeyEnabled(AppSettings.GetReportOnExit() ? checkHotkey.Checked : false);
		AppSettings.SetTrayIconShown(AppSettings.GetAutoUpdate() ? checkTrayIcon.Checked : false);
		AppSettings.SetStartupDelayed(AppSettings.GetStartWithSystem() ? checkStartupDelayed.Checked : false);
		AppSettings.SetFilterOn(AppSettings.GetAutoSaveOn() ? checkFilterOn.Checked : false);
		AppSettings.SetSortedByName(AppSettings.GetSoundAlert() ? checkSortedByName.Checked : false);
		AppSettings.SetGroupingOn(AppSettings.GetShowHiddenFiles() ? checkGrouping.Checked : false);
		AppSettings.SetHighlightOn(AppSettings.GetRecentFiles() ? checkHighlight.Checked : false);
		AppSettings.SetZoomEnabled(AppSettings.GetConfirmDelete() ? checkZoom.Checked : false);
		AppSettings.SetIsAnimated(AppSettings.GetCloudSync() ? checkAnimated.Checked : false);
		AppSettings.SetMode(radioSymbols.Checked ? FilterMode.SymbolList : FilterMode.Criteria);

		// After the caches are cleared, ShowDependentOptions reloads the child boxes from the
		// saved values. The form stays open after saving.
		AppSettings.ClearCaches();
		ShowDependentOptions();

		// The confirmation appears even when nothing changed.
		MessageBox.Show(
			LocalizeHelper.GetText("Настройки сохранены", "Settings saved"),
			LocalizeHelper.GetText("Информация", "Information"),
			MessageBoxButtons.OK,
			MessageBoxIcon.Information);

		if (!changed)
		{
			return;
		}

		// Only a real change shows the progress form and disconnects from the server.
		ProgressForm.ShowInBackground(this, true);
		await ServerLink.DisconnectAsync();
	}

	/// <summary>
	/// Удаление загруженных данных
	/// </summary>
	private async void buttonRemoveData_Click(object sender, EventArgs e)
	{
		// One handler serves both the drop button and its menu items.
		if (MessageBox.Show(
			LocalizeHelper.GetText("Удалить загруженные данные?", "Delete the downloaded data?"),
			LocalizeHelper.GetText("Внимание", "Attention"),
			MessageBoxButtons.YesNo,
			MessageBoxIcon.Information)
		!= DialogResult.Yes)
		{
			return;
		}

		// Each type menu item carries a TypeEnum in Tag. menuRemoveAll and the button itself leave
		// dataType null, which is passed on to RedownloadDatabasesAsync.
		TypeEnum? dataType = null;
		KryptonContextMenuItem item = sender as KryptonContextMenuItem;
		if (item != null)
		{
			dataType = (TypeEnum?)item.Tag;
		}

		// Repeats while any process named "Client" is running. Each OK checks again, and Cancel
		// aborts without deleting anything.
		while (Process.GetProcessesByName("Client").Length != 0)
		{
			if (MessageBox.Show(
				LocalizeHelper.GetText("Программа в данный момент запущена. Закройте её и нажмите ОК.", "The program is currently running. Close it and press OK."),
				LocalizeHelper.GetText("Внимание", "Attention"),
				MessageBoxButtons.OKCancel,
				MessageBoxIcon.Information)
			== DialogResult.Cancel)
			{
				return;
			}
		}

		ProgressForm.ShowInBackground(this, true);
		await AppPaths.RedownloadDatabasesAsync(dataType);
	}

	private void checkProxyCredentials_CheckedChanged(object sender, EventArgs e)
	{
		textProxyUser.Enabled = checkProxyCredentials.Checked;
		textProxyPassword.Enabled = checkProxyCredentials.Checked;
		textProxyDomain.Enabled = checkProxyCredentials.Checked;
	}

	private void checkExtraOptions_CheckedChanged(object sender, EventArgs e)
	{
		panelExtra.Enabled = checkExtraOptions.Checked;
	}

	private void checkConnection_CheckedChanged(object sender, EventArgs e)
	{
		panelProxy.Enabled = checkConnection.Checked;
	}

	private void checkProxyServer_CheckedChanged(object sender, EventArgs e)
	{
		textProxyHost.Enabled = checkProxyServer.Checked;
		textPort.Enabled = checkProxyServer.Checked;
	}

	private void radioMode_CheckedChanged(object sender, EventArgs e)
	{
		groupSymbols.Enabled = radioSymbols.Checked;
		groupFilter.Enabled = groupOptions.Enabled = !radioSymbols.Checked;
	}

	/// <summary>
	/// Обработчик показа формы
	/// </summary>
	private void SettingsForm_Shown(object sender, EventArgs e)
	{
		ktabConfig.SelectedIndex = 0;
		LoadAutoComplete();
		ktxtSymbol.AutoCompleteCustomSource = autoComplete;
		radioSymbols.Checked = AppSettings.GetMode() == FilterMode.SymbolList;
	}

	/// <summary>
	/// Загрузка программы в папку резервных копий
	/// </summary>
	private void buttonDownloadTool_Click(object sender, EventArgs e)
	{
		// Downloads the archive into the backup folder and extracts it there. After a download
		// failure ShowFailure is shown and extraction is skipped. Exceptions from ExtractZip are
		// not caught here.
		string path = AppSettings.GetBackupFolder() + ToolArchiveName;
		try
		{
			SystemHelper.DownloadFile(ToolArchiveName, path);
		}
		catch (Exception exc)
		{
			ShowFailure("Ошибка загрузки программы: ", exc,
				"Не удалось загрузить программу: " + exc.Message, "Failed to download the program: " + exc.Message, "Error");
			return;
		}

		SystemHelper.ExtractZip(path, false);

		MessageBox.Show(
			LocalizeHelper.GetText("Программа загружена в папку ", "The program was downloaded to the folder ") + AppSettings.GetBackupFolder(),
			LocalizeHelper.GetText("Загрузка", "Download"),
			MessageBoxButtons.OK,
			MessageBoxIcon.Warning);
	}

	/// <summary>
	/// Запуск загруженной программы
	/// </summary>
	private void buttonOpenTool_Click(object sender, EventArgs e)
	{
		// Starts tool.exe from the backup folder through the shell with the "open" verb. If the
		// file is missing, it offers to download it through buttonDownloadTool_Click.
		string path = AppSettings.GetBackupFolder() + ToolFileName;

		if (File.Exists(path))
		{
			ProcessStartInfo folderInfo = new ProcessStartInfo(path)
			{
				UseShellExecute = true,
				Verb = @"open"
			};

			try
			{
				Process.Start(folderInfo);
			}
			catch (Win32Exception exc)
			{
				// Only native error code 1223 is answered with the cancellation notice; any other
				// Win32Exception is rethrown to the caller.
				if (exc.NativeErrorCode == 1223)
				{
					MessageBox.Show(LocalizeHelper.GetText(@"Процесс запуска отменен пользователем", @"The launch was cancelled by the user"));
				}
				else
				{
					throw;
				}
			}
		}
		else
		{
			if (MessageBox.Show(
				LocalizeHelper.GetText("Программа не найдена. Загрузить?", "The program was not found. Download it?"),
				LocalizeHelper.GetText("Информация", "Information"),
				MessageBoxButtons.OKCancel,
				MessageBoxIcon.Error)
			== DialogResult.OK)
			{
				buttonDownloadTool_Click(null, null);
			}
		}
	}

	/// <summary>
	/// Установка выбранной версии
	/// </summary>
	private async Task InstallVersionAsync(long version)
	{
		// Retry checks for the "Client" process again; Cancel leaves without downloading.
		while (Process.GetProcessesByName("Client").Length != 0)
		{
			if (MessageBox.Show(
				LocalizeHelper.GetText("Программа в данный момент запущена. Необходимо закрыть программу для изменения конфигурации рабочего места.", "The program is currently running. Close it to change the workplace configuration."),
				LocalizeHelper.GetText("Внимание", "Внимание"),
				MessageBoxButtons.RetryCancel)
			== DialogResult.Cancel)
			{
				return;
			}
		}

		// The remote name and local path come from the version. For version 32 this gives
		// "/DB32/Data-pro.db3", saved under the backup folder.
		string fileName = "/DB" + version + DatabaseFileName;
		string path = AppSettings.GetBackupFolder() + fileName;

		try
		{
			SystemHelper.DownloadFile(fileName, path);
			bool copied = false;
			// Extraction and copying happen only when a report folder is set and exists. The copy
			// overwrites any existing database file there, and a failed copy counts as not
			// installed rather than as an error.
			if (!string.IsNullOrEmpty(AppSettings.GetReportFolder()) && Directory.Exists(AppSettings.GetReportFolder()))
			{
				SystemHelper.ExtractZip(path, false);
				try
				{
					File.Copy(AppSettings.GetBackupFolder() + DatabaseFileName,
						AppSettings.GetReportFolder() + DatabaseFileName,
						true);
					copied = true;
				}
				catch
				{
					copied = false;
				}
			}

			// When the database is not installed, the downloaded file is opened through
			// Process.Start and the method returns without reloading data.
			if (!copied)
			{
				MessageBox.Show(
					LocalizeHelper.GetText("Версия " + version + " загружена, но копия не установлена в папку отчетов.",
						"Version " + version + " was downloaded, but the copy was not installed in the report folder."),
					LocalizeHelper.GetText("Установка выбранной версии базы данных", "Установка выбранной версии базы данных"),
					MessageBoxButtons.OK,
					MessageBoxIcon.Warning);
				Process.Start(path);
				return;
			}

			MessageBox.Show(
				LocalizeHelper.GetText("Версия успешно установлена в папку " + AppSettings.GetReportFolder(),
					"The version was installed to the folder " + AppSettings.GetReportFolder()),
				LocalizeHelper.GetText("Установка выбранной версии базы данных", "Установка выбранной версии базы данных"),
				MessageBoxButtons.OK,
				MessageBoxIcon.Warning);
			// Data is reloaded only after a successful copy. Failures from download, extraction,
			// opening or reloading all go to ShowFailure.
			await AppPaths.ReloadAllAsync();
		}
		catch (Exception exc)
		{
			ShowFailure("Ошибка установки версии: ", exc,
				"Не удалось выбрать БД. Подробнее: " + exc.Message,
				"Невозможно выбрать базу данных - " + exc.Message, "Ошибка");
		}
	}

	/// <summary>
	/// Logs a failed download or installation, lights the error indicator and shows the failure.
	/// </summary>
	private static void ShowFailure(string logText, Exception exc, string text, string englishText, string englishCaption)
	{
		// The stack trace is added to the log only when DebugHelper.Level is not None.
		Log.Write(LogType.Error, logText
			+ exc.Message
			+ (DebugHelper.Level != DebugLevel.None
				? Environment.NewLine + exc.StackTrace
				: string.Empty));

		MainFormProvider.BlinkError();

		// The English caption comes from the caller, while the Russian caption is always "Ошибка".
		MessageBox.Show(
			LocalizeHelper.GetText(text, englishText),
			LocalizeHelper.GetText("Ошибка", englishCaption),
			MessageBoxButtons.OK,
			MessageBoxIcon.Error);
	}

	private async void menuInstall32_Click(object sender, EventArgs e)
	{
		await InstallVersionAsync(32);
	}

	private async void menuInstall64_Click(object sender, EventArgs e)
	{
		await InstallVersionAsync(64);
	}

	/// <summary>
	/// Clicking the drop button itself installs version 32, the same as the first menu item.
	/// </summary>
	private async void buttonInstall_Click(object sender, EventArgs e)
	{
		await InstallVersionAsync(32);
	}

	/// <summary>
	/// Asks to download only when the box becomes checked, tool.exe is missing, and the stored
	/// extra-options setting (not the checkbox) is on. Setting Checked in SettingsForm_Load also
	/// raises this handler, so the prompt can appear while the form is loading.
	/// </summary>
	private void checkRunTool_CheckedChanged(object sender, EventArgs e)
	{
		if (checkRunTool.Checked
			&& !File.Exists(AppSettings.GetBackupFolder() + ToolFileName)
			&& AppSettings.GetExtraOptionsEnabled()
			&& MessageBox.Show(
				LocalizeHelper.GetText("Программа не найдена. Загрузить?", "The program was not found. Download it?"),
				LocalizeHelper.GetText("Информация", "Information"),
				MessageBoxButtons.OKCancel,
				MessageBoxIcon.Error)
			== DialogResult.OK)
		{
			buttonDownloadTool_Click(null, null);
		}
	}

	/// <summary>
	/// The designer container is disposed only on an explicit dispose. FormDragger is created with
	/// this container.
	/// </summary>
	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}

		base.Dispose(disposing);
	}

	/// <summary>
	/// Builds the four tabs: folders, symbols, extra options and proxy. It also sets the header
	/// with its drag target and the OK/Cancel panel, and wires every event handler used above. The
	/// designer defaults, such as radioSymbols and several parent checkboxes being checked, apply
	/// until SettingsForm_Load overwrites them.
	/// </summary>
	private void InitializeComponent()
	{
		this.components = new Container();
		ComponentResourceManager resources = new ComponentResourceManager(typeof(SettingsForm));
		this.ktabConfig = new KryptonNavigator();
		this.pageFolders = new KryptonPage();
		this.ktxtDirectoryDatabase = new KryptonTextBox();
		this.labelReportFolder = new KryptonLabel();
		this.buttonReportFolder = new KryptonButton();
		this.buttonInstall = new KryptonDropButton();
		this.menuInstall = new KryptonContextMenu();
		this.menuInstallItems = new KryptonContextMenuItems();
		this.menuInstall32 = new KryptonContextMenuItem();
		this.menuInstall64 = new KryptonContextMenuItem();
		this.labelBanner = new KryptonLabel();
		this.comboBanner = new KryptonComboBox();
		this.buttonRemoveData = new KryptonDropButton();
		this.menuRemoveData = new KryptonContextMenu();
		this.menuRemoveDataItems = new KryptonContextMenuItems();
		this.menuRemoveType1 = new KryptonContextMenuItem();
		this.menuRemoveType2 = new KryptonContextMenuItem();
		this.menuRemoveType3 = new KryptonContextMenuItem();
		this.menuRemoveAll = new KryptonContextMenuItem();
		this.buttonBackupFolder = new KryptonButton();
		this.ktxtDirectoryCopy = new KryptonTextBox();
		this.labelBackupFolder = new KryptonLabel();
		this.pageSymbols = new KryptonPage();
		this.radioSymbols = new KryptonRadioButton();
		this.radioFilter = new KryptonRadioButton();
		this.groupSymbols = new GroupBox();
		this.buttonRemoveSymbol = new KryptonButton();
		this.buttonAddSymbol = new KryptonButton();
		this.textSymbols = new KryptonTextBox();
		this.labelSymbols = new KryptonLabel();
		this.ktxtSymbol = new KryptonTextBox();
		this.groupFilter = new GroupBox();
		this.labelFilter3 = new KryptonLabel();
		this.labelFilter4 = new KryptonLabel();
		this.labelFilter2 = new KryptonLabel();
		this.labelFilter1 = new KryptonLabel();
		this.checkStartWithSystem = new KryptonCheckBox();
		this.checkDarkTheme = new KryptonCheckBox();
		this.checkAutoUpdate = new KryptonCheckBox();
		this.checkLargeFont = new KryptonCheckBox();
		this.checkReportOnExit = new KryptonCheckBox();
		this.checkCloudSync = new KryptonCheckBox();
		this.checkRecentFiles = new KryptonCheckBox();
		this.checkConfirmDelete = new KryptonCheckBox();
		this.checkShowHiddenFiles = new KryptonCheckBox();
		this.checkSoundAlert = new KryptonCheckBox();
		this.checkAutoSave = new KryptonCheckBox();
		this.panelModeHeader = new KryptonPanel();
		this.labelModeHeader = new KryptonLabel();
		this.pageExtra = new KryptonPage();
		this.panelExtra = new KryptonPanel();
		this.groupOptions = new GroupBox();
		this.labelOptions1 = new KryptonLabel();
		this.labelOptions2 = new KryptonLabel();
		this.labelOptions3 = new KryptonLabel();
		this.labelOptions4 = new KryptonLabel();
		this.checkStartupDelayed = new KryptonCheckBox();
		this.checkDebugMode = new KryptonCheckBox();
		this.checkTrayIcon = new KryptonCheckBox();
		this.checkVerbose = new KryptonCheckBox();
		this.checkHotkey = new KryptonCheckBox();
		this.checkAnimated = new KryptonCheckBox();
		this.checkHighlight = new KryptonCheckBox();
		this.checkZoom = new KryptonCheckBox();
		this.checkGrouping = new KryptonCheckBox();
		this.checkSortedByName = new KryptonCheckBox();
		this.checkFilterOn = new KryptonCheckBox();
		this.checkRunTool = new KryptonCheckBox();
		this.buttonOpenTool = new KryptonButton();
		this.buttonDownloadTool = new KryptonButton();
		this.checkTelemetry = new KryptonCheckBox();
		this.checkSound = new KryptonCheckBox();
		this.checkAutoCheck = new KryptonCheckBox();
		this.checkSendReport = new KryptonCheckBox();
		this.buttonDataFolder = new KryptonButton();
		this.ktbnAutoStart = new KryptonTextBox();
		this.labelDataFolder = new KryptonLabel();
		this.checkExtraOptions = new KryptonCheckBox();
		this.pageProxy = new KryptonPage();
		this.panelProxy = new KryptonPanel();
		this.textProxyDomain = new KryptonTextBox();
		this.textProxyPassword = new KryptonTextBox();
		this.textProxyUser = new KryptonTextBox();
		this.textPort = new KryptonTextBox();
		this.textProxyHost = new KryptonTextBox();
		this.labelProxy1 = new KryptonLabel();
		this.labelProxy2 = new KryptonLabel();
		this.labelProxy3 = new KryptonLabel();
		this.labelProxy4 = new KryptonLabel();
		this.labelProxy5 = new KryptonLabel();
		this.checkProxyCredentials = new KryptonCheckBox();
		this.checkProxyServer = new KryptonCheckBox();
		this.checkConnection = new KryptonCheckBox();
		this.formDragger = new FormDragger(this.components);
		this.panelHeader = new KryptonPanel();
		this.labelTitle = new Label();
		this.buttonControlBox = new ControlBoxButton();
		this.pictureLogo = new KryptonPictureBox();
		this.panelButtons = new KryptonPanel();
		this.labelSeparator = new Label();
		this.kbtnCansel = new KryptonButton();
		this.kbtnOk = new KryptonButton();
		this.panelMain = new KryptonPanel();
		this.menuItemsSpare = new KryptonContextMenuItems();
		((ISupportInitialize)(this.ktabConfig)).BeginInit();
		this.ktabConfig.SuspendLayout();
		((ISupportInitialize)(this.pageFolders)).BeginInit();
		this.pageFolders.SuspendLayout();
		((ISupportInitialize)(this.comboBanner)).BeginInit();
		((ISupportInitialize)(this.pageSymbols)).BeginInit();
		this.pageSymbols.SuspendLayout();
		this.groupSymbols.SuspendLayout();
		this.groupFilter.SuspendLayout();
		((ISupportInitialize)(this.panelModeHeader)).BeginInit();
		this.panelModeHeader.SuspendLayout();
		((ISupportInitialize)(this.pageExtra)).BeginInit();
		this.pageExtra.SuspendLayout();
		((ISupportInitialize)(this.panelExtra)).BeginInit();
		this.panelExtra.SuspendLayout();
		this.groupOptions.SuspendLayout();
		((ISupportInitialize)(this.pageProxy)).BeginInit();
		this.pageProxy.SuspendLayout();
		((ISupportInitialize)(this.panelProxy)).BeginInit();
		this.panelProxy.SuspendLayout();
		((ISupportInitialize)(this.panelHeader)).BeginInit();
		this.panelHeader.SuspendLayout();
		((ISupportInitialize)(this.pictureLogo)).BeginInit();
		((ISupportInitialize)(this.panelButtons)).BeginInit();
		this.panelButtons.SuspendLayout();
		((ISupportInitialize)(this.panelMain)).BeginInit();
		this.panelMain.SuspendLayout();
		this.SuspendLayout();
		// 
		// ktabConfig
		// 
		resources.ApplyResources(this.ktabConfig, "ktabConfig");
		this.ktabConfig.Button.ButtonDisplayLogic = Krypton.Navigator.ButtonDisplayLogic.NextPrevious;
		this.ktabConfig.Button.CloseButtonAction = Krypton.Navigator.CloseButtonAction.None;
		this.ktabConfig.Button.CloseButtonDisplay = Krypton.Navigator.ButtonDisplay.Hide;
		this.ktabConfig.Button.CloseButtonShortcut = ((Keys)(resources.GetObject("ktabConfig.Button.CloseButtonShortcut")));
		this.ktabConfig.Button.ContextButtonAction = Krypton.Navigator.ContextButtonAction.None;
		this.ktabConfig.Button.ContextButtonDisplay = Krypton.Navigator.ButtonDisplay.Hide;
		this.ktabConfig.Button.ContextMenuMapImage = Krypton.Navigator.MapKryptonPageImage.Small;
		this.ktabConfig.Button.ContextMenuMapText = Krypton.Navigator.MapKryptonPageText.TextTitle;
		this.ktabConfig.Button.NextButtonAction = Krypton.Navigator.DirectionButtonAction.ModeAppropriateAction;
		this.ktabConfig.Button.NextButtonDisplay = Krypton.Navigator.ButtonDisplay.Logic;
		this.ktabConfig.Button.PreviousButtonAction = Krypton.Navigator.DirectionButtonAction.ModeAppropriateAction;
		this.ktabConfig.Button.PreviousButtonDisplay = Krypton.Navigator.ButtonDisplay.Logic;
		this.ktabConfig.ControlKryptonFormFeatures = false;
		this.ktabConfig.Name = "ktabConfig";
		this.ktabConfig.NavigatorMode = Krypton.Navigator.NavigatorMode.BarTabGroup;
		this.ktabConfig.Owner = null;
		this.ktabConfig.PageBackStyle = PaletteBackStyle.ControlClient;
		this.ktabConfig.Pages.AddRange(new KryptonPage[] {
		this.pageFolders,
		this.pageSymbols,
		this.pageExtra,
		this.pageProxy});
		this.ktabConfig.SelectedIndex = 0;
		this.ktabConfig.StateCommon.Tab.Back.Color1 = Color.Silver;
		this.ktabConfig.StateNormal.Panel.Color1 = Color.Transparent;
		// 
		// pageFolders
		// 
		resources.ApplyResources(this.pageFolders, "pageFolders");
		this.pageFolders.AutoHiddenSlideSize = new Size(200, 200);
		this.pageFolders.Controls.Add(this.ktxtDirectoryDatabase);
		this.pageFolders.Controls.Add(this.labelReportFolder);
		this.pageFolders.Controls.Add(this.buttonReportFolder);
		this.pageFolders.Controls.Add(this.buttonInstall);
		this.pageFolders.Controls.Add(this.labelBanner);
		this.pageFolders.Controls.Add(this.comboBanner);
		this.pageFolders.Controls.Add(this.buttonRemoveData);
		this.pageFolders.Controls.Add(this.buttonBackupFolder);
		this.pageFolders.Controls.Add(this.ktxtDirectoryCopy);
		this.pageFolders.Controls.Add(this.labelBackupFolder);
		this.pageFolders.Flags = 65534;
		this.pageFolders.LastVisibleSet = true;
		this.pageFolders.Name = "pageFolders";
		this.pageFolders.UniqueName = "pageFolders";
		// 
		// ktxtDirectoryDatabase
		// 
		resources.ApplyResources(this.ktxtDirectoryDatabase, "ktxtDirectoryDatabase");
		this.ktxtDirectoryDatabase.BackColor = Color.White;
		this.ktxtDirectoryDatabase.Cursor = Cursors.IBeam;
		this.ktxtDirectoryDatabase.ForeColor = Color.Black;
		this.ktxtDirectoryDatabase.Name = "ktxtDirectoryDatabase";
		// 
		// labelReportFolder
		// 
		resources.ApplyResources(this.labelReportFolder, "labelReportFolder");
		this.labelReportFolder.Name = "labelReportFolder";
		this.labelReportFolder.StateNormal.ShortText.Color1 = Color.Black;
		this.labelReportFolder.StateNormal.ShortText.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
		this.labelReportFolder.Values.ExtraText = resources.GetString("labelReportFolder.Values.ExtraText");
		this.labelReportFolder.Values.ImageTransparentColor = ((Color)(resources.GetObject("labelReportFolder.Values.ImageTransparentColor")));
		this.labelReportFolder.Values.Text = resources.GetString("labelReportFolder.Values.Text");
		// 
		// buttonReportFolder
		// 
		resources.ApplyResources(this.buttonReportFolder, "buttonReportFolder");
		this.buttonReportFolder.ForeColor = Color.Transparent;
		this.buttonReportFolder.Name = "buttonReportFolder";
		this.buttonReportFolder.TabStop = false;
		this.buttonReportFolder.Values.DropDownArrowColor = Color.Empty;
		this.buttonReportFolder.Values.ExtraText = resources.GetString("buttonReportFolder.Values.ExtraText");
		this.buttonReportFolder.Values.Image = ImageResources.GetBitmap25();
		this.buttonReportFolder.Values.ImageTransparentColor = ((Color)(resources.GetObject("buttonReportFolder.Values.ImageTransparentColor")));
		this.buttonReportFolder.Values.Text = resources.GetString("buttonReportFolder.Values.Text");
		this.buttonReportFolder.Click += new EventHandler(this.buttonReportFolder_Click);
		// 
		// buttonInstall
		// 
		resources.ApplyResources(this.buttonInstall, "buttonInstall");
		this.buttonInstall.ForeColor = Color.White;
		this.buttonInstall.KryptonContextMenu = this.menuInstall;
		this.buttonInstall.Name = "buttonInstall";
		this.buttonInstall.TabStop = false;
		this.buttonInstall.Values.DropDownArrowColor = Color.Empty;
		this.buttonInstall.Values.ExtraText = resources.GetString("buttonInstall.Values.ExtraText");
		this.buttonInstall.Values.Image = ImageResources.GetBitmap27();
		this.buttonInstall.Values.ImageTransparentColor = ((Color)(resources.GetObject("buttonInstall.Values.ImageTransparentColor")));
		this.buttonInstall.Values.Text = resources.GetString("buttonInstall.Values.Text");
		this.buttonInstall.Click += new EventHandler(this.buttonInstall_Click);
		// 
		// menuInstall
		// 
		this.menuInstall.Items.AddRange(new KryptonContextMenuItemBase[] {
		this.menuInstallItems});
		// 
		// menuInstallItems
		// 
		this.menuInstallItems.Items.AddRange(new KryptonContextMenuItemBase[] {
		this.menuInstall32,
		this.menuInstall64});
		this.menuInstallItems.Text = string.Empty;
		// 
		// menuInstall32
		// 
		resources.ApplyResources(this.menuInstall32, "menuInstall32");
		this.menuInstall32.Image = ImageResources.GetBitmap1();
		this.menuInstall32.Click += new EventHandler(this.menuInstall32_Click);
		// 
		// menuInstall64
		// 
		resources.ApplyResources(this.menuInstall64, "menuInstall64");
		this.menuInstall64.Image = ImageResources.GetBitmap2();
		this.menuInstall64.Click += new EventHandler(this.menuInstall64_Click);
		// 
		// labelBanner
		// 
		resources.ApplyResources(this.labelBanner, "labelBanner");
		this.labelBanner.Name = "labelBanner";
		this.labelBanner.Values.ExtraText = resources.GetString("labelBanner.Values.ExtraText");
		this.labelBanner.Values.ImageTransparentColor = ((Color)(resources.GetObject("labelBanner.Values.ImageTransparentColor")));
		this.labelBanner.Values.Text = resources.GetString("labelBanner.Values.Text");
		// 
		// comboBanner
		// 
		resources.ApplyResources(this.comboBanner, "comboBanner");
		this.comboBanner.DropDownStyle = ComboBoxStyle.DropDownList;
		this.comboBanner.DropDownWidth = 96;
		this.comboBanner.FormattingEnabled = true;
		this.comboBanner.IntegralHeight = false;
		this.comboBanner.Items.AddRange(new object[] {
		resources.GetString("comboBanner.Items"),
		resources.GetString("comboBanner.Items1")});
		this.comboBanner.Name = "comboBanner";
		// 
		// buttonRemoveData
		// 
		resources.ApplyResources(this.buttonRemoveData, "buttonRemoveData");
		this.buttonRemoveData.ForeColor = Color.White;
		this.buttonRemoveData.KryptonContextMenu = this.menuRemoveData;
		this.buttonRemoveData.Name = "buttonRemoveData";
		this.buttonRemoveData.TabStop = false;
		this.buttonRemoveData.Values.DropDownArrowColor = Color.Empty;
		this.buttonRemoveData.Values.ExtraText = resources.GetString("buttonRemoveData.Values.ExtraText");
		this.buttonRemoveData.Values.Image = ImageResources.GetBitmap35();
		this.buttonRemoveData.Values.ImageTransparentColor = ((Color)(resources.GetObject("buttonRemoveData.Values.ImageTransparentColor")));
		this.buttonRemoveData.Values.Text = resources.GetString("buttonRemoveData.Values.Text");
		this.buttonRemoveData.Click += new EventHandler(this.buttonRemoveData_Click);
		// 
		// menuRemoveData
		// 
		this.menuRemoveData.Items.AddRange(new KryptonContextMenuItemBase[] {
		this.menuRemoveDataItems});
		this.menuRemoveData.StateNormal.ItemTextStandard.LongText.TextH = PaletteRelativeAlign.Near;
		this.menuRemoveData.StateNormal.ItemTextStandard.LongText.TextV = PaletteRelativeAlign.Near;
		// 
		// menuRemoveDataItems
		// 
		this.menuRemoveDataItems.Items.AddRange(new KryptonContextMenuItemBase[] {
		this.menuRemoveType1,
		this.menuRemoveType2,
		this.menuRemoveType3,
		this.menuRemoveAll});
		this.menuRemoveDataItems.Text = string.Empty;
		// 
		// menuRemoveType1
		// 
		resources.ApplyResources(this.menuRemoveType1, "menuRemoveType1");
		this.menuRemoveType1.StateNormal.ItemTextStandard.LongText.TextH = PaletteRelativeAlign.Near;
		this.menuRemoveType1.StateNormal.ItemTextStandard.LongText.TextV = PaletteRelativeAlign.Near;
		this.menuRemoveType1.Tag = TypeEnum.Stocks;
		this.menuRemoveType1.Click += new EventHandler(this.buttonRemoveData_Click);
		// 
		// menuRemoveType2
		// 
		resources.ApplyResources(this.menuRemoveType2, "menuRemoveType2");
		this.menuRemoveType2.StateNormal.ItemTextStandard.LongText.TextH = PaletteRelativeAlign.Near;
		this.menuRemoveType2.StateNormal.ItemTextStandard.LongText.TextV = PaletteRelativeAlign.Near;
		this.menuRemoveType2.Tag = TypeEnum.Bonds;
		this.menuRemoveType2.Click += new EventHandler(this.buttonRemoveData_Click);
		// 
		// menuRemoveType3
		// 
		resources.ApplyResources(this.menuRemoveType3, "menuRemoveType3");
		this.menuRemoveType3.StateNormal.ItemTextStandard.LongText.TextH = PaletteRelativeAlign.Near;
		this.menuRemoveType3.StateNormal.ItemTextStandard.LongText.TextV = PaletteRelativeAlign.Near;
		this.menuRemoveType3.Tag = TypeEnum.Futures;
		this.menuRemoveType3.Click += new EventHandler(this.buttonRemoveData_Click);
		// 
		// menuRemoveAll
		// 
		resources.ApplyResources(this.menuRemoveAll, "menuRemoveAll");
		this.menuRemoveAll.StateNormal.ItemTextStandard.LongText.TextH = PaletteRelativeAlign.Near;
		this.menuRemoveAll.StateNormal.ItemTextStandard.LongText.TextV = PaletteRelativeAlign.Near;
		this.menuRemoveAll.Click += new EventHandler(this.buttonRemoveData_Click);
		// 
		// buttonBackupFolder
		// 
		resources.ApplyResources(this.buttonBackupFolder, "buttonBackupFolder");
		this.buttonBackupFolder.ForeColor = Color.White;
		this.buttonBackupFolder.Name = "buttonBackupFolder";
		this.buttonBackupFolder.TabStop = false;
		this.buttonBackupFolder.Values.DropDownArrowColor = Color.Empty;
		this.buttonBackupFolder.Values.ExtraText = resources.GetString("buttonBackupFolder.Values.ExtraText");
		this.buttonBackupFolder.Values.Image = ImageResources.GetBitmap25();
		this.buttonBackupFolder.Values.ImageTransparentColor = ((Color)(resources.GetObject("buttonBackupFolder.Values.ImageTransparentColor")));
		this.buttonBackupFolder.Values.Text = resources.GetString("buttonBackupFolder.Values.Text");
		this.buttonBackupFolder.Click += new EventHandler(this.buttonBackupFolder_Click);
		// 
		// ktxtDirectoryCopy
		// 
		resources.ApplyResources(this.ktxtDirectoryCopy, "ktxtDirectoryCopy");
		this.ktxtDirectoryCopy.BackColor = Color.White;
		this.ktxtDirectoryCopy.Cursor = Cursors.IBeam;
		this.ktxtDirectoryCopy.ForeColor = Color.Black;
		this.ktxtDirectoryCopy.Name = "ktxtDirectoryCopy";
		// 
		// labelBackupFolder
		// 
		resources.ApplyResources(this.labelBackupFolder, "labelBackupFolder");
		this.labelBackupFolder.Name = "labelBackupFolder";
		this.labelBackupFolder.StateNormal.ShortText.Color1 = Color.Black;
		this.labelBackupFolder.StateNormal.ShortText.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
		this.labelBackupFolder.Values.ExtraText = resources.GetString("labelBackupFolder.Values.ExtraText");
		this.labelBackupFolder.Values.ImageTransparentColor = ((Color)(resources.GetObject("labelBackupFolder.Values.ImageTransparentColor")));
		this.labelBackupFolder.Values.Text = resources.GetString("labelBackupFolder.Values.Text");
		// 
		// pageSymbols
		// 
		resources.ApplyResources(this.pageSymbols, "pageSymbols");
		this.pageSymbols.AutoHiddenSlideSize = new Size(200, 200);
		this.pageSymbols.Controls.Add(this.radioSymbols);
		this.pageSymbols.Controls.Add(this.radioFilter);
		this.pageSymbols.Controls.Add(this.groupSymbols);
		this.pageSymbols.Controls.Add(this.groupFilter);
		this.pageSymbols.Controls.Add(this.panelModeHeader);
		this.pageSymbols.Flags = 65534;
		this.pageSymbols.LastVisibleSet = true;
		this.pageSymbols.Name = "pageSymbols";
		this.pageSymbols.UniqueName = "pageSymbols";
		// 
		// radioSymbols
		// 
		resources.ApplyResources(this.radioSymbols, "radioSymbols");
		this.radioSymbols.Checked = true;
		this.radioSymbols.Name = "radioSymbols";
		this.radioSymbols.Values.ExtraText = resources.GetString("radioSymbols.Values.ExtraText");
		this.radioSymbols.Values.ImageTransparentColor = ((Color)(resources.GetObject("radioSymbols.Values.ImageTransparentColor")));
		this.radioSymbols.Values.Text = resources.GetString("radioSymbols.Values.Text");
		this.radioSymbols.CheckedChanged += new EventHandler(this.radioMode_CheckedChanged);
		// 
		// radioFilter
		// 
		resources.ApplyResources(this.radioFilter, "radioFilter");
		this.radioFilter.Name = "radioFilter";
		this.radioFilter.Values.ExtraText = resources.GetString("radioFilter.Values.ExtraText");
		this.radioFilter.Values.ImageTransparentColor = ((Color)(resources.GetObject("radioFilter.Values.ImageTransparentColor")));
		this.radioFilter.Values.Text = resources.GetString("radioFilter.Values.Text");
		this.radioFilter.CheckedChanged += new EventHandler(this.radioMode_CheckedChanged);
		// 
		// groupSymbols
		// 
		resources.ApplyResources(this.groupSymbols, "groupSymbols");
		this.groupSymbols.BackColor = Color.Transparent;
		this.groupSymbols.Controls.Add(this.buttonRemoveSymbol);
		this.groupSymbols.Controls.Add(this.buttonAddSymbol);
		this.groupSymbols.Controls.Add(this.textSymbols);
		this.groupSymbols.Controls.Add(this.labelSymbols);
		this.groupSymbols.Controls.Add(this.ktxtSymbol);
		this.groupSymbols.Name = "groupSymbols";
		this.groupSymbols.TabStop = false;
		// 
		// buttonRemoveSymbol
		// 
		resources.ApplyResources(this.buttonRemoveSymbol, "buttonRemoveSymbol");
		this.buttonRemoveSymbol.Name = "buttonRemoveSymbol";
		this.buttonRemoveSymbol.Values.DropDownArrowColor = Color.Empty;
		this.buttonRemoveSymbol.Values.ExtraText = resources.GetString("buttonRemoveSymbol.Values.ExtraText");
		this.buttonRemoveSymbol.Values.Image = ImageResources.GetBitmap14();
		this.buttonRemoveSymbol.Values.ImageTransparentColor = ((Color)(resources.GetObject("buttonRemoveSymbol.Values.ImageTransparentColor")));
		this.buttonRemoveSymbol.Values.Text = resources.GetString("buttonRemoveSymbol.Values.Text");
		this.buttonRemoveSymbol.Click += new EventHandler(this.buttonRemoveSymbol_Click);
		// 
		// buttonAddSymbol
		// 
		resources.ApplyResources(this.buttonAddSymbol, "buttonAddSymbol");
		this.buttonAddSymbol.Name = "buttonAddSymbol";
		this.buttonAddSymbol.Values.DropDownArrowColor = Color.Empty;
		this.buttonAddSymbol.Values.ExtraText = resources.GetString("buttonAddSymbol.Values.ExtraText");
		this.buttonAddSymbol.Values.Image = ImageResources.GetBitmap23();
		this.buttonAddSymbol.Values.ImageTransparentColor = ((Color)(resources.GetObject("buttonAddSymbol.Values.ImageTransparentColor")));
		this.buttonAddSymbol.Values.Text = resources.GetString("buttonAddSymbol.Values.Text");
		this.buttonAddSymbol.Click += new EventHandler(this.buttonAddSymbol_Click);
		// 
		// textSymbols
		// 
		resources.ApplyResources(this.textSymbols, "textSymbols");
		this.textSymbols.Name = "textSymbols";
		this.textSymbols.ReadOnly = true;
		// 
		// labelSymbols
		// 
		resources.ApplyResources(this.labelSymbols, "labelSymbols");
		this.labelSymbols.Name = "labelSymbols";
		this.labelSymbols.Values.ExtraText = resources.GetString("labelSymbols.Values.ExtraText");
		this.labelSymbols.Values.ImageTransparentColor = ((Color)(resources.GetObject("labelSymbols.Values.ImageTransparentColor")));
		this.labelSymbols.Values.Text = resources.GetString("labelSymbols.Values.Text");
		// 
		// ktxtSymbol
		// 
		resources.ApplyResources(this.ktxtSymbol, "ktxtSymbol");
		this.ktxtSymbol.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
		this.ktxtSymbol.AutoCompleteSource = AutoCompleteSource.CustomSource;
		this.ktxtSymbol.Name = "ktxtSymbol";
		this.ktxtSymbol.StateCommon.Border.Width = 1;
		this.ktxtSymbol.StateNormal.Border.Width = 1;
		this.ktxtSymbol.TextChanged += new EventHandler(this.ktxtSymbol_TextChanged);
		this.ktxtSymbol.KeyDown += new KeyEventHandler(this.ktxtSymbol_KeyDown);
		// 
		// groupFilter
		// 
		resources.ApplyResources(this.groupFilter, "groupFilter");
		this.groupFilter.BackColor = Color.Transparent;
		this.groupFilter.Controls.Add(this.labelFilter3);
		this.groupFilter.Controls.Add(this.labelFilter4);
		this.groupFilter.Controls.Add(this.labelFilter2);
		this.groupFilter.Controls.Add(this.labelFilter1);
		this.groupFilter.Controls.Add(this.checkStartWithSystem);
		this.groupFilter.Controls.Add(this.checkDarkTheme);
		this.groupFilter.Controls.Add(this.checkAutoUpdate);
		this.groupFilter.Controls.Add(this.checkLargeFont);
		this.groupFilter.Controls.Add(this.checkReportOnExit);
		this.groupFilter.Controls.Add(this.checkCloudSync);
		this.groupFilter.Controls.Add(this.checkRecentFiles);
		this.groupFilter.Controls.Add(this.checkConfirmDelete);
		this.groupFilter.Controls.Add(this.checkShowHiddenFiles);
		this.groupFilter.Controls.Add(this.checkSoundAlert);
		this.groupFilter.Controls.Add(this.checkAutoSave);
		this.groupFilter.Name = "groupFilter";
		this.groupFilter.TabStop = false;
		// 
		// labelFilter3
		// 
		resources.ApplyResources(this.labelFilter3, "labelFilter3");
		this.labelFilter3.ForeColor = Color.Black;
		this.labelFilter3.Name = "labelFilter3";
		this.labelFilter3.Values.ExtraText = resources.GetString("labelFilter3.Values.ExtraText");
		this.labelFilter3.Values.ImageTransparentColor = ((Color)(resources.GetObject("labelFilter3.Values.ImageTransparentColor")));
		this.labelFilter3.Values.Text = resources.GetString("labelFilter3.Values.Text");
		// 
		// labelFilter4
		// 
		resources.ApplyResources(this.labelFilter4, "labelFilter4");
		this.labelFilter4.ForeColor = Color.Black;
		this.labelFilter4.Name = "labelFilter4";
		this.labelFilter4.Values.ExtraText = resources.GetString("labelFilter4.Values.ExtraText");
		this.labelFilter4.Values.ImageTransparentColor = ((Color)(resources.GetObject("labelFilter4.Values.ImageTransparentColor")));
		this.labelFilter4.Values.Text = resources.GetString("labelFilter4.Values.Text");
		// 
		// labelFilter2
		// 
		resources.ApplyResources(this.labelFilter2, "labelFilter2");
		this.labelFilter2.ForeColor = Color.Black;
		this.labelFilter2.Name = "labelFilter2";
		this.labelFilter2.Values.ExtraText = resources.GetString("labelFilter2.Values.ExtraText");
		this.labelFilter2.Values.ImageTransparentColor = ((Color)(resources.GetObject("labelFilter2.Values.ImageTransparentColor")));
		this.labelFilter2.Values.Text = resources.GetString("labelFilter2.Values.Text");
		// 
		// labelFilter1
		// 
		resources.ApplyResources(this.labelFilter1, "labelFilter1");
		this.labelFilter1.ForeColor = Color.Black;
		this.labelFilter1.Name = "labelFilter1";
		this.labelFilter1.Values.ExtraText = resources.GetString("labelFilter1.Values.ExtraText");
		this.labelFilter1.Values.ImageTransparentColor = ((Color)(resources.GetObject("labelFilter1.Values.ImageTransparentColor")));
		this.labelFilter1.Values.Text = resources.GetString("labelFilter1.Values.Text");
		// 
		// checkStartWithSystem
		// 
		resources.ApplyResources(this.checkStartWithSystem, "checkStartWithSystem");
		this.checkStartWithSystem.Checked = true;
		this.checkStartWithSystem.CheckState = CheckState.Checked;
		this.checkStartWithSystem.Name = "checkStartWithSystem";
		this.checkStartWithSystem.Values.ExtraText = resources.GetString("checkStartWithSystem.Values.ExtraText");
		this.checkStartWithSystem.Values.ImageTransparentColor = ((Color)(resources.GetObject("checkStartWithSystem.Values.ImageTransparentColor")));
		this.checkStartWithSystem.Values.Text = resources.GetString("checkStartWithSystem.Values.Text");
		// 
		// checkDarkTheme
		// 
		resources.ApplyResources(this.checkDarkTheme, "checkDarkTheme");
		this.checkDarkTheme.Name = "checkDarkTheme";
		this.checkDarkTheme.Values.ExtraText = resources.GetString("checkDarkTheme.Values.ExtraText");
		this.checkDarkTheme.Values.ImageTransparentColor = ((Color)(resources.GetObject("checkDarkTheme.Values.ImageTransparentColor")));
		this.checkDarkTheme.Values.Text = resources.GetString("checkDarkTheme.Values.Text");
		// 
		// checkAutoUpdate
		// 
		resources.ApplyResources(this.checkAutoUpdate, "checkAutoUpdate");
		this.checkAutoUpdate.Checked = true;
		this.checkAutoUpdate.CheckState = CheckState.Checked;
		this.checkAutoUpdate.Name = "checkAutoUpdate";
		this.checkAutoUpdate.Values.ExtraText = resources.GetString("checkAutoUpdate.Values.ExtraText");
		this.checkAutoUpdate.Values.ImageTransparentColor = ((Color)(resources.GetObject("checkAutoUpdate.Values.ImageTransparentColor")));
		this.checkAutoUpdate.Values.Text = resources.GetString("checkAutoUpdate.Values.Text");
		// 
		// checkLargeFont
		// 
		resources.ApplyResources(this.checkLargeFont, "checkLargeFont");
		this.checkLargeFont.Name = "checkLargeFont";
		this.checkLargeFont.Values.ExtraText = resources.GetString("checkLargeFont.Values.ExtraText");
		this.checkLargeFont.Values.ImageTransparentColor = ((Color)(resources.GetObject("checkLargeFont.Values.ImageTransparentColor")));
		this.checkLargeFont.Values.Text = resources.GetString("checkLargeFont.Values.Text");
		// 
		// checkReportOnExit
		// 
		resources.ApplyResources(this.checkReportOnExit, "checkReportOnExit");
		this.checkReportOnExit.Checked = true;
		this.checkReportOnExit.CheckState = CheckState.Checked;
		this.checkReportOnExit.Name = "checkReportOnExit";
		this.checkReportOnExit.Values.ExtraText = resources.GetString("checkReportOnExit.Values.ExtraText");
		this.checkReportOnExit.Values.ImageTransparentColor = ((Color)(resources.GetObject("checkReportOnExit.Values.ImageTransparentColor")));
		this.checkReportOnExit.Values.Text = resources.GetString("checkReportOnExit.Values.Text");
		// 
		// checkCloudSync
		// 
		resources.ApplyResources(this.checkCloudSync, "checkCloudSync");
		this.checkCloudSync.Name = "checkCloudSync";
		this.checkCloudSync.Values.ExtraText = resources.GetString("checkCloudSync.Values.ExtraText");
		this.checkCloudSync.Values.ImageTransparentColor = ((Color)(resources.GetObject("checkCloudSync.Values.ImageTransparentColor")));
		this.checkCloudSync.Values.Text = resources.GetString("checkCloudSync.Values.Text");
		// 
		// checkRecentFiles
		// 
		resources.ApplyResources(this.checkRecentFiles, "checkRecentFiles");
		this.checkRecentFiles.Name = "checkRecentFiles";
		this.checkRecentFiles.Values.ExtraText = resources.GetString("checkRecentFiles.Values.ExtraText");
		this.checkRecentFiles.Values.ImageTransparentColor = ((Color)(resources.GetObject("checkRecentFiles.Values.ImageTransparentColor")));
		this.checkRecentFiles.Values.Text = resources.GetString("checkRecentFiles.Values.Text");
		// 
		// checkConfirmDelete
		// 
		resources.ApplyResources(this.checkConfirmDelete, "checkConfirmDelete");
		this.checkConfirmDelete.Name = "checkConfirmDelete";
		this.checkConfirmDelete.Values.ExtraText = resources.GetString("checkConfirmDelete.Values.ExtraText");
		this.checkConfirmDelete.Values.ImageTransparentColor = ((Color)(resources.GetObject("checkConfirmDelete.Values.ImageTransparentColor")));
		this.checkConfirmDelete.Values.Text = resources.GetString("checkConfirmDelete.Values.Text");
		// 
		// checkShowHiddenFiles
		// 
		resources.ApplyResources(this.checkShowHiddenFiles, "checkShowHiddenFiles");
		this.checkShowHiddenFiles.Name = "checkShowHiddenFiles";
		this.checkShowHiddenFiles.Values.ExtraText = resources.GetString("checkShowHiddenFiles.Values.ExtraText");
		this.checkShowHiddenFiles.Values.ImageTransparentColor = ((Color)(resources.GetObject("checkShowHiddenFiles.Values.ImageTransparentColor")));
		this.checkShowHiddenFiles.Values.Text = resources.GetString("checkShowHiddenFiles.Values.Text");
		// 
		// checkSoundAlert
		// 
		resources.ApplyResources(this.checkSoundAlert, "checkSoundAlert");
		this.checkSoundAlert.Name = "checkSoundAlert";
		this.checkSoundAlert.Values.ExtraText = resources.GetString("checkSoundAlert.Values.ExtraText");
		this.checkSoundAlert.Values.ImageTransparentColor = ((Color)(resources.GetObject("checkSoundAlert.Values.ImageTransparentColor")));
		this.checkSoundAlert.Values.Text = resources.GetString("checkSoundAlert.Values.Text");
		// 
		// checkAutoSave
		// 
		resources.ApplyResources(this.checkAutoSave, "checkAutoSave");
		this.checkAutoSave.Name = "checkAutoSave";
		this.checkAutoSave.Values.ExtraText = resources.GetString("checkAutoSave.Values.ExtraText");
		this.checkAutoSave.Values.ImageTransparentColor = ((Color)(resources.GetObject("checkAutoSave.Values.ImageTransparentColor")));
		this.checkAutoSave.Values.Text = resources.GetString("checkAutoSave.Values.Text");
		// 
		// panelModeHeader
		// 
		resources.ApplyResources(this.panelModeHeader, "panelModeHeader");
		this.panelModeHeader.Controls.Add(this.labelModeHeader);
		this.panelModeHeader.Name = "panelModeHeader";
		this.panelModeHeader.StateNormal.Color1 = Color.White;
		// 
		// labelModeHeader
		// 
		resources.ApplyResources(this.labelModeHeader, "labelModeHeader");
		this.labelModeHeader.ForeColor = Color.Black;
		this.labelModeHeader.Name = "labelModeHeader";
		this.labelModeHeader.StateNormal.ShortText.Color1 = Color.Black;
		this.labelModeHeader.StateNormal.ShortText.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
		this.labelModeHeader.Values.ExtraText = resources.GetString("labelModeHeader.Values.ExtraText");
		this.labelModeHeader.Values.ImageTransparentColor = ((Color)(resources.GetObject("labelModeHeader.Values.ImageTransparentColor")));
		this.labelModeHeader.Values.Text = resources.GetString("labelModeHeader.Values.Text");
		// 
		// pageExtra
		// 
		resources.ApplyResources(this.pageExtra, "pageExtra");
		this.pageExtra.AutoHiddenSlideSize = new Size(200, 200);
		this.pageExtra.Controls.Add(this.panelExtra);
		this.pageExtra.Controls.Add(this.checkExtraOptions);
		this.pageExtra.Flags = 65534;
		this.pageExtra.LastVisibleSet = true;
		this.pageExtra.Name = "pageExtra";
		this.pageExtra.UniqueName = "pageExtra";
		// 
		// panelExtra
		// 
		resources.ApplyResources(this.panelExtra, "panelExtra");
		this.panelExtra.Controls.Add(this.groupOptions);
		this.panelExtra.Controls.Add(this.checkRunTool);
		this.panelExtra.Controls.Add(this.buttonOpenTool);
		this.panelExtra.Controls.Add(this.buttonDownloadTool);
		this.panelExtra.Controls.Add(this.checkTelemetry);
		this.panelExtra.Controls.Add(this.checkSound);
		this.panelExtra.Controls.Add(this.checkAutoCheck);
		this.panelExtra.Controls.Add(this.checkSendReport);
		this.panelExtra.Controls.Add(this.buttonDataFolder);
		this.panelExtra.Controls.Add(this.ktbnAutoStart);
		this.panelExtra.Controls.Add(this.labelDataFolder);
		this.panelExtra.Name = "panelExtra";
		this.panelExtra.StateDisabled.Color1 = Color.White;
		this.panelExtra.StateDisabled.Color2 = Color.White;
		this.panelExtra.StateNormal.Color1 = Color.White;
		// 
		// groupOptions
		// 
		resources.ApplyResources(this.groupOptions, "groupOptions");
		this.groupOptions.BackColor = Color.Transparent;
		this.groupOptions.Controls.Add(this.labelOptions1);
		this.groupOptions.Controls.Add(this.labelOptions2);
		this.groupOptions.Controls.Add(this.labelOptions3);
		this.groupOptions.Controls.Add(this.labelOptions4);
		this.groupOptions.Controls.Add(this.checkStartupDelayed);
		this.groupOptions.Controls.Add(this.checkDebugMode);
		this.groupOptions.Controls.Add(this.checkTrayIcon);
		this.groupOptions.Controls.Add(this.checkVerbose);
		this.groupOptions.Controls.Add(this.checkHotkey);
		this.groupOptions.Controls.Add(this.checkAnimated);
		this.groupOptions.Controls.Add(this.checkHighlight);
		this.groupOptions.Controls.Add(this.checkZoom);
		this.groupOptions.Controls.Add(this.checkGrouping);
		this.groupOptions.Controls.Add(this.checkSortedByName);
		this.groupOptions.Controls.Add(this.checkFilterOn);
		this.groupOptions.Name = "groupOptions";
		this.groupOptions.TabStop = false;
		// 
		// labelOptions1
		// 
		resources.ApplyResources(this.labelOptions1, "labelOptions1");
		this.labelOptions1.ForeColor = Color.Black;
		this.labelOptions1.Name = "labelOptions1";
		this.labelOptions1.Values.ExtraText = resources.GetString("labelOptions1.Values.ExtraText");
		this.labelOptions1.Values.ImageTransparentColor = ((Color)(resources.GetObject("labelOptions1.Values.ImageTransparentColor")));
		this.labelOptions1.Values.Text = resources.GetString("labelOptions1.Values.Text");
		// 
		// labelOptions2
		// 
		resources.ApplyResources(this.labelOptions2, "labelOptions2");
		this.labelOptions2.ForeColor = Color.Black;
		this.labelOptions2.Name = "labelOptions2";
		this.labelOptions2.Values.ExtraText = resources.GetString("labelOptions2.Values.ExtraText");
		this.labelOptions2.Values.ImageTransparentColor = ((Color)(resources.GetObject("labelOptions2.Values.ImageTransparentColor")));
		this.labelOptions2.Values.Text = resources.GetString("labelOptions2.Values.Text");
		// 
		// labelOptions3
		// 
		resources.ApplyResources(this.labelOptions3, "labelOptions3");
		this.labelOptions3.ForeColor = Color.Black;
		this.labelOptions3.Name = "labelOptions3";
		this.labelOptions3.Values.ExtraText = resources.GetString("labelOptions3.Values.ExtraText");
		this.labelOptions3.Values.ImageTransparentColor = ((Color)(resources.GetObject("labelOptions3.Values.ImageTransparentColor")));
		this.labelOptions3.Values.Text = resources.GetString("labelOptions3.Values.Text");
		// 
		// labelOptions4
		// 
		resources.ApplyResources(this.labelOptions4, "labelOptions4");
		this.labelOptions4.ForeColor = Color.Black;
		this.labelOptions4.Name = "labelOptions4";
		this.labelOptions4.Values.ExtraText = resources.GetString("labelOptions4.Values.ExtraText");
		this.labelOptions4.Values.ImageTransparentColor = ((Color)(resources.GetObject("labelOptions4.Values.ImageTransparentColor")));
		this.labelOptions4.Values.Text = resources.GetString("labelOptions4.Values.Text");
		// 
		// checkStartupDelayed
		// 
		resources.ApplyResources(this.checkStartupDelayed, "checkStartupDelayed");
		this.checkStartupDelayed.Checked = true;
		this.checkStartupDelayed.CheckState = CheckState.Checked;
		this.checkStartupDelayed.Name = "checkStartupDelayed";
		this.checkStartupDelayed.Values.ExtraText = resources.GetString("checkStartupDelayed.Values.ExtraText");
		this.checkStartupDelayed.Values.ImageTransparentColor = ((Color)(resources.GetObject("checkStartupDelayed.Values.ImageTransparentColor")));
		this.checkStartupDelayed.Values.Text = resources.GetString("checkStartupDelayed.Values.Text");
		// 
		// checkDebugMode
		// 
		resources.ApplyResources(this.checkDebugMode, "checkDebugMode");
		this.checkDebugMode.Name = "checkDebugMode";
		this.checkDebugMode.Values.ExtraText = resources.GetString("checkDebugMode.Values.ExtraText");
		this.checkDebugMode.Values.ImageTransparentColor = ((Color)(resources.GetObject("checkDebugMode.Values.ImageTransparentColor")));
		this.checkDebugMode.Values.Text = resources.GetString("checkDebugMode.Values.Text");
		// 
		// checkTrayIcon
		// 
		resources.ApplyResources(this.checkTrayIcon, "checkTrayIcon");
		this.checkTrayIcon.Checked = true;
		this.checkTrayIcon.CheckState = CheckState.Checked;
		this.checkTrayIcon.Name = "checkTrayIcon";
		this.checkTrayIcon.Values.ExtraText = resources.GetString("checkTrayIcon.Values.ExtraText");
		this.checkTrayIcon.Values.ImageTransparentColor = ((Color)(resources.GetObject("checkTrayIcon.Values.ImageTransparentColor")));
		this.checkTrayIcon.Values.Text = resources.GetString("checkTrayIcon.Values.Text");
		// 
		// checkVerbose
		// 
		resources.ApplyResources(this.checkVerbose, "checkVerbose");
		this.checkVerbose.Name = "checkVerbose";
		this.checkVerbose.Values.ExtraText = resources.GetString("checkVerbose.Values.ExtraText");
		this.checkVerbose.Values.ImageTransparentColor = ((Color)(resources.GetObject("checkVerbose.Values.ImageTransparentColor")));
		this.checkVerbose.Values.Text = resources.GetString("checkVerbose.Values.Text");
		// 
		// checkHotkey
		// 
		resources.ApplyResources(this.checkHotkey, "checkHotkey");
		this.checkHotkey.Checked = true;
		this.checkHotkey.CheckState = CheckState.Checked;
		this.checkHotkey.Name = "checkHotkey";
		this.checkHotkey.Values.ExtraText = resources.GetString("checkHotkey.Values.ExtraText");
		this.checkHotkey.Values.ImageTransparentColor = ((Color)(resources.GetObject("checkHotkey.Values.ImageTransparentColor")));
		this.checkHotkey.Values.Text = resources.GetString("checkHotkey.Values.Text");
		// 
		// checkAnimated
		// 
		resources.ApplyResources(this.checkAnimated, "checkAnimated");
		this.checkAnimated.Name = "checkAnimated";
		this.checkAnimated.Values.ExtraText = resources.GetString("checkAnimated.Values.ExtraText");
		this.checkAnimated.Values.ImageTransparentColor = ((Color)(resources.GetObject("checkAnimated.Values.ImageTransparentColor")));
		this.checkAnimated.Values.Text = resources.GetString("checkAnimated.Values.Text");
		// 
		// checkHighlight
		// 
		resources.ApplyResources(this.checkHighlight, "checkHighlight");
		this.checkHighlight.Name = "checkHighlight";
		this.checkHighlight.Values.ExtraText = resources.GetString("checkHighlight.Values.ExtraText");
		this.checkHighlight.Values.ImageTransparentColor = ((Color)(resources.GetObject("checkHighlight.Values.ImageTransparentColor")));
		this.checkHighlight.Values.Text = resources.GetString("checkHighlight.Values.Text");
		// 
		// checkZoom
		// 
		resources.ApplyResources(this.checkZoom, "checkZoom");
		this.checkZoom.Name = "checkZoom";
		this.checkZoom.Values.ExtraText = resources.GetString("checkZoom.Values.ExtraText");
		this.checkZoom.Values.ImageTransparentColor = ((Color)(resources.GetObject("checkZoom.Values.ImageTransparentColor")));
		this.checkZoom.Values.Text = resources.GetString("checkZoom.Values.Text");
		// 
		// checkGrouping
		// 
		resources.ApplyResources(this.checkGrouping, "checkGrouping");
		this.checkGrouping.Name = "checkGrouping";
		this.checkGrouping.Values.ExtraText = resources.GetString("checkGrouping.Values.ExtraText");
		this.checkGrouping.Values.ImageTransparentColor = ((Color)(resources.GetObject("checkGrouping.Values.ImageTransparentColor")));
		this.checkGrouping.Values.Text = resources.GetString("checkGrouping.Values.Text");
		// 
		// checkSortedByName
		// 
		resources.ApplyResources(this.checkSortedByName, "checkSortedByName");
		this.checkSortedByName.Name = "checkSortedByName";
		this.checkSortedByName.Values.ExtraText = resources.GetString("checkSortedByName.Values.ExtraText");
		this.checkSortedByName.Values.ImageTransparentColor = ((Color)(resources.GetObject("checkSortedByName.Values.ImageTransparentColor")));
		this.checkSortedByName.Values.Text = resources.GetString("checkSortedByName.Values.Text");
		// 
		// checkFilterOn
		// 
		resources.ApplyResources(this.checkFilterOn, "checkFilterOn");
		this.checkFilterOn.Name = "checkFilterOn";
		this.checkFilterOn.Values.ExtraText = resources.GetString("checkFilterOn.Values.ExtraText");
		this.checkFilterOn.Values.ImageTransparentColor = ((Color)(resources.GetObject("checkFilterOn.Values.ImageTransparentColor")));
		this.checkFilterOn.Values.Text = resources.GetString("checkFilterOn.Values.Text");
		// 
		// checkRunTool
		// 
		resources.ApplyResources(this.checkRunTool, "checkRunTool");
		this.checkRunTool.Name = "checkRunTool";
		this.checkRunTool.Values.ExtraText = resources.GetString("checkRunTool.Values.ExtraText");
		this.checkRunTool.Values.ImageTransparentColor = ((Color)(resources.GetObject("checkRunTool.Values.ImageTransparentColor")));
		this.checkRunTool.Values.Text = resources.GetString("checkRunTool.Values.Text");
		this.checkRunTool.CheckedChanged += new EventHandler(this.checkRunTool_CheckedChanged);
		// 
		// buttonOpenTool
		// 
		resources.ApplyResources(this.buttonOpenTool, "buttonOpenTool");
		this.buttonOpenTool.ForeColor = Color.White;
		this.buttonOpenTool.Name = "buttonOpenTool";
		this.buttonOpenTool.TabStop = false;
		this.buttonOpenTool.Values.DropDownArrowColor = Color.Empty;
		this.buttonOpenTool.Values.ExtraText = resources.GetString("buttonOpenTool.Values.ExtraText");
		this.buttonOpenTool.Values.Image = ImageResources.GetBitmap28();
		this.buttonOpenTool.Values.ImageTransparentColor = ((Color)(resources.GetObject("buttonOpenTool.Values.ImageTransparentColor")));
		this.buttonOpenTool.Values.Text = resources.GetString("buttonOpenTool.Values.Text");
		this.buttonOpenTool.Click += new EventHandler(this.buttonOpenTool_Click);
		// 
		// buttonDownloadTool
		// 
		resources.ApplyResources(this.buttonDownloadTool, "buttonDownloadTool");
		this.buttonDownloadTool.ForeColor = Color.White;
		this.buttonDownloadTool.Name = "buttonDownloadTool";
		this.buttonDownloadTool.TabStop = false;
		this.buttonDownloadTool.Values.DropDownArrowColor = Color.Empty;
		this.buttonDownloadTool.Values.ExtraText = resources.GetString("buttonDownloadTool.Values.ExtraText");
		this.buttonDownloadTool.Values.Image = ImageResources.GetBitmap27();
		this.buttonDownloadTool.Values.ImageTransparentColor = ((Color)(resources.GetObject("buttonDownloadTool.Values.ImageTransparentColor")));
		this.buttonDownloadTool.Values.Text = resources.GetString("buttonDownloadTool.Values.Text");
		this.buttonDownloadTool.Click += new EventHandler(this.buttonDownloadTool_Click);
		// 
		// checkTelemetry
		// 
		resources.ApplyResources(this.checkTelemetry, "checkTelemetry");
		this.checkTelemetry.Name = "checkTelemetry";
		this.checkTelemetry.Values.ExtraText = resources.GetString("checkTelemetry.Values.ExtraText");
		this.checkTelemetry.Values.ImageTransparentColor = ((Color)(resources.GetObject("checkTelemetry.Values.ImageTransparentColor")));
		this.checkTelemetry.Values.Text = resources.GetString("checkTelemetry.Values.Text");
		// 
		// checkSound
		// 
		resources.ApplyResources(this.checkSound, "checkSound");
		this.checkSound.Name = "checkSound";
		this.checkSound.Values.ExtraText = resources.GetString("checkSound.Values.ExtraText");
		this.checkSound.Values.ImageTransparentColor = ((Color)(resources.GetObject("checkSound.Values.ImageTransparentColor")));
		this.checkSound.Values.Text = resources.GetString("checkSound.Values.Text");
		// 
		// checkAutoCheck
		// 
		resources.ApplyResources(this.checkAutoCheck, "checkAutoCheck");
		this.checkAutoCheck.Name = "checkAutoCheck";
		this.checkAutoCheck.Values.ExtraText = resources.GetString("checkAutoCheck.Values.ExtraText");
		this.checkAutoCheck.Values.ImageTransparentColor = ((Color)(resources.GetObject("checkAutoCheck.Values.ImageTransparentColor")));
		this.checkAutoCheck.Values.Text = resources.GetString("checkAutoCheck.Values.Text");
		// 
		// checkSendReport
		// 
		resources.ApplyResources(this.checkSendReport, "checkSendReport");
		this.checkSendReport.Name = "checkSendReport";
		this.checkSendReport.Values.ExtraText = resources.GetString("checkSendReport.Values.ExtraText");
		this.checkSendReport.Values.ImageTransparentColor = ((Color)(resources.GetObject("checkSendReport.Values.ImageTransparentColor")));
		this.checkSendReport.Values.Text = resources.GetString("checkSendReport.Values.Text");
		// 
		// buttonDataFolder
		// 
		resources.ApplyResources(this.buttonDataFolder, "buttonDataFolder");
		this.buttonDataFolder.ForeColor = Color.White;
		this.buttonDataFolder.Name = "buttonDataFolder";
		this.buttonDataFolder.TabStop = false;
		this.buttonDataFolder.Values.DropDownArrowColor = Color.Empty;
		this.buttonDataFolder.Values.ExtraText = resources.GetString("buttonDataFolder.Values.ExtraText");
		this.buttonDataFolder.Values.Image = ImageResources.GetBitmap25();
		this.buttonDataFolder.Values.ImageTransparentColor = ((Color)(resources.GetObject("buttonDataFolder.Values.ImageTransparentColor")));
		this.buttonDataFolder.Values.Text = resources.GetString("buttonDataFolder.Values.Text");
		this.buttonDataFolder.Click += new EventHandler(this.buttonDataFolder_Click);
		// 
		// ktbnAutoStart
		// 
		resources.ApplyResources(this.ktbnAutoStart, "ktbnAutoStart");
		this.ktbnAutoStart.BackColor = Color.White;
		this.ktbnAutoStart.Cursor = Cursors.IBeam;
		this.ktbnAutoStart.ForeColor = Color.Black;
		this.ktbnAutoStart.Name = "ktbnAutoStart";
		// 
		// labelDataFolder
		// 
		resources.ApplyResources(this.labelDataFolder, "labelDataFolder");
		this.labelDataFolder.Name = "labelDataFolder";
		this.labelDataFolder.Values.ExtraText = resources.GetString("labelDataFolder.Values.ExtraText");
		this.labelDataFolder.Values.ImageTransparentColor = ((Color)(resources.GetObject("labelDataFolder.Values.ImageTransparentColor")));
		this.labelDataFolder.Values.Text = resources.GetString("labelDataFolder.Values.Text");
		// 
		// checkExtraOptions
		// 
		resources.ApplyResources(this.checkExtraOptions, "checkExtraOptions");
		this.checkExtraOptions.Name = "checkExtraOptions";
		this.checkExtraOptions.StateNormal.ShortText.Color1 = Color.Black;
		this.checkExtraOptions.StateNormal.ShortText.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
		this.checkExtraOptions.Values.ExtraText = resources.GetString("checkExtraOptions.Values.ExtraText");
		this.checkExtraOptions.Values.ImageTransparentColor = ((Color)(resources.GetObject("checkExtraOptions.Values.ImageTransparentColor")));
		this.checkExtraOptions.Values.Text = resources.GetString("checkExtraOptions.Values.Text");
		this.checkExtraOptions.CheckedChanged += new EventHandler(this.checkExtraOptions_CheckedChanged);
		// 
		// pageProxy
		// 
		resources.ApplyResources(this.pageProxy, "pageProxy");
		this.pageProxy.AutoHiddenSlideSize = new Size(200, 200);
		this.pageProxy.Controls.Add(this.panelProxy);
		this.pageProxy.Controls.Add(this.checkConnection);
		this.pageProxy.Flags = 65534;
		this.pageProxy.LastVisibleSet = true;
		this.pageProxy.Name = "pageProxy";
		this.pageProxy.UniqueName = "pageProxy";
		// 
		// panelProxy
		// 
		resources.ApplyResources(this.panelProxy, "panelProxy");
		this.panelProxy.BackColor = Color.Transparent;
		this.panelProxy.Controls.Add(this.textProxyDomain);
		this.panelProxy.Controls.Add(this.textProxyPassword);
		this.panelProxy.Controls.Add(this.textProxyUser);
		this.panelProxy.Controls.Add(this.textPort);
		this.panelProxy.Controls.Add(this.textProxyHost);
		this.panelProxy.Controls.Add(this.labelProxy1);
		this.panelProxy.Controls.Add(this.labelProxy2);
		this.panelProxy.Controls.Add(this.labelProxy3);
		this.panelProxy.Controls.Add(this.labelProxy4);
		this.panelProxy.Controls.Add(this.labelProxy5);
		this.panelProxy.Controls.Add(this.checkProxyCredentials);
		this.panelProxy.Controls.Add(this.checkProxyServer);
		this.panelProxy.Name = "panelProxy";
		this.panelProxy.StateDisabled.Color1 = Color.White;
		this.panelProxy.StateDisabled.Color2 = Color.White;
		this.panelProxy.StateNormal.Color1 = Color.White;
		// 
		// textProxyDomain
		// 
		resources.ApplyResources(this.textProxyDomain, "textProxyDomain");
		this.textProxyDomain.BackColor = Color.White;
		this.textProxyDomain.Cursor = Cursors.IBeam;
		this.textProxyDomain.ForeColor = Color.Black;
		this.textProxyDomain.Name = "textProxyDomain";
		// 
		// textProxyPassword
		// 
		resources.ApplyResources(this.textProxyPassword, "textProxyPassword");
		this.textProxyPassword.BackColor = Color.White;
		this.textProxyPassword.Cursor = Cursors.IBeam;
		this.textProxyPassword.ForeColor = Color.Black;
		this.textProxyPassword.Name = "textProxyPassword";
		// 
		// textProxyUser
		// 
		resources.ApplyResources(this.textProxyUser, "textProxyUser");
		this.textProxyUser.BackColor = Color.White;
		this.textProxyUser.Cursor = Cursors.IBeam;
		this.textProxyUser.ForeColor = Color.Black;
		this.textProxyUser.Name = "textProxyUser";
		// 
		// textPort
		// 
		resources.ApplyResources(this.textPort, "textPort");
		this.textPort.BackColor = Color.White;
		this.textPort.Cursor = Cursors.IBeam;
		this.textPort.ForeColor = Color.Black;
		this.textPort.Name = "textPort";
		// 
		// textProxyHost
		// 
		resources.ApplyResources(this.textProxyHost, "textProxyHost");
		this.textProxyHost.BackColor = Color.White;
		this.textProxyHost.Cursor = Cursors.IBeam;
		this.textProxyHost.ForeColor = Color.Black;
		this.textProxyHost.Name = "textProxyHost";
		// 
		// labelProxy1
		// 
		resources.ApplyResources(this.labelProxy1, "labelProxy1");
		this.labelProxy1.Name = "labelProxy1";
		this.labelProxy1.Values.ExtraText = resources.GetString("labelProxy1.Values.ExtraText");
		this.labelProxy1.Values.ImageTransparentColor = ((Color)(resources.GetObject("labelProxy1.Values.ImageTransparentColor")));
		this.labelProxy1.Values.Text = resources.GetString("labelProxy1.Values.Text");
		// 
		// labelProxy2
		// 
		resources.ApplyResources(this.labelProxy2, "labelProxy2");
		this.labelProxy2.Name = "labelProxy2";
		this.labelProxy2.Values.ExtraText = resources.GetString("labelProxy2.Values.ExtraText");
		this.labelProxy2.Values.ImageTransparentColor = ((Color)(resources.GetObject("labelProxy2.Values.ImageTransparentColor")));
		this.labelProxy2.Values.Text = resources.GetString("labelProxy2.Values.Text");
		// 
		// labelProxy3
		// 
		resources.ApplyResources(this.labelProxy3, "labelProxy3");
		this.labelProxy3.Name = "labelProxy3";
		this.labelProxy3.Values.ExtraText = resources.GetString("labelProxy3.Values.ExtraText");
		this.labelProxy3.Values.ImageTransparentColor = ((Color)(resources.GetObject("labelProxy3.Values.ImageTransparentColor")));
		this.labelProxy3.Values.Text = resources.GetString("labelProxy3.Values.Text");
		// 
		// labelProxy4
		// 
		resources.ApplyResources(this.labelProxy4, "labelProxy4");
		this.labelProxy4.Name = "labelProxy4";
		this.labelProxy4.Values.ExtraText = resources.GetString("labelProxy4.Values.ExtraText");
		this.labelProxy4.Values.ImageTransparentColor = ((Color)(resources.GetObject("labelProxy4.Values.ImageTransparentColor")));
		this.labelProxy4.Values.Text = resources.GetString("labelProxy4.Values.Text");
		// 
		// labelProxy5
		// 
		resources.ApplyResources(this.labelProxy5, "labelProxy5");
		this.labelProxy5.Name = "labelProxy5";
		this.labelProxy5.Values.ExtraText = resources.GetString("labelProxy5.Values.ExtraText");
		this.labelProxy5.Values.ImageTransparentColor = ((Color)(resources.GetObject("labelProxy5.Values.ImageTransparentColor")));
		this.labelProxy5.Values.Text = resources.GetString("labelProxy5.Values.Text");
		// 
		// checkProxyCredentials
		// 
		resources.ApplyResources(this.checkProxyCredentials, "checkProxyCredentials");
		this.checkProxyCredentials.Name = "checkProxyCredentials";
		this.checkProxyCredentials.Values.ExtraText = resources.GetString("checkProxyCredentials.Values.ExtraText");
		this.checkProxyCredentials.Values.ImageTransparentColor = ((Color)(resources.GetObject("checkProxyCredentials.Values.ImageTransparentColor")));
		this.checkProxyCredentials.Values.Text = resources.GetString("checkProxyCredentials.Values.Text");
		this.checkProxyCredentials.CheckedChanged += new EventHandler(this.checkProxyCredentials_CheckedChanged);
		// 
		// checkProxyServer
		// 
		resources.ApplyResources(this.checkProxyServer, "checkProxyServer");
		this.checkProxyServer.Name = "checkProxyServer";
		this.checkProxyServer.Values.ExtraText = resources.GetString("checkProxyServer.Values.ExtraText");
		this.checkProxyServer.Values.ImageTransparentColor = ((Color)(resources.GetObject("checkProxyServer.Values.ImageTransparentColor")));
		this.checkProxyServer.Values.Text = resources.GetString("checkProxyServer.Values.Text");
		this.checkProxyServer.CheckedChanged += new EventHandler(this.checkProxyServer_CheckedChanged);
		// 
		// checkConnection
		// 
		resources.ApplyResources(this.checkConnection, "checkConnection");
		this.checkConnection.Name = "checkConnection";
		this.checkConnection.StateNormal.ShortText.Color1 = Color.Black;
		this.checkConnection.StateNormal.ShortText.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
		this.checkConnection.Tag = string.Empty;
		this.checkConnection.Values.ExtraText = resources.GetString("checkConnection.Values.ExtraText");
		this.checkConnection.Values.ImageTransparentColor = ((Color)(resources.GetObject("checkConnection.Values.ImageTransparentColor")));
		this.checkConnection.Values.Text = resources.GetString("checkConnection.Values.Text");
		this.checkConnection.CheckedChanged += new EventHandler(this.checkConnection_CheckedChanged);
		// 
		// formDragger
		// 
		this.formDragger.SetTargetControl(this.panelHeader);
		// 
		// panelHeader
		// 
		resources.ApplyResources(this.panelHeader, "panelHeader");
		this.panelHeader.Controls.Add(this.labelTitle);
		this.panelHeader.Controls.Add(this.buttonControlBox);
		this.panelHeader.Controls.Add(this.pictureLogo);
		this.panelHeader.Name = "panelHeader";
		this.panelHeader.StateNormal.Color1 = Color.Black;
		this.panelHeader.StateNormal.Color2 = Color.Gray;
		this.panelHeader.StateNormal.ColorAngle = 90F;
		this.panelHeader.StateNormal.ColorStyle = PaletteColorStyle.GlassFade;
		// 
		// labelTitle
		// 
		resources.ApplyResources(this.labelTitle, "labelTitle");
		this.labelTitle.BackColor = Color.Transparent;
		this.labelTitle.ForeColor = Color.White;
		this.labelTitle.Name = "labelTitle";
		// 
		// buttonControlBox
		// 
		resources.ApplyResources(this.buttonControlBox, "buttonControlBox");
		this.buttonControlBox.Name = "buttonControlBox";
		this.buttonControlBox.StateCommon.Back.Color1 = Color.Gray;
		this.buttonControlBox.StateCommon.Back.Color2 = Color.DarkGray;
		this.buttonControlBox.StateCommon.Border.Color1 = Color.Transparent;
		this.buttonControlBox.StateCommon.Border.Color2 = Color.Transparent;
		this.buttonControlBox.StateNormal.Back.Color1 = Color.Transparent;
		this.buttonControlBox.StateNormal.Back.Color2 = Color.Transparent;
		this.buttonControlBox.StateNormal.Back.ColorStyle = PaletteColorStyle.Solid;
		this.buttonControlBox.StateNormal.Border.Color1 = Color.Transparent;
		this.buttonControlBox.TabStop = false;
		this.buttonControlBox.Values.DropDownArrowColor = Color.Empty;
		this.buttonControlBox.Values.ExtraText = resources.GetString("buttonControlBox.Values.ExtraText");
		this.buttonControlBox.Values.ImageTransparentColor = ((Color)(resources.GetObject("buttonControlBox.Values.ImageTransparentColor")));
		this.buttonControlBox.Values.Text = resources.GetString("buttonControlBox.Values.Text");
		// 
		// pictureLogo
		// 
		resources.ApplyResources(this.pictureLogo, "pictureLogo");
		this.pictureLogo.Cursor = Cursors.Hand;
		this.pictureLogo.Image = ImageResources.GetBitmap48();
		this.pictureLogo.Name = "pictureLogo";
		this.pictureLogo.TabStop = false;
		// 
		// panelButtons
		// 
		resources.ApplyResources(this.panelButtons, "panelButtons");
		this.panelButtons.Controls.Add(this.labelSeparator);
		this.panelButtons.Controls.Add(this.kbtnCansel);
		this.panelButtons.Controls.Add(this.kbtnOk);
		this.panelButtons.Name = "panelButtons";
		this.panelButtons.StateNormal.Color1 = Color.Gainsboro;
		// 
		// labelSeparator
		// 
		resources.ApplyResources(this.labelSeparator, "labelSeparator");
		this.labelSeparator.BorderStyle = BorderStyle.FixedSingle;
		this.labelSeparator.Name = "labelSeparator";
		// 
		// kbtnCansel
		// 
		resources.ApplyResources(this.kbtnCansel, "kbtnCansel");
		this.kbtnCansel.BackColor = Color.Silver;
		this.kbtnCansel.ForeColor = Color.White;
		this.kbtnCansel.Name = "kbtnCansel";
		this.kbtnCansel.TabStop = false;
		this.kbtnCansel.Values.DropDownArrowColor = Color.Empty;
		this.kbtnCansel.Values.ExtraText = resources.GetString("kbtnCansel.Values.ExtraText");
		this.kbtnCansel.Values.Image = ImageResources.GetBitmap20();
		this.kbtnCansel.Values.ImageTransparentColor = ((Color)(resources.GetObject("kbtnCansel.Values.ImageTransparentColor")));
		this.kbtnCansel.Values.Text = resources.GetString("kbtnCansel.Values.Text");
		this.kbtnCansel.Click += new EventHandler(this.kbtnCansel_Click);
		// 
		// kbtnOk
		// 
		resources.ApplyResources(this.kbtnOk, "kbtnOk");
		this.kbtnOk.ForeColor = Color.White;
		this.kbtnOk.Name = "kbtnOk";
		this.kbtnOk.TabStop = false;
		this.kbtnOk.Values.DropDownArrowColor = Color.Empty;
		this.kbtnOk.Values.ExtraText = resources.GetString("kbtnOk.Values.ExtraText");
		this.kbtnOk.Values.Image = ImageResources.GetBitmap51();
		this.kbtnOk.Values.ImageTransparentColor = ((Color)(resources.GetObject("kbtnOk.Values.ImageTransparentColor")));
		this.kbtnOk.Values.Text = resources.GetString("kbtnOk.Values.Text");
		this.kbtnOk.Click += new EventHandler(this.KbtnOk_Click);
		// 
		// panelMain
		// 
		resources.ApplyResources(this.panelMain, "panelMain");
		this.panelMain.Controls.Add(this.ktabConfig);
		this.panelMain.Name = "panelMain";
		this.panelMain.StateNormal.Color1 = Color.Gainsboro;
		// 
		// menuItemsSpare
		// 
		this.menuItemsSpare.Text = string.Empty;
		// 
		// SettingsForm
		// 
		resources.ApplyResources(this, "$this");
		this.AutoScaleMode = AutoScaleMode.Font;
		this.Controls.Add(this.panelMain);
		this.Controls.Add(this.panelButtons);
		this.Controls.Add(this.panelHeader);
		this.FormBorderStyle = FormBorderStyle.None;
		this.Name = "SettingsForm";
		this.ShowInTaskbar = false;
		this.Load += new EventHandler(this.SettingsForm_Load);
		this.Shown += new EventHandler(this.SettingsForm_Shown);
		((ISupportInitialize)(this.ktabConfig)).EndInit();
		this.ktabConfig.ResumeLayout(false);
		((ISupportInitialize)(this.pageFolders)).EndInit();
		this.pageFolders.ResumeLayout(false);
		this.pageFolders.PerformLayout();
		((ISupportInitialize)(this.comboBanner)).EndInit();
		((ISupportInitialize)(this.pageSymbols)).EndInit();
		this.pageSymbols.ResumeLayout(false);
		this.pageSymbols.PerformLayout();
		this.groupSymbols.ResumeLayout(false);
		this.groupSymbols.PerformLayout();
		this.groupFilter.ResumeLayout(false);
		this.groupFilter.PerformLayout();
		((ISupportInitialize)(this.panelModeHeader)).EndInit();
		this.panelModeHeader.ResumeLayout(false);
		this.panelModeHeader.PerformLayout();
		((ISupportInitialize)(this.pageExtra)).EndInit();
		this.pageExtra.ResumeLayout(false);
		this.pageExtra.PerformLayout();
		((ISupportInitialize)(this.panelExtra)).EndInit();
		this.panelExtra.ResumeLayout(false);
		this.panelExtra.PerformLayout();
		this.groupOptions.ResumeLayout(false);
		this.groupOptions.PerformLayout();
		((ISupportInitialize)(this.pageProxy)).EndInit();
		this.pageProxy.ResumeLayout(false);
		this.pageProxy.PerformLayout();
		((ISupportInitialize)(this.panelProxy)).EndInit();
		this.panelProxy.ResumeLayout(false);
		this.panelProxy.PerformLayout();
		((ISupportInitialize)(this.panelHeader)).EndInit();
		this.panelHeader.ResumeLayout(false);
		this.panelHeader.PerformLayout();
		((ISupportInitialize)(this.pictureLogo)).EndInit();
		((ISupportInitialize)(this.panelButtons)).EndInit();
		this.panelButtons.ResumeLayout(false);
		((ISupportInitialize)(this.panelMain)).EndInit();
		this.panelMain.ResumeLayout(false);
		this.ResumeLayout(false);
	}
}
