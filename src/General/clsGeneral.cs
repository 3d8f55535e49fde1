/*
 * Holds the program's shared static state: settings, users and active user, SQL Server and local
 * SQL CE connections, file paths, the version text and the admin keyboard. Baslangic must run
 * before other code reads these fields. It settles ProgramPath and builds the file names from it,
 * then picks a company whose SetCurrentSettings must leave Ayarlar and aktifKullanici set for
 * start-up to succeed. It then loads the register and control state. The other methods are small
 * helpers for numbers, enums, the system clock, the battery and Wi-Fi indicators, and the saved
 * widths of grid columns.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Configuration;
using System.Data.SqlClient;
using System.Data.SqlServerCe;
using System.Drawing;
using System.IO;
using System.Net.Sockets;
using System.Windows.Forms;
using GalneNor.Classes;
using GalneNor.Forms;
using GalneNor.Sistem;
using GalneNor.Sistem.customKeyboardVer2;
using GalneNor.Utils;

namespace GalneNor.General
{
    /// <summary>
    /// The program's shared state: settings, users, connections, file names and the start.
    /// </summary>
    public static class clsGeneral
    {
        public const int INDIRIM_YOK = 0;
        public const int INDIRIM_YUZDE = 1;
        public const int INDIRIM_TUTAR = 2;

        public enum enumTrackType { YokTakipli = 0, Lot = 1, Seri = 2 }

        public static clsAyarlar Ayarlar;
        /// <summary>
        /// The users form assigns one element of kullanicilar here and finds its own copy of it by
        /// reference comparison.
        /// </summary>
        public static clsAyarlar.clsKullanici aktifKullanici;
        /// <summary>
        /// The users form replaces this whole list with its edited copy list.
        /// </summary>
        public static BindingList<clsAyarlar.clsKullanici> kullanicilar;
        public static clsRegister Register;
        public static clsLastControl LastControl;

        public static SqlConnection sqlConn;
        public static SqlCeConnection ceConn;
        public static TcpClient LObjectClient;
        public static bool GuncelFull = false;

        public static string ProgramPath;
        public static string LocalDB;
        public static string SettingFile;
        public static string RegisterFile;
        public static string ControlFile;
        public static string AdminWifiIDFile;
        public static string upgradeDosya;
        public static string upgradeEXEAdi;
        public static string upgradeProgram = "GalneNor";
        public static string upgradeURL;
        public static string lisansURL;
        public static string ProgVersion = Surum(System.Reflection.Assembly.GetExecutingAssembly().GetName().Version);

        public static customKeyboard adminKeyboard;

        /// <summary>
        /// Sets the paths, chooses the company, loads the settings, the local database and the
        /// licence state. ProgramPath may be set before the call (it must end with a separator).
        /// </summary>
        public static bool Baslangic()
        {
            try
            {
                // A caller may set ProgramPath beforehand. The separator is added because every
                // file name below is plain concatenation: without it, "/app" would give
                // "/appregister.xml".
                if (ProgramPath == null)
                    ProgramPath = AppDomain.CurrentDomain.BaseDirectory;
                if (!ProgramPath.EndsWith(Path.DirectorySeparatorChar.ToString()))
                    ProgramPath += Path.DirectorySeparatorChar;
                RegisterFile = ProgramPath + "register.xml";
                ControlFile = ProgramPath + "control.xml";
                AdminWifiIDFile = ProgramPath + "wifi.xml";
                upgradeDosya = ProgramPath + "upgrade.xml";
                upgradeEXEAdi = ProgramPath + "GalneNor";
                // When the key is missing from the app config, ?? falls back to a local address.
                lisansURL = ConfigurationManager.AppSettings["lisansURL"] ?? "http://127.0.0.1:8765/lisans?";
                upgradeURL = ConfigurationManager.AppSettings["upgradeURL"] ?? "http://127.0.0.1:8766/upgrade.xml";

                // The forms are drawn at double size on a VGA handheld (192 dpi), not on a wide
                // desktop screen (96 dpi).
                using (Graphics g = Graphics.FromHwnd(IntPtr.Zero))
                    clsFormUtils.wideScreen = g.DpiX >= 192;
                if (clsFormUtils.wideScreen)
                {
                    customBattery.w = 2;
                    GalneNor.Controls.customInputOption.w = 2;
                }

                BindingList<clsCompany> companies = clsCompany.ListCompany();
                // An empty company list throws at this index; the catch below logs it and
                // Baslangic returns false.
                clsCompany company = companies[0];
                if (companies.Count > 1)
                {
                    using (fResultCompany f = new fResultCompany(companies))
                    {
                        f.ShowDialog();
                        company = f.Secilen;
                    }
                }
                company.SetCurrentSettings();
                // Without settings nothing else can be loaded, so start-up reports failure.
                if (Ayarlar == null)
                    return false;

                Register = clsRegister.Load();
                // When no register is loaded, a new one is made and tagged with this device's ID.
                if (Register == null)
                {
                    Register = new clsRegister();
                    Register.deviceID = clsMachineID.GetDeviceID();
                }
                LastControl = clsLastControl.Load() ?? new clsLastControl();

                adminKeyboard = new customKeyboard(Ayarlar.exKeyboard);
                // Everything above can succeed and start-up still fails when no active user was
                // set.
                return aktifKullanici != null;
            }
            catch (Exception ex)
            {
                // Every failure is logged and reported as false, the same result as missing
                // settings or a missing user.
                clsError.Error(ex);
            }
            return false;
        }

        private static string Surum(Version v)
        {
            return string.Format("{0:00}.{1:00}.{2:00}.{3:00}", v.Major, v.Minor, v.Build, v.Revision);
        }

        public static bool IsNumeric(string text)
        {
            double d;
            // The parse follows the current culture; "12.5" and "abc" are judged by its rules, and
            // null gives false.
            return double.TryParse(text, out d);
        }

        public static IEnumerable GetValues(Enum value)
        {
            // The argument only supplies the enum type. Every member of that type is yielded,
            // whatever value was passed.
            foreach (object o in Enum.GetValues(value.GetType()))
                yield return (Enum)o;
        }

        public static void SetDateTime(DateTime tarih)
        {
            try
            {
                // Runs the system "date -s" command with the time as yyyy-MM-dd HH:mm:ss and waits
                // for it. A nonzero exit becomes an exception, so it reaches clsError like a
                // failed start of the process.
                System.Diagnostics.Process p = System.Diagnostics.Process.Start("date", "-s \"" + tarih.ToString("yyyy-MM-dd HH:mm:ss") + "\"");
                p.WaitForExit();
                if (p.ExitCode != 0)
                    throw new InvalidOperationException("Sistem saati ayarlanamadı.");
            }
            catch (Exception ex)
            {
                clsError.Error(ex);
            }
        }

        public static void BatteryTimeRefresh(customBattery battery)
        {
            try
            {
                string path = "/sys/class/power_supply/BAT0/capacity";
                // When the capacity file exists, its text, such as "87\n", is trimmed and parsed.
                // Otherwise the indicator is set to battery.max. Any error is swallowed, leaving
                // whatever was set before it.
                if (File.Exists(path))
                {
                    battery.status = 1;
                    battery.Value = double.Parse(File.ReadAllText(path).Trim());
                }
                else
                {
                    battery.status = 1;
                    battery.Value = battery.max;
                }
                battery.Invalidate();
            }
            catch { }
        }

        public static void WifiRefresh(customWifi wifi)
        {
            try
            {
                // True when any network interface is up, which is not necessarily Wi-Fi.
                wifi.connected = System.Net.NetworkInformation.NetworkInterface.GetIsNetworkAvailable();
                wifi.Invalidate();
            }
            catch { }
        }

        /// <summary>
        /// Saves (kaydet) or applies the column widths of a grid, one file per screen and grid.
        /// </summary>
        public static void KolonGenislik(bool kaydet, Control grid, string ad)
        {
            try
            {
                DataGrid dg = grid as DataGrid;
                // Only a DataGrid with at least one table style is handled; any other control
                // returns silently.
                if (dg == null || dg.TableStyles.Count == 0)
                    return;
                // One file per name: ad "Siparis" gives ProgramPath + "KolonSiparis.xml".
                string file = ProgramPath + "Kolon" + ad + ".xml";
                GridColumnStylesCollection kolonlar = dg.TableStyles[0].GridColumnStyles;
                if (kaydet)
                {
                    clsGridWidth genislik = new clsGridWidth();
                    foreach (DataGridColumnStyle k in kolonlar)
                        genislik.columns.Add(new clsGridWidth.clsColumn() { name = k.MappingName, width = k.Width });
                    File.WriteAllText(file, clsIletisim.SerializeToString(genislik.columns));
                }
                else if (File.Exists(file))
                {
                    // Widths are matched by MappingName. Saved columns missing from the grid are
                    // ignored, and columns without a saved entry keep their width.
                    foreach (clsGridWidth.clsColumn c in clsIletisim.FromXml<BindingList<clsGridWidth.clsColumn>>(File.ReadAllText(file)))
                        foreach (DataGridColumnStyle k in kolonlar)
                            if (k.MappingName == c.name)
                                k.Width = c.width;
                }
            }
            catch { }
        }
    }
}
