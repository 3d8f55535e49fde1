/*
 * Models an order with bindable header fields, customer and project codes, a footer discount and a
 * BindingList of lines, and computes the order's amounts and totals in TotalCal. Each line gets an
 * amount and up to two chained discounts. The footer discount is then resolved against the summed
 * line net and spread back over each line by percentage, and VAT is taken per line. Setters of the
 * stored totals also raise notifications for the computed Net and GenelIndirim, so bound views
 * stay current.
 */
using System;
using System.ComponentModel;
using System.Data.SqlServerCe;
using System.Windows.Forms;
using GalneNor.General;

namespace GalneNor.Siniflar
{
    public class clsSiparis:clsBaseClass
    {
        public int siparisID { get; set; }
        public DateTime createTarih;
        /// <summary>
        /// Public field with no change notification.
        /// </summary>
        public int plasiyerID;

        private double _toplamMiktar;
        public double toplamMiktar 
        {
            get
            {
                return _toplamMiktar;
            }
            set
            {
                _toplamMiktar = value;
                OnPropertyChanged("toplamMiktar");
            }
        }
        private double _toplamTutar;
        public double toplamTutar 
        { 
            get
            {
                return _toplamTutar;
            }
            set
            {
                _toplamTutar = value;
                OnPropertyChanged("toplamTutar");
                OnPropertyChanged("Net");
            }
        }
        private double _toplamIndirim;
        public double toplamIndirim 
        {
            get
            {
                return _toplamIndirim;
            }
            set
            {
                _toplamIndirim = value;
                OnPropertyChanged("toplamIndirim");
                OnPropertyChanged("GenelIndirim");
                OnPropertyChanged("Net");
            }
        }
        private double _toplamKdv;
        public double toplamKdv 
        {
            get
            {
                return _toplamKdv;
            }
            set
            {
                _toplamKdv = value;
                OnPropertyChanged("toplamKdv");
                OnPropertyChanged("Net");
            }
        }
        
        public double GenelIndirim
        {
            get
            {
                // Reads the backing field for the line discounts and the property for the footer
                // discount; both hold the same values their setters stored.
                return (this._toplamIndirim + this.altIndTutar);
            }
        }
        /// <summary>
        /// Gross minus both discount levels plus VAT. With the TotalCal example below: 100 - 14.5 -
        /// 8.55 + 15.39 = 92.34.
        /// </summary>
        public double Net
        {
            get
            {
                return this.toplamTutar - this.toplamIndirim - this.altIndTutar + this.toplamKdv;
            }
        }

        /// <summary>
        /// In TotalCal, 0 clears the footer discount, 1 lets altIndYuzde drive altIndTutar, and 2
        /// lets altIndTutar drive altIndYuzde; other values are left unchanged.
        /// </summary>
        public int altIndType { get; set; }
        public double altIndYuzde { get; set; }
        private double _altIndTutar;
        public double altIndTutar 
        {
            get
            {
                return _altIndTutar;
            }
            set
            {
                _altIndTutar = value;
                OnPropertyChanged("altIndTutar");
                OnPropertyChanged("GenelIndirim");
                OnPropertyChanged("Net");
            }
        }
        public int cariID { get; set; }
        private string _cariKod;
        public string cariKod { get { return _cariKod; } set { _cariKod = value; OnPropertyChanged("cariKod"); } }
        private string _cariAdi;
        public string cariAdi { get { return _cariAdi; } set { _cariAdi = value; OnPropertyChanged("cariAdi"); } }
        private double _cariBakiye;
        public double cariBakiye { get { return _cariBakiye; } set { _cariBakiye = value; OnPropertyChanged("cariBakiye"); } }
        public int projeID { get; set; }
        private string _projeKod;
        public string projeKod { get { return _projeKod; } set { _projeKod = value; OnPropertyChanged("projeKod"); } }
        private string _projeAdi;
        public string projeAdi { get { return _projeAdi; } set { _projeAdi = value; OnPropertyChanged("projeAdi"); } }
        
        /// <summary>
        /// TotalCal writes tutar, the discount pairs, toplam and kdvTutar back into each row of
        /// this list.
        /// </summary>
        public BindingList<clsDetay> detay = new BindingList<clsDetay>();

               
        private string _belgeNo="";
        public string belgeNo { get { return _belgeNo; } set { _belgeNo = value; OnPropertyChanged("belgeNo"); } }
        private DateTime _tarih = DateTime.Now;
        public DateTime tarih { get { return _tarih; } set { _tarih = value; OnPropertyChanged("tarih"); } }
        private string _aciklama1 = "";
        public string aciklama1 { get { return _aciklama1; } set { _aciklama1 = value; OnPropertyChanged("aciklama1"); } }
        private string _aciklama2 = "";
        public string aciklama2 { get { return _aciklama2; } set { _aciklama2 = value; OnPropertyChanged("aciklama2"); } }
        private string _aciklama3 = "";
        public string aciklama3 { get { return _aciklama3; } set { _aciklama3 = value; OnPropertyChanged("aciklama3"); } }
        private string _aciklama4 = "";
        public string aciklama4 { get { return _aciklama4; } set { _aciklama4 = value; OnPropertyChanged("aciklama4"); } }
        public int depoID { get; set; }

