/*
 * Keeps one MAC identifier string and stores it in clsGeneral.AdminWifiIDFile as serialized text
 * encrypted with clsGeneral.Ayarlar.SetPassword; Load reverses this with GetPassword and FromXml.
 * Both directions depend on clsGeneral.Ayarlar being set: if it is null, Save shows the error box
 * and Load returns null.
 */
using System;
using GalneNor.Sistem;
using System.IO;
using System.Windows.Forms;

namespace GalneNor.General
{
    public class clsAdminWifiID:BusinessObjectBase
    {
        private string _wifiMacID="";
        public string wifiMacID
        {
            get { return _wifiMacID; }
            set
            {
                _wifiMacID = value;
                OnPropertyChanged("wifiMacID");
            }
        }

        public void Save()
        {
            try
            {
                string text = clsGeneral.Ayarlar.SetPassword(clsIletisim.SerializeToString(this));

                // A previous Save leaves the file Hidden and System, and File.CreateText refuses
                // to overwrite a hidden file, so the attributes are reset first.
                if (File.Exists(clsGeneral.AdminWifiIDFile))
                    File.SetAttributes(clsGeneral.AdminWifiIDFile, FileAttributes.Normal);
                TextWriter writer = File.CreateText(clsGeneral.AdminWifiIDFile);
                writer.Write(text);
                writer.Close();
                writer.Dispose();

                FileInfo info = new FileInfo(clsGeneral.AdminWifiIDFile);
                info.Attributes = FileAttributes.Hidden | FileAttributes.System | FileAttributes.Archive;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Hata: " + ex.Message, "Dikkat");
            }
        }

        /// <summary>
        /// Every failure is swallowed and reported as null, whether the file is missing or the text
        /// will not decrypt or parse.
        /// </summary>
        public static clsAdminWifiID Load()
        {
            try
            {
                TextReader reader = File.OpenText(clsGeneral.AdminWifiIDFile);
                string text = reader.ReadToEnd();
                reader.Close();
                reader.Dispose();
                return clsIletisim.FromXml<clsAdminWifiID>(clsGeneral.Ayarlar.GetPassword(text));
            }
            catch
            {
            }
            return null;
        }
    }
}
