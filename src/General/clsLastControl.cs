/*
 * Keeps the time the license check last ran and stores it in clsGeneral.ControlFile, encrypted
 * through clsGeneral.Ayarlar.SetPassword. SurecKontrol compares the clock with that stored time
 * and with a clsRegister record. It saves the new time whenever it gets past its first two checks.
 * Load and Save both need clsGeneral.Ayarlar to be set.
 */
using System;
using GalneNor.Sistem;
using System.Windows.Forms;
using System.IO;
using GalneNor.Utils;

namespace GalneNor.General
{
    public class clsLastControl:BusinessObjectBase
    {
        /// <summary>
        /// A newly constructed object, as opposed to one from Load, starts at its creation time.
        /// </summary>
        private DateTime _lastDate = DateTime.Now;
        public DateTime lastDate
        {
            get { return _lastDate; }
            set
            {
                _lastDate = value;
                OnPropertyChanged("lastDate");
            }
        }

        /// <summary>
        /// Returns true only for a record that is not none, on the matching device, whose period
        /// has not run out. Example: a license dated 10 days before now with sureGun 30 gives 10
        /// &lt; 30, so true; with sureGun 0 it can never pass.
        /// </summary>
        public bool SurecKontrol(clsRegister reg)
        {
            if (reg.lisansTipi == clsRegister.enumLisansTipi.none)
            {
                return false;
            }
            // A clock earlier than the stored time fails the check without updating the stored
            // time.
            if (DateTime.Now < this.lastDate)
            {
                return false;
            }

            // The time is recorded and saved before the remaining checks, so it advances even when
            // the result is false.
            this.lastDate = DateTime.Now;
            this.Save();

            if (this.lastDate < reg.lisansTarihi)
            {
                return false;
            }
            
            if (reg.deviceID != clsMachineID.GetDeviceID())
            {
                return false;
            }
            
            if (this.lastDate.Subtract(reg.lisansTarihi).TotalDays < reg.sureGun)
            {
                return true;
            }

            return false;
        }

        public void Save()
        {
            try
            {
                string text = clsGeneral.Ayarlar.SetPassword(clsIletisim.SerializeToString(this));

                TextWriter writer = File.CreateText(clsGeneral.ControlFile);
                writer.Write(text);
                writer.Close();
                writer.Dispose();

                FileInfo info = new FileInfo(clsGeneral.ControlFile);
                info.Attributes = FileAttributes.Hidden | FileAttributes.System | FileAttributes.Archive;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Hata: " + ex.Message, "Dikkat");
            }
        }

        public static clsLastControl Load()
        {
            try
            {
                TextReader reader = File.OpenText(clsGeneral.ControlFile);
                string text = reader.ReadToEnd();
                reader.Close();
                reader.Dispose();
                return clsIletisim.FromXml<clsLastControl>(clsGeneral.Ayarlar.GetPassword(text));
            }
            catch
            {
            }
            return null;
        }

    }
}
