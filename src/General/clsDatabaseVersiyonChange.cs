using System;
using System.Data.SqlServerCe;
using GalneNor.Sistem;

namespace GalneNor.General
{
    /// <summary>
    /// Brings the local database from the version in the settings (DBVersion) up to what the
    /// program uses, one step a version, and records each step in the settings.
    /// </summary>
    public static class clsDatabaseVersiyonChange
    {
        private static readonly string[][] adimlar =
        {
            new string[] { "1.19",
                "ALTER TABLE Serilot ADD sayimid int" },
        };

        public static void Version_Control()
        {
            try
            {
                foreach (string[] adim in adimlar)
                {
                    if (string.CompareOrdinal(clsGeneral.Ayarlar.DBVersion, adim[0]) >= 0)
                        continue;
                    SqlCeCommand ceCmd = new SqlCeCommand();
                    ceCmd.Connection = clsGeneral.ceConn;
                    for (int i = 1; i < adim.Length; i++)
                    {
                        ceCmd.CommandText = adim[i];
                        ceCmd.ExecuteNonQuery();
                    }
                    ceCmd.Dispose();
                    clsGeneral.Ayarlar.DBVersion = adim[0];
                    clsGeneral.Ayarlar.Save();
                }
            }
            catch (Exception ex)
            {
                clsError.Error(ex);
            }
        }
    }
}
