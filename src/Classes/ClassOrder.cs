/*
 * Holds an order header with client and project fields plus a list of detail lines, and recomputes
 * the order's money totals from those lines. Each property setter raises OnPropertyChanged with
 * its own name, so bound controls refresh. Setters whose value feeds Net or GenelIndirim also
 * raise those names, because the two derived values have no setter of their own. TotalCal must run
 * after lines or discount inputs change: it rewrites line amounts, discounts and VAT in place,
 * then refreshes the totals through the notifying setters.
 */
using System;
using System.Windows.Forms;
using GalneNor.General;
using System.Data.SqlClient;
using System.Data.SqlServerCe;
using System.ComponentModel;

namespace GalneNor.Classes
{
    public class ClassOrder : ClassFiche
    {
        private DateTime _Dates = DateTime.Now;
        public DateTime Dates
        {
            get { return _Dates; }
            set { _Dates = value; OnPropertyChanged("Dates"); }
        }

        public int OrficheRef { get; set; }

        public int SourceIndex { get; set; }

        public int ClientRef { get; set; }

        private string _ClientCode;
        public string ClientCode
        {
            get { return _ClientCode; }
            set { _ClientCode = value; OnPropertyChanged("ClientCode"); }
        }

        private string _ClientName;
        public string ClientName
        {
            get { return _ClientName; }
            set { _ClientName = value; OnPropertyChanged("ClientName"); }
        }

        public int ProjectRef { get; set; }

        private string _ProjectCode;
        public string ProjectCode
        {
            get { return _ProjectCode; }
            set { _ProjectCode = value; OnPropertyChanged("ProjectCode"); }
        }

        private string _ProjectName;
        public string ProjectName
        {
            get { return _ProjectName; }
            set { _ProjectName = value; OnPropertyChanged("ProjectName"); }
        }

        public int SalesmanRef;
        private double _ClientBalance;
        public double ClientBalance
        {
            get { return _ClientBalance; }
            set { _ClientBalance = value; OnPropertyChanged("ClientBalance"); }
        }

        private double _toplamMiktar;
        private double _toplamTutar;
        private double _toplamIndirim;
        private double _toplamKdv;
        public double toplamMiktar { get { return _toplamMiktar; } set { _toplamMiktar = value; OnPropertyChanged("toplamMiktar"); } }
        public double toplamTutar { get { return _toplamTutar; } set { _toplamTutar = value; OnPropertyChanged("toplamTutar"); OnPropertyChanged("Net"); } }
        public double toplamIndirim { get { return _toplamIndirim; } set { _toplamIndirim = value; OnPropertyChanged("toplamIndirim"); OnPropertyChanged("GenelIndirim"); OnPropertyChanged("Net"); } }
        public double toplamKdv { get { return _toplamKdv; } set { _toplamKdv = value; OnPropertyChanged("toplamKdv"); OnPropertyChanged("Net"); } }
        /// <summary>
        /// Computed on each read from the line discounts plus the footer discount, so it only
        /// refreshes in the UI because the setters of its inputs raise "GenelIndirim".
        /// </summary>
        public double GenelIndirim { get { return this.toplamIndirim + this.altIndTutar; } }
        /// <summary>
        /// Example: toplamTutar 1000, toplamIndirim 100, altIndTutar 18 and toplamKdv 158.76 give
        /// 1000 - 100 - 18 + 158.76 = 1040.76.
        /// </summary>
        public double Net { get { return this.toplamTutar - this.toplamIndirim - this.altIndTutar + this.toplamKdv; } }

        /// <summary>
        /// Mode read by TotalCal. 0 clears both footer values, 1 derives altIndTutar from
        /// altIndYuzde, and 2 derives altIndYuzde from altIndTutar. Any other value leaves both as
        /// they are.
        /// </summary>
        public int altIndType { get; set; }
        public double altIndYuzde { get; set; }
        private double _altIndTutar;
        public double altIndTutar { get { return _altIndTutar; } set { _altIndTutar = value; OnPropertyChanged("altIndTutar"); OnPropertyChanged("GenelIndirim"); OnPropertyChanged("Net"); } }

        public BindingList<clsDetay> detay = new BindingList<clsDetay>();

