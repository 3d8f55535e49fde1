/*
 * Holds the data for one detail line, as a change-notifying object whose setters call
 * OnPropertyChanged from clsBaseClass. Every notifying setter first compares the new value with
 * the stored one, so assigning an equal value does nothing. The miktar setter also raises the
 * custom OnMiktarChange event, and kalanMiktar is computed from sipMiktar, karMiktar and miktar,
 * so each of those three setters also announces a change of kalanMiktar. Many properties carry
 * XmlIgnore and are left out of XML serialization, the ana-prefixed properties raise no
 * notification, and each line owns its own SL collection.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using GalneNor.General;
using System.Data.SqlServerCe;

namespace GalneNor.Siniflar 
{
    public class baseFicheDetail : clsBaseClass
    {
        /// <summary>
        /// Private delegate field behind OnMiktarChange. It is invoked only from the miktar setter.
        /// </summary>
        event eventVoidHandler ac;
        /// <summary>
        /// Custom add and remove accessors attach subscribers to the private field ac, so outside
        /// code can subscribe but cannot raise the event.
        /// </summary>
        public event eventVoidHandler OnMiktarChange
        {
            add { ac += value; }
            remove { ac -= value; }
        }

        /// <summary>
        /// Handlers receive no arguments, so a subscriber must keep its own reference to the line
        /// to read the new miktar.
        /// </summary>
        public delegate void eventVoidHandler();
        /// <summary>
        /// Parameterless constructor, which XmlSerializer needs in order to create lines; field
        /// initializers such as the empty varyantKod and the new SL list run here.
        /// </summary>
        public baseFicheDetail()
        {
            
        }
        private int _satirNo;
        public int satirNo
        {
            get { return _satirNo; }
            set
            {
                // The equality guard, repeated in every setter, means that a handler which writes
                // back the same value causes no further notification.
                if (_satirNo != value)
                {
                    _satirNo = value;
                    OnPropertyChanged("satirNo");
                }
            }
        }
        private int _stokID;

        public int stokID
        {
            get { return _stokID; }
            set 
            {
                if (_stokID != value)
                {
                    _stokID = value;
                    OnPropertyChanged("stokID");
                }
            }
        }

        private string _stokKod;
        /// <summary>
        /// XmlSerializer skips this property, so a line read back from XML has stokKod null until
        /// it is assigned again. The same holds for every property marked XmlIgnore below.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string stokKod
        {
            get { return _stokKod; }
            set 
            {
                if (_stokKod != value)
                {
                    _stokKod = value;
                    OnPropertyChanged("stokKod");
                }
            }
        }

        private string _stokAdi;
        [System.Xml.Serialization.XmlIgnore]
        public string stokAdi
        {
            get { return _stokAdi; }
            set 
            {
                if (_stokAdi != value)
                {
                    _stokAdi = value;
                    OnPropertyChanged("stokAdi");
                }
            }
        }

        private int _varyantID;
        public int varyantID
        {
            get { return _varyantID; }
            set 
            {
                if (_varyantID != value)
                {
                    _varyantID = value;
                    OnPropertyChanged("varyantID");
                }
            }
        }

        /// <summary>
        /// Starts as an empty string rather than null, so a new or deserialized line reads "" until
        /// something assigns it.
        /// </summary>
        private string _varyantKod = "";
        [System.Xml.Serialization.XmlIgnore]
        public string varyantKod
        {
            get { return _varyantKod; }
            set 
            {
                if (_varyantKod != value)
                {
                    _varyantKod = value;
                    OnPropertyChanged("varyantKod");
                }
            }
        }

        /// <summary>
        /// Like varyantKod, this starts as an empty string, and XmlIgnore keeps it at that value
        /// after deserialization.
        /// </summary>
        private string _varyantAdi ="";
        [System.Xml.Serialization.XmlIgnore]
        public string varyantAdi
        {
            get { return _varyantAdi; }
            set 
            {
                if (_varyantAdi != value)
                {
                    _varyantAdi = value;
                    OnPropertyChanged("varyantAdi");
                }
            }
        }

        /// <summary>
        /// TrackType and LocTracking are stored and notified like the others; nothing in this class
        /// reads them.
        /// </summary>
        private Int16 _TrackType;
        public Int16 TrackType
        {
            get { return _TrackType; }
            set 
            {
                if (_TrackType != value)
                {
                    _TrackType = value;
                    OnPropertyChanged("TrackType");
                }
            }
        }

        private Int16 _LocTracking;
        public Int16 LocTracking
        {
            get { return _LocTracking; }
            set 
            {
                if (_LocTracking != value)
                {
                    _LocTracking = value;
                    OnPropertyChanged("LocTracking");
                }
            }
        }

        /// <summary>
        /// Changes to miktar have effects beyond this property: kalanMiktar depends on it, and
        /// OnMiktarChange listeners are told about it.
        /// </summary>
        private double _miktar;
        public double miktar
        {
            get { return _miktar; }
            set
            {
                // The comparison is exact on doubles, so 2.0 followed by 2.0000001 counts as a
                // change and fires every notification below.
                if (_miktar != value)
                {
                    _miktar = value;
                    // Notifications for miktar and kalanMiktar go out before ac runs, and _miktar
                    // is already updated, so event handlers see the new values.
                    OnPropertyChanged("miktar");
                    OnPropertyChanged("kalanMiktar");
                    // The null check skips raising the event when no subscriber is attached.
                    if (ac != null) { ac(); }
                }
            }
        }

        /// <summary>
        /// kalanMiktar is also announced here because it subtracts from sipMiktar; a binding to
        /// kalanMiktar would otherwise show a stale value.
        /// </summary>
        private double _sipMiktar;
        public double sipMiktar
        {
            get { return _sipMiktar; }
            set 
            {
                if (_sipMiktar != value)
                {
                    _sipMiktar = value;
                    OnPropertyChanged("sipMiktar");
                    OnPropertyChanged("kalanMiktar");
                }
            }
        }

        /// <summary>
        /// karMiktar also feeds kalanMiktar, so its setter notifies both properties but, unlike
        /// miktar, does not raise OnMiktarChange.
        /// </summary>
        private double _karMiktar;
        public double karMiktar
        {
            get { return _karMiktar; }
            set 
            {
                if (_karMiktar != value)
                {
                    _karMiktar = value;
                    OnPropertyChanged("karMiktar");
                    OnPropertyChanged("kalanMiktar");
                }
            }
        }

        /// <summary>
        /// Computed on every read, with no backing field; it relies on the three input setters to
        /// announce its changes. Example: sipMiktar 10, karMiktar 3, miktar 4 gives 3. Nothing
        /// clamps the result, so sipMiktar 5, karMiktar 2, miktar 4 gives -1. Being read-only, it
        /// is not written by XmlSerializer.
        /// </summary>
        public double kalanMiktar
        {
            get { return this.sipMiktar -this.karMiktar - this.miktar; }
        }

        /// <summary>
        /// locId and locCode are auto-properties without change notification, so controls bound to
        /// them do not refresh when they are set in code.
        /// </summary>
        public int locId { get; set; }

        public string locCode { get; set; }

        /// <summary>
        /// Unlike varyantKod, this starts as null.
        /// </summary>
        private string _birim;
        public string birim
        {
            get { return _birim; }
            set 
            { 
                if (_birim != value)
                {
                    _birim = value;
                    OnPropertyChanged("birim");
                }
            }
        }
        /// <summary>
        /// birimFiyat, tutar, kdv, kdvTutar and toplam are stored independently; no setter here
        /// recomputes one from another, so changing birimFiyat leaves tutar as it was.
        /// </summary>
        private double _birimFiyat;
        public double birimFiyat
        {
            get { return _birimFiyat; }
            set 
            { 
                if (_birimFiyat != value)
                {
                    _birimFiyat = value;
                    OnPropertyChanged("birimFiyat");
                }
            }
        }

        private double _tutar;
        public double tutar
        {
            get { return _tutar; }
            set 
            { 
                if (_tutar != value)
                {
                    _tutar = value;
                    OnPropertyChanged("tutar");
                }
            }
        }
        private double _kdv;
        public double kdv
        {
            get { return _kdv; }
            set 
            { 
                if (_kdv != value)
                {
                    _kdv = value;
                    OnPropertyChanged("kdv");
                }
            }
        }
        private double _kdvTutar;
        public double kdvTutar
        {
            get { return _kdvTutar; }
            set 
            { 
                if (_kdvTutar != value)
                {
                    _kdvTutar = value;
                    OnPropertyChanged("kdvTutar");
                }
            }
        }

        /// <summary>
        /// toplam is the only amount among these that XmlSerializer skips.
        /// </summary>
        private double _toplam;
        [System.Xml.Serialization.XmlIgnore]
        public double toplam
        {
            get { return _toplam; }
            set 
            { 
                if (_toplam != value)
                {
                    _toplam = value;
                    OnPropertyChanged("toplam");
                }
            }
        }
        /// <summary>
        /// PrCurr, TrCurr, PrPrice, ReportRate and TrRate are plain notifying values with no
        /// cross-dependencies inside this class.
        /// </summary>
        private Int16 _PrCurr;
        public Int16 PrCurr
        {
            get { return _PrCurr; }
            set 
            { 
                if (_PrCurr != value)
                {
                    _PrCurr = value;
                    OnPropertyChanged("PrCurr");
                }
            }
        }
        private Int16 _TrCurr;
        public Int16 TrCurr
        {
            get { return _TrCurr; }
            set 
            { 
                if (_TrCurr != value)
                {
                    _TrCurr = value;
                    OnPropertyChanged("TrCurr");
                }
            }
        }
        private double _PrPrice;
        public double PrPrice
        {
            get { return _PrPrice; }
            set 
            { 
                if (_PrPrice != value)
                {
                    _PrPrice = value;
                    OnPropertyChanged("PrPrice");
                }
            }
        }
        private double _ReportRate;
        public double ReportRate
        {
            get { return _ReportRate; }
            set 
            { 
                if (_ReportRate != value)
                {
                    _ReportRate = value;
                    OnPropertyChanged("ReportRate");
                }
            }
        }
        private double _TrRate;
        public double TrRate
        {
            get { return _TrRate; }
            set 
            { 
                if (_TrRate != value)
                {
                    _TrRate = value;
                    OnPropertyChanged("TrRate");
                }
            }
        }
        /// <summary>
        /// The two ind groups (indType, indYuzde, indTutar for 1 and 2) are stored separately;
        /// setting a percentage does not change the matching indTutar here.
        /// </summary>
        private Int32 _indType1;
        public Int32 indType1
        {
            get { return _indType1; }
            set 
            { 
                if (_indType1 != value)
                {
                    _indType1 = value;
                    OnPropertyChanged("indType1");
                }
            }
        }
        private double _indYuzde1;
        public double indYuzde1
        {
            get { return _indYuzde1; }
            set 
            { 
                if (_indYuzde1 != value)
                {
                    _indYuzde1 = value;
                    OnPropertyChanged("indYuzde1");
                }
            }
        }
        private double _indTutar1;
        public double indTutar1
        {
            get { return _indTutar1; }
            set 
            { 
                if (_indTutar1 != value)
                {
                    _indTutar1 = value;
                    OnPropertyChanged("indTutar1");
                }
            }
        }
        private Int32 _indType2;
        public Int32 indType2
        {
            get { return _indType2; }
            set 
            { 
                if (_indType2 != value)
                {
                    _indType2 = value;
                    OnPropertyChanged("indType2");
                }
            }
        }
        private double _indYuzde2;
        public double indYuzde2
        {
            get { return _indYuzde2; }
            set 
            { 
                if (_indYuzde2 != value)
                {
                    _indYuzde2 = value;
                    OnPropertyChanged("indYuzde2");
                }
            }
        }
        private double _indTutar2;
        public double indTutar2
        {
            get { return _indTutar2; }
            set 
            { 
                if (_indTutar2 != value)
                {
                    _indTutar2 = value;
                    OnPropertyChanged("indTutar2");
                }
            }
        }
        
        /// <summary>
        /// CON1, CON2, USREF, UOMREF, DIVUNIT and InsertAmount notify on change but are excluded
        /// from XML, so they must be set again after deserialization.
        /// </summary>
        private double _CON1;
        [System.Xml.Serialization.XmlIgnore]
        public double CON1
        {
            get { return _CON1; }
            set 
            { 
                if (_CON1 != value)
                {
                    _CON1 = value;
                    OnPropertyChanged("CON1");
                }
            }
        }

        private double _CON2;
        [System.Xml.Serialization.XmlIgnore]
        public double CON2
        {
            get { return _CON2; }
            set 
            { 
                if (_CON2 != value)
                {
                    _CON2 = value;
                    OnPropertyChanged("CON2");
                }
            }
        }

        private Int32 _USREF;
        [System.Xml.Serialization.XmlIgnore]
        public Int32 USREF
        {
            get { return _USREF; }
            set 
            { 
                if (_USREF != value)
                {
                    _USREF = value;
                    OnPropertyChanged("USREF");
                }
            }
        }

        private Int32 _UOMREF;
        [System.Xml.Serialization.XmlIgnore]
        public Int32 UOMREF
        {
            get { return _UOMREF; }
            set 
            { 
                if (_UOMREF != value)
                {
                    _UOMREF = value;
                    OnPropertyChanged("UOMREF");
                }
            }
        }

        private Int16 _DIVUNIT;
        [System.Xml.Serialization.XmlIgnore]
        public Int16 DIVUNIT
        {
            get { return _DIVUNIT; }
            set 
            { 
                if (_DIVUNIT != value)
                {
                    _DIVUNIT = value;
                    OnPropertyChanged("DIVUNIT");
                }
            }
        }

        private Int16 _InsertAmount;
        [System.Xml.Serialization.XmlIgnore]
        public Int16 InsertAmount
        {
            get { return _InsertAmount; }
            set 
            { 
                if (_InsertAmount != value)
                {
                    _InsertAmount = value;
                    OnPropertyChanged("InsertAmount");
                }
            }
        }
        /// <summary>
        /// The ana-prefixed setters keep the equality guard but call no OnPropertyChanged, so
        /// changing them never refreshes a bound control.
        /// </summary>
        private string _anabirim;
        [System.Xml.Serialization.XmlIgnore]
        public string anabirim
        {
            get { return _anabirim; }
            set
            {
                if (_anabirim != value)
                {
                    _anabirim = value;
                }
            }
        }
        /// <summary>
        /// Like anabirim, this notifies no one and is excluded from XML.
        /// </summary>
        private double _anaCON1;
        [System.Xml.Serialization.XmlIgnore]
        public double anaCON1
        {
            get { return _anaCON1; }
            set
            {
                if (_anaCON1 != value)
                {
                    _anaCON1 = value;
                }
            }
        }

        private double _anaCON2;
        [System.Xml.Serialization.XmlIgnore]
        public double anaCON2
        {
            get { return _anaCON2; }
            set
            {
                if (_anaCON2 != value)
                {
                    _anaCON2 = value;
                }
            }
        }

        /// <summary>
        /// anaUSREF, anaUOMREF and anaDIVUNIT follow the same pattern: guarded assignment, no
        /// notification, no XML.
        /// </summary>
        private Int32 _anaUSREF;
        [System.Xml.Serialization.XmlIgnore]
        public Int32 anaUSREF
        {
            get { return _anaUSREF; }
            set
            {
                if (_anaUSREF != value)
                {
                    _anaUSREF = value;
                }
            }
        }

        private Int32 _anaUOMREF;
        [System.Xml.Serialization.XmlIgnore]
        public Int32 anaUOMREF
        {
            get { return _anaUOMREF; }
            set
            {
                if (_anaUOMREF != value)
                {
                    _anaUOMREF = value;
                }
            }
        }

        private Int16 _anaDIVUNIT;
        [System.Xml.Serialization.XmlIgnore]
        public Int16 anaDIVUNIT
        {
            get { return _anaDIVUNIT; }
            set
            {
                if (_anaDIVUNIT != value)
                {
                    _anaDIVUNIT = value;
                }
            }
        }
        /// <summary>
        /// sltransId is an auto-property without notification and is excluded from XML.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public int sltransId { get; set; }

        /// <summary>
        /// A public field created for each line, so two lines never share a list; assigning a new
        /// list replaces the instance, and anything bound to the old one stays bound to the old
        /// one.
        /// </summary>
        public BindingList<baseSerialLot> SL = new BindingList<baseSerialLot>(); // baseFicheDetaillerin serial leri 
    }
}
