/*
 * Plain data holder on ClassFiche with auto-properties for a date, a table name, an e-mail
 * address, database connection settings and two further strings. Its setters raise no change
 * notifications.
 */
using System;

namespace GalneNor.Classes
{
    public class clsSayimEmail : ClassFiche
    {
        public DateTime Dates { get; set; }
        public string tablo { get; set; }
        public string Email { get; set; }
        public string server { get; set; }
        public int port { get; set; }
        public string database { get; set; }
        public string user { get; set; }
        public string password { get; set; }
        public string LogoTamFirma { get; set; }
        public string LogoTamDonem { get; set; }

        public int SourceIndex { get; set; }
    }
}
