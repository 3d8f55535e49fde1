/*
 * Holds server, company and period numbers, printer, sync flags, user and keyboard options as one
 * object. Load reads it from clsGeneral.SettingFile with XmlSerializer, and Save writes it back
 * the same way. Setters raise PropertyChanged so bound editors stay in step, and the read-only
 * prefix properties are built from Logo_Firma and Logo_Donem. GetPassword and SetPassword wrap
 * CryptorEngine and are also used by the other stored classes. At run time the user list lives in
 * clsGeneral.kullanicilar. It is folded into kullaniciVeri as encrypted text only when Save is
 * asked to include it, and KullanicilarLoad reverses that and picks the active user.
 */
using System;
using System.Linq;
using System.IO;
using System.Xml.Serialization;
using System.Windows.Forms;
using GalneNor.Sistem;
using CYTATOR.Utilities;
using System.ComponentModel;
using GalneNor.Sistem.customKeyboardVer2;
using System.Drawing;

namespace GalneNor.General
{
    public class clsAyarlar : BusinessObjectBase
    {
        /// <summary>
        /// Field initializers act as defaults: XmlSerializer builds the object with them and
        /// overwrites only values whose elements are in the file, so a setting missing from an
        /// older file keeps the value given here. DBVersion starts at the same string clsCompany
        /// writes into fresh settings.
        /// </summary>
        private string _DBVersion = "1.18";
        public string DBVersion
        {
            get { return _DBVersion; }
            set
            {
                _DBVersion = value;
                OnPropertyChanged("DBVersion");
            }
        }

        #region Bağlantı Tanımı

        /// <summary>
        /// server/serverPort and serverIn/serverPortIn are two separate address pairs with
        /// identical defaults; nothing in this class chooses between them.
        /// </summary>
        private string _server = "203.0.113.10";
        public string server
        {
            get { return _server; }
            set
            {
                _server = value;
                OnPropertyChanged("server");
            }
        }
        private int _serverPort = 1433;
        public int serverPort
        {
            get { return _serverPort; }
            set
            {
                _serverPort = value;
                OnPropertyChanged("serverPort");
            }
        }
        private string _serverIn = "203.0.113.10";
        public string serverIn
        {
            get { return _serverIn; }
            set
            {
                _serverIn = value;
                OnPropertyChanged("serverIn");
            }
        }
        private int _serverPortIn = 1433;
        public int serverPortIn
        {
            get { return _serverPortIn; }
            set
            {
                _serverPortIn = value;
                OnPropertyChanged("serverPortIn");
            }
        }
        private string _database = "LOGODEMO";
        public string database
        {
            get { return _database; }
            set
            {
                _database = value;
                OnPropertyChanged("database");
            }
        }
        private string _user = "sa";
        public string user
        {
            get { return _user; }
            set
            {
                _user = value;
                OnPropertyChanged("user");
            }
        }
        private string _password = "YOUR_DB_PASSWORD";
        public string password
        {
            get { return _password; }
            set
            {
                _password = value;
                OnPropertyChanged("password");
            }
        }
        /// <summary>
        /// Returns the CryptorEngine decryption of the text, or null when decryption throws, so
        /// callers get null instead of an exception for input it cannot decrypt.
        /// </summary>
        public string GetPassword(string password)
        {
            try
            {
                return CryptorEngine.Decrypt(password, true);
            }
            catch
            {
                return null;
            }
        }
        /// <summary>
        /// Unlike GetPassword, failures are not hidden: the message is shown and the exception
        /// rethrown, so a caller with its own catch, such as Save, reports it a second time.
        /// </summary>
        public string SetPassword(string password)
        {
            try
            {
                return CryptorEngine.Encrypt(password, true);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                throw;
            }
        }

        #endregion

        #region Logo Firma & Dönem

