using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace GalneNor.Utils
{
    /// <summary>
    /// The device id: a hash of the machine's own id (or its name where it has none).
    /// </summary>
    public static class clsMachineID
    {
        public static string GetDeviceID()
        {
            string id = Environment.MachineName;
            foreach (string file in new string[] { "/etc/machine-id", "/var/lib/dbus/machine-id" })
            {
                if (File.Exists(file))
                {
                    id = File.ReadAllText(file).Trim();
                    break;
                }
            }
            using (MD5 md5 = MD5.Create())
            {
                byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(id));
                return BitConverter.ToString(hash, 0, 8).Replace("-", "");
            }
        }
    }
}
