/*
 * Holds a slip for a client and project together with a bindable list of clsDetay entries, each
 * with an amount, a count, two dates and text fields. Entry setters raise change notifications on
 * the entry only. The slip's toplamTutar and ortalamaYas are recomputed from detay on every read,
 * so after editing entries a caller invokes ToplamTutarGuncelle to make bound views re-read
 * toplamTutar. Clone on an entry gives a shallow member-by-member copy.
 */
using System;
using System.ComponentModel;
using GalneNor.General;

namespace GalneNor.Classes
{
    public class clsCekSenet : ClassFiche
    {
        public int cekSenetID { get; set; }
        public int type { get; set; }
        public int ClientRef { get; set; }
        private string _ClientCode;
        public string ClientCode
        {
            get { return _ClientCode; }
            set
            {
                _ClientCode = value;
                OnPropertyChanged("ClientCode");
            }
        }

        private string _ClientName;
        public string ClientName
        {
            get { return _ClientName; }
            set
            {
                _ClientName = value;
                OnPropertyChanged("ClientName");
            }
        }

        private double _ClientBalance;
        public double ClientBalance
        {
            get { return _ClientBalance; }
            set
            {
                _ClientBalance = value;
                OnPropertyChanged("ClientBalance");
            }
        }
        
        /// <summary>
        /// Dates defaults to the moment of construction; Credate is a plain field without
        /// notification.
        /// </summary>
        private DateTime _Dates = DateTime.Now;
        public DateTime Credate;
        public DateTime Dates
        {
            get { return _Dates; }
            set
            {
                _Dates = value;
                OnPropertyChanged("Dates");
            }
        }

        /// <summary>
        /// Public backing field: writing it directly bypasses the notification that Explanation
        /// raises.
        /// </summary>
        public string _Explanation = "";
        public string Explanation
        {
            get { return _Explanation; }
            set
            {
                _Explanation = value;
                OnPropertyChanged("Explanation");
            }
        }

        public BindingList<clsDetay> detay = new BindingList<clsDetay>();
        /// <summary>
        /// Entry type; its setters notify only listeners on this entry, not the owning slip.
        /// </summary>
        public class clsDetay : BusinessObjectBase
        {
            /// <summary>
            /// Returns a new object on each read; MemberwiseClone copies fields shallowly, so
            /// reference-typed fields end up shared between copy and original.
            /// </summary>
            public clsDetay Clone
            {
                get { return (clsDetay)this.MemberwiseClone(); }
            }
            public int type { get; set; }
            /// <summary>
            /// A new entry starts with a count of 1.
            /// </summary>
            private int _sayi = 1;
            public int sayi
            {
                get { return _sayi; }
                set
                {
                    _sayi = value;
                    OnPropertyChanged("sayi");
                }
            }

            /// <summary>
            /// Both dates default to today at midnight; ortalamaYas measures the gap between them.
            /// </summary>
            private DateTime _vadeTarih = DateTime.Today;
            public DateTime vadeTarih
            {
                get { return _vadeTarih; }
                set
                {
                    _vadeTarih = value;
                    OnPropertyChanged("vadeTarih");
                }
            }

            private DateTime _tanzimTarih = DateTime.Today;
            public DateTime tanzimTarih
            {
                get { return _tanzimTarih; }
                set
                {
                    _tanzimTarih = value;
                    OnPropertyChanged("tanzimTarih");
                }
            }

            /// <summary>
            /// Amount fields start at zero; only tutar feeds the slip's toplamTutar.
            /// </summary>
            private double _pul = 0;
            public double pul
            {
                get { return _pul; }
                set
                {
                    _pul = value;
                    OnPropertyChanged("pul");
                }
            }

            private double _tutar = 0;
            public double tutar
            {
                get { return _tutar; }
                set
                {
                    _tutar = value;
                    OnPropertyChanged("tutar");
                }
            }

            /// <summary>
            /// Text fields start as empty strings, so they read non-null until set.
            /// </summary>
            private string _seriNo = "";
            public string seriNo
            {
                get { return _seriNo; }
                set
                {
                    _seriNo = value;
                    OnPropertyChanged("seriNo");
                }
            }
            private string _borclu = "";
            public string borclu
            {
                get { return _borclu; }
                set
                {
                    _borclu = value;
                    OnPropertyChanged("borclu");
                }
            }
            private string _kefil = "";
            public string kefil
            {
                get { return _kefil; }
                set
                {
                    _kefil = value;
                    OnPropertyChanged("kefil");
                }
            }
            private string _odemeYeri = "";
            public string odemeYeri
            {
                get { return _odemeYeri; }
                set
                {
                    _odemeYeri = value;
                    OnPropertyChanged("odemeYeri");
                }
            }
            private string _bankAdi = "";
            public string bankAdi
            {
                get { return _bankAdi; }
                set
                {
                    _bankAdi = value;
                    OnPropertyChanged("bankAdi");
                }
            }
            private string _subeKodu = "";
            public string subeKodu
            {
                get { return _subeKodu; }
                set
                {
                    _subeKodu = value;
                    OnPropertyChanged("subeKodu");
                }
            }
            private string _hesapNo = "";
            public string hesapNo
            {
                get { return _hesapNo; }
                set
                {
                    _hesapNo = value;
                    OnPropertyChanged("hesapNo");
                }
            }
            private string _muhabirSube = "";
            public string muhabirSube
            {
                get { return _muhabirSube; }
                set
                {
                    _muhabirSube = value;
                    OnPropertyChanged("muhabirSube");
                }
            }
        }
        /// <summary>
        /// Recomputed on each read by summing entry amounts, and 0 with no entries. It has no
        /// setter, hence ToplamTutarGuncelle.
        /// </summary>
        public double toplamTutar
        {
            get
            {
                double deger = 0;
                for (int i = 0; i < detay.Count; i++)
                {
                    deger += detay[i].tutar;
                }
                return deger;
            }
        }
        /// <summary>
        /// Raises only the notification; call it after entries are added, removed or edited so
        /// bound views re-read the sum.
        /// </summary>
        public void ToplamTutarGuncelle()
        {
            OnPropertyChanged("toplamTutar");
        }

        /// <summary>
        /// Average of whole days from tanzimTarih to vadeTarih, using integer division that
        /// truncates: entries of 30 and 45 days give 75 / 2 = 37. Entries with vadeTarih before
        /// tanzimTarih add negative days. With no entries it returns 0 without dividing, and no
        /// notification is raised for this value.
        /// </summary>
        public int ortalamaYas
        {
            get
            {
                int deger = 0;
                for (int i = 0; i < detay.Count; i++)
                {
                    deger += detay[i].vadeTarih.Subtract(detay[i].tanzimTarih).Days;
                }
                if (detay.Count > 0)
                    deger /= detay.Count;
                return deger;
            }
        }
        /// <summary>
        /// Project identifier without notification; the code and name below notify on change.
        /// </summary>
        public int ProjectRef { get; set; }

        private string _ProjectCode;
        public string ProjectCode
        {
            get { return _ProjectCode; }
            set
            {
                _ProjectCode = value;
                OnPropertyChanged("ProjectCode");
            }
        }

        private string _ProjectName;
        public string ProjectName
        {
            get { return _ProjectName; }
            set
            {
                _ProjectName = value;
                OnPropertyChanged("ProjectName");
            }
        }
    }
}
