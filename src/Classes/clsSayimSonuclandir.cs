/*
 * Holds two dates, a SourceIndex, an e-mail address and five string fields for a fiche. Every
 * setter raises OnPropertyChanged with its own property name so bound controls refresh. Both dates
 * default to the moment the object is constructed.
 */
using System;

namespace GalneNor.Classes
{
    public class clsSayimSonuclandir: ClassFiche
    {
        private DateTime _Dates=DateTime.Now;
        public DateTime Dates 
        { 
            get { return _Dates; } 
            set { _Dates = value; OnPropertyChanged("Dates");} 
        }

        /// <summary>
        /// Initialised separately from _Dates, so the two defaults can differ by a few ticks.
        /// </summary>
        private DateTime _finishTarih = DateTime.Now;
        public DateTime finishTarih
        {
            get { return _finishTarih; }
            set { _finishTarih = value; OnPropertyChanged("finishTarih"); }
        }

        private int _SourceIndex=0;
        public int SourceIndex 
        { 
            get { return _SourceIndex; } 
            set { _SourceIndex = value; OnPropertyChanged("SourceIndex");} 
        }

        private string _eMail;
        public string eMail
        {
            get { return _eMail; }
            set { _eMail = value; OnPropertyChanged("eMail"); }
        }

        /// <summary>
        /// The four strings from here on start empty rather than null, so they can be concatenated
        /// or bound without null checks. eMail and sayimlar stay null until they are set.
        /// </summary>
        private string _mamul = "";
        public string mamul
        {
            get { return _mamul; }
            set { _mamul = value; OnPropertyChanged("mamul"); }
        }

        private string _hamMadde = "";
        public string hamMadde
        {
            get { return _hamMadde; }
            set { _hamMadde = value; OnPropertyChanged("hamMadde"); }
        }

        private string _ticariMal = "";
        public string ticariMal
        {
            get { return _ticariMal; }
            set { _ticariMal = value; OnPropertyChanged("ticariMal"); }
        }

        private string _yariMamul = "";
        public string yariMamul
        {
            get { return _yariMamul; }
            set { _yariMamul = value; OnPropertyChanged("yariMamul"); }
        }

        private string _sayimlar;
        public string sayimlar
        {
            get { return _sayimlar; }
            set { _sayimlar = value; OnPropertyChanged("sayimlar"); }
        }
    }
     
}
