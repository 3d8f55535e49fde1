/*
 * Holds a quick production slip: header, project details, a bindable list of lines and a separate
 * single line in uretilecekMalzeme. TotalCal sums only the detay list, setting each line's amount
 * to price times quantity rounded to two decimals; uretilecekMalzeme is not part of those totals.
 * Total setters raise change notifications, and exceptions inside TotalCal are swallowed.
 */
using System;
using System.ComponentModel;
using System.Linq.Expressions;
using GalneNor.General;

namespace GalneNor.Classes
{
    public class ClassQuickProduction : ClassFiche
    {
        /// <summary>
        /// Plain field, so setting it raises no notification.
        /// </summary>
        public DateTime Credate;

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
        /// Empty-string default keeps DoCode non-null until assigned.
        /// </summary>
        private string _DoCode = "";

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

        public BindingList<clsDetay> detay = new BindingList<clsDetay>();
        public class clsDetay : ClassFicheLines
        {
        }

        /// <summary>
        /// A line object kept apart from detay, created with the slip so it is non-null from the
        /// start.
        /// </summary>
        public ClassFicheLines uretilecekMalzeme = new ClassFicheLines();

        /// <summary>
        /// Defaults to the moment of construction.
        /// </summary>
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

        public int SourceIndex { get; set; }

        #endregion



        public void TotalCal()
        {
            try
            {
                // Totals are zeroed first since the loop accumulates with +=; with no lines both
                // stay 0. Example: price 4 and quantity 2.5 give a line amount of 10.
                toplamMiktar = 0;
                toplamTutar = 0;
                for (int i = 0; i < this.detay.Count; i++)
                {
                    this.detay[i].tutar = Math.Round(this.detay[i].Price * this.detay[i].Amount, 2);
                    this.toplamMiktar += this.detay[i].Amount;
                    this.toplamTutar += this.detay[i].tutar;
                }
            }
            catch { }
        }
    }
}