        private int _Logo_Firma = 1;
        public int Logo_Firma
        {
            get { return _Logo_Firma; }
            // Changing the firm also changes LogoTamFirma and LogoTamDonem, so those computed
            // names are announced too and bound controls pick up the new prefix.
            set
            {
                _Logo_Firma = value;
                OnPropertyChanged("Logo_Firma");
                OnPropertyChanged("LogoTamFirma");
                OnPropertyChanged("LogoTamDonem");
            }
        }
        private int _Logo_Donem = 1;
        public int Logo_Donem
        {
            get { return _Logo_Donem; }
            set
            {
                _Logo_Donem = value;
                OnPropertyChanged("Logo_Donem");
                OnPropertyChanged("LogoTamFirma");
                OnPropertyChanged("LogoTamDonem");
            }
        }
        /// <summary>
        /// Pads the firm number to at least three digits: Logo_Firma 5 gives "LG_005_", while 1234
        /// gives "LG_1234_" because the "000" format only sets a minimum width. Being read-only,
        /// this and the other computed properties are skipped by XmlSerializer and never appear in
        /// the file.
        /// </summary>
        public string LogoTamFirma
        {
            get
            {
                return "LG_" + Logo_Firma.ToString("000") + "_";
            }
        }
        /// <summary>
        /// Appends the period, padded to two digits, to the firm prefix: firm 5 with period 3 gives
        /// "LG_005_03_".
        /// </summary>
        public string LogoTamDonem
        {
            get
            {
                return LogoTamFirma + Logo_Donem.ToString("00") + "_";
            }
        }
        /// <summary>
        /// Same padding as LogoTamFirma but starting with "LV_": firm 5 gives "LV_005_", and with
        /// period 3 ViewTamDonem gives "LV_005_03_".
        /// </summary>
        public string ViewTamFirma
        {
            get
            {
                return "LV_" + Logo_Firma.ToString("000") + "_";
            }
        }
        public string ViewTamDonem
        {
            get
            {
                return ViewTamFirma + Logo_Donem.ToString("00") + "_";
            }
        }
        /// <summary>
        /// Same scheme with "AS_": firm 12 and period 1 give "AS_012_" and "AS_012_01_".
        /// </summary>
        public string AsTamFirma
        {
            get
            {
                return "AS_" + Logo_Firma.ToString("000") + "_";
            }
        }
        public string AsTamDonem
        {
            get
            {
                return AsTamFirma + Logo_Donem.ToString("00") + "_";
            }
        }
        /// <summary>
        /// Firm and Period return only the padded numbers, with no prefix or underscores; for
        /// example "005" and "03".
        /// </summary>
        public string Firm
        {
            get
            {
                return Logo_Firma.ToString("000");
            }
        }
        public string Period
        {
            get
            {
                return Logo_Donem.ToString("00");
            }
        }
        private string _CariStart = "";
        public string CariStart
        {
            get { return _CariStart; }
            set
            {
                _CariStart = value;
                OnPropertyChanged("CariStart");
            }
        }

        private string _CariStop = "";
        public string CariStop
        {
            get { return _CariStop; }
            set
            {
                _CariStop = value;
                OnPropertyChanged("CariStop");
            }
        }

        #endregion

        #region Plasiyer & Kasa Tanımı

        private int _plasiyerID;
        public int plasiyerID
        {
            get { return _plasiyerID; }
            set
            {
                _plasiyerID = value;
                OnPropertyChanged("plasiyerID");
            }
        }

        private int _kasaID;
        public int kasaID
        {
            get { return _kasaID; }
            set
            {
                _kasaID = value;
                OnPropertyChanged("kasaID");
            }
        }

        #endregion

        #region Yazıcı Ayarları

        private string _printPort = "COM1";
        public string printPort
        {
            get { return _printPort; }
            set
            {
                _printPort = value;
                OnPropertyChanged("printPort");
            }
        }

