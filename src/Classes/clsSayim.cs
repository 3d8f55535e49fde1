/*
 * Loads a count-style fiche from the local SQL Server Compact database through the shared
 * clsGeneral.ceConn connection and totals its lines. Load reads one header row from sayim. For
 * each sayimSub line, joined to Items, it looks up item details, the DivUnit from Barcodes and the
 * line's Sltrans entries joined to Serilot. Each line collects those entries in its SL list.
 * TotalCal only sums line amounts and counts lines.
 */
using System;
using System.Windows.Forms;
using GalneNor.General;
using System.Data.SqlServerCe;
using System.ComponentModel;

namespace GalneNor.Classes
{
    public class clsSayim : ClassFiche
    {
        public int sayimID { get; set; }
        public int SourceIndex { get; set; }
        /// <summary>
        /// Plain field with no change notification; Load fills it from the header row.
        /// </summary>
        public DateTime Credate;
        private DateTime _Dates = DateTime.Now;
        public DateTime Dates
        {
            get { return _Dates; }
            set { _Dates = value; OnPropertyChanged("Dates"); }
        }

        public int SalesmanRef { get; set; }

        private double _toplamMiktar;
        private int _toplamMalzeme;
        public double toplamMiktar { get { return _toplamMiktar; } set { _toplamMiktar = value; OnPropertyChanged("toplamMiktar"); } }
        public int toplamMalzeme { get { return _toplamMalzeme; } set { _toplamMalzeme = value; OnPropertyChanged("toplamMalzeme"); } }

        private string _Explanation = "";
        public string Explanation { get { return _Explanation; } set { _Explanation = value; OnPropertyChanged("Explanation"); } }

        /// <summary>
        /// Defaults to 1 rather than 0, and its setter notifies like the others.
        /// </summary>
        private double _girisAdet = 1;
        public double girisAdet { get { return _girisAdet; } set { _girisAdet = value; OnPropertyChanged("girisAdet"); } }

        public BindingList<clsDetay> detay = new BindingList<clsDetay>();

        /// <summary>
        /// Example: three lines with amounts 2, 5 and 1 give toplamMiktar 8 and toplamMalzeme 3.
        /// Two lines for the same item count as two.
        /// </summary>
        public void TotalCal()
        {
            try
            {
                toplamMiktar = 0;
                toplamMalzeme = 0;

                for (int i = 0; i < detay.Count; i++)
                {
                    toplamMiktar += detay[i].Amount;
                    toplamMalzeme += 1;
                }
            }
            catch { }
        }

        public class clsDetay : ClassFicheLines
        {
        }

