/*
 * Holds one line of a document as a bindable object: item, variant, quantities, prices, currency
 * rates, VAT, two discount groups, location and a serial/lot list. Most setters store a value only
 * when it differs from the current one and then call OnPropertyChanged with the property's name,
 * so bound controls refresh and repeated assignments of the same value raise nothing. WaitAmount
 * has no field of its own; it is computed on every read from OrderAmount, ShippedAmount and
 * Amount, and those three setters announce it. Properties marked XmlIgnore are skipped when
 * XmlSerializer writes the object, so they come back at their defaults after a round trip.
 */
using System;
using System.Windows.Forms;
using GalneNor.General;
using GalneNor.Sistem;
using System.Xml.Serialization;

namespace GalneNor.Classes
{
    /// <summary>
    /// Inherits OnPropertyChanged from BusinessObjectBase; every notifying setter below passes its
    /// own property name as a string, so a renamed property needs its string renamed too or
    /// bindings will listen for the wrong name.
    /// </summary>
    public class ClassFicheLines : BusinessObjectBase
    {
        /// <summary>
        /// Raised only by the Amount setter, and only after Amount and WaitAmount have been
        /// announced; the null check lets the setter run with no subscriber attached.
        /// </summary>
        public event eventVoidHandler OnMiktarChange;
        /// <summary>
        /// Takes no arguments, so a handler learns nothing from the call itself and must read
        /// Amount (or WaitAmount) from the line it subscribed to.
        /// </summary>
        public delegate void eventVoidHandler();

        int _LineNo;
        public int LineNo
        {
            get
            {
                return _LineNo;
            }
            set
            {
                // The inequality check is the pattern every notifying setter follows: setting
                // LineNo to 3 when it is already 3 stores nothing and raises no PropertyChanged,
                // which keeps bound grids from refreshing for no-op writes.
                if (_LineNo != value)
                {
                    _LineNo = value;
                    OnPropertyChanged("LineNo");
                }
            }
        }
        int _LineType;
        public int LineType
        {
            get
            {
                return _LineType;
            }
            set
            {
                if (_LineType != value)
                {
                    _LineType = value;
                    OnPropertyChanged("LineType");
                }
            }
        }
        /// <summary>
        /// Int reference to the item; unlike ItemCode and ItemName it has no XmlIgnore, so it is
        /// the item identity that survives serialization.
        /// </summary>
        int _ItemRef;
        public int ItemRef
        {
            get
            {
                return _ItemRef;
            }
            set
            {
                if (_ItemRef != value)
                {
                    _ItemRef = value;
                    OnPropertyChanged("ItemRef");
                }
            }
        }