        /// <summary>
        /// May hold several lines; Load converts its line breaks back to CR LF after reading.
        /// </summary>
        private string _yaziciReklam = "";
        public string yaziciReklam
        {
            get { return _yaziciReklam; }
            set
            {
                _yaziciReklam = value;
                OnPropertyChanged("yaziciReklam");
            }
        }

        #endregion

        #region Logo Entegrasyon

        private string _LObjectServer = "203.0.113.10";
        public string LObjectServer
        {
            get { return _LObjectServer; }
            set
            {
                _LObjectServer = value;
                OnPropertyChanged("LObjectServer");
            }
        }
        private int _LObjectPort = 10000;
        public int LObjectPort
        {
            get { return _LObjectPort; }
            set
            {
                _LObjectPort = value;
                OnPropertyChanged("LObjectPort");
            }
        }

        private string _logoUser = "LOGO";
        public string logoUser
        {
            get { return _logoUser; }
            set
            {
                _logoUser = value;
                OnPropertyChanged("logoUser");
            }
        }

        private string _logoPassword = "YOUR_LOGO_PASSWORD";
        public string logoPassword
        {
            get { return _logoPassword; }
            set
            {
                _logoPassword = value;
                OnPropertyChanged("logoPassword");
            }
        }

        private string _logoConfigCfg = "LOGODBDEMO.CFG";
        public string logoConfigCfg
        {
            get { return _logoConfigCfg; }
            set
            {
                _logoConfigCfg = value;
                OnPropertyChanged("logoConfigCfg");
            }
        }

        private string _logoYetki = "";
        public string logoYetki
        {
            get { return _logoYetki; }
            set
            {
                _logoYetki = value;
                OnPropertyChanged("logoYetki");
            }
        }

        private string _logoSpecode = "LOGO";
        public string logoSpecode
        {
            get { return _logoSpecode; }
            set
            {
                _logoSpecode = value;
                OnPropertyChanged("logoSpecode");
            }
        }

        private bool _sozlesmeOnay = false;
        public bool sozlesmeOnay
        {
            get { return _sozlesmeOnay; }
            set
            {
                _sozlesmeOnay = value;
                OnPropertyChanged("sozlesmeOnay");
            }
        }


        /// <summary>
        /// Chooses between the two enumGonderimTipi values; new objects and both default paths in
        /// clsCompany start at LogoObject.
        /// </summary>
        private enumGonderimTipi _gonderimTipi = enumGonderimTipi.LogoObject;
        public enumGonderimTipi gonderimTipi
        {
            get { return _gonderimTipi; }
            set
            {
                _gonderimTipi = value;
                OnPropertyChanged("gonderimTipi");
            }
        }

        private int _onlineGosterilecekKayitSayisi = 1000;
        public int onlineGosterilecekKayitSayisi
        {
            get { return _onlineGosterilecekKayitSayisi; }
            set
            {
                _onlineGosterilecekKayitSayisi = value;
                OnPropertyChanged("onlineGosterilecekKayitSayisi");
            }
        }

        #endregion

        private bool _systemOnline = false;
        public bool systemOnline
        {
            get { return _systemOnline; }
            set
            {
                _systemOnline = value;
                OnPropertyChanged("systemOnline");
            }
        }

        private bool _musteriKontrollu = false;
        public bool musteriKontrollu
        {
            get { return _musteriKontrollu; }
            set
            {
                _musteriKontrollu = value;
                OnPropertyChanged("musteriKontrollu");
            }
        }

        private bool _isControlLoadShelf = false;
        public bool isControlLoadShelf
        {
            get { return _isControlLoadShelf; }
            set
            {
                _isControlLoadShelf = value;
                OnPropertyChanged("isControlLoadShelf");
            }
        }

        private bool _anaBirimeCevir = false;
        public bool anaBirimeCevir
        {
            get { return _anaBirimeCevir; }
            set
            {
                _anaBirimeCevir = value;
                OnPropertyChanged("anaBirimeCevir");
            }
        }

