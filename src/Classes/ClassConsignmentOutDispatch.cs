/*
 * Keeps a dispatch slip's header values, client and project details and a bindable list of lines,
 * and works out the slip's totals from those lines. Each total setter raises change notifications
 * for itself and for the derived GenelIndirim and Net values, so bound views refresh as TotalCal
 * writes them. TotalCal must be run after lines or discount inputs change. It prices every line
 * and applies two stacked line discounts. It then spreads a footer discount back over the lines,
 * computes VAT on what remains and accumulates the header totals.
 */
using System;
using System.ComponentModel;
using System.Linq.Expressions;
using GalneNor.General;

namespace GalneNor.Classes
{
    public class ClassConsignmentOutDispatch : ClassFiche
    {
        public int OrficheRef { get; set; }
        /// <summary>
        /// Plain field rather than property, so assigning it raises no change notification; the
        /// same holds for Credate.
        /// </summary>
        public int SalesmanRef;
        public DateTime Credate;
        public int SourceIndex { get; set; }

        private double _toplamMiktar;
        public double toplamMiktar
        {
            get { return _toplamMiktar; }
            set
            {
                _toplamMiktar = value;
                OnPropertyChanged("toplamMiktar");
            }
        }

        /// <summary>
        /// Gross sum of line amounts before any discount; Net reads it, hence the extra
        /// notification.
        /// </summary>
        private double _toplamTutar;
        public double toplamTutar
        {
            get { return _toplamTutar; }
            set
            {
                _toplamTutar = value;
                OnPropertyChanged("toplamTutar");
                OnPropertyChanged("Net");
            }
        }

        /// <summary>
        /// Sum of both line-level discounts over all lines, excluding the footer discount held in
        /// altIndTutar.
        /// </summary>
        private double _toplamIndirim;
        public double toplamIndirim
        {
            get { return _toplamIndirim; }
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
            get { return _toplamKdv; }
            set
            {
                _toplamKdv = value;
                OnPropertyChanged("toplamKdv");
                OnPropertyChanged("Net");
            }
        }

        /// <summary>
        /// Computed on each read and has no setter, so toplamIndirim and altIndTutar announce it
        /// when they change.
        /// </summary>
        public double GenelIndirim
        {
            get { return _toplamIndirim + altIndTutar; }
        }

        /// <summary>
        /// Worked value: gross 30, line discount 3, footer discount 2.70 and VAT 4.37 give a Net of
        /// 28.67.
        /// </summary>
        public double Net { get { return toplamTutar - toplamIndirim - altIndTutar + toplamKdv; } }

        /// <summary>
        /// Selects how TotalCal treats the footer discount: 0 clears it, 1 derives the amount from
        /// altIndYuzde, 2 derives the percentage from altIndTutar, and other values leave both
        /// untouched. Neither this nor altIndYuzde raises notifications.
        /// </summary>
        public int altIndType { get; set; }
        public double altIndYuzde { get; set; }
        private double _altIndTutar;
        public double altIndTutar
        {
            get { return _altIndTutar; }
            set
            {
                _altIndTutar = value;
                OnPropertyChanged("altIndTutar");
                OnPropertyChanged("GenelIndirim");
                OnPropertyChanged("Net");
            }
        }

        #region ##### Client #####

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

        #endregion

        #region ##### Project #####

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

        #endregion

        #region ##### ORDER #####

        /// <summary>
        /// Lines of the slip; TotalCal reads their price, quantity and discount inputs and writes
        /// back amounts, discounts, line totals and VAT.
        /// </summary>
        public BindingList<clsDetay> detay = new BindingList<clsDetay>();
        public class clsDetay : ClassFicheLines
        {
        }

        /// <summary>
        /// Starts as an empty string so DoCode reads non-null before it is set.
        /// </summary>
        private string _DoCode = "";

        private DateTime _Dates = DateTime.Now;
        public DateTime Dates
        {
            get { return _Dates; }
            set
            {
                _Dates = value;
                OnPropertyChanged("Dates");
            }
        }

        public string DoCode
        {
            get { return _DoCode; }
            set
            {
                _DoCode = value;
                OnPropertyChanged("DoCode");
            }
        }

        #endregion



