// Stand-in for the program's Windows installer: it writes the machine registry key that the
// installer would create and that AppSettings reads at start, holding the install folder (the
// first argument, or this program's folder). Under Mono the key is a folder under
// /etc/mono/registry/LocalMachine/.
using System;
using System.IO;
using Microsoft.Win32;

internal static class Installer
{
    private static void Main(string[] args)
    {
        string folder = args.Length > 0 ? Path.GetFullPath(args[0]) : AppDomain.CurrentDomain.BaseDirectory;
        using (RegistryKey key = Registry.LocalMachine.CreateSubKey(StringTable.Get(599723558)))
        {
            key.SetValue(StringTable.Get(599723771), folder);
        }
        Console.WriteLine("Installed: " + folder);
    }
}