        private bool _isSubstring = false;
        public bool isSubstring
        {
            get { return _isSubstring; }
            set
            {
                _isSubstring = value;
                OnPropertyChanged("isSubstring");
            }
        }

        private bool _isExpDate = false;
        public bool isExpDate
        {
            get { return _isExpDate; }
            set
            {
                _isExpDate = value;
                OnPropertyChanged("isExpDate");
            }
        }

        private bool _isLocTracking = false;
        public bool isLocTracking
        {
            get { return _isLocTracking; }
            set
            {
                _isLocTracking = value;
                OnPropertyChanged("isLocTracking");
            }
        }

        /// <summary>
        /// The isUpdate flags default to true, except isUpdateNullUnit, so a settings file lacking
        /// these elements switches them on.
        /// </summary>
        private bool _isUpdateItems = true;
        public bool isUpdateItems
        {
            get { return _isUpdateItems; }
            set
            {
                _isUpdateItems = value;
                OnPropertyChanged("isUpdateItems");
            }
        }

        private bool _isUpdateVariants = true;
        public bool isUpdateVariants
        {
            get { return _isUpdateVariants; }
            set
            {
                _isUpdateVariants = value;
                OnPropertyChanged("isUpdateVariants");
            }
        }

        private bool _isUpdateBarcodes = true;
        public bool isUpdateBarcodes
        {
            get { return _isUpdateBarcodes; }
            set
            {
                _isUpdateBarcodes = value;
                OnPropertyChanged("isUpdateBarcodes");
            }
        }

        private bool _isUpdateCampaings = true;
        public bool isUpdateCampaings
        {
            get { return _isUpdateCampaings; }
            set
            {
                _isUpdateCampaings = value;
                OnPropertyChanged("isUpdateCampaings");
            }
        }

        private bool _isUpdatePrices = true;
        public bool isUpdatePrices
        {
            get { return _isUpdatePrices; }
            set
            {
                _isUpdatePrices = value;
                OnPropertyChanged("isUpdatePrices");
            }
        }

        private bool _isUpdatePlasiyers = true;
        public bool isUpdatePlasiyers
        {
            get { return _isUpdatePlasiyers; }
            set
            {
                _isUpdatePlasiyers = value;
                OnPropertyChanged("isUpdatePlasiyers");
            }
        }

        private bool _isUpdateCustomers = true;
        public bool isUpdateCustomers
        {
            get { return _isUpdateCustomers; }
            set
            {
                _isUpdateCustomers = value;
                OnPropertyChanged("isUpdateCustomers");
            }
        }

        private bool _isUpdateCustBalance = true;
        public bool isUpdateCustBalance
        {
            get { return _isUpdateCustBalance; }
            set
            {
                _isUpdateCustBalance = value;
                OnPropertyChanged("isUpdateCustBalance");
            }
        }

        private bool _isUpdateProjects = true;
        public bool isUpdateProjects
        {
            get { return _isUpdateProjects; }
            set
            {
                _isUpdateProjects = value;
                OnPropertyChanged("isUpdateProjects");
            }
        }

        private bool _isUpdateCases = true;
        public bool isUpdateCases
        {
            get { return _isUpdateCases; }
            set
            {
                _isUpdateCases = value;
                OnPropertyChanged("isUpdateCases");
            }
        }

        private bool _isUpdateNullUnit = false;
        public bool isUpdateNullUnit
        {
            get { return _isUpdateNullUnit; }
            set
            {
                _isUpdateNullUnit = value;
                OnPropertyChanged("isUpdateNullUnit");
            }
        }

        private bool _barkodStok2 = false;
        public bool barkodStok2
        {
            get { return _barkodStok2; }
            set
            {
                _barkodStok2 = value;
                OnPropertyChanged("barkodStok2");
            }
        }

        private bool _systemVariant = false;
        public bool systemVariant
        {
            get { return _systemVariant; }
            set
            {
                _systemVariant = value;
                OnPropertyChanged("systemVariant");
            }
        }