        /// <summary>
        /// Marked XmlIgnore, so after deserialization ItemCode is null until something sets it
        /// again; it starts null, not "", when the line is first created.
        /// </summary>
        string _ItemCode;
        [XmlIgnore]
        public string ItemCode
        {
            get
            {
                return _ItemCode;
            }
            set
            {
                // String != in C# compares text, not references, so assigning an equal string that
                // is a different instance does not raise a change.
                if (_ItemCode != value)
                {
                    _ItemCode = value;
                    OnPropertyChanged("ItemCode");
                }
            }
        }
        string _ItemName;
        [XmlIgnore]
        public string ItemName
        {
            get
            {
                return _ItemName;
            }
            set
            {
                if (_ItemName != value)
                {
                    _ItemName = value;
                    OnPropertyChanged("ItemName");
                }
            }
        }
        int _VariantRef;
        public int VariantRef
        {
            get
            {
                return _VariantRef;
            }
            set
            {
                if (_VariantRef != value)
                {
                    _VariantRef = value;
                    OnPropertyChanged("VariantRef");
                }
            }
        }
        /// <summary>
        /// Starts as "" rather than null, unlike ItemCode and ItemName, so a fresh line shows empty
        /// text for the variant and a later assignment of "" raises nothing.
        /// </summary>
        string _VariantCode = "";
        [XmlIgnore]
        public string VariantCode
        {
            get
            {
                return _VariantCode;
            }
            set
            {
                if (_VariantCode != value)
                {
                    _VariantCode = value;
                    OnPropertyChanged("VariantCode");
                }
            }
        }
        string _VariantName = "";
        [XmlIgnore]
        public string VariantName
        {
            get
            {
                return _VariantName;
            }
            set
            {
                if (_VariantName != value)
                {
                    _VariantName = value;
                    OnPropertyChanged("VariantName");
                }
            }
        }
        /// <summary>
        /// Description, SpeCode, SpeCode2, DeliveryCode, CpaCode and GtipCode are plain notifying
        /// strings with no XmlIgnore, so all of them are written when the line is serialized.
        /// </summary>
        string _Description;
        public string Description
        {
            get
            {
                return _Description;
            }
            set
            {
                if (_Description != value)
                {
                    _Description = value;
                    OnPropertyChanged("Description");
                }
            }
        }
        string _SpeCode;
        public string SpeCode
        {
            get
            {
                return _SpeCode;
            }
            set
            {
                if (_SpeCode != value)
                {
                    _SpeCode = value;
                    OnPropertyChanged("SpeCode");
                }
            }
        }
        string _SpeCode2;
        public string SpeCode2
        {
            get
            {
                return _SpeCode2;
            }
            set
            {
                if (_SpeCode2 != value)
                {
                    _SpeCode2 = value;
                    OnPropertyChanged("SpeCode2");
                }
            }
        }
        string _DeliveryCode;
        public string DeliveryCode
        {
            get
            {
                return _DeliveryCode;
            }
            set
            {
                if (_DeliveryCode != value)
                {
                    _DeliveryCode = value;
                    OnPropertyChanged("DeliveryCode");
                }
            }
        }
        string _CpaCode;
        public string CpaCode
        {
            get
            {
                return _CpaCode;
            }
            set
            {
                if (_CpaCode != value)
                {
                    _CpaCode = value;
                    OnPropertyChanged("CpaCode");
                }
            }
        }
        string _GtipCode;
        public string GtipCode
        {
            get
            {
                return _GtipCode;
            }
            set
            {
                if (_GtipCode != value)
                {
                    _GtipCode = value;
                    OnPropertyChanged("GtipCode");
                }
            }
        }

