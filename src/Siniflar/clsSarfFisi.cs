using System;
using System.Windows.Forms;
using System.Data.SqlServerCe;
using System.ComponentModel;
using GalneNor.General;

namespace GalneNor.Siniflar
{
    /// <summary>
    /// Consumption slip; keeps description fields and quantity and amount totals over its own
    /// nested line type.
    /// </summary>
    public class clsSarfFisi : clsBaseClass
    {

        public DateTime createTarih;
        private string _belgeNo = "";
        private DateTime _tarih = System.DateTime.Now;
        private string _aciklama1 = "";
        private string _aciklama2 = "";
        private string _aciklama3 = "";
        private string _aciklama4 = "";
        private double _toplamMiktar = 0;
        private double _toplamTutar = 0;
        private string _projeKod;
        private string _projeAdi;
        public int fireFisiID { get; set; }
        public double toplamMiktar
        {
            get { return _toplamMiktar; }
            set { _toplamMiktar = value; OnPropertyChanged("toplamMiktar"); }
        }
        public double toplamTutar
        {
            get { return _toplamTutar; }
            // Announces Net as well as toplamTutar, since bindings may observe Net.
            set { _toplamTutar = value; OnPropertyChanged("toplamTutar"); OnPropertyChanged("Net"); }
        }
        public int projeID { get; set; }
        public string projeKod
        {
            get { return _projeKod; }
            set { _projeKod = value; OnPropertyChanged("projeKod"); }
        }
        public string projeAdi
        {
            get { return _projeAdi; }
            set { _projeAdi = value; OnPropertyChanged("projeAdi"); }
        }
        public string belgeNo
        {
            get { return _belgeNo; }
            set { _belgeNo = value; OnPropertyChanged("belgeNo"); }
        }
        public DateTime tarih
        {
            get { return _tarih; }
            set { _tarih = value; OnPropertyChanged("tarih"); }
        }
        public string aciklama1
        {
            get { return _aciklama1; }
            set { _aciklama1 = value; OnPropertyChanged("aciklama1"); }
        }
        public string aciklama2
        {
            get { return _aciklama2; }
            set { _aciklama2 = value; OnPropertyChanged("aciklama2"); }
        }
        public string aciklama3
        {
            get { return _aciklama3; }
            set { _aciklama3 = value; OnPropertyChanged("aciklama3"); }
        }
        public string aciklama4
        {
            get { return _aciklama4; }
            set { _aciklama4 = value; OnPropertyChanged("aciklama4"); }
        }
        public int depoID { get; set; }

        public BindingList<clsDetay> detay = new BindingList<clsDetay>();

        /// <summary>
        /// Same rule as the request: line amount is price times quantity rounded to 2 decimals,
        /// then summed. Errors are swallowed, which leaves the totals partial.
        /// </summary>
        public void TotalCal()
        {
            try
            {
                // Reset so that repeated calls do not add onto earlier totals.
                toplamMiktar = 0;
                toplamTutar = 0;

                //tutarları oluştur
                for (int i = 0; i < detay.Count; i++)
                {
                    detay[i].tutar = System.Math.Round(detay[i].birimFiyat * detay[i].miktar, 2);
                    toplamMiktar = toplamMiktar + detay[i].miktar;
                    toplamTutar = toplamTutar + detay[i].tutar;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Returns a new, empty clsAmbarFisi without reading anything, so ID has no effect.
        /// </summary>
        public static clsAmbarFisi Load(int ID)
        {
            try
            {
                clsAmbarFisi fis = new clsAmbarFisi();



                return fis;
            }
            catch
            {
                return null;
            }
        }

        //Detay sınıfı
        public class clsDetay : baseFicheDetail
        {
            public clsDetay()
            {
            }
        }
    }
}
