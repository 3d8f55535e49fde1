/*
 * Holds a set of bindable values, where each setter raises OnPropertyChanged with its own property
 * name so bound controls see every change. Both dates start at the moment the object is created,
 * and the four category strings start empty.
 */
using System;


namespace GalneNor.Siniflar
{
    public class clsSayimSonuclandir:clsBaseClass
    {
        private DateTime _tarih = DateTime.Now;
        public DateTime tarih { get { return _tarih; } set { _tarih = value; OnPropertyChanged("tarih"); } }
        private DateTime _finishTarih = DateTime.Now;
        public DateTime finishTarih { get { return _finishTarih; } set { _finishTarih = value; OnPropertyChanged("finishTarih"); } }
        private int _depoID;
        public int depoID { get { return _depoID; } set { _depoID = value; OnPropertyChanged("depoID"); } }
        /// <summary>
        /// eMail and sayimlar have no initializer, so they are null until assigned, unlike the
        /// strings initialised to empty text.
        /// </summary>
        private string _eMail;
        public string eMail { get { return _eMail; } set { _eMail = value; OnPropertyChanged("eMail"); } }
        private string _mamul = "";
        public string mamul { get { return _mamul; } set { _mamul = value; OnPropertyChanged("mamul"); } }
        private string _hamMadde = "";
        public string hamMadde { get { return _hamMadde; } set { _hamMadde = value; OnPropertyChanged("hamMadde"); } }
        private string _ticariMal = "";
        public string ticariMal { get { return _ticariMal; } set { _ticariMal = value; OnPropertyChanged("ticariMal"); } }
        private string _yariMamul = "";
        public string yariMamul { get { return _yariMamul; } set { _yariMamul = value; OnPropertyChanged("yariMamul"); } }
        private string _sayimlar;
        public string sayimlar { get { return _sayimlar; } set { _sayimlar = value; OnPropertyChanged("sayimlar"); } }
    }
}
