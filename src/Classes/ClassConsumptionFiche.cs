/*
 * Models a consumption fiche as a header with client, salesman and project references, bindable
 * date and code properties, and a detay list of lines. TotalCal derives each line's tutar and the
 * header totals from the lines' Price and Amount, so it needs to run again after lines or their
 * quantities change.
 */
using System;
using System.ComponentModel;
using GalneNor.General;

namespace GalneNor.Classes
{
    public class ClassConsumptionFiche : ClassFiche
    {
        /// <summary>
        /// Defaults to the moment the object is constructed, and each set passes the name to
        /// OnPropertyChanged.
        /// </summary>
        private DateTime _Dates = DateTime.Now;
        public DateTime Dates
        {
            get { return _Dates; }
            set { _Dates = value; OnPropertyChanged("Dates"); }
        }
        public DateTime Credate;
        public int SourceIndex { get; set; }
        public int fireFisiID { get; set; }
        public int ClientRef { get; set; }
        private string _ClientCode;
        public string ClientCode
        {
            get { return _ClientCode; }
            set { _ClientCode = value; OnPropertyChanged("ClientCode"); }
        }
        public int SalesmanRef { get; set; }
        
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
        
        private double _toplamMiktar;
        public double toplamMiktar
        {
            get { return _toplamMiktar; }
            set { _toplamMiktar = value; OnPropertyChanged("toplamMiktar"); }
        }
        private double _toplamTutar;
        public double toplamTutar
        {
            get { return _toplamTutar; }
            set { _toplamTutar = value; OnPropertyChanged("toplamTutar"); OnPropertyChanged("Net"); }
        }
        
        public BindingList<clsDetay> detay = new BindingList<clsDetay>();

        /// <summary>
        /// Resets both totals and rebuilds them in one pass. For example, Price 2.5 and Amount 3
        /// give tutar 7.5, which is added to toplamTutar, while 3 is added to toplamMiktar. An
        /// exception inside the loop is swallowed and leaves the totals as summed up to that line.
        /// </summary>
        public void TotalCal()
        {
            try
            {
                toplamMiktar = 0;
                toplamTutar = 0;
                for (int i = 0; i < detay.Count; i++)
                {
                    detay[i].tutar = Math.Round(detay[i].Price * detay[i].Amount, 2);
                    toplamMiktar += detay[i].Amount;
                    toplamTutar += detay[i].tutar;
                }
            }
            catch
            {

            }
        }
        public static ClassConsumptionFiche Load(int ID)
        {
            try
            {
                ClassConsumptionFiche ret = new ClassConsumptionFiche();
                return ret;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Adds nothing to ClassFicheLines. Because it is nested, this is the clsDetay that detay
        /// resolves to here, not the namespace-level one.
        /// </summary>
        public class clsDetay : ClassFicheLines
        {

        }

    }
}
