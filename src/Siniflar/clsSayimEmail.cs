/*
 * Carries values with no behaviour of its own: a date, a table name, an e-mail address, database
 * connection settings and a depoID, held as plain auto-properties.
 */
using System;

namespace GalneNor.Siniflar
{
    public class clsSayimEmail:clsBaseClass
    {
        public DateTime tarih { get; set; }
        public string tablo { get; set; }
        public string Email { get; set; }
        public string server { get; set; }
        public int port { get; set; }
        public string database { get; set; }
        public string user { get; set; }
        public string password { get; set; }
        public string LogoTamFirma { get; set; }
        public string LogoTamDonem { get; set; }
        public int depoID { get; set; }
    }
}
