using System;
using System.ComponentModel;
using System.Linq.Expressions;
using GalneNor.General;

namespace GalneNor.Classes
{
    /// <summary>
    /// Wastage slip. Its totals are stored and set only by TotalCal, the same way as the stock
    /// opening.
    /// </summary>
    public class ClassWastageFiche : ClassFiche
    {
        public int fireFisiID { get; set; }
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
                // Raises Net for bound screens, though this class defines no Net property itself.
                OnPropertyChanged("toplamTutar");
                OnPropertyChanged("Net");
            }
        }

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



        /// <summary>
        /// Resets the totals, then sets each line amount to price × quantity rounded to 2 places
        /// and adds it up. For example, 1.5 × 4 = 6.00. Exceptions are swallowed and the totals
        /// stay partial.
        /// </summary>
        public void TotalCal()
        {
            try
            {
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

        /// <summary>
        /// Ignores ID and returns a new empty object of another type. It never reads stored data.
        /// </summary>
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
