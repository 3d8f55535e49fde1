/*
 * Holds a set of item, variant, unit, quantity and depot values with defaults set in the
 * constructor; the static stokYeri and lotNo hold one value shared by every instance.
 */
namespace GalneNor.Siniflar
{
    public class clsAraBul:clsBaseClass
    {
        public int stokID { get; set; }
        public bool varyantli { get; set; }
        public int varyantID { get; set; }
        public int sira { get; set; }
        public string birim { get; set; }
        public bool birimliMiktar { get; set; }
        public double miktar { get; set; }
        /// <summary>
        /// Static, so a value set through any instance is seen by all of them and is not reset by
        /// the constructor.
        /// </summary>
        public static string stokYeri = "";
        public static string lotNo = "";
        public short DIVUNIT { get; set; }
        public short LocTracking { get; set; }
        public short TrackType { get; set; }
        public int depoId { get; set; }
       

        public clsAraBul()
        {
            stokID = 0;
            varyantli = false;
            varyantID = 0;
            sira = 1;
            birim = "";
            birimliMiktar = false;
            // miktar starts at 1 and sira at 1, while the IDs and codes start at zero.
            miktar = 1;
            DIVUNIT = 0;
            LocTracking = 0;
            TrackType = 0;
            depoId = 0;
        }
    }
}
