/*
 * Models a record made of header fields, a bindable list of detail lines and running totals, and
 * rebuilds one such record from the local SQL Server Compact database. Setters that call
 * OnPropertyChanged let bound controls follow edits, and TotalCal recomputes the totals from
 * detay. Load reads the header row by id, then each of its lines with stock data, a barcode
 * DIVUNIT and the serial/lot rows tied to that line, all over the shared clsGeneral.ceConn
 * connection.
 */
using System;
using System.ComponentModel;
using System.Data.SqlServerCe;
using System.Windows.Forms;
using GalneNor.General;
using System.Data.SqlClient;

namespace GalneNor.Siniflar
{
    public class clsSayim : clsBaseClass
    {
        /// <summary>
        /// Starts as the moment the object is built, so a new record is dated now until tarih is
        /// set or Load overwrites it.
        /// </summary>
        private DateTime _tarih = DateTime.Now;
        public int sayimID { get; set; } 
        public int depoID { get; set; }
        public DateTime tarih { get { return _tarih; } set { _tarih = value; OnPropertyChanged("tarih"); } }
        public int plasiyerID { get; set; }
        /// <summary>
        /// Plain field that raises no change notification; Load fills it from the database row.
        /// </summary>
        public DateTime createTarih;
        private double _toplamMiktar;
        public double toplamMiktar
        {
            get
            {
                return _toplamMiktar;
            }
            set
            {
                _toplamMiktar = value;
                OnPropertyChanged("toplamMiktar");
            }
        }
        private int _toplamMalzeme;
        public int toplamMalzeme
        {
            get
            {
                return _toplamMalzeme;
            }
            set
            {
                _toplamMalzeme = value;
                OnPropertyChanged("toplamMalzeme");
            }
        }
        private string _aciklama = "";
        public string aciklama { get { return _aciklama; } set { _aciklama = value; OnPropertyChanged("aciklama"); } }

        /// <summary>
        /// BindingList raises list-change events on add and remove, so bound grids update, but
        /// TotalCal must still be called to refresh the totals.
        /// </summary>
        public BindingList<clsDetay> detay = new BindingList<clsDetay>();

        private double _girisAdet = 1;

        public double girisAdet { get { return _girisAdet; } set { _girisAdet = value; OnPropertyChanged("girisAdet"); } }


        /// <summary>
        /// Resets both totals, then adds each line's miktar to toplamMiktar and counts lines in
        /// toplamMalzeme. For lines of 2.5 and 4 this gives 6.5 and 2, and an empty list gives 0
        /// and 0. Each += goes through the setter, so notifications fire once per line.
        /// </summary>
        public void TotalCal()
        {
            try
            {
                toplamMiktar = 0;
                toplamMalzeme = 0;
                for (int i = 0; i < detay.Count; i++)
                {
                    toplamMiktar += detay[i].miktar;
                    toplamMalzeme += 1;
                }
            }
            catch { }
        }

        public class clsDetay : baseFicheDetail
        {
        }

