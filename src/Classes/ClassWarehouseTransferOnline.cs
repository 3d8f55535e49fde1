/*
 * Bindable model of a transfer slip holding location, dates, document codes, project data, totals
 * and a BindingList of lines, with no database code of its own. Most setters notify on every
 * assignment; readDate notifies only on change, and SourceIndex, DestIndex and ProjectRef never
 * notify. TotalCal rebuilds the line values and totals from detay. clsIndirim keeps yuzde, tutar
 * and matrah consistent through hesapla, and clsAraBul carries the parameters of an item lookup.
 */
using System;
using System.Windows.Forms;
using GalneNor.General;
using ICSharpCode.SharpZipLib.Zip;
using System.ComponentModel;

namespace GalneNor.Classes
{
    public class ClassWarehouseTransferOnline : ClassFiche
    {
        #region Variables
        private int _locId;
        private string _locCode;
        private string _locName;
        public DateTime Credate;
        private DateTime _FicheDate = DateTime.Now;
        private DateTime _Dates = DateTime.Now;
        /// <summary>
        /// Nullable so that an unset value can be told apart from a real date; it starts as null.
        /// </summary>
        private DateTime? _readDate = null;
        private string _FicheNo;
        private string _DoCode = "";
        private string _SpeCode;
        private string _SourceName;
        private string _ProjectCode;
        private string _ProjectName;
        private double _toplamMiktar;
        private double _toplamTutar;

        #endregion
        /// <summary>
        /// Auto-properties without notification, so bound controls are not told when these change.
        /// </summary>
        public int SourceIndex { get; set; }
        public int DestIndex { get; set; }
        #region Properties
        public int locId
        {
            set
            {
                // There is no equality check here, so every assignment notifies, even with the
                // same value; most setters below do the same.
                _locId = value;
                OnPropertyChanged("locId");

            }
            get
            {
                return _locId;
            }
        }
        public string locCode
        {
            set
            {
                _locCode = value;
                OnPropertyChanged("locCode");

            }
            get
            {
                return _locCode;
            }
        }
        public string locName
        {
            set
            {
                _locName = value;
                OnPropertyChanged("locName");

            }
            get
            {
                return _locName;
            }
        }

        public DateTime FicheDate
        {
            set
            {
                _FicheDate = value;
                OnPropertyChanged("FicheDate");
            }
            get
            {
                return _FicheDate;
            }
        }
        public DateTime Dates
        {
            set
            {
                _Dates = value;
                OnPropertyChanged("Dates");
            }
            get
            {
                return _Dates;
            }
        }
        public DateTime? readDate
        {
            set
            {
                // Unlike most setters, this one compares first; lifted equality on nullables
                // treats two nulls as equal, so setting null over null stays silent.
                if (_readDate != value)
                {
                    _readDate = value;
                    OnPropertyChanged("readDate");
                }
            }
            get
            {
                return _readDate;
            }
        }
        public string FicheNo
        {
            set
            {
                _FicheNo = value;
                OnPropertyChanged("FicheNo");
            }
            get
            {
                return _FicheNo;
            }
        }

        public string DoCode
        {
            set
            {
                _DoCode = value;
                OnPropertyChanged("DoCode");
            }
            get
            {
                return _DoCode;
            }
        }
        public string SpeCode
        {
            set
            {
                _SpeCode = value;
                OnPropertyChanged("SpeCode");
            }
            get
            {
                return _SpeCode;
            }
        }
        public string SourceName
        {
            set
            {
                _SourceName = value;
                OnPropertyChanged("SourceName");
            }
            get
            {
                return _SourceName;
            }
        }
        public int ProjectRef { get; set; }
        public string ProjectCode
        {
            set
            {
                _ProjectCode = value;
                OnPropertyChanged("ProjectCode");
            }
            get
            {
                return _ProjectCode;
            }
        }
        public string ProjectName
        {
            set
            {
                _ProjectName = value;
                OnPropertyChanged("ProjectName");
            }
            get
            {
                return _ProjectName;
            }
        }
        public double toplamMiktar
        {
            set
            {
                _toplamMiktar = value;
                OnPropertyChanged("toplamMiktar");
            }
            get
            {
                return _toplamMiktar;
            }
        }
        public double toplamTutar
        {
            set
            {
                _toplamTutar = value;
                OnPropertyChanged("toplamTutar");
                // Net has no setter and only reads toplamTutar, so its notification must be raised
                // here to keep bindings to Net current.
                OnPropertyChanged("Net");
            }
            get
            {
                return _toplamTutar;
            }
        }
        public double Net
        {
            get
            {
                return toplamTutar;
            }
        }
        #endregion

