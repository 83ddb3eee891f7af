/*
 * Holds the application's settings as static fields that mirror values in a per-user registry key,
 * which the static constructor creates or opens. LoadSettings reads the persisted values from that
 * key, using a default for each absent entry, and most public setters write their new value back
 * at once. Passwords are kept in the registry as Base64 of DPAPI-encrypted text for the current
 * user. License status and expiry produce derived trial, grace and read-only flags. Groups of
 * flags feed lazily built string sets that CanTradeSymbol and CanTradeSymbolByFilter test symbols
 * against; those sets last until ClearCaches. The class also hands out sequential ids and forwards
 * transfer figures to three SpeedStats counters.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using Microsoft.Win32;
using WelreTro.Utils;

internal static class AppSettings
{
	/// <summary>
	/// Per-user key opened writable in the static constructor; every registry read and write in
	/// this class goes through it via GetUserKey.
	/// </summary>
	private static readonly RegistryKey userKey;

	/// <summary>
	/// Guards nextId so that concurrent NextId calls never return the same number.
	/// </summary>
	private static object idLock;

	private static int nextId;

	private static bool isRunning;

	/// <summary>
	/// Set only during type initialization from the machine-wide key, optionally extended with a
	/// second value read from the same key.
	/// </summary>
	private static readonly string installPath;

	private static bool reportOnExit;

	private static bool autoUpdate;

	private static bool startWithSystem;

	private static FilterMode mode;

	private static string profile;

	/// <summary>
	/// True when a second machine-wide key existed when the type initialized; it decides which
	/// default report folder LoadSettings tries first.
	/// </summary>
	private static readonly bool hasLegacyInstall;

	private static readonly string appVersion;

	private static int launchCount;

	private static SkinStyle skin;

	private static string serverHost;

	private static bool autoConnect;

	private static string protectedPassword;

	private static bool rememberLogin;

	private static bool showNotifications;

	private static string lastMessage;

	/// <summary>
	/// Starts at DateTime.MinValue, which is earlier than any server time, so UpdateLicenseFlags
	/// leaves every license flag false until a later expiry is set.
	/// </summary>
	private static DateTime expiryDate;

	private static string licenseStatus;

	private static bool isTrial;

	private static bool isGraceActive;

	private static bool showBanner;

	private static bool isReadOnly;

	private static int retryLimit;

	private static string dataFolder;

	private static string reportFolder;

	private static bool sendReportEnabled;

	private static bool autoCheckEnabled;

	private static bool isDebugMode;

	private static bool isVerbose;

	private static bool telemetryOn;

	private static bool extraOptionsEnabled;

	private static bool soundEnabled;

	private static bool hotkeyEnabled;

	private static bool trayIconShown;

	private static bool startupDelayed;

	private static bool filterOn;

	private static bool sortedByName;

	private static bool groupingOn;

	private static bool highlightOn;

	private static bool zoomEnabled;

	private static bool isAnimated;

	private static bool runTool;

	private static string backupFolder;

	private static bool useProxy;

	private static bool useDefaultProxy;

	private static int portNumber;

	private static string proxyHost;

	private static bool useProxyCredentials;

	private static string proxyUser;

	private static string proxyPassword;

	private static string proxyDomain;

	private static bool darkTheme;

	private static bool largeFont;

	private static bool autoSaveOn;

	private static bool showHiddenFiles;

	private static bool confirmDelete;

	private static bool soundAlert;

	private static bool recentFiles;

	private static bool cloudSync;

	/// <summary>
	/// Lazy caches read by CanTradeSymbol and CanTradeSymbolByFilter. Null means the set is rebuilt
	/// on its next use, and ClearCaches is what resets them; setters do not.
	/// </summary>
	private static HashSet<string> exchangeSet;

	private static HashSet<string> typeSet;

	private static HashSet<string> profileSymbols;

	private static HashSet<string> filterExchangeSet;

	private static HashSet<string> filterTypeSet;

	/// <summary>
	/// Separate counters for upload, download and request traffic; the Record*, Add*, Subtract* and
	/// Reset* methods below are the public way to reach them.
	/// </summary>
	private static SpeedStats uploadStats;

	private static SpeedStats downloadStats;

	private static SpeedStats requestStats;

	static AppSettings()
	{
		// CreateSubKey opens the key if it exists and creates it otherwise, and the true argument
		// makes it writable for the setters.
		userKey = Registry.CurrentUser.CreateSubKey(StringTable.Get(599723597), true);
		idLock = new object();
		nextId = 0;
		isRunning = true;
		// The machine key must exist. OpenSubKey returns null when it is absent, the GetValue call
		// below would then throw inside the type initializer, and every later use of AppSettings
		// would fail with TypeInitializationException.
		RegistryKey registryKey = Registry.LocalMachine.OpenSubKey(StringTable.Get(599723558));
		// The second argument is the value returned when the named entry is missing. The cast
		// throws if the entry exists but is not a string.
		installPath = (string)registryKey.GetValue(StringTable.Get(599723771), StringTable.Get(599723753));
		string text = (string)registryKey.GetValue(StringTable.Get(599723735), StringTable.Get(599723753));
		registryKey.Close();
		// When the second value is non-empty it is appended after a separator string.
		// GetInstallPath still returns the first value at this point, so the result is first
		// value, separator, second value, and the readonly field is assigned a second time. A
		// static constructor may do that.
		if (!string.IsNullOrEmpty(text))
		{
			installPath = GetInstallPath() + StringTable.Get(599723718) + text;
		}
		// Only whether the key exists is used; none of its values are read.
		hasLegacyInstall = Registry.LocalMachine.OpenSubKey(StringTable.Get(599723726)) != null;
		mode = FilterMode.Criteria;
		profile = string.Empty;
		// Taken from the executing assembly's version, so it changes only when the assembly is
		// rebuilt with a new version.
		appVersion = Assembly.GetExecutingAssembly().GetName().Version.ToString();
		launchCount = 0;
		skin = default(SkinStyle);
		autoConnect = true;
		showNotifications = true;
		expiryDate = DateTime.MinValue;
		licenseStatus = null;
		isTrial = false;
		isGraceActive = false;
		showBanner = false;
		isReadOnly = false;
		retryLimit = 10;
		dataFolder = null;
		reportFolder = null;
		autoCheckEnabled = true;
		backupFolder = null;
		exchangeSet = null;
		typeSet = null;
		profileSymbols = null;
		filterExchangeSet = null;
		filterTypeSet = null;
		uploadStats = new SpeedStats();
		downloadStats = new SpeedStats();
		requestStats = new SpeedStats();
	}

	public static RegistryKey GetUserKey()
	{
		return userKey;
	}

	/// <summary>
	/// Post-increment inside the lock: the first call returns 0, the next returns 1, and so on.
	/// </summary>
	public static int NextId()
	{
		lock (idLock)
		{
			return nextId++;
		}
	}

	public static bool GetIsRunning()
	{
		return isRunning;
	}

	public static void SetIsRunning(bool value)
	{
		isRunning = value;
	}

	public static string GetInstallPath()
	{
		return installPath;
	}

	public static bool GetReportOnExit()
	{
		return reportOnExit;
	}

	public static void SetReportOnExit(bool value)
	{
		reportOnExit = value;
		// Booleans are stored as the DWORD values 1 or 0, and LoadSettings treats only 1 as true.
		GetUserKey().SetValue(StringTable.Get(599723663), value ? 1 : 0);
	}

	public static bool GetAutoUpdate()
	{
		return autoUpdate;
	}

	public static void SetAutoUpdate(bool value)
	{
		autoUpdate = value;
		GetUserKey().SetValue(StringTable.Get(599723385), value ? 1 : 0);
	}

	public static bool GetStartWithSystem()
	{
		return startWithSystem;
	}

	public static void SetStartWithSystem(bool value)
	{
		startWithSystem = value;
		GetUserKey().SetValue(StringTable.Get(599723371), value ? 1 : 0);
	}

	public static FilterMode GetMode()
	{
		return mode;
	}

	public static void SetMode(FilterMode value)
	{
		mode = value;
		// Stored as the enum's integer value. On load, LoadSettings maps the stored value 1 to
		// Criteria and any other value to SymbolList.
		GetUserKey().SetValue(StringTable.Get(599723355), (int)value);
	}

	public static string GetProfile()
	{
		return profile;
	}

	public static void SetProfile(string value)
	{
		profile = value;
		GetUserKey().SetValue(StringTable.Get(599723338), value);
	}

	public static bool GetHasLegacyInstall()
	{
		return hasLegacyInstall;
	}

	public static string GetAppVersion()
	{
		return appVersion;
	}

	public static int GetLaunchCount()
	{
		return launchCount;
	}

	private static void SetLaunchCount(int value)
	{
		launchCount = value;
	}

	public static SkinStyle GetSkin()
	{
		return skin;
	}

	/// <summary>
	/// Each call, even with the same skin, adds one to launchCount. This is the only caller of the
	/// private SetLaunchCount, and the skin itself is not written to the registry.
	/// </summary>
	public static void SetSkin(SkinStyle value)
	{
		skin = value;
		SetLaunchCount(GetLaunchCount() + 1);
	}

	public static string GetServerHost()
	{
		return serverHost;
	}

	public static void SetServerHost(string value)
	{
		serverHost = value;
		GetUserKey().SetValue(StringTable.Get(599723326), value);
	}

	public static bool GetAutoConnect()
	{
		return autoConnect;
	}

	public static void SetAutoConnect(bool value)
	{
		autoConnect = value;
		GetUserKey().SetValue(StringTable.Get(599723311), value ? 1 : 0);
	}

	public static string GetProtectedPassword()
	{
		return protectedPassword;
	}

	/// <summary>
	/// Keeps the plain text in memory but persists only an encrypted form. LoadSettings reverses
	/// this with Unprotect and the same encoding.
	/// </summary>
	public static void SetProtectedPassword(string value)
	{
		protectedPassword = value;
		if (!string.IsNullOrEmpty(protectedPassword))
		{
			// The text is encoded as UTF-16 and protected with DPAPI in CurrentUser scope, so only
			// the same Windows user can decrypt it. The Base64 form lets it sit in a string
			// registry value.
			byte[] inArray = ProtectedData.Protect(Encoding.Unicode.GetBytes(protectedPassword), null, DataProtectionScope.CurrentUser);
			GetUserKey().SetValue(StringTable.Get(599723292), Convert.ToBase64String(inArray));
		}
		else
		{
			// Null or empty input clears the registry entry to an empty string, which LoadSettings
			// treats as no stored password.
			GetUserKey().SetValue(StringTable.Get(599723292), string.Empty);
		}
	}

	public static bool GetRememberLogin()
	{
		return rememberLogin;
	}

	public static void SetRememberLogin(bool value)
	{
		rememberLogin = value;
		GetUserKey().SetValue(StringTable.Get(599723277), value ? 1 : 0);
	}

	public static bool GetShowNotifications()
	{
		return showNotifications;
	}

	public static void SetShowNotifications(bool value)
	{
		showNotifications = value;
		GetUserKey().SetValue(StringTable.Get(599723519), value ? 1 : 0);
	}

	public static string GetLastMessage()
	{
		return lastMessage;
	}

	public static void SetLastMessage(string value)
	{
		lastMessage = value;
	}

	public static DateTime GetExpiryDate()
	{
		return expiryDate;
	}

	public static void SetExpiryDate(DateTime value)
	{
		expiryDate = value;
		UpdateLicenseFlags();
	}

	public static string GetLicenseStatus()
	{
		return licenseStatus;
	}

	public static void SetLicenseStatus(string value)
	{
		licenseStatus = value;
		UpdateLicenseFlags();
	}

	/// <summary>
	/// Recomputes the three license flags from licenseStatus and expiryDate. SetExpiryDate and
	/// SetLicenseStatus both call it, so the flags always reflect the latest pair, whichever of the
	/// two was set last.
	/// </summary>
	private static void UpdateLicenseFlags()
	{
		// Every flag is reset first, so the early return below, or a status string that matches
		// none of the three, leaves all three flags false.
		SetIsTrial(value: false);
		SetIsGraceActive(value: false);
		SetIsReadOnly(value: false);
		// Example: with expiryDate still at DateTime.MinValue, any non-empty status exits here,
		// because MinValue is earlier than any server time.
		if (string.IsNullOrEmpty(licenseStatus) || expiryDate < ServerLink.ServerNow())
		{
			return;
		}
		// The tiers are cumulative. The first status sets only trial, the second sets grace and
		// trial, and the third sets read-only, grace and trial.
		if (licenseStatus == StringTable.Get(599723502))
		{
			SetIsTrial(value: true);
		}
		else if (licenseStatus == StringTable.Get(599723481))
		{
			SetIsGraceActive(value: true);
			SetIsTrial(value: true);
		}
		else if (licenseStatus == StringTable.Get(599723462))
		{
			SetIsReadOnly(value: true);
			SetIsGraceActive(value: true);
			SetIsTrial(value: true);
		}
	}

	public static bool GetIsTrial()
	{
		return isTrial;
	}

	private static void SetIsTrial(bool value)
	{
		isTrial = value;
	}

	public static bool GetIsGraceActive()
	{
		return isGraceActive;
	}

	private static void SetIsGraceActive(bool value)
	{
		isGraceActive = value;
	}

	public static bool GetShowBanner()
	{
		return showBanner;
	}

	public static void SetShowBanner(bool value)
	{
		showBanner = value;
		GetUserKey().SetValue(StringTable.Get(599723440), value ? 1 : 0);
	}

	public static bool GetIsReadOnly()
	{
		return isReadOnly;
	}

	private static void SetIsReadOnly(bool value)
	{
		isReadOnly = value;
	}

	public static int GetRetryLimit()
	{
		return retryLimit;
	}

	public static void SetRetryLimit(int value)
	{
		retryLimit = value;
	}

	public static string GetDataFolder()
	{
		return dataFolder;
	}

	public static void SetDataFolder(string value)
	{
		// value must not be null, because EndsWith is called on it. A trailing separator string is
		// appended when missing, so a folder with the separator and one without store the same
		// text.
		if (!value.EndsWith(StringTable.Get(599726736)))
		{
			value += StringTable.Get(599726736);
		}
		dataFolder = value;
		GetUserKey().SetValue(StringTable.Get(599723427), value);
	}

	public static string GetReportFolder()
	{
		return reportFolder;
	}

	public static void SetReportFolder(string value)
	{
		if (!value.EndsWith(StringTable.Get(599726736)))
		{
			value += StringTable.Get(599726736);
		}
		reportFolder = value;
		GetUserKey().SetValue(StringTable.Get(599723438), value);
	}

	/// <summary>
	/// Returns the stored preference only while the grace flag is set; the registry still holds the
	/// preference as the user set it.
	/// </summary>
	public static bool GetSendReportEnabled()
	{
		return sendReportEnabled && GetIsGraceActive();
	}

	public static void SetSendReportEnabled(bool value)
	{
		sendReportEnabled = value;
		GetUserKey().SetValue(StringTable.Get(599723403), value ? 1 : 0);
	}

	/// <summary>
	/// Returns the stored preference only while the read-only license flag is set; the registry
	/// keeps the preference itself.
	/// </summary>
	public static bool GetAutoCheckEnabled()
	{
		return autoCheckEnabled && GetIsReadOnly();
	}

	public static void SetAutoCheckEnabled(bool value)
	{
		autoCheckEnabled = value;
		GetUserKey().SetValue(StringTable.Get(599723125), value ? 1 : 0);
	}

	public static bool GetIsDebugMode()
	{
		return isDebugMode;
	}

	public static void SetIsDebugMode(bool value)
	{
		isDebugMode = value;
		GetUserKey().SetValue(StringTable.Get(599723111), value ? 1 : 0);
	}

	public static bool GetIsVerbose()
	{
		return isVerbose;
	}

	public static void SetIsVerbose(bool value)
	{
		isVerbose = value;
		GetUserKey().SetValue(StringTable.Get(599723102), value ? 1 : 0);
	}

	public static bool GetTelemetryOn()
	{
		return telemetryOn;
	}

	public static void SetTelemetryOn(bool value)
	{
		telemetryOn = value;
		GetUserKey().SetValue(StringTable.Get(599723065), value ? 1 : 0);
	}

	public static bool GetExtraOptionsEnabled()
	{
		return extraOptionsEnabled;
	}

	public static void SetExtraOptionsEnabled(bool value)
	{
		extraOptionsEnabled = value;
		GetUserKey().SetValue(StringTable.Get(599723029), value ? 1 : 0);
	}

	public static bool GetSoundEnabled()
	{
		return soundEnabled;
	}

	public static void SetSoundEnabled(bool value)
	{
		soundEnabled = value;
		GetUserKey().SetValue(StringTable.Get(599723251), value ? 1 : 0);
	}

	public static bool GetHotkeyEnabled()
	{
		return hotkeyEnabled;
	}

	public static void SetHotkeyEnabled(bool value)
	{
		hotkeyEnabled = value;
		GetUserKey().SetValue(StringTable.Get(599723244), value ? 1 : 0);
	}

	public static bool GetTrayIconShown()
	{
		return trayIconShown;
	}

	public static void SetTrayIconShown(bool value)
	{
		trayIconShown = value;
		GetUserKey().SetValue(StringTable.Get(599723202), value ? 1 : 0);
	}

	public static bool GetStartupDelayed()
	{
		return startupDelayed;
	}

	public static void SetStartupDelayed(bool value)
	{
		startupDelayed = value;
		GetUserKey().SetValue(StringTable.Get(599723184), value ? 1 : 0);
	}

	public static bool GetFilterOn()
	{
		return filterOn;
	}

	public static void SetFilterOn(bool value)
	{
		filterOn = value;
		GetUserKey().SetValue(StringTable.Get(599723172), value ? 1 : 0);
	}

	public static bool GetSortedByName()
	{
		return sortedByName;
	}

	public static void SetSortedByName(bool value)
	{
		sortedByName = value;
		GetUserKey().SetValue(StringTable.Get(599723167), value ? 1 : 0);
	}

	public static bool GetGroupingOn()
	{
		return groupingOn;
	}

	public static void SetGroupingOn(bool value)
	{
		groupingOn = value;
		GetUserKey().SetValue(StringTable.Get(599723149), value ? 1 : 0);
	}

	public static bool GetHighlightOn()
	{
		return highlightOn;
	}

	public static void SetHighlightOn(bool value)
	{
		highlightOn = value;
		GetUserKey().SetValue(StringTable.Get(599722850), value ? 1 : 0);
	}

	public static bool GetZoomEnabled()
	{
		return zoomEnabled;
	}

	public static void SetZoomEnabled(bool value)
	{
		zoomEnabled = value;
		GetUserKey().SetValue(StringTable.Get(599722839), value ? 1 : 0);
	}

	public static bool GetIsAnimated()
	{
		return isAnimated;
	}

	public static void SetIsAnimated(bool value)
	{
		isAnimated = value;
		GetUserKey().SetValue(StringTable.Get(599722827), value ? 1 : 0);
	}

	public static bool GetRunTool()
	{
		return runTool;
	}

	public static void SetRunTool(bool value)
	{
		runTool = value;
		GetUserKey().SetValue(StringTable.Get(599722813), value ? 1 : 0);
	}

	public static string GetBackupFolder()
	{
		return backupFolder;
	}

	/// <summary>
	/// Null or empty input only sets the field to an empty string and returns, so the registry
	/// entry keeps its previous value. Other input gets the trailing separator before it is saved.
	/// </summary>
	public static void SetBackupFolder(string value)
	{
		if (string.IsNullOrEmpty(value))
		{
			backupFolder = string.Empty;
			return;
		}
		backupFolder = value;
		if (!backupFolder.EndsWith(StringTable.Get(599726736)))
		{
			backupFolder += StringTable.Get(599726736);
		}
		GetUserKey().SetValue(StringTable.Get(599722776), backupFolder);
	}

	public static bool GetUseProxy()
	{
		return useProxy;
	}

	public static void SetUseProxy(bool value)
	{
		useProxy = value;
		GetUserKey().SetValue(StringTable.Get(599722760), value ? 1 : 0);
	}

	public static bool GetUseDefaultProxy()
	{
		return useDefaultProxy;
	}

	public static void SetUseDefaultProxy(bool value)
	{
		useDefaultProxy = value;
		GetUserKey().SetValue(StringTable.Get(599723001), value ? 1 : 0);
	}

	public static int GetPortNumber()
	{
		return portNumber;
	}

	public static void SetPortNumber(int value)
	{
		portNumber = value;
		GetUserKey().SetValue(StringTable.Get(599722963), value);
	}

	public static string GetProxyHost()
	{
		return proxyHost;
	}

	public static void SetProxyHost(string value)
	{
		proxyHost = value;
		GetUserKey().SetValue(StringTable.Get(599722947), value);
	}

	public static bool GetUseProxyCredentials()
	{
		return useProxyCredentials;
	}

	public static void SetUseProxyCredentials(bool value)
	{
		useProxyCredentials = value;
		GetUserKey().SetValue(StringTable.Get(599722928), value ? 1 : 0);
	}

	public static string GetProxyUser()
	{
		return proxyUser;
	}

	public static void SetProxyUser(string value)
	{
		proxyUser = value;
		GetUserKey().SetValue(StringTable.Get(599722903), value);
	}

	public static string GetProxyPassword()
	{
		return proxyPassword;
	}

	public static void SetProxyPassword(string value)
	{
		proxyPassword = value;
		if (!string.IsNullOrEmpty(proxyPassword))
		{
			byte[] inArray = ProtectedData.Protect(Encoding.Unicode.GetBytes(proxyPassword), null, DataProtectionScope.CurrentUser);
			GetUserKey().SetValue(StringTable.Get(599722887), Convert.ToBase64String(inArray));
		}
		else
		{
			GetUserKey().SetValue(StringTable.Get(599722887), string.Empty);
		}
	}

	public static string GetProxyDomain()
	{
		return proxyDomain;
	}

	public static void SetProxyDomain(string value)
	{
		proxyDomain = value;
		GetUserKey().SetValue(StringTable.Get(599722619), value);
	}

	public static bool GetDarkTheme()
	{
		return darkTheme;
	}

	public static void SetDarkTheme(bool value)
	{
		darkTheme = value;
		GetUserKey().SetValue(StringTable.Get(599722601), value ? 1 : 0);
	}

	public static bool GetLargeFont()
	{
		return largeFont;
	}

	public static void SetLargeFont(bool value)
	{
		largeFont = value;
		GetUserKey().SetValue(StringTable.Get(599722588), value ? 1 : 0);
	}

	public static bool GetAutoSaveOn()
	{
		return autoSaveOn;
	}

	public static void SetAutoSaveOn(bool value)
	{
		autoSaveOn = value;
		GetUserKey().SetValue(StringTable.Get(599722555), value ? 1 : 0);
	}

	public static bool GetShowHiddenFiles()
	{
		return showHiddenFiles;
	}

	public static void SetShowHiddenFiles(bool value)
	{
		showHiddenFiles = value;
		GetUserKey().SetValue(StringTable.Get(599722538), value ? 1 : 0);
	}

	public static bool GetConfirmDelete()
	{
		return confirmDelete;
	}

	public static void SetConfirmDelete(bool value)
	{
		confirmDelete = value;
		GetUserKey().SetValue(StringTable.Get(599722523), value ? 1 : 0);
	}

	public static bool GetSoundAlert()
	{
		return soundAlert;
	}

	public static void SetSoundAlert(bool value)
	{
		soundAlert = value;
		GetUserKey().SetValue(StringTable.Get(599722507), value ? 1 : 0);
	}

	public static bool GetRecentFiles()
	{
		return recentFiles;
	}

	public static void SetRecentFiles(bool value)
	{
		recentFiles = value;
		GetUserKey().SetValue(StringTable.Get(599722741), value ? 1 : 0);
	}

	public static bool GetCloudSync()
	{
		return cloudSync;
	}

	public static void SetCloudSync(bool value)
	{
		cloudSync = value;
		GetUserKey().SetValue(StringTable.Get(599722726), value ? 1 : 0);
	}

	/// <summary>
	/// Built once from five flags, each of which adds one exchange string when set. If all five
	/// flags are false the set is empty, and CanTradeSymbol then returns false in criteria mode.
	/// </summary>
	private static HashSet<string> GetExchangeSet()
	{
		if (exchangeSet == null)
		{
			exchangeSet = new HashSet<string>();
			if (GetReportOnExit())
			{
				exchangeSet.Add(StringTable.Get(599722708));
			}
			if (GetAutoUpdate())
			{
				exchangeSet.Add(StringTable.Get(599722690));
			}
			if (GetStartWithSystem())
			{
				exchangeSet.Add(StringTable.Get(599722696));
			}
			if (GetDarkTheme())
			{
				exchangeSet.Add(StringTable.Get(599724576));
			}
			if (GetLargeFont())
			{
				exchangeSet.Add(StringTable.Get(599724588));
			}
		}
		return exchangeSet;
	}

	/// <summary>
	/// Several flags add the same string, for example CloudSync, DarkTheme and LargeFont all add
	/// 599724575. HashSet.Add ignores duplicates, so the set keeps one entry however many of those
	/// flags are on.
	/// </summary>
	private static HashSet<string> GetTypeSet()
	{
		if (typeSet == null)
		{
			typeSet = new HashSet<string>();
			if (GetAutoSaveOn())
			{
				typeSet.Add(StringTable.Get(599722676));
			}
			if (GetShowHiddenFiles())
			{
				typeSet.Add(StringTable.Get(599722656));
				typeSet.Add(StringTable.Get(599722670));
			}
			if (GetConfirmDelete())
			{
				typeSet.Add(StringTable.Get(599722651));
			}
			if (GetSoundAlert())
			{
				typeSet.Add(StringTable.Get(599722624));
			}
			if (GetRecentFiles())
			{
				typeSet.Add(StringTable.Get(599722639));
			}
			if (GetCloudSync())
			{
				typeSet.Add(StringTable.Get(599724575));
			}
			if (GetDarkTheme())
			{
				typeSet.Add(StringTable.Get(599722357));
				typeSet.Add(StringTable.Get(599722338));
				typeSet.Add(StringTable.Get(599724575));
			}
			if (GetLargeFont())
			{
				typeSet.Add(StringTable.Get(599724575));
			}
		}
		return typeSet;
	}

	private static HashSet<string> GetProfileSymbols()
	{
		if (profileSymbols == null)
		{
			// The profile is split on commas and empty pieces are dropped, so "A,,B" gives
			// {"A","B"}. Pieces are not trimmed and comparison is case-sensitive, so "A, B" gives
			// "A" and " B".
			profileSymbols = new HashSet<string>(GetProfile().Split(new char[1] { ',' }, StringSplitOptions.RemoveEmptyEntries));
		}
		return profileSymbols;
	}

	/// <summary>
	/// In SymbolList mode only the comma-separated profile decides. Otherwise the entry must match
	/// both an enabled exchange and an enabled type. Example: the entry's exchange is in the set
	/// but its type is not, so the result is false.
	/// </summary>
	public static bool CanTradeSymbol(SymbolInfo entry)
	{
		if (GetMode() == FilterMode.SymbolList)
		{
			return GetProfileSymbols().Contains(entry.Symbol);
		}
		return GetExchangeSet().Contains(entry.Exchange) && GetTypeSet().Contains(entry.Type);
	}

	/// <summary>
	/// Uses the same exchange strings as GetExchangeSet, but a different group of five flags
	/// switches them on, so the two checks can disagree for the same entry.
	/// </summary>
	private static HashSet<string> GetFilterExchangeSet()
	{
		if (filterExchangeSet == null)
		{
			filterExchangeSet = new HashSet<string>();
			if (GetHotkeyEnabled())
			{
				filterExchangeSet.Add(StringTable.Get(599722708));
			}
			if (GetTrayIconShown())
			{
				filterExchangeSet.Add(StringTable.Get(599722690));
			}
			if (GetStartupDelayed())
			{
				filterExchangeSet.Add(StringTable.Get(599722696));
			}
			if (GetIsDebugMode())
			{
				filterExchangeSet.Add(StringTable.Get(599724576));
			}
			if (GetIsVerbose())
			{
				filterExchangeSet.Add(StringTable.Get(599724588));
			}
		}
		return filterExchangeSet;
	}

	/// <summary>
	/// Mirrors GetTypeSet string for string, driven by a different group of flags. Duplicates again
	/// collapse in the HashSet.
	/// </summary>
	private static HashSet<string> GetFilterTypeSet()
	{
		if (filterTypeSet == null)
		{
			filterTypeSet = new HashSet<string>();
			if (GetFilterOn())
			{
				filterTypeSet.Add(StringTable.Get(599722676));
			}
			if (GetGroupingOn())
			{
				filterTypeSet.Add(StringTable.Get(599722656));
				filterTypeSet.Add(StringTable.Get(599722670));
			}
			if (GetZoomEnabled())
			{
				filterTypeSet.Add(StringTable.Get(599722651));
			}
			if (GetSortedByName())
			{
				filterTypeSet.Add(StringTable.Get(599722624));
			}
			if (GetHighlightOn())
			{
				filterTypeSet.Add(StringTable.Get(599722639));
			}
			if (GetIsAnimated())
			{
				filterTypeSet.Add(StringTable.Get(599724575));
			}
			if (GetIsDebugMode())
			{
				filterTypeSet.Add(StringTable.Get(599722357));
				filterTypeSet.Add(StringTable.Get(599722338));
				filterTypeSet.Add(StringTable.Get(599724575));
			}
			if (GetIsVerbose())
			{
				filterTypeSet.Add(StringTable.Get(599724575));
			}
		}
		return filterTypeSet;
	}

	/// <summary>
	/// Same decision as CanTradeSymbol, including the shared profile list in SymbolList mode; only
	/// the criteria sets differ.
	/// </summary>
	public static bool CanTradeSymbolByFilter(SymbolInfo entry)
	{
		if (GetMode() == FilterMode.SymbolList)
		{
			return GetProfileSymbols().Contains(entry.Symbol);
		}
		return GetFilterExchangeSet().Contains(entry.Exchange) && GetFilterTypeSet().Contains(entry.Type);
	}

	private static SpeedStats GetUploadStats()
	{
		return uploadStats;
	}

	private static void SetUploadStats(SpeedStats value)
	{
		uploadStats = value;
	}

	private static SpeedStats GetDownloadStats()
	{
		return downloadStats;
	}

	private static void SetDownloadStats(SpeedStats value)
	{
		downloadStats = value;
	}

	private static SpeedStats GetRequestStats()
	{
		return requestStats;
	}

	private static void SetRequestStats(SpeedStats value)
	{
		requestStats = value;
	}

	/// <summary>
	/// Only a positive amount triggers the upload indicator, but every amount, including zero or a
	/// negative one, is pushed into the upload stats.
	/// </summary>
	public static void RecordUpload(double responseBytes)
	{
		if (responseBytes > 0.0)
		{
			MainFormProvider.BlinkUpload();
		}
		GetUploadStats().PushData(responseBytes);
	}

	public static void RecordDownload(double requestBytes)
	{
		if (requestBytes > 0.0)
		{
			MainFormProvider.BlinkDownload();
		}
		GetDownloadStats().PushData(requestBytes);
	}

	public static void AddUploadVolume(long bytes)
	{
		GetUploadStats().Increase(bytes);
	}

	public static void SubtractUploadVolume(long bytes)
	{
		GetUploadStats().Decrease(bytes);
	}

	/// <summary>
	/// Sets Volume directly instead of subtracting, so any amount added since the last reset is
	/// discarded.
	/// </summary>
	public static void ResetUploadVolume()
	{
		GetUploadStats().Volume = 0L;
	}

	public static double GetDownloadSpeed()
	{
		return GetDownloadStats().Speed;
	}

	public static double GetUploadSpeed()
	{
		return GetUploadStats().Speed;
	}

	public static long GetUploadVolume()
	{
		return GetUploadStats().Volume;
	}

	/// <summary>
	/// Request traffic blinks the download indicator, yet its figures go into the separate request
	/// counter, not the download one.
	/// </summary>
	public static void RecordRequest(double responseBytes)
	{
		if (responseBytes > 0.0)
		{
			MainFormProvider.BlinkDownload();
		}
		GetRequestStats().PushData(responseBytes);
	}

	public static void AddRequestVolume(long bytes)
	{
		GetRequestStats().Increase(bytes);
	}

	public static void SubtractRequestVolume(long bytes)
	{
		GetRequestStats().Decrease(bytes);
	}

	public static void ResetRequestVolume()
	{
		GetRequestStats().Volume = 0L;
	}

	public static double GetRequestSpeed()
	{
		return GetRequestStats().Speed;
	}

	public static long GetRequestVolume()
	{
		return GetRequestStats().Volume;
	}

	/// <summary>
	/// Reads the settings into the fields without calling the setters, so most values are not
	/// written back. The exceptions are the backup folder normalization, the report folder defaults
	/// and clearing an undecryptable password. It ends by discarding the cached sets so they are
	/// rebuilt from the new flags.
	/// </summary>
	public static void LoadSettings()
	{
		// A stored folder without the trailing separator is fixed and saved back, so later loads
		// find it already normalized.
		backupFolder = (string)GetUserKey().GetValue(StringTable.Get(599722776), string.Empty);
		if (!string.IsNullOrEmpty(backupFolder) && !backupFolder.EndsWith(StringTable.Get(599726736)))
		{
			backupFolder += StringTable.Get(599726736);
			GetUserKey().SetValue(StringTable.Get(599722776), backupFolder);
		}
		// The int cast assumes a DWORD entry; an entry of another type would throw
		// InvalidCastException here and stop the rest of the load.
		autoConnect = (int)GetUserKey().GetValue(StringTable.Get(599723311), 1) == 1;
		serverHost = (string)GetUserKey().GetValue(StringTable.Get(599723326), string.Empty);
		// An empty or missing entry leaves protectedPassword as it was, which is null on a first
		// load.
		string text = (string)GetUserKey().GetValue(StringTable.Get(599723292), string.Empty);
		if (!string.IsNullOrEmpty(text))
		{
			try
			{
				byte[] bytes = ProtectedData.Unprotect(Convert.FromBase64String(text), null, DataProtectionScope.CurrentUser);
				protectedPassword = Encoding.Unicode.GetString(bytes);
			}
			catch
			{
				SetProtectedPassword(string.Empty);
			}
		}
		showNotifications = (int)GetUserKey().GetValue(StringTable.Get(599723519), 1) == 1;
		rememberLogin = (int)GetUserKey().GetValue(StringTable.Get(599723277), 0) == 1;
		showBanner = (int)GetUserKey().GetValue(StringTable.Get(599723440), 1) == 1;
		// An absent entry defaults to 1, which means Criteria. Every other stored number gives
		// SymbolList.
		mode = (((int)GetUserKey().GetValue(StringTable.Get(599723355), 1) != 1) ? FilterMode.SymbolList : FilterMode.Criteria);
		profile = (string)GetUserKey().GetValue(StringTable.Get(599723338), string.Empty);
		reportOnExit = (int)GetUserKey().GetValue(StringTable.Get(599723663), 1) == 1;
		autoUpdate = (int)GetUserKey().GetValue(StringTable.Get(599723385), 1) == 1;
		startWithSystem = (int)GetUserKey().GetValue(StringTable.Get(599723371), 1) == 1;
		cloudSync = (int)GetUserKey().GetValue(StringTable.Get(599722726), 1) == 1;
		darkTheme = (int)GetUserKey().GetValue(StringTable.Get(599722601), 1) == 1;
		largeFont = (int)GetUserKey().GetValue(StringTable.Get(599722588), 1) == 1;
		autoSaveOn = (int)GetUserKey().GetValue(StringTable.Get(599722555), 1) == 1;
		showHiddenFiles = (int)GetUserKey().GetValue(StringTable.Get(599722538), 1) == 1;
		confirmDelete = (int)GetUserKey().GetValue(StringTable.Get(599722523), 1) == 1;
		soundAlert = (int)GetUserKey().GetValue(StringTable.Get(599722507), 1) == 1;
		recentFiles = (int)GetUserKey().GetValue(StringTable.Get(599722741), 1) == 1;
		reportFolder = (string)GetUserKey().GetValue(StringTable.Get(599723438), string.Empty);
		// With no stored folder, the default matching the legacy flag is saved first. If that
		// directory does not exist, the other default is saved instead, without checking that it
		// exists.
		if (string.IsNullOrEmpty(reportFolder))
		{
			SetReportFolder(GetHasLegacyInstall() ? StringTable.Get(599722295) : StringTable.Get(599722345));
			if (!Directory.Exists(GetReportFolder()))
			{
				SetReportFolder(GetHasLegacyInstall() ? StringTable.Get(599722345) : StringTable.Get(599722295));
			}
		}
		extraOptionsEnabled = (int)GetUserKey().GetValue(StringTable.Get(599723029), 0) == 1;
		telemetryOn = (int)GetUserKey().GetValue(StringTable.Get(599723065), 0) == 1;
		// The default argument is evaluated on every load, so the largest fixed drive is looked up
		// even when a folder is stored. Unlike the backup folder, a loaded value is not given a
		// trailing separator here.
		dataFolder = (string)GetUserKey().GetValue(StringTable.Get(599723427), SystemHelper.GetLargestFixedDrive().Name + StringTable.Get(599722247));
		sendReportEnabled = (int)GetUserKey().GetValue(StringTable.Get(599723403), 1) == 1;
		autoCheckEnabled = (int)GetUserKey().GetValue(StringTable.Get(599723125), 0) == 1;
		soundEnabled = (int)GetUserKey().GetValue(StringTable.Get(599723251), 1) == 1;
		isDebugMode = (int)GetUserKey().GetValue(StringTable.Get(599723111), 0) == 1;
		isVerbose = (int)GetUserKey().GetValue(StringTable.Get(599723102), 0) == 1;
		hotkeyEnabled = (int)GetUserKey().GetValue(StringTable.Get(599723244), 1) == 1;
		trayIconShown = (int)GetUserKey().GetValue(StringTable.Get(599723202), 1) == 1;
		startupDelayed = (int)GetUserKey().GetValue(StringTable.Get(599723184), 1) == 1;
		filterOn = (int)GetUserKey().GetValue(StringTable.Get(599723172), 1) == 1;
		sortedByName = (int)GetUserKey().GetValue(StringTable.Get(599723167), 1) == 1;
		groupingOn = (int)GetUserKey().GetValue(StringTable.Get(599723149), 1) == 1;
		highlightOn = (int)GetUserKey().GetValue(StringTable.Get(599722850), 1) == 1;
		zoomEnabled = (int)GetUserKey().GetValue(StringTable.Get(599722839), 1) == 1;
		isAnimated = (int)GetUserKey().GetValue(StringTable.Get(599722827), 1) == 1;
		runTool = (int)GetUserKey().GetValue(StringTable.Get(599722813), 0) == 1;
		useProxy = (int)GetUserKey().GetValue(StringTable.Get(599722760), 0) == 1;
		useDefaultProxy = (int)GetUserKey().GetValue(StringTable.Get(599723001), 1) == 1;
		useProxyCredentials = (int)GetUserKey().GetValue(StringTable.Get(599722928), 1) == 1;
		proxyHost = (string)GetUserKey().GetValue(StringTable.Get(599722947), string.Empty);
		// An absent entry gives port 80.
		portNumber = (int)GetUserKey().GetValue(StringTable.Get(599722963), 80);
		proxyUser = (string)GetUserKey().GetValue(StringTable.Get(599722903), string.Empty);
		text = (string)GetUserKey().GetValue(StringTable.Get(599722887), string.Empty);
		if (!string.IsNullOrEmpty(text))
		{
			try
			{
				byte[] bytes = ProtectedData.Unprotect(Convert.FromBase64String(text), null, DataProtectionScope.CurrentUser);
				proxyPassword = Encoding.Unicode.GetString(bytes);
			}
			catch
			{
				SetProxyPassword(string.Empty);
			}
		}
		proxyDomain = (string)GetUserKey().GetValue(StringTable.Get(599722619), string.Empty);
		// Must come after all flag and profile reads, because the cached sets are built from those
		// fields on their next use.
		ClearCaches();
	}

	/// <summary>
	/// Only nulls the five caches. Anything that changes the profile, the mode or the flags behind
	/// the sets needs this call before CanTradeSymbol or CanTradeSymbolByFilter reflect the change.
	/// </summary>
	public static void ClearCaches()
	{
		exchangeSet = null;
		typeSet = null;
		profileSymbols = null;
		filterExchangeSet = null;
		filterTypeSet = null;
	}
}
