/*
 * Holds a single-amount slip with client, project and salesman references, a date and two
 * explanation texts, with no lines or totals logic. The text, date, balance and amount properties
 * raise change notifications through their setters. The identifier and reference properties and
 * the Credate field do not.
 */
using System;
using GalneNor.General;

namespace GalneNor.Classes
{
    public class clsNakitTahsilat : ClassFiche
    {
        public int nakitTahsilatID { get; set; }
        public int kasaID { get; set; }
        public DateTime Credate;
        /// <summary>
        /// Defaults to today at midnight, not the current time.
        /// </summary>
        private DateTime _Dates = DateTime.Today;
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
        /// Reference held without notification; ClientCode and ClientName below notify on change.
        /// </summary>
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

        public int SalesmanRef { get; set; }

        /// <summary>
        /// Public backing fields: writing _Explanation or _genelAciklama directly skips the
        /// notification raised by the matching property.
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

        public string _genelAciklama = "";
        public string genelAciklama
        {
            get { return _genelAciklama; }
            set
            {
                _genelAciklama = value;
                OnPropertyChanged("genelAciklama");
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
        /// Single amount for the whole slip; nothing here derives it from other values.
        /// </summary>
        private double _tutar;
        public double tutar
        {
            get { return _tutar; }
            set
            {
                _tutar = value;
                OnPropertyChanged("tutar");
            }
        }
    }
}