        /// <summary>
        /// A public field rather than a property, but XmlSerializer also writes public fields, so
        /// the keyboard options are saved and loaded with the other settings. Clone copies only
        /// this reference, so a clone and its original share one clsExKeyboard.
        /// </summary>
        public clsExKeyboard exKeyboard = new clsExKeyboard();
                
        #region QR sipariş

        private string _termCode = "T1";
        public string termCode
        {
            get { return _termCode; }
            set
            {
                _termCode = value;
                OnPropertyChanged("termCode");
            }
        }

        private string _ambarNo = "1";
        public string ambarNo
        {
            get { return _ambarNo; }
            set
            {
                _ambarNo = value;
                OnPropertyChanged("ambarNo");
            }
        }

        private string _stokyeriCode = "MAIN";
        public string stokyeriCode
        {
            get { return _stokyeriCode; }
            set
            {
                _stokyeriCode = value;
                OnPropertyChanged("stokyeriCode");
            }
        }

        #endregion

        /// <summary>
        /// MemberwiseClone makes a shallow copy: value and string settings are independent
        /// afterwards, but exKeyboard is the same object in both. Because this is a property, every
        /// read makes a new copy.
        /// </summary>
        public clsAyarlar Clone
        {
            get
            {
                return (clsAyarlar)this.MemberwiseClone();
            }
        }

        /// <summary>
        /// Deserializes the whole object from clsGeneral.SettingFile. Any exception, a missing file
        /// included, yields null, which clsCompany.SetCurrentSettings takes as the cue to build and
        /// save defaults.
        /// </summary>
        public static clsAyarlar Load()
        {
            try
            {
                StreamReader reader = new StreamReader(clsGeneral.SettingFile);
                XmlSerializer serializer = new XmlSerializer(typeof(clsAyarlar));
                clsAyarlar ayarlar = (clsAyarlar)serializer.Deserialize(reader);
                reader.Close();
                reader.Dispose();
                // XML reading normalizes stored CR LF pairs to LF, so this restores Windows line
                // breaks in the multi-line text.
                ayarlar.yaziciReklam = ayarlar.yaziciReklam.Replace("\n", "\r\n");

                return ayarlar;
            }
            catch
            {
            }
            return null;
        }

        /// <summary>
        /// Writes to the active settings path and includes the current user name and the encrypted
        /// user list.
        /// </summary>
        public void Save()
        {
            Save(clsGeneral.SettingFile, true);
        }
        /// <summary>
        /// ayarName is the target path. kullAyar decides whether the run-time user state from
        /// clsGeneral is copied into aktifKullanici and kullaniciVeri before serializing.
        /// clsCompany passes false for a fresh template, so that file keeps aktifKullanici "admin"
        /// and has no kullaniciVeri.
        /// </summary>
        public void Save(string ayarName,bool kullAyar)
        {
            try
            {
                if (kullAyar)
                {
                    // The backing fields are written directly, so no PropertyChanged is raised.
                    // clsGeneral.aktifKullanici must be set; if it is null, the exception lands in
                    // the catch below and no file is written.
                    _aktifKullanici = clsGeneral.aktifKullanici.adi;
                    _kullaniciVeri = SetPassword(clsIletisim.SerializeToString(clsGeneral.kullanicilar));
                }

                // A StreamWriter opened on a path truncates and replaces any existing file.
                TextWriter writer = new StreamWriter(ayarName);
                XmlSerializer serializer = new XmlSerializer(typeof(clsAyarlar));
                serializer.Serialize(writer, this);
                writer.Close();
                writer.Dispose();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Hata: " + ex.Message, "Dikkat");
            }
        }

        #region Kullanıcılar

