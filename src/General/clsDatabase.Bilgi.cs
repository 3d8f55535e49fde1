namespace GalneNor.General
{
    partial class clsDatabase
    {
        /// <summary>
        /// An item's code and name (and its variant's), as stokBilgisiAl reads them.
        /// </summary>
        public class clsStokBilgi
        {
            public int stokID;
            public int varyantID;
            public string stokKod = "";
            public string stokAdi = "";
            public string varyantKod = "";
            public string varyantAdi = "";
        }

        /// <summary>
        /// A project's code and name, as projeBilgisiAl reads them.
        /// </summary>
        public class clsProjectBilgi
        {
            public int projeID;
            public string projeKod = "";
            public string projeAdi = "";
        }

        /// <summary>
        /// A customer's code and name, as cariBilgisiAl reads them.
        /// </summary>
        public class clsCariBilgi
        {
            public int cariID;
            public string cariKod = "";
            public string cariAdi = "";
        }
    }
}
