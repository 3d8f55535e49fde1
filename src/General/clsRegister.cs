/*
 * Holds the license record and saves it to clsGeneral.RegisterFile as encrypted serialized text,
 * the same scheme as the other stored objects; Load reads it back. GetLicense fetches a resultData
 * reply from a URL and decrypts it. clsLastControl.SurecKontrol reads lisansTipi, lisansTarihi,
 * deviceID and sureGun from this object.
 */
using System;
using GalneNor.Sistem;
using System.Windows.Forms;
using System.IO;
using System.Net;
using CYTATOR.Utilities;

namespace GalneNor.General
{
    public class clsRegister : BusinessObjectBase
    {
        #region PublicProperty

        private string _lisansSahibi = "";
        public string lisansSahibi
        {
            get { return _lisansSahibi; }
            set
            {
                _lisansSahibi = value;
                OnPropertyChanged("lisansSahibi");
            }
        }

        private string _bayi = "";
        public string bayi
        {
            get { return _bayi; }
            set
            {
                _bayi = value;
                OnPropertyChanged("bayi");
            }
        }

        private string _deviceID = "";
        public string deviceID
        {
            get { return _deviceID; }
            set
            {
                _deviceID = value;
                OnPropertyChanged("deviceID");
            }
        }

        /// <summary>
        /// Defaults to none, which SurecKontrol rejects at once.
        /// </summary>
        private enumLisansTipi _lisansTipi = enumLisansTipi.none;
        public enumLisansTipi lisansTipi
        {
            get { return _lisansTipi; }
            set
            {
                _lisansTipi = value;
                OnPropertyChanged("lisansTipi");
            }
        }

        /// <summary>
        /// Together with sureGun this sets the window SurecKontrol accepts: the record is valid
        /// while fewer than sureGun days, fractions included, have passed since lisansTarihi.
        /// </summary>
        private DateTime _lisansTarihi = DateTime.Now;
        public DateTime lisansTarihi
        {
            get { return _lisansTarihi; }
            set
            {
                _lisansTarihi = value;
                OnPropertyChanged("lisansTarihi");
            }
        }

        /// <summary>
        /// With the default of 0 the window is empty, so SurecKontrol returns false.
        /// </summary>
        private int _sureGun = 0;
        public int sureGun
        {
            get { return _sureGun; }
            set
            {
                _sureGun = value;
                OnPropertyChanged("sureGun");
            }
        }

        private string _activationCode = "DEMO";
        public string activationCode
        {
            get { return _activationCode; }
            set
            {
                _activationCode = value;
                OnPropertyChanged("activationCode");
            }
        }

        #endregion

        #region Function

        /// <summary>
        /// The file is replaced on each call and marked Hidden and System afterwards.
        /// </summary>
        public void Save()
        {
            try
            {
                string text = clsGeneral.Ayarlar.SetPassword(clsIletisim.SerializeToString(this));

                TextWriter writer = File.CreateText(clsGeneral.RegisterFile);
                writer.Write(text);
                writer.Close();
                writer.Dispose();

                FileInfo info = new FileInfo(clsGeneral.RegisterFile);
                info.Attributes = FileAttributes.Hidden | FileAttributes.System | FileAttributes.Archive;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Hata: " + ex.Message, "Dikkat");
            }
        }

        /// <summary>
        /// Returns null on any failure, including a missing file or clsGeneral.Ayarlar not yet
        /// being set.
        /// </summary>
        public static clsRegister Load()
        {
            try
            {
                TextReader reader = File.OpenText(clsGeneral.RegisterFile);
                string text = reader.ReadToEnd();
                reader.Close();
                reader.Dispose();
                return clsIletisim.FromXml<clsRegister>(clsGeneral.Ayarlar.GetPassword(text));
            }
            catch
            {
            }
            return null;
        }

        /// <summary>
        /// Sends a GET to Url, reads the whole body, decrypts it with CryptorEngine directly rather
        /// than through clsGeneral.Ayarlar, and deserializes a resultData. Network, decryption and
        /// parse failures all yield null, so callers cannot tell them apart.
        /// </summary>
        public resultData GetLicense(string Url)
        {
            try
            {
                string strResult = null;

                HttpWebRequest httpWebRequest = (HttpWebRequest)HttpWebRequest.Create(Url);
                HttpWebResponse httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse();
                Stream responseStream = httpWebResponse.GetResponseStream();

                using (StreamReader streamReader = new StreamReader(responseStream))
                {
                    strResult = streamReader.ReadToEnd();
                }

                responseStream.Close();

                return clsIletisim.FromXml<resultData>(CryptorEngine.Decrypt(strResult, true));
            }
            catch 
            {
                return null;
            }
        }

        #endregion

        /// <summary>
        /// The reply shape read from the license URL. onay is set to false in the constructor, so
        /// an object built without that value counts as not approved.
        /// </summary>
        public class resultData
        {
            public resultData()
            {
                this.onay = false;
            }
            public bool onay { get; set; }
            public string mesaj { get; set; }
            public string lisansSahibi { get; set; }
            public string yetkiliBayi { get; set; }
            public DateTime lisansTarihi { get; set; }
            public enumLisansTipi lisansTipi { get; set; }
            public int kontrolSureGun { get; set; }
            public string deviceID { get; set; }
            public string activationCode { get; set; }
            public DateTime gununTarihi { get; set; }
        }

        /// <summary>
        /// none is the first member and therefore the value 0, which any unset enumLisansTipi field
        /// holds.
        /// </summary>
        public enum enumLisansTipi
        {
            none,
            demo,
            lisansli,
            bakimAnlasmali
        }
    }
}