        /// <summary>
        /// Returns an empty clsSayim with default values when no header row matches id. On any
        /// exception it shows a message box and returns null, so callers must handle null.
        /// </summary>
        public static clsSayim Load(int id)
        {
            try
            {
                // Index of the line just added to o.detay. It stays equal to that line's position
                // because the list starts empty and gets exactly one Add per sayimSub row.
                int fic = 0;
                clsSayim o = new clsSayim();
                SqlCeCommand cmd = new SqlCeCommand();
                SqlCeCommand cmd1 = new SqlCeCommand();
                SqlCeCommand cmd1ss = new SqlCeCommand();
                SqlCeCommand cmd1s = new SqlCeCommand();
                cmd.Connection = clsGeneral.ceConn;
                cmd1.Connection = clsGeneral.ceConn;
                cmd1ss.Connection = clsGeneral.ceConn;
                cmd1s.Connection = clsGeneral.ceConn;
                cmd.CommandText = "SELECT * FROM sayim WHERE id=" + id.ToString();
                SqlCeDataReader dr = cmd.ExecuteReader();
                if (dr.Read())
                {
                    o.sayimID = (int)dr["id"];
                    o.Dates = (DateTime)dr["Dates"];
                    o.Credate = (DateTime)dr["Credate"];
                    o.Explanation = dr["Explanation"].ToString();
                    o.SourceIndex = (int)dr["SourceIndex"];

                    // The left join keeps lines whose item has no Items row. In that case
                    // TrackType comes back as DBNull and is then skipped at the serial/lot step.
                    cmd1.CommandText = "SELECT l.*, s.TrackType, s.LocTracking FROM sayimSub l left join Items s on s.ItemRef=l.ItemRef WHERE sayimID=" + dr["iD"].ToString();
                    SqlCeDataReader dr1 = cmd1.ExecuteReader();
                    while (dr1.Read())
                    {
                        clsSayim.clsDetay l = new clsDetay();
                        o.detay.Add(l);
                        l.ItemRef = (int)dr1["ItemRef"];
                        // When the lookup returns null, ItemCode and ItemName stay unset, and the
                        // line is still kept.
                        clsDatabase.clsStokBilgi sb = clsDatabase.stokBilgisiAl(l.ItemRef);
                        if (sb != null)
                        {
                            l.ItemCode = sb.ItemCode;
                            l.ItemName = sb.ItemName;
                        }
                        // The direct casts need exact column types (double, int). A DBNull or a
                        // different numeric type throws and aborts the whole load into the catch.
                        l.Amount = (double)dr1["Amount"];
                        l.UnitCode = Convert.ToString(dr1["UnitCode"]);
                        l.Conv1 = (double)dr1["Conv1"];
                        l.Conv2 = (double)dr1["Conv2"];
                        l.Usref = (int)dr1["Usref"];
                        l.Uomref = (int)dr1["Uomref"];
                        // Defaults to 0 when the item has no Barcodes row. When several rows
                        // exist, only the first one read is used.
                        l.DivUnit = 0;
                        SqlCeCommand cmds = new SqlCeCommand();
                        cmds.Connection = clsGeneral.ceConn;
                        cmds.CommandText = "select DivUnit from Barcodes where ItemRef=" + l.ItemRef.ToString();
                        SqlCeDataReader drs = cmds.ExecuteReader();
                        if (drs != null)
                        {
                            if (drs.Read())
                            {
                                l.DivUnit = (short)drs["DivUnit"];
                            }
                        }
                        drs.Close();
                        drs.Dispose();
                        cmds.Dispose();
                        // One command object is reused for every line by replacing its text; the
                        // reader from the previous line has already been closed.
                        cmd1s.CommandText = "SELECT t.*, s.slcode FROM Sltrans t left join Serilot s on s.id=t.slid WHERE sayimlineid=" + dr1["id"].ToString();
                        SqlCeDataReader dr1s = cmd1s.ExecuteReader();

                        while (dr1s.Read())
                        {
                            ClassSerialLot l1 = new ClassSerialLot();
                            o.detay[fic].SL.Add(l1);
                            // TrackType comes from the line reader, so every serial/lot entry of a
                            // line gets the same type, and it is left unset when the column is
                            // null.
                            if (dr1["TrackType"] != DBNull.Value) l1.SeriLotType = (short)dr1["TrackType"];
                            // A null expDate fails this cast and aborts the whole load.
                            l1.expDate = (DateTime)dr1s["expDate"];
                            l1.Amount = Convert.ToDouble(dr1s["amount"]);
                            l1.SeriLotNo = dr1s["slcode"].ToString();
                            l1.stokYeri = dr1s["loccode"].ToString();
                            l1.sourceLineRef = 0;
                            l1.sourceSLRef = 0;
                        }
                        dr1s.Close();

                        // Advancing after the line's entries keeps detay[fic] pointing at l for
                        // the next row's lookup.
                        fic++;
                    }
                    dr1.Close();
                }
                dr.Close();
                dr.Dispose();
                if (cmd != null) cmd.Dispose();
                if (cmd1 != null) cmd1.Dispose();
                if (cmd1ss != null) cmd1ss.Dispose();
                if (cmd1s != null) cmd1s.Dispose();

                return o;
            }
            catch (Exception er)
            {
                System.Windows.Forms.MessageBox.Show("Hata (#2): " + er.Message);
                return null;
            }
        }
    }
}