        /// <summary>
        /// TrackType and LocTracking are shorts; no code in this class reads them or enforces a
        /// range.
        /// </summary>
        short _TrackType;
        public short TrackType
        {
            get
            {
                return _TrackType;
            }
            set
            {
                if (_TrackType != value)
                {
                    _TrackType = value;
                    OnPropertyChanged("TrackType");
                }
            }
        }
        short _LocTracking;
        public short LocTracking
        {
            get
            {
                return _LocTracking;
            }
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
        /// Amount is one of the three inputs of WaitAmount and the only property that also fires
        /// OnMiktarChange.
        /// </summary>
        double _Amount;
        public double Amount
        {
            get
            {
                return _Amount;
            }
            set
            {
                // Exact double comparison: any difference, however small, counts as a change and
                // triggers both notifications and the event.
                if (_Amount != value)
                {
                    _Amount = value;
                    OnPropertyChanged("Amount");
                    // WaitAmount has no setter to notify for it, so each of its inputs must raise
                    // its name by hand; a new input to WaitAmount would need the same line or
                    // bound views would show a stale value.
                    OnPropertyChanged("WaitAmount");
                    // Fired last, so a handler already sees the new Amount and the bindings have
                    // been told about both Amount and WaitAmount.
                    if (OnMiktarChange != null) OnMiktarChange();
                }
            }
        }

        /// <summary>
        /// Second input of WaitAmount; its setter announces both itself and WaitAmount but does not
        /// fire OnMiktarChange.
        /// </summary>
        double _OrderAmount;
        public double OrderAmount
        {
            get
            {
                return _OrderAmount;
            }
            set
            {
                if (_OrderAmount != value)
                {
                    _OrderAmount = value;
                    OnPropertyChanged("OrderAmount");
                    OnPropertyChanged("WaitAmount");
                }
            }
        }
        /// <summary>
        /// Third input of WaitAmount, notifying the same way as OrderAmount.
        /// </summary>
        double _ShippedAmount;

        public double ShippedAmount
        {
            get
            {
                return _ShippedAmount;
            }
            set
            {
                if (_ShippedAmount != value)
                {
                    _ShippedAmount = value;
                    OnPropertyChanged("ShippedAmount");
                    OnPropertyChanged("WaitAmount");
                }
            }
        }
        /// <summary>
        /// Computed on each read with no clamp: OrderAmount 10, ShippedAmount 4 and Amount 3 give
        /// 3, while Amount 8 gives 10 - 4 - 8 = -2. Having only a getter, it is not written by
        /// XmlSerializer.
        /// </summary>
        public double WaitAmount
        {
            get
            {
                return OrderAmount - ShippedAmount - Amount;
            }
        }

        /// <summary>
        /// A short that is XmlIgnore and is not used by any calculation in this class.
        /// </summary>
        short _InsertAmount;
        [XmlIgnore]
        public short InsertAmount
        {
            get
            {
                return _InsertAmount;
            }
            set
            {
                if (_InsertAmount != value)
                {
                    _InsertAmount = value;
                    OnPropertyChanged("InsertAmount");
                }
            }
        }
        string _UnitCode;
        public string UnitCode
        {
            get
            {
                return _UnitCode;
            }
            set
            {
                if (_UnitCode != value)
                {
                    _UnitCode = value;
                    OnPropertyChanged("UnitCode");
                }
            }
        }

        /// <summary>
        /// Price is stored as given; nothing here derives tutar, VatAmnt or toplam from it, so
        /// those must be set separately when Price or Amount changes.
        /// </summary>
        double _Price;
        public double Price
        {
            get
            {
                return _Price;
            }
            set
            {
                if (_Price != value)
                {
                    _Price = value;
                    OnPropertyChanged("Price");
                }
            }
        }
        /// <summary>
        /// Stored independently of Price and Amount; this class never recomputes it, so it holds
        /// whatever was last assigned.
        /// </summary>
        double _tutar;
        public double tutar
        {
            get
            {
                return _tutar;
            }
            set
            {
                if (_tutar != value)
                {
                    _tutar = value;
                    OnPropertyChanged("tutar");
                }
            }
        }
        /// <summary>
        /// Vat, VatInc and VatAmnt are three independent values; VatInc is a short and no code here
        /// links it to how VatAmnt is derived.
        /// </summary>
        double _Vat;
        public double Vat
        {
            get
            {
                return _Vat;
            }
            set
            {
                if (_Vat != value)
                {
                    _Vat = value;
                    OnPropertyChanged("Vat");
                }
            }
        }
        short _VatInc;
        public short VatInc
        {
            get
            {
                return _VatInc;
            }
            set
            {
                if (_VatInc != value)
                {
                    _VatInc = value;
                    OnPropertyChanged("VatInc");
                }
            }
        }
        double _VatAmnt;
        public double VatAmnt
        {
            get
            {
                return _VatAmnt;
            }
            set
            {
                if (_VatAmnt != value)
                {
                    _VatAmnt = value;
                    OnPropertyChanged("VatAmnt");
                }
            }
        }
        /// <summary>
        /// TrCurr/TrRate and PrCurr/PrRate form two separate currency-and-rate pairs; no conversion
        /// between them or to PrPrice happens in this class.
        /// </summary>
        short _TrCurr;
        public short TrCurr
        {
            get
            {
                return _TrCurr;
            }
            set
            {
                if (_TrCurr != value)
                {
                    _TrCurr = value;
                    OnPropertyChanged("TrCurr");
                }
            }
        }
        double _TrRate;
        public double TrRate
        {
            get
            {
                return _TrRate;
            }
            set
            {
                if (_TrRate != value)
                {
                    _TrRate = value;
                    OnPropertyChanged("TrRate");
                }
            }
        }
        short _PrCurr;
        public short PrCurr
        {
            get
            {
                return _PrCurr;
            }
            set
            {
                if (_PrCurr != value)
                {
                    _PrCurr = value;
                    OnPropertyChanged("PrCurr");
                }
            }
        }
        double _PrRate;
        public double PrRate
        {
            get
            {
                return _PrRate;
            }
            set
            {
                if (_PrRate != value)
                {
                    _PrRate = value;
                    OnPropertyChanged("PrRate");
                }
            }
        }
        double _PrPrice;
        public double PrPrice
        {
            get
            {
                return _PrPrice;
            }
            set
            {
                if (_PrPrice != value)
                {
                    _PrPrice = value;
                    OnPropertyChanged("PrPrice");
                }
            }
        }
        /// <summary>
        /// RcRate is stored and announced like the other rates, with no calculation attached.
        /// </summary>
        double _RcRate;
        public double RcRate
        {
            get
            {
                return _RcRate;
            }
            set
            {
                if (_RcRate != value)
                {
                    _RcRate = value;
                    OnPropertyChanged("RcRate");
                }
            }
        }

        /// <summary>
        /// XmlIgnore, so toplam is lost on a serialization round trip and comes back as 0.
        /// </summary>
        double _toplam;
        [XmlIgnore]
        public double toplam
        {
            get
            {
                return _toplam;
            }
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
        /// Conv1 and Conv2 are XmlIgnore doubles, so they read 0 after deserialization; no division
        /// in this class uses them, so a zero does not fail here.
        /// </summary>
        double _Conv1;
        [XmlIgnore]
        public double Conv1
        {
            get
            {
                return _Conv1;
            }
            set
            {
                if (_Conv1 != value)
                {
                    _Conv1 = value;
                    OnPropertyChanged("Conv1");
                }
            }
        }
        double _Conv2;
        [XmlIgnore]
        public double Conv2
        {
            get
            {
                return _Conv2;
            }
            set
            {
                if (_Conv2 != value)
                {
                    _Conv2 = value;
                    OnPropertyChanged("Conv2");
                }
            }
        }
        /// <summary>
        /// Usref, Uomref and DivUnit are XmlIgnore, so like Conv1 and Conv2 they must be filled
        /// again after a line is read back from XML.
        /// </summary>
        int _Usref;
        [XmlIgnore]
        public int Usref
        {
            get
            {
                return _Usref;
            }
            set
            {
                if (_Usref != value)
                {
                    _Usref = value;
                    OnPropertyChanged("Usref");
                }
            }
        }
        int _Uomref;
        [XmlIgnore]
        public int Uomref
        {
            get
            {
                return _Uomref;
            }
            set
            {
                if (_Uomref != value)
                {
                    _Uomref = value;
                    OnPropertyChanged("Uomref");
                }
            }
        }
        short _DivUnit;
        [XmlIgnore]
        public short DivUnit
        {
            get
            {
                return _DivUnit;
            }
            set
            {
                if (_DivUnit != value)
                {
                    _DivUnit = value;
                    OnPropertyChanged("DivUnit");
                }
            }
        }
        /// <summary>
        /// The ana* properties keep their own copy of the unit fields next to UnitCode, Conv1,
        /// Conv2, Usref, Uomref and DivUnit; all are XmlIgnore.
        /// </summary>
        string _anaUnitCode;
        [XmlIgnore]
        public string anaUnitCode
        {
            get
            {
                return _anaUnitCode;
            }
            set
            {
                if (_anaUnitCode != value)
                {
                    // Unlike the other setters, the ana* setters store the value without calling
                    // OnPropertyChanged, so a control bound to them does not refresh when they
                    // change.
                    _anaUnitCode = value;
                }
            }
        }
        double _anaConv1;
        [XmlIgnore]
        public double anaConv1
        {
            get
            {
                return _anaConv1;
            }
            set
            {
                if (_anaConv1 != value)
                {
                    _anaConv1 = value;
                }
            }
        }
        double _anaConv2;
        [XmlIgnore]
        public double anaConv2
        {
            get
            {
                return _anaConv2;
            }
            set
            {
                if (_anaConv2 != value)
                {
                    _anaConv2 = value;
                }
            }
        }
        int _anaUsref;
        [XmlIgnore]
        public int anaUsref
        {
            get
            {
                return _anaUsref;
            }
            set
            {
                if (_anaUsref != value)
                {
                    _anaUsref = value;
                }
            }
        }
        int _anaUomref;
        [XmlIgnore]
        public int anaUomref
        {
            get
            {
                return _anaUomref;
            }
            set
            {
                if (_anaUomref != value)
                {
                    _anaUomref = value;
                }
            }
        }
        short _anaDivUnit;
        [XmlIgnore]
        public short anaDivUnit
        {
            get
            {
                return _anaDivUnit;
            }
            set
            {
                if (_anaDivUnit != value)
                {
                    _anaDivUnit = value;
                }
            }
        }

        /// <summary>
        /// Auto-properties with no change notification; locId and locCode are still written by
        /// XmlSerializer because they are public and have no XmlIgnore.
        /// </summary>
        public int locId { get; set; }

        public string locCode { get; set; }


        /// <summary>
        /// Defaults to DateTime.MinValue until set; the != check compares the full date and time
        /// value.
        /// </summary>
        DateTime _DueDate;
        public DateTime DueDate
        {
            get
            {
                return _DueDate;
            }
            set
            {
                if (_DueDate != value)
                {
                    _DueDate = value;
                    OnPropertyChanged("DueDate");
                }
            }
        }
        /// <summary>
        /// indType1, indYuzde1 and indTutar1 form one group and the matching 2-suffixed properties
        /// a second; each value is stored as given and no arithmetic ties a percent to an amount
        /// here.
        /// </summary>
        int _indType1;
        public int indType1
        {
            get
            {
                return _indType1;
            }
            set
            {
                if (_indType1 != value)
                {
                    _indType1 = value;
                    OnPropertyChanged("indType1");
                }
            }
        }
        double _indYuzde1;
        public double indYuzde1
        {
            get
            {
                return _indYuzde1;
            }
            set
            {
                if (_indYuzde1 != value)
                {
                    _indYuzde1 = value;
                    OnPropertyChanged("indYuzde1");
                }
            }
        }
        double _indTutar1;
        public double indTutar1
        {
            get
            {
                return _indTutar1;
            }
            set
            {
                if (_indTutar1 != value)
                {
                    _indTutar1 = value;
                    OnPropertyChanged("indTutar1");
                }
            }
        }
        int _indType2;
        public int indType2
        {
            get
            {
                return _indType2;
            }
            set
            {
                if (_indType2 != value)
                {
                    _indType2 = value;
                    OnPropertyChanged("indType2");
                }
            }
        }
        double _indYuzde2;
        public double indYuzde2
        {
            get
            {
                return _indYuzde2;
            }
            set
            {
                if (_indYuzde2 != value)
                {
                    _indYuzde2 = value;
                    OnPropertyChanged("indYuzde2");
                }
            }
        }
        double _indTutar2;
        public double indTutar2
        {
            get
            {
                return _indTutar2;
            }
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
        /// Public field created with the line, so it is not null unless reassigned; XmlSerializer
        /// writes public fields, so its items are serialized. Adding or removing items raises the
        /// list's own ListChanged, not PropertyChanged on this line.
        /// </summary>
        public System.ComponentModel.BindingList<ClassSerialLot> SL = new System.ComponentModel.BindingList<ClassSerialLot>();

        /// <summary>
        /// Plain public field: no change notification, and it is serialized.
        /// </summary>
        public int AffectRisk;

        /// <summary>
        /// XmlIgnore auto-property with no notification, so it reads 0 after deserialization.
        /// </summary>
        [XmlIgnore]
        public int sltransId { get; set; }

    }
}