        #region Constuctors
        /// <summary>
        /// Each line's tutar becomes Price times Amount rounded to two places; for example, 4.99 x
        /// 3 gives 14.97. The totals are reset and then summed, and every running assignment
        /// notifies, with toplamTutar also notifying Net.
        /// </summary>
        public void TotalCal()
        {
            // An exception in the loop is swallowed, leaving the totals partly summed.
            try
            {
                toplamMiktar = 0;
                toplamTutar = 0;
                for (int i = 0; i < detay.Count; i++)
                {
                    detay[i].tutar = Math.Round(detay[i].Price * detay[i].Amount, 2);
                    toplamMiktar = toplamMiktar + detay[i].Amount;
                    toplamTutar = toplamTutar + detay[i].tutar;
                }
            }
            catch
            {
            }

        }
        /// <summary>
        /// Returns false for an empty list and true once any line has a positive Amount.
        /// </summary>
        public bool GirelenBilgiVarmi
        {
            get
            {
                for (int i = 0; i < detay.Count; i++)
                {
                    if (detay[i].Amount > 0)
                    {
                        return true;
                    }
                }
                return false;
            }
        }
        #endregion

        #region subclasses

        /// <summary>
        /// Entry whose yuzde, tutar and matrah are recalculated by hesapla whenever any of them, or
        /// type, is set; sira starts at 1.
        /// </summary>
        public class clsIndirim : General.BusinessObjectBase
        {
            public int sira
            {
                get { return _sira; }
                set
                {
                    _sira = value;
                    OnPropertyChanged("sira");
                }
            }
            private int _sira = 1;
            private int _type;
            /// <summary>
            /// Setting type raises no notification for type itself, only for the three values that
            /// hesapla recalculates.
            /// </summary>
            public int type
            {
                get { return _type; }
                set
                {
                    _type = value;
                    hesapla();
                }
            }
            private double _yuzde;
            /// <summary>
            /// The order of assignments matters: in type 1, a directly set tutar is overwritten
            /// from matrah and yuzde, and setting yuzde before matrah computes once with the old
            /// base and again with the new one.
            /// </summary>
            public double yuzde
            {
                get { return _yuzde; }
                set
                {
                    _yuzde = value;
                    hesapla();
                }
            }
            private double _tutar;
            public double tutar
            {
                get { return _tutar; }
                set
                {
                    _tutar = value;
                    hesapla();
                }
            }
            private double _matrah;
            public double matrah
            {
                get { return _matrah; }
                set
                {
                    _matrah = value;
                    hesapla();
                }
            }
            /// <summary>
            /// Type 0 clears yuzde and tutar, and type 1 derives tutar from the percentage (matrah
            /// 250 and yuzde 12 give 30). Type 2 derives yuzde from the amount (tutar 30 on matrah
            /// 250 gives 12), and any other type leaves the values as set.
            /// </summary>
            private void hesapla()
            {
                switch (type)
                {
                    case 0:
                        _yuzde = 0;
                        _tutar = 0;
                        break;
                    case 1:
                        _tutar = Math.Round(_matrah * _yuzde / 100.0, 2);
                        break;
                    case 2:
                        // The result is not rounded, and with matrah 0 the double division gives
                        // infinity, or NaN when tutar is also 0.
                        _yuzde = _tutar * 100 / _matrah;
                        break;
                }
                // All three values are announced after every recalculation, whichever one was set.
                OnPropertyChanged("matrah");
                OnPropertyChanged("tutar");
                OnPropertyChanged("yuzde");
            }
        }
        /// <summary>
        /// Extends the base line type only by turning the base OnMiktarChange event into a
        /// WaitAmount change notification.
        /// </summary>
        public class clsDetay : ClassFicheLines
        {
            public clsDetay()
            {
                // Subscribing in the constructor means every line relays the event for as long as
                // it exists.
                OnMiktarChange += clsDetay_OnMiktarChange;
            }

            void clsDetay_OnMiktarChange()
            {
                OnPropertyChanged("WaitAmount");
            }
        }
        #endregion

        public BindingList<clsDetay> detay = new BindingList<clsDetay>();
    }

    /// <summary>
    /// Plain holder for the inputs of an item lookup, without change notifications, with its
    /// defaults set in the constructor.
    /// </summary>
    public class clsAraBul
    {
        public int ItemRef { get; set; }
        public bool isVariant { get; set; }
        public int VariantRef { get; set; }
        public int LineNr { get; set; }
        public string UnitCode { get; set; }
        public bool UnitCodeliMiktar { get; set; }
        public double Amount { get; set; }
        public Int16 DivUnit { get; set; }
        public Int16 LocTracking { get; set; }
        public Int16 TrackType { get; set; }
        public int depoId { get; set; }

        /// <summary>
        /// Static, so these two values are shared by all instances and keep whatever was last
        /// assigned.
        /// </summary>
        public static string stokYeri = "";
        public static string lotNo = "";
        public clsAraBul()
        {
            ItemRef = 0;
            isVariant = false;
            VariantRef = 0;
            // LineNr and Amount start at 1, while the refs, flags and codes start at 0, false or
            // empty.
            LineNr = 1;
            UnitCode = "";
            UnitCodeliMiktar = false;
            Amount = 1;
            DivUnit = 0;
            LocTracking = 0;
            TrackType = 0;
            depoId = 0;
        }


    }
}