        /// <summary>
        /// Any exception is swallowed, leaving the totals as far as the loops got; because the
        /// setters fire notifications, bound views see each intermediate value.
        /// </summary>
        public void TotalCal()
        {
            try
            {
                // Header totals are reset first because both loops add into them with +=.
                toplamMiktar = 0;
                toplamTutar = 0;
                toplamIndirim = 0;
                toplamKdv = 0;

                int i;
                int j;

                #region ##### calculations for each line #####

                for (i = 0; i < this.detay.Count; i++)
                {
                    // Line amount is rounded to two decimals before any discount is applied to it;
                    // Math.Round here uses its default midpoint-to-even rule.
                    detay[i].tutar = Math.Round(detay[i].Price * detay[i].Amount, 2);
                    // First line discount: type 1 turns the percentage into an amount, e.g. 10% of
                    // 30 gives 3; type 2 turns an entered amount back into a percentage of the
                    // line amount; type 0 clears it.
                    switch (detay[i].indType1)
                    {
                        case 0:
                            {
                                detay[i].indType1= 0;
                                detay[i].indYuzde1 = 0;
                                detay[i].indTutar1 = 0;
                                break;
                            }
                        case 1:
                            {
                                detay[i].indTutar1 = Math.Round(detay[i].tutar * detay[i].indYuzde1 / 100, 2);
                                break;
                            }
                        case 2:
                            {
                                detay[i].indYuzde1 = detay[i].indTutar1 * 100 / detay[i].tutar;
                                break;
                            }
                    }

                    // Second discount is stacked: it is taken from the amount left after the
                    // first, so 5% after 30 less 3 is 1.35, not 1.50.
                    switch (detay[i].indType2)
                    {
                        case 0:
                            {
                                detay[i].indType2 = 0;
                                detay[i].indYuzde2 = 0;
                                detay[i].indTutar2 = 0;
                                break;
                            }
                        case 1:
                            {
                                detay[i].indTutar2 = Math.Round((detay[i].tutar - detay[i].indTutar1) * detay[i].indYuzde2 / 100, 2);
                                break;
                            }
                        case 2:
                            {
                                detay[i].indYuzde2 = detay[i].indTutar2 * 100 / (detay[i].tutar - detay[i].indTutar1);
                                break;
                            }
                    }

                    // Quantities, gross amounts and both line discounts are summed here; VAT waits
                    // for the second loop.
                    toplamMiktar += this.detay[i].Amount;
                    toplamTutar += this.detay[i].tutar;
                    toplamIndirim += detay[i].indTutar1 + detay[i].indTutar2;
                }
                #endregion

                // Footer discount is based on the gross total less line discounts, e.g. 10% of (30
                // - 3) gives 2.70; it must be settled before the second loop, which needs
                // altIndYuzde.
                switch (altIndType)
                {
                    case 0:
                        {
                            altIndYuzde = 0;
                            altIndTutar = 0;
                            break;
                        }
                    case 1:
                        {
                            altIndTutar = Math.Round((toplamTutar - toplamIndirim) * altIndYuzde / 100, 2);
                            break;
                        }
                    case 2:
                        {
                            altIndYuzde = altIndTutar * 100 / (toplamTutar - toplamIndirim);
                            break;
                        }
                }

                // Second pass: each line's share of the footer discount is its own post-discount
                // amount times altIndYuzde, rounded per line, so the shares can differ by rounding
                // from altIndTutar. A line of 27 at 10% keeps 24.30.
                for (j = 0; j < this.detay.Count; j++)
                {
                    this.detay[j].toplam = this.detay[j].tutar - this.detay[j].indTutar1 - this.detay[j].indTutar2 - 
                        Math.Round((detay[j].tutar - detay[j].indTutar1 - detay[j].indTutar2) * altIndYuzde / 100, 2);
                    // VAT is charged on the line total after all discounts, e.g. 24.30 at a rate
                    // of 18 gives 4.374, rounded to 4.37.
                    this.detay[j].VatAmnt = Math.Round(this.detay[j].toplam * this.detay[j].Vat / 100, 2);
                    toplamKdv += this.detay[j].VatAmnt;
                }
            }
            catch { }
        }

        public static ClassOrder Load(int ID)
        {
            try
            {
                ClassOrder _temp = new ClassOrder();
                return _temp;
            }
            catch (Exception err)
            {
                return null;
            }
        }
    }
}
