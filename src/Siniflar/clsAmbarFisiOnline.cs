/*
 * Defines a bindable record with location, date, text, currency and total fields, a BindingList of
 * detail rows, and a nested clsIndirim line whose percentage, amount and base stay consistent with
 * each other. Almost every setter writes its field and raises OnPropertyChanged unconditionally.
 * toplamTutar also announces Net, which only mirrors it. TotalCal derives each row's tutar and the
 * header totals from the rows, and GirelenBilgiVarmi checks whether any row has a positive miktar.
 * The nested clsDetay re-announces kalanMiktar whenever its inherited OnMiktarChange event fires.
 */
using System;
using System.ComponentModel;

namespace GalneNor.Siniflar
{
    public class clsAmbarFisiOnline : clsBaseClass
    {
        private int _locId;
        private string _locCode;
        private string _locName;
        public DateTime createTarih;

        /// <summary>
        /// Both dates default to the moment of construction, independently of each other.
        /// </summary>
        private DateTime _fisTarih = DateTime.Now;
        private DateTime _tarih = DateTime.Now;
        /// <summary>
        /// Nullable so an unset date stays null instead of taking a default date.
        /// </summary>
        private DateTime? _readDate = null;
        private string _fisNo;
        private string _belgeNo="";
        private string _ozelKod;
        private string _depoAdi;
        private string _projeKod;
        private string _projeAdi;
        private string _aciklama1="";
        private string _aciklama2="";
        private string _aciklama3="";
        private string _aciklama4="";
        /// <summary>
        /// genelPara starts at 1 while satirPara and islemDovizKodu start at 0.
        /// </summary>
        private short _genelPara = 1;
        private short _satirPara;
        private short _islemDovizKodu;
        private double _islemDovizKuru;
        private double _toplamMiktar;
        private double _toplamTutar;

        /// <summary>
        /// Auto-properties with no change notification, unlike most members here; the same holds
        /// for projeID.
        /// </summary>
        public int depoID { get; set; }
        public int destDepoID { get; set; }

        /// <summary>
        /// Notifies on every assignment, even when the value is unchanged.
        /// </summary>
        public int locId
        {
            get { return _locId; }
            set
            {
                _locId = value;
                OnPropertyChanged("locId");
            }
        }

        public string locCode
        {
            get { return _locCode; }
            set
            {
                _locCode =value;
                OnPropertyChanged("locCode");
            }
        }

        public string locName
        {
            get { return _locName; }
            set
            {
                _locName = value;
                OnPropertyChanged("locName");
            }
        }

        public DateTime fisTarih
        {
            get { return _fisTarih; }
            set
            {
                _fisTarih = value;
                OnPropertyChanged("fisTarih");
            }
        }

        public DateTime tarih
        {
            get { return _tarih; }
            set
            {
                _tarih = value;
                OnPropertyChanged("tarih");
            }
        }

        public DateTime? readDate
        {
            get { return _readDate; }
            set
            {
                // Nullable comparison: null against a date counts as a change, and null against
                // null does not, so clearing an already empty date raises nothing.
                if (_readDate !=value)
                {
                    _readDate = value;
                    OnPropertyChanged("readDate");
                }
            }
        }

        public string fisNo
        {
            get { return _fisNo; }
            set
            {
                _fisNo = value;
                OnPropertyChanged("fisNo");
            }
        }

        public string belgeNo
        {
            get { return _belgeNo; }
            set
            {
                _belgeNo = value;
                OnPropertyChanged("belgeNo");
            }
        }

        public string ozelKod
        {
            get { return _ozelKod; }
            set
            {
                _ozelKod = value;
                OnPropertyChanged("ozelKod");
            }
        }

        public string depoAdi
        {
            get { return _depoAdi; }
            set
            {
                _depoAdi = value;
                OnPropertyChanged("depoAdi");
            }
        }

        public int projeID { get; set; }

        public string projeKod
        {
            get { return _projeKod; }
            set
            {   
                _projeKod = value;
                OnPropertyChanged("projeKod");
            }
        }

        public string projeAdi
        {
            get { return _projeAdi; }
            set
            {
                _projeAdi = value;
                OnPropertyChanged("projeAdi");
            }
        }

        public string aciklama1
        {
            get { return _aciklama1; }
            set
            {
                _aciklama1 = value;
                OnPropertyChanged("aciklama1");
            }
        }

        public string aciklama2
        {
            get { return _aciklama2; }
            set
            {
                _aciklama2 = value;
                OnPropertyChanged("aciklama2");
            }
        }

        public string aciklama3
        {
            get { return _aciklama3; }
            set
            {
                _aciklama3 = value;
                OnPropertyChanged("aciklama3");
            }
        }

        public string aciklama4
        {
            get { return _aciklama4; }
            set
            {
                _aciklama4 = value;
                OnPropertyChanged("aciklama4");
            }
        }

        public short genelPara
        {
            get { return _genelPara; }
            set
            {
                _genelPara = value;
                OnPropertyChanged("genelPara");
            }
        }

        public short satirPara
        {
            get { return _satirPara; }
            set
            {
                _satirPara = value;
                OnPropertyChanged("satirPara");
            }
        }

