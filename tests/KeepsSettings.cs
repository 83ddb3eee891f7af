using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Win32;

/// <summary>
/// Base of the test classes that write the user's settings: each test leaves them as it found
/// them.
/// </summary>
public abstract class KeepsSettings : IDisposable
{
    private readonly Dictionary<string, object> saved = AppSettings.GetUserKey().GetValueNames().ToDictionary(name => name, name => AppSettings.GetUserKey().GetValue(name));

    public void Dispose()
    {
        Restore();
        // Loading writes defaults for missing values, and those go too.
        AppSettings.LoadSettings();
        Restore();
    }

    private void Restore()
    {
        RegistryKey key = AppSettings.GetUserKey();
        foreach (string name in key.GetValueNames().Except(saved.Keys))
        {
            key.DeleteValue(name);
        }
        foreach (KeyValuePair<string, object> value in saved)
        {
            key.SetValue(value.Key, value.Value);
        }
    }
}
