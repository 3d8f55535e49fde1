/*
 * Holds one serial or lot entry as properties that report their changes. Each setter compares the
 * new value with the stored one and calls OnPropertyChanged from clsBaseClass only when they
 * differ, passing the property's own name. Strings start as "" and both dates start as null. Clone
 * returns a shallow copy.
 */
using System;

namespace GalneNor.Siniflar
{
    public class baseSerialLot : clsBaseClass
    {

        private int _sourceLineRef;
        public int sourceLineRef 
        { 
            get { return _sourceLineRef; }
            set
            {
                // Assigning the value that is already stored raises nothing. A binding that writes
                // back what it has just read therefore causes no extra change events.
                if (_sourceLineRef != value)
                {
                    _sourceLineRef = value;
                    this.OnPropertyChanged("sourceLineRef");
                }
            }
        }
        private int _sourceSLRef;
        public int sourceSLRef
        {
            get { return _sourceSLRef; }
            set
            {
                if (_sourceSLRef != value)
                {
                    _sourceSLRef = value;
                    this.OnPropertyChanged("sourceSLRef");
                }
            }
        }
        private short _SeriLotType;
        public short SeriLotType
        {
            get { return _SeriLotType; }
            set
            {
                if (_SeriLotType != value)
                {
                    _SeriLotType = value;
                    this.OnPropertyChanged("SeriLotType");
                }
            }
        }

        /// <summary>
        /// Because the field starts at "" rather than null, a new entry reads as an empty string
        /// before any value is assigned.
        /// </summary>
        private string _SeriLotNo = "";
        public string SeriLotNo
        {
            get { return _SeriLotNo; }
            set
            {
                if (_SeriLotNo != value)
                {
                    _SeriLotNo = value;
                    this.OnPropertyChanged("SeriLotNo");
                }
            }
        }

        private string _stokYeri = "";
        public string stokYeri
        {
            get { return _stokYeri; }
            set
            {
                if (_stokYeri != value)
                {
                    _stokYeri = value;
                    this.OnPropertyChanged("stokYeri");
                }
            }
        }

        private string _destStokYeri = "";
        public string destStokYeri
        {
            get { return _destStokYeri; }
            set
            {
                if (_destStokYeri != value)
                {
                    _destStokYeri = value;
                    this.OnPropertyChanged("destStokYeri");
                }
            }
        }
        private double _miktar;
        public double miktar
        {
            get { return _miktar; }
            set
            {
                // Doubles are compared exactly, so assigning 0.1 + 0.2 over a stored 0.3 counts as
                // a change and notifies.
                if (_miktar != value)
                {
                    _miktar = value;
                    this.OnPropertyChanged("miktar");
                }
            }
        }

        private DateTime? _expDate;
        public DateTime? expDate
        {
            get { return _expDate; }
            set
            {
                // This is a lifted comparison on DateTime?. Null followed by null is no change,
                // while null to a date or a date to null is a change.
                if (_expDate != value)
                {
                    _expDate = value;
                    this.OnPropertyChanged("expDate");
                }
            }
        }

        private DateTime? _readDate;
        public DateTime? readDate
        {
            get { return _readDate; }
            set
            {
                if (_readDate != value)
                {
                    _readDate = value;
                    this.OnPropertyChanged("readDate");
                }
            }
        }

        /// <summary>
        /// MemberwiseClone copies every field. The fields declared here are value types, nullable
        /// structs or strings, so setting a property on the copy leaves this instance's values
        /// unchanged. Any reference-type fields that come from clsBaseClass point to the same
        /// objects in both instances.
        /// </summary>
        public baseSerialLot Clone()
        {
            baseSerialLot b = (baseSerialLot)this.MemberwiseClone();
            return b;
        }
    }
}