        /// <summary>
        /// Defaults to the same name as the built-in admin record made in KullanicilarLoad, so
        /// settings without a stored user name select that record.
        /// </summary>
        private string _aktifKullanici = "admin";
        public string aktifKullanici
        {
            get { return _aktifKullanici; }
            set
            {
                _aktifKullanici = value;
                OnPropertyChanged("aktifKullanici");
            }
        }

        /// <summary>
        /// Holds the user list as serialized text encrypted by SetPassword. It stays null until
        /// Save runs with kullAyar true or a loaded file supplies it.
        /// </summary>
        private string _kullaniciVeri;
        public string kullaniciVeri
        {
            get { return _kullaniciVeri; }
            set
            {
                _kullaniciVeri = value;
                OnPropertyChanged("kullaniciVeri");
            }
        }

        /// <summary>
        /// One application user as kept in clsGeneral.kullanicilar. admin is the flag
        /// KullanicilarLoad checks to make sure the list has at least one administrator.
        /// </summary>
        public class clsKullanici : BusinessObjectBase
        {
            private string _adi;
            public string adi
            {
                get { return _adi; }
                set
                {
                    _adi = value;
                    OnPropertyChanged("adi");
                }
            }

            private string _sifre;
            public string sifre
            {
                get { return _sifre; }
                set
                {
                    _sifre = value;
                    OnPropertyChanged("sifre");
                }
            }

            private string _aciklama;
            public string aciklama
            {
                get { return _aciklama; }
                set
                {
                    _aciklama = value;
                    OnPropertyChanged("aciklama");
                }
            }

            private string _email;
            public string email
            {
                get { return _email; }
                set
                {
                    _email = value;
                    OnPropertyChanged("email");
                }
            }

            private bool _admin;
            public bool admin
            {
                get { return _admin; }
                set
                {
                    _admin = value;
                    OnPropertyChanged("admin");
                }
            }

            private bool _miktarGirisEngeli;
            public bool miktarGirisEngeli
            {
                get { return _miktarGirisEngeli; }
                set
                {
                    _miktarGirisEngeli = value;
                    OnPropertyChanged("miktarGirisEngeli");
                }
            }

            private bool _menuGoremez;
            public bool menuGoremez
            {
                get { return _menuGoremez; }
                set
                {
                    _menuGoremez = value;
                    OnPropertyChanged("menuGoremez");
                }
            }

            private bool _siparisOnaylama;
            public bool siparisOnaylama
            {
                get { return _siparisOnaylama; }
                set
                {
                    _siparisOnaylama = value;
                    OnPropertyChanged("siparisOnaylama");
                }
            }

            private bool _siparisGenelFiyatGoremez;
            public bool siparisGenelFiyatGoremez
            {
                get { return _siparisGenelFiyatGoremez; }
                set
                {
                    _siparisGenelFiyatGoremez = value;
                    OnPropertyChanged("siparisGenelFiyatGoremez");
                }
            }

            private bool _sayimBelgeAktar;
            public bool sayimBelgeAktar
            {
                get { return _sayimBelgeAktar; }
                set
                {
                    // Unlike the other setters, this one skips the notification when the value
                    // does not change.
                    if (_sayimBelgeAktar != value)
                    {
                        _sayimBelgeAktar = value;
                        OnPropertyChanged("sayimBelgeAktar");
                    }
                }
            }

            /// <summary>
            /// Shallow copy: the clone shares the kisayollar list with the original, so adding or
            /// removing entries through either one affects both.
            /// </summary>
            public clsKullanici Clone()
            {
                return (clsKullanici)this.MemberwiseClone();
            }
            public BindingList<clsMenuItem> kisayollar = new BindingList<clsMenuItem>();
        }