        /// <summary>
        /// Returns a clsSayim filled from the database, or a default object when no sayim row has
        /// this id. If any query or cast throws, it shows an error box and returns null.
        /// </summary>
        public static clsSayim Load(int id)
        {
            try
            {
                // Index into detay of the line being read. It equals the position of the line
                // added in the same pass because each pass adds exactly one line and increments s
                // once.
                int s = 0;
                clsSayim fayim = new clsSayim();
                SqlCeCommand o1 = new SqlCeCommand();
                SqlCeCommand o2 = new SqlCeCommand();
                SqlCeCommand o3 = new SqlCeCommand();
                SqlCeCommand o4 = new SqlCeCommand();
                o1.Connection = clsGeneral.ceConn;
                o2.Connection = clsGeneral.ceConn;
                o3.Connection = clsGeneral.ceConn;
                o4.Connection = clsGeneral.ceConn;

                o1.CommandText = "SELECT * FROM sayim WHERE id=" + id.ToString();
                SqlCeDataReader oku1 = o1.ExecuteReader();
                if (oku1.Read())
                {
                    fayim.sayimID = (int)oku1["id"];
                    fayim.tarih = (DateTime)oku1["tarih"];
                    fayim.createTarih = (DateTime)oku1["createTarih"];
                    fayim.aciklama = oku1["aciklama"].ToString();
                    fayim.depoID = (int)oku1["depoID"];

                    // The left join keeps lines whose stokID has no stok row, and for those lines
                    // TrackType and LocTracking come back as DBNull.
                    o2.CommandText = "SELECT l.*, s.TrackType, s.LocTracking FROM sayimSub l left join stok s on s.stokID=l.stokID WHERE sayimID=" + ((int)oku1["iD"]).ToString();
                    SqlCeDataReader oku2 = o2.ExecuteReader();
                    while (oku2.Read())
                    {
                        clsDetay detay = new clsDetay();
                        fayim.detay.Add(detay);
                        detay.stokID = (int)oku2["stokID"];
                        clsDatabase.clsStokBilgi sb = clsDatabase.stokBilgisiAl(detay.stokID);
                        // Code and name stay unset when stokBilgisiAl finds nothing.
                        if (sb != null)
                        {
                            detay.stokKod = sb.stokKod;
                            detay.stokAdi = sb.stokAdi;
                        }
                        detay.miktar = (double)oku2["miktar"];
                        detay.birim = oku2["birim"].ToString();
                        detay.CON1 = (double)oku2["CON1"];
                        detay.CON2 = (double)oku2["CON2"];
                        detay.USREF = (int)oku2["USREF"];
                        detay.UOMREF = (int)oku2["UOMREF"];
                        // Stays 0 when no barcode row exists for the stock. Otherwise the first
                        // row returned supplies DIVUNIT, read as a short.
                        detay.DIVUNIT = 0;
                        SqlCeCommand c = new SqlCeCommand();
                        c.Connection = clsGeneral.ceConn;
                        c.CommandText = "select DIVUNIT from barkod where stokID=" + detay.stokID.ToString();
                        SqlCeDataReader reader = c.ExecuteReader();
                        if (reader != null && reader.Read())
                        {
                            detay.DIVUNIT = (short)reader["DIVUNIT"];
                        }
                        reader.Close();
                        reader.Dispose();
                        c.Dispose();

                        // Loads the serial/lot rows linked by this line's own id, taking the code
                        // from Serilot when a matching row exists.
                        o3.CommandText = "SELECT t.*, s.slcode FROM Sltrans t left join Serilot s on s.id=t.slid WHERE sayimlineid=" + ((int)oku2["id"]).ToString();
                        SqlCeDataReader okuS = o3.ExecuteReader();
                        while (okuS.Read())
                        {
                            baseSerialLot sl = new baseSerialLot();
                            fayim.detay[s].SL.Add(sl);
                            // The type comes from the line's joined stock row and keeps its
                            // default when there is no stok match.
                            if (oku2["TrackType"] != DBNull.Value) sl.SeriLotType = (short)oku2["TrackType"];
                            sl.expDate = (DateTime)okuS["expDate"];
                            sl.miktar = Convert.ToDouble(okuS["amount"]);
                            sl.SeriLotNo = okuS["slcode"].ToString();
                            sl.stokYeri = okuS["loccode"].ToString();
                            sl.sourceLineRef = 0;
                            sl.sourceSLRef = 0;
                        }
                        okuS.Close();
                        s += 1;
                    }
                    oku2.Close();
                }
                oku1.Close();
                if(oku1!=null) oku1.Dispose();
                if(o1!=null) o1.Dispose();
                if(o2!=null) o2.Dispose();
                if(o4!=null) o4.Dispose();
                return fayim;
            }
            catch (Exception hata)
            {
                MessageBox.Show("Hata (#2): " + hata.Message);
                return null;
            }
        }

    }
}