        /// <summary>
        /// Runs two passes over detay. The footer discount needs the whole order's post-discount
        /// total, so it can only be worked out after the first pass. The second pass then spreads
        /// it back over each line before computing VAT. Any exception is swallowed, which can leave
        /// totals partly updated.
        /// </summary>
        public void TotalCal()
        {
            try
            {
                // Resetting through the properties rather than the fields raises change
                // notifications, so the UI sees the zeros even if the loop adds nothing.
                toplamMiktar = 0;
                toplamTutar = 0;
                toplamIndirim = 0;
                toplamKdv = 0;

                for (int i = 0; i < this.detay.Count; i++)
                {
                    // Example: Price 12.5 and Amount 3 give a tutar of 37.5.
                    this.detay[i].tutar = Math.Round(this.detay[i].Price * this.detay[i].Amount,2);

                    // Mode 1 turns a percentage into an amount: tutar 200 at 10% gives 20. Mode 2
                    // turns an amount into a percentage: 30 on 200 gives 15. With a tutar of 0,
                    // mode 2 divides doubles and yields NaN or Infinity rather than throwing.
                    switch (this.detay[i].indType1)
                    {
                        case 0: this.detay[i].indType1 = 0; this.detay[i].indYuzde1 = 0; this.detay[i].indTutar1 = 0; break;
                        case 1: this.detay[i].indTutar1 = Math.Round(this.detay[i].tutar * this.detay[i].indYuzde1 / 100, 2); break;
                        case 2: this.detay[i].indYuzde1 = this.detay[i].indTutar1 * 100 / this.detay[i].tutar; break;
                    }

                    // The second discount is taken from what remains after the first. For example,
                    // 200 - 20 = 180, and at 5% that gives 9. Mode 2 divides by that remainder.
                    switch (this.detay[i].indType2)
                    {
                        case 0: this.detay[i].indType2 = 0; this.detay[i].indYuzde2 = 0; this.detay[i].indTutar2 = 0; break;
                        case 1: this.detay[i].indTutar2 = Math.Round((this.detay[i].tutar - this.detay[i].indTutar1) * this.detay[i].indYuzde2 / 100, 2); break;
                        case 2: this.detay[i].indYuzde2 = this.detay[i].indTutar2 * 100 /(this.detay[i].tutar - this.detay[i].indTutar1);  break;
                    }

                    toplamMiktar += this.detay[i].Amount;
                    toplamTutar += this.detay[i].tutar;
                    toplamIndirim += this.detay[i].indTutar1 + this.detay[i].indTutar2;
                }

                // The footer discount is based on the order total after line discounts. For
                // example, 1000 - 100 = 900, and at 2% that gives 18.
                switch (altIndType)
                {
                    case 0: this.altIndYuzde = 0; this.altIndTutar = 0; break;
                    case 1: this.altIndTutar = Math.Round((toplamTutar - toplamIndirim) * this.altIndYuzde / 100,2); break;
                    case 2: this.altIndYuzde = this.altIndTutar * 100 / (toplamTutar - toplamIndirim); break;
                }

                // Each line's toplam subtracts its own rounded share of the footer percentage. For
                // example, a line with 180 left at 2% loses 3.6, giving 176.4, and at 18% VAT gets
                // 31.75. The per-line shares are rounded separately, so their sum can differ from
                // altIndTutar by cents.
                for (int i = 0; i < this.detay.Count; i++)
                {
                    this.detay[i].toplam = this.detay[i].tutar - this.detay[i].indTutar1 - this.detay[i].indTutar2 - Math.Round((this.detay[i].tutar - this.detay[i].indTutar1 - this.detay[i].indTutar2) * this.altIndYuzde / 100, 2);
                    this.detay[i].VatAmnt = Math.Round(this.detay[i].toplam * this.detay[i].Vat / 100,2);
                    toplamKdv += this.detay[i].VatAmnt;
                }
            }
            catch { }
        }

        public class clsDetay : ClassFicheLines
        {
        }

        public static ClassOrder Load(int ID)
        {
            try
            {
                ClassOrder o = new ClassOrder();

                return o;
            }
            catch
            {
                return null;
            }
        }
    }
}
