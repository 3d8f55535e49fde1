/*
 * List entry holding an id, an optional code and a description; ToString returns the description,
 * so list controls display it.
 */
namespace GalneNor.General
{
    class clsCombo
    {
        public int id { get; set; }
        public string kod { get; set; }
        public string aciklama { get; set; }
        public clsCombo(int id, string aciklama)
        {
            this.id = id;
            // The short constructor sets kod to an empty string rather than leaving it null.
            this.kod = "";
            this.aciklama = aciklama;
        }
        public clsCombo(int id, string kod, string aciklama)
        {
            this.id = id;
            this.kod = kod;
            this.aciklama = aciklama;
        }
        public override string ToString()
        {
            return aciklama;
        }
    }
}