        public short islemDovizKodu
        {
            get { return _islemDovizKodu; }
            set
            {
                _islemDovizKodu = value;
                OnPropertyChanged("islemDovizKodu");
            }
        }

        public double islemDovizKuru
        {
            get { return _islemDovizKuru; }
            set
            {
                _islemDovizKuru = value;
                OnPropertyChanged("islemDovizKuru");
            }
        }

        public double toplamMiktar
        {
            get { return _toplamMiktar; }
            set
            {
                _toplamMiktar = value;
                OnPropertyChanged("toplamMiktar");
            }
        }

        public double toplamTutar
        {
            get
            {
                return _toplamTutar;
            }
            // Net is computed from toplamTutar, so its notification is raised here; without it,
            // anything bound to Net would not learn of the change.
            set
            {
                _toplamTutar = value;
                OnPropertyChanged("toplamTutar");
                OnPropertyChanged("Net");
            }
        }

        /// <summary>
        /// Returns toplamTutar unchanged and has no field or setter of its own.
        /// </summary>
        public double Net
        {
            get
            {
                return toplamTutar;
            }
        }


        /// <summary>
        /// Holds the nested clsDetay declared below, a separate type from clsAmbarFisi.clsDetay
        /// even though both derive from baseFicheDetail.
        /// </summary>
        public BindingList<clsDetay> detay = new BindingList<clsDetay>();
        /// <summary>
        /// One line whose yuzde, tutar and matrah are reconciled by hesapla after every assignment,
        /// driven by the current type.
        /// </summary>
        public class clsIndirim : GalneNor.General.BusinessObjectBase
        {
            private int _sira = 1;
            public int sira
            {
                get { return _sira; }
                set
                {
                    _sira = value;
                    OnPropertyChanged("sira");
                }
            }

            private int _type;
            public int type
            {
                get { return _type; }
                // Changing type recalculates at once, so switching to 0 wipes yuzde and tutar
                // immediately.
                set
                {
                    _type = value;
                    hesapla();
                }
            }
            private double _yuzde;
            public double yuzde
            {
                get { return _yuzde; }
                set
                {
                    _yuzde = value;
                    hesapla();
                }
            }
            private double _tutar;
            public double tutar
            {
                get { return _tutar; }
                // With type 1 an assigned tutar is replaced straight away by the value computed
                // from yuzde, and with type 2 an assigned yuzde is replaced by the value computed
                // from tutar, so the order of assignments decides the outcome.
                set
                {
                    _tutar = value;
                    hesapla();
                }
            }
            private double _matrah;
            public double matrah {
                get { return _matrah; }
                set
                {
                    _matrah = value;
                    hesapla();
                }
            }
            /// <summary>
            /// Writes the backing fields directly rather than the properties, so recalculating does
            /// not call itself again through the setters.
            /// </summary>
            void hesapla()
            {
                switch (type)
                {
                    // Type 0 clears both yuzde and tutar whatever was assigned.
                    case 0:
                        _yuzde = 0;
                        _tutar = 0;
                        break;
                    case 1: // yüzde
                        // Example: matrah 250 and yuzde 8 give tutar 250 × 0.08 = 20.00, rounded
                        // to two decimals.
                        _tutar = Math.Round((_matrah * (_yuzde / 100)), 2);
                        break;
                    case 2: // tutar
                        // Example: tutar 20 and matrah 250 give yuzde 2000 / 250 = 8; this result
                        // is not rounded.
                        _yuzde = (_tutar * 100) / _matrah;
                        break;
                }

                // All three names are announced after every recalculation, including for type
                // values outside 0 to 2, which leave the fields as assigned.
                OnPropertyChanged("matrah");
                OnPropertyChanged("tutar");
                OnPropertyChanged("yuzde");
            }

        }


        public class clsDetay : baseFicheDetail
        {
            
            public clsDetay()
            {
                // Subscribed in the constructor so that every row, from creation on, re-announces
                // kalanMiktar whenever the inherited miktar event fires.
                OnMiktarChange += new eventVoidHandler(clsDetay_OnMiktarChange);
            }

            void clsDetay_OnMiktarChange()
            {
                OnPropertyChanged("kalanMiktar");
            }
        }


        /// <summary>
        /// Same derivation as in clsAmbarFisi, e.g. birimFiyat 1.234 and miktar 3 give tutar 3.70,
        /// but here every += on toplamTutar also raises toplamTutar and Net, so each row produces
        /// two notifications for the total.
        /// </summary>
        public void TotalCal()
        {
            try
            {
                toplamMiktar = 0;
                toplamTutar = 0;
                for (int i = 0; i < detay.Count; i++)
                {
                    detay[i].tutar = Math.Round(detay[i].birimFiyat * detay[i].miktar, 2);
                    toplamMiktar += detay[i].miktar;
                    toplamTutar += detay[i].tutar;
                }
            }
            catch
            {
            }


        }

        /// <summary>
        /// Stops at the first row with miktar above zero; an empty detay gives false.
        /// </summary>
        public bool GirelenBilgiVarmi
        {
            get
            {
                for (int i = 0; i < detay.Count; i++)
                {
                    if (detay[i].miktar > 0)
                        return true;
                }
                return false;
            }
        }

    }
}