        /// <summary>
        /// Resets all four totals and makes a first pass over the lines. It then resolves the
        /// footer discount from that pass's totals and makes a second pass that needs the resolved
        /// altIndYuzde; reordering these steps would spread a stale percentage. An empty list
        /// leaves every total at 0, but footer mode 2 then divides by zero and gives NaN or
        /// infinity.
        /// </summary>
        public void TotalCal()
        {
            // Any exception is swallowed and leaves the totals as far as they were summed.
            try
            {
                toplamMiktar = 0;
                toplamTutar = 0;
                toplamIndirim = 0;
                toplamKdv = 0;

                for (int i = 0; i < detay.Count; i++)
                {
                    // Example: birimFiyat 20 and miktar 5 give tutar 100.
                    detay[i].tutar = Math.Round(detay[i].birimFiyat * detay[i].miktar, 2);

                    // In mode 2, an entered indTutar1 of 10 on tutar 100 gives indYuzde1 10. A
                    // zero tutar makes the division give NaN or infinity rather than an exception.
                    switch (detay[i].indType1)
                    {
                        case 0:
                            detay[i].indType1 = 0;
                            detay[i].indYuzde1 = 0;
                            detay[i].indTutar1 = 0;
                            break;
                        case 1:
                            detay[i].indTutar1 = Math.Round(detay[i].tutar * detay[i].indYuzde1 / 100, 2);
                            break;
                        case 2:
                            detay[i].indYuzde1 = detay[i].indTutar1 * 100 / detay[i].tutar;
                            break;

                    }

                    // The second discount is taken on tutar minus indTutar1: 5 percent of 90 is
                    // 4.5, so the line's discounts total 14.5.
                    switch (detay[i].indType2)
                    {
                        case 0:
                            detay[i].indType2 = 0;
                            detay[i].indYuzde2 = 0;
                            detay[i].indTutar2 = 0;
                            break;
                        case 1:
                            detay[i].indTutar2 = Math.Round((detay[i].tutar - detay[i].indTutar1) * detay[i].indYuzde2 / 100, 2);
                            break;
                        case 2:
                            detay[i].indYuzde2 = detay[i].indTutar2 * 100 / (detay[i].tutar - detay[i].indTutar1);
                            break;

                    }
                    toplamMiktar += detay[i].miktar;
                    toplamTutar += detay[i].tutar;
                    toplamIndirim += detay[i].indTutar1 + detay[i].indTutar2;
                }
                // In mode 1, altIndYuzde 10 on 100 - 14.5 = 85.5 gives altIndTutar 8.55.
                switch ((int)altIndType)
                {
                    case 0:
                        altIndYuzde = 0;
                        altIndTutar = 0;
                        break;
                    case 1:
                        altIndTutar = Math.Round((toplamTutar - toplamIndirim) * altIndYuzde / 100, 2);
                        break;
                    case 2:
                        altIndYuzde = altIndTutar * 100 / (toplamTutar - toplamIndirim);
                        break;
                }
                // Each line's toplam drops its own share of the footer discount, rounded per line:
                // 85.5 - 8.55 = 76.95, and kdv 20 then gives kdvTutar 15.39. Because rounding is
                // per line, the summed shares can differ by cents from altIndTutar.
                for (int p = 0; p < detay.Count; p++)
                {
                    //genel indirim olayı
                    detay[p].toplam = detay[p].tutar - detay[p].indTutar1 - detay[p].indTutar2 - Math.Round((detay[p].tutar - detay[p].indTutar1 - detay[p].indTutar2) * altIndYuzde / 100, 2);

                    detay[p].kdvTutar = Math.Round(detay[p].toplam * detay[p].kdv / 100, 2);

                    toplamKdv += detay[p].kdvTutar;
                }

            }
            catch { }
        }

        public class clsDetay : baseFicheDetail
        {
        }


        public static clsSiparis Load(int ID)
        {
            try
            {
                clsSiparis siparis = new clsSiparis();
                return siparis;
            }
            catch
            {
                return null;
            }
        }
    }

}