        /// <summary>
        /// Rebuilds clsGeneral.kullanicilar from kullaniciVeri and resolves
        /// clsGeneral.aktifKullanici by name, falling back to a built-in admin record. Any
        /// exception ends the method silently and leaves whatever state had been reached.
        /// </summary>
        public void KullanicilarLoad()
        {
            try
            {

                // When kullaniciVeri is null, the existing clsGeneral.kullanicilar is kept as it
                // is, for instance a list loaded earlier from another settings file.
                if (kullaniciVeri != null)
                {
                    clsGeneral.kullanicilar = clsIletisim.FromXml<BindingList<clsKullanici>>(GetPassword(kullaniciVeri));
                }

                if (clsGeneral.kullanicilar != null)
                {
                    // The first user whose adi equals aktifKullanici wins. If none matches,
                    // clsGeneral.aktifKullanici keeps its earlier value, which may be null.
                    foreach (clsKullanici item in clsGeneral.kullanicilar)
                    {
                        if (item.adi == aktifKullanici)
                        {
                            clsGeneral.aktifKullanici = item;
                            break;
                        }
                    }
                }
                else
                {
                    clsGeneral.kullanicilar = new BindingList<clsKullanici>();
                }

                // The fallback admin record is built on every call but is used only by the two
                // checks below.
                clsKullanici newItem = new clsKullanici();
                newItem.adi = "admin";
                newItem.sifre = "CHANGE_ME";
                newItem.email = "info@vendor.example";
                newItem.aciklama = "Admin Kullanıcı";
                newItem.admin = true;

                // Becomes the active user only when there is no earlier value and no name match.
                // It can then be active without being in the list, if the list already has another
                // admin.
                if (clsGeneral.aktifKullanici == null)
                {
                    clsGeneral.aktifKullanici = newItem;
                }
                // Added only when no user has admin set, so the list ends with at least one
                // administrator. Example: users a and b, both non-admin, get this record appended,
                // while a list that already has an admin is left untouched.
                if (clsGeneral.kullanicilar.Where(p => p.admin).Count() == 0)
                {
                    clsGeneral.kullanicilar.Add(newItem);
                }
            }
            catch
            {
            }
        }

        #endregion

        /// <summary>
        /// XmlSerializer writes enum values by member name, so renaming a member stops older
        /// settings files from reading this value.
        /// </summary>
        public enum enumGonderimTipi { Database, LogoObject }

        /// <summary>
        /// Keyboard appearance options, saved with the settings through the exKeyboard field.
        /// </summary>
        public class clsExKeyboard : BusinessObjectBase
        {
            private int _top = 193;
            public int top
            {
                get { return _top; }
                set
                {
                    _top = value;
                    OnPropertyChanged("top");
                }
            }

            /// <summary>
            /// Colors are stored as ARGB integers because XmlSerializer writes no usable data for a
            /// Color; Color.FromArgb turns them back. For example, Color.White.ToArgb() is -1,
            /// since all four bytes are 0xFF.
            /// </summary>
            private int _backColor = Color.Blue.ToArgb(); 
            public int backColor
            {
                get { return _backColor; }
                set
                {
                    _backColor = value;
                    OnPropertyChanged("backColor");
                }
            }

            private int _foreColor = Color.White.ToArgb(); 
            public int foreColor
            {
                get { return _foreColor; }
                set
                {
                    _foreColor = value;
                    OnPropertyChanged("foreColor");
                }
            }

            private bool _bold = true;
            public bool bold
            {
                get { return _bold; }
                set
                {
                    _bold = value;
                    OnPropertyChanged("bold");
                }
            }

            private float _fontSize = 9F; 
            public float fontSize
            {
                get { return _fontSize; }
                set
                {
                    _fontSize = value;
                    OnPropertyChanged("fontSize");
                }
            }

            private keyboardLanguage _language;
            public keyboardLanguage language
            {
                get { return _language; }
                set
                {
                    _language = value;
                    OnPropertyChanged("language");
                }
            }

            /// <summary>
            /// Shallow copy through MemberwiseClone; every read returns a new instance.
            /// </summary>
            public clsExKeyboard Clone
            {
                get
                {
                    return (clsExKeyboard)this.MemberwiseClone();
                }
            }
        }

    }
}
