/*
 * Describes a selectable company as a display name paired with a local database file and a
 * settings XML file under clsGeneral.ProgramPath. ListCompany finds the entries by scanning for
 * Company*.xml, and Save writes a settings file for an entry. Delete removes both files, and
 * SetCurrentSettings switches the process-wide clsGeneral paths, settings and database connection
 * to the entry. Errors in each method go to clsError instead of propagating.
 */
using System;
using GalneNor.Sistem;
using GalneNor.General;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;

namespace GalneNor.General
{
    public class clsCompany
    {
        public string name { get; set; }
        public string databaseName { get; set; }
        public string settingsName { get; set; }

        public clsCompany(string name, string databaseName, string settingsName)
        {
            this.name = name;
            this.databaseName = databaseName;
            this.settingsName = settingsName;
        }

        /// <summary>
        /// Derives both file names from the name: "Depo" gives "CompanyDepo.sdf" and
        /// "CompanyDepo.xml", the same pattern ListCompany strips back off.
        /// </summary>
        public clsCompany(string name)
        {
            this.name = name;
            this.databaseName = "Company" + name + ".sdf";
            this.settingsName = "Company" + name + ".xml";
        }

        public clsCompany()
        {
        }

        public override string ToString()
        {
            return this.name;
        }

        /// <summary>
        /// With aktifAyarlar true it copies the running settings, users included, into this entry's
        /// file; otherwise it writes a default template without user data. clsAyarlar.Save shows
        /// and absorbs its own write errors, so true means the call finished, not that the file
        /// exists.
        /// </summary>
        public bool Save(bool aktifAyarlar)
        {
            bool retVal = false;
            try
            {
                clsAyarlar sablon;
                if (aktifAyarlar)
                {
                    // Clone is shallow, so the copy shares exKeyboard with clsGeneral.Ayarlar;
                    // here the copy is only read by Save.
                    sablon = clsGeneral.Ayarlar.Clone;
                }
                else
                {
                    sablon = new clsAyarlar();

                    sablon.DBVersion = "1.18";
                    
                    sablon.Logo_Donem = 1;
                    sablon.Logo_Firma = 1;

                    sablon.server = "192.168.2.6";
                    sablon.database = "lod_sample";
                    sablon.user = "sa";
                    sablon.password = "YOUR_DB_PASSWORD";
                    sablon.gonderimTipi = clsAyarlar.enumGonderimTipi.LogoObject;                   
                }
                sablon.Save(clsGeneral.ProgramPath + settingsName, aktifAyarlar);
                retVal = true;
            }
            catch (Exception ex)
            {
                clsError.Error(this, ex);
            }
            return retVal;
        }

        public void Delete()
        {
            try
            {
                // File.Delete does nothing for a missing file. If deleting the database throws,
                // the settings file is not attempted.
                File.Delete(clsGeneral.ProgramPath + this.databaseName);
                File.Delete(clsGeneral.ProgramPath + this.settingsName);
            }
            catch (Exception ex)
            {
                clsError.Error(this, ex);
            }
        }

        /// <summary>
        /// Order matters. The paths must be set before clsAyarlar.Load reads SettingFile and before
        /// the database check uses LocalDB. KullanicilarLoad must run before Save so that Save
        /// finds clsGeneral.aktifKullanici set.
        /// </summary>
        public void SetCurrentSettings()
        {
            try
            {
                clsGeneral.LocalDB = clsGeneral.ProgramPath + this.databaseName;
                clsGeneral.SettingFile = clsGeneral.ProgramPath + this.settingsName;
                clsGeneral.Ayarlar = clsAyarlar.Load();
                // Load returns null for a missing or unreadable file. Defaults are then created,
                // users resolved and the file written, so the next switch finds it.
                if (clsGeneral.Ayarlar == null)
                {
                    clsGeneral.Ayarlar = new clsAyarlar();
                    clsGeneral.Ayarlar.DBVersion = "1.18";
                    clsGeneral.Ayarlar.Logo_Donem = 1;
                    clsGeneral.Ayarlar.Logo_Firma = 1;

                    clsGeneral.Ayarlar.server = "192.168.2.6";
                    clsGeneral.Ayarlar.database = "lod_sample";
                    clsGeneral.Ayarlar.user = "sa";
                    clsGeneral.Ayarlar.password = "YOUR_DB_PASSWORD";
                    clsGeneral.Ayarlar.gonderimTipi = clsAyarlar.enumGonderimTipi.LogoObject;
                    clsGeneral.Ayarlar.KullanicilarLoad();
                    clsGeneral.Ayarlar.Save();
                }
                else
                {
                    clsGeneral.Ayarlar.KullanicilarLoad();
                }

                // A missing database file is recreated; otherwise a connection is opened on the
                // existing file. Version_Control runs in both cases, after that step.
                if (!File.Exists(clsGeneral.LocalDB))
                {
                    clsDatabase.CreateLocalDatabase();
                    MessageBox.Show("Yerel veri tabanı yeniden oluşturuldu.","Dikkat");
                }
                else
                {
                    clsGeneral.ceConn = clsDatabase.CEConnect(clsGeneral.LocalDB);
                }

                clsDatabaseVersiyonChange.Version_Control();
            }
            catch (Exception ex)
            {
                clsError.Error(this, ex);
            }
        }

        /// <summary>
        /// Builds the list with the default entry first, followed by each Company*.xml found,
        /// sorted by path.
        /// </summary>
        public static BindingList<clsCompany> ListCompany()
        {
            BindingList<clsCompany> retVal = new BindingList<clsCompany>();
            try
            {
                clsCompany first = new clsCompany("[Varsayılan]", "db.sdf", "ayarlar.xml");
                retVal.Add(first);

                string[] files = Directory.GetFiles(clsGeneral.ProgramPath, "Company*.xml");
                Array.Sort(files);
                foreach (string file in files)
                {
                    string fileName = Path.GetFileNameWithoutExtension(file);
                    // Substring(7) removes the seven-character "Company" prefix: "CompanyDepo"
                    // yields "Depo", and the one-argument constructor rebuilds the same file
                    // names.
                    first = new clsCompany(fileName.Substring(7));
                    retVal.Add(first);
                }
            }
            catch (Exception ex)
            {
                clsError.Error(ex);
            }
            return retVal;
        }
    }
}
