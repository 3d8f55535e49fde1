/*
 * Holds an opening slip's header, project details and a bindable list of lines, and totals those
 * lines. TotalCal resets the quantity and amount totals. It writes each line's amount as price
 * times quantity rounded to two decimals and sums both, with no discounts or VAT. Total setters
 * raise change notifications so bound views refresh. Any exception inside TotalCal is swallowed,
 * leaving the totals as far as the loop got.
 */
using System;
using System.ComponentModel;
using System.Linq.Expressions;
using GalneNor.General;

namespace GalneNor.Classes
{
    public class ClassOpening : ClassFiche
    {
        public int fireFisiID { get; set; }
        /// <summary>
        /// Plain field, so assigning it raises no change notification.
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
        /// Empty-string default keeps DoCode non-null until it is assigned.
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

        /// <summary>
        /// Lines whose Price and Amount TotalCal reads and whose tutar it overwrites.
        /// </summary>
        public BindingList<clsDetay> detay = new BindingList<clsDetay>();
        public class clsDetay : ClassFicheLines
        {
        }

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
                toplamMiktar = 0;
                toplamTutar = 0;
                // Example: price 2.5 and quantity 3 give a line amount of 7.5, added to
                // toplamTutar while 3 goes to toplamMiktar; with no lines both totals stay 0.
                for (int i = 0; i < this.detay.Count; i++)
                {
                    this.detay[i].tutar = Math.Round(this.detay[i].Price * this.detay[i].Amount, 2);
                    this.toplamMiktar += this.detay[i].Amount;
                    this.toplamTutar += this.detay[i].tutar;
                }
            }
            catch { }
        }

        public static ClassWarehouseTransfer Load(int ID)
        {
            try
            {
                ClassWarehouseTransfer _temp = new ClassWarehouseTransfer();
                return _temp;
            }
            catch (Exception err)
            {
                return null;
            }
        }
    }
}
