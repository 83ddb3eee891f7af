using System;
using System.Linq;
using System.Net.NetworkInformation;
using System.Security.Cryptography;
using System.Text;

namespace WelreTro.Utils
{
    /// <summary>
    /// A key that names this machine: a hash of its name and its network adapters' addresses.
    /// </summary>
    public static class MachineKey
    {
        public static string GetMachineKey()
        {
            string addresses = string.Join(",", NetworkInterface.GetAllNetworkInterfaces()
                .Select(adapter => adapter.GetPhysicalAddress().ToString())
                .Where(address => address.Length > 0)
                .OrderBy(address => address, StringComparer.Ordinal));
            using (SHA256 sha = SHA256.Create())
            {
                byte[] hash = sha.ComputeHash(Encoding.UTF8.GetBytes(Environment.MachineName + "|" + addresses));
                return BitConverter.ToString(hash).Replace("-", string.Empty);
            }
        }
    }
}
