/*
 * Holds one record made of header values plus a BindingList of detail rows, and fills it from the
 * SQL Server CE tables ambarFisi and ambarFisiSub over the shared clsGeneral.ceConn connection.
 * Load reads the header row by id, looks up project text through clsDatabase, then adds one
 * clsDetay per sub-row and enriches each with item text and a DIVUNIT value from the barkod table.
 * TotalCal recomputes each row's tutar from birimFiyat and miktar and sums the header totals, and
 * GirelenBilgiVarmi reports whether any row has a positive miktar. Most header setters raise
 * OnPropertyChanged only when the value actually changes.
 */
using System;
using System.Linq;
using System.ComponentModel;
using System.Windows.Forms;

using GalneNor.General;

namespace GalneNor.Siniflar
{
    public class clsAmbarFisi : clsBaseClass
    {
        /// <summary>
        /// Declares no members of its own, so rows carry only what baseFicheDetail supplies,
        /// including the miktar, birimFiyat, tutar and item fields used by TotalCal and Load.
        /// </summary>
        public class clsDetay : baseFicheDetail
        {
           
        }
        /// <summary>
        /// Detail rows in load order; TotalCal and GirelenBilgiVarmi both walk this list by index.
        /// </summary>
        public BindingList<clsDetay> detay = new BindingList<clsDetay>();
        private int _ambarFisiID;
        public int ambarFisiID {
            get { return _ambarFisiID; }
            set
            {
                // Compare-first setter: assigning the current value again raises no
                // OnPropertyChanged, so a notification only follows a real change.
                if (_ambarFisiID!=value)
                {
                    _ambarFisiID = value;
                    OnPropertyChanged("ambarFisiID");
                }
            }
        }
      
        private double _toplamMiktar;
        public double toplamMiktar
        {
            get { return _toplamMiktar; }
            set
            {
                if (_toplamMiktar!=value)
                {
                    _toplamMiktar = value;
                    OnPropertyChanged("toplamMiktar");
                }
            }
        }
        
        private double _toplamTutar;
        public double toplamTutar {
           get { return _toplamTutar; }
           set
            {
                if (_toplamTutar!=value)
                {
                    _toplamTutar = value;
                    OnPropertyChanged("toplamTutar");
                }
            }
        }
        private int _projeID;
        public int projeID
        {
            get { return _projeID; }
            set
            {
                if (_projeID != value)
                {
                    _projeID = value;
                    OnPropertyChanged("projeID");
                }
            }
        }

        private string _projeKod;
        public string projeKod {
            get { return _projeKod; }
            set
            {
                if (_projeKod!=value)
                {
                    _projeKod = value;
                    OnPropertyChanged("projeKod");
                }
            }
        }

        private string _projeAdi;
        public string projeAdi
        {
            get { return _projeAdi; }
            set
            {
                if (_projeAdi !=value)
                {
                    _projeAdi = value;
                    OnPropertyChanged("projeAdi");
                }
            }
        }

        private string _belgeNo="";
        public string belgeNo
        {
            get { return _belgeNo;}
            set
            {
                if (_belgeNo != value)
                {
                    _belgeNo = value;
                    OnPropertyChanged("belgeNo");
                }
            }
        }

        /// <summary>
        /// Starts at the moment of construction; Load overwrites it with the stored value.
        /// </summary>
        private DateTime _tarih=DateTime.Now;
        public DateTime tarih 
        {
            get { return _tarih;}
            set
            {
                if (_tarih!=value)
                {
                   _tarih = value ;
                    OnPropertyChanged("tarih");
                }
            }
        }

        /// <summary>
        /// The four aciklama setters skip the equality check and notify on every assignment, even
        /// when the same text is written again.
        /// </summary>
        private string _aciklama1="";
        public string aciklama1 
        {
            get { return _aciklama1; }
            set
            {
                _aciklama1 = value;
                OnPropertyChanged("aciklama1");
            }
        }

        private string _aciklama2 = "";
        public string aciklama2
        {
            get { return _aciklama2; }
            set
            {
                _aciklama2 = value;
                OnPropertyChanged("aciklama2");
            }
        }
        private string _aciklama3 = "";
        public string aciklama3 {
            get { return _aciklama3; }
            set
            {
                _aciklama3 = value;
                OnPropertyChanged("aciklama3");
            }
        }

        private string _aciklama4 = "";
        public string aciklama4
        {
            get { return _aciklama4; }
            set
            {
                _aciklama4 = value;
                OnPropertyChanged("aciklama4");
            }
        }

        /// <summary>
        /// Plain field with no change notification; in this class only Load assigns it.
        /// </summary>
        public DateTime createTarih;

        private int _cikisDepoID;
        public int cikisDepoID
        {
            get { return _cikisDepoID; }
            set
            {
                if (_cikisDepoID!=value)
                {
                    _cikisDepoID = value;
                    OnPropertyChanged("cikisDepoID");
                }
            }
        }
        private int _girisDepoID;
        public int girisDepoID
        {
            get { return _girisDepoID; }
            set
            {
                if (_girisDepoID!=value)
                {
                    _girisDepoID = value;
                    OnPropertyChanged("girisDepoID");
                }
            }
        }

        /// <summary>
        /// Rewrites every row's tutar as birimFiyat times miktar rounded to two decimals, then sums
        /// miktar and tutar into the header totals, e.g. rows (1.234 × 3) and (2.5 × 2) give tutar
        /// 3.70 and 5.00, so toplamMiktar 5 and toplamTutar 8.70.
        /// </summary>
        public void TotalCal()
        {
            try
            {
                // Totals are reset first because the loop adds with +=; without the reset a second
                // call would add onto the previous totals.
                toplamMiktar = 0;
                toplamTutar = 0;
                for (int i=0;i<detay.Count;i++)
                {
                    detay[i].tutar = Math.Round(detay[i].birimFiyat * detay[i].miktar, 2);
                    toplamMiktar += detay[i].miktar;
                    toplamTutar += detay[i].tutar;
                }
            }
            catch
            {
            }

            
        }

        /// <summary>
        /// True as soon as one row has miktar above zero; an empty list, or rows whose miktar is
        /// all zero or negative, gives false.
        /// </summary>
        public bool GirelenBilgiVarmi
        {
            get
            {
                for (int i=0;i<detay.Count;i++)
                {
                    if (detay[i].miktar > 0)
                        return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Returns a filled object when the header id exists, a default object with ambarFisiID 0
        /// and empty detay when no header row matches, and null after showing a message when any
        /// step throws.
        /// </summary>
        public static clsAmbarFisi Load(int ID)
        {
            try
            {
                clsAmbarFisi D = new clsAmbarFisi();
                System.Data.SqlServerCe.SqlCeCommand cmd, cmd2, cmd3;
                System.Data.SqlServerCe.SqlCeDataReader rd, rd2;
                cmd = new System.Data.SqlServerCe.SqlCeCommand();
                cmd2 = new System.Data.SqlServerCe.SqlCeCommand();
                cmd3 = new System.Data.SqlServerCe.SqlCeCommand();
                cmd2.Connection = clsGeneral.ceConn;
                cmd.Connection = clsGeneral.ceConn;
                cmd3.Connection = clsGeneral.ceConn;
                cmd.CommandText = "SELECT * FROM ambarFisi WHERE id=" + ID.ToString();
                rd = cmd.ExecuteReader();
                // Only the first matching header row is read; when there is none, the detail query
                // is skipped entirely.
                if (rd.Read())
                {
                    // These unboxing casts need the exact column types (int, DateTime, double), so
                    // a NULL or differently typed column throws, ends in the catch, and makes Load
                    // return null.
                    D.ambarFisiID = (int)rd["id"];
                    D.tarih = (DateTime)rd["tarih"];
                    D.createTarih = (DateTime)rd["createTarih"];
                    D.belgeNo = (rd["belgeNo"].ToString());
                    D.aciklama1 = (rd["aciklama1"].ToString());
                    D.aciklama2 = (rd["aciklama2"].ToString());
                    D.cikisDepoID = (int)rd["cikisDepoID"];
                    D.girisDepoID = (int)rd["girisDepoID"];

                    D.projeID = (int)rd["projeID"];
                    // When the lookup returns null, projeKod and projeAdi keep their default null
                    // rather than empty text.
                    GalneNor.General.clsDatabase.clsProjectBilgi PI = GalneNor.General.clsDatabase.projeBilgisiAl(D.projeID);
                    if (PI != null)
                    {
                        D.projeKod = PI.projeKod;
                        D.projeAdi = PI.projeAdi;
                    }

                    // The detail reader runs while the header reader is still open on the same
                    // connection, and every detail row issues one further barkod query.
                    cmd2.CommandText = "SELECT * FROM ambarFisiSub WHERE ambarFisiID=" + ID.ToString();
                    rd2 = cmd2.ExecuteReader();
                    while (rd2.Read())
                    {
                        GalneNor.Siniflar.clsAmbarFisi.clsDetay DT = new clsDetay();
                        // The row is added to detay first and filled afterwards, so it is already
                        // in the list while its fields are assigned.
                        D.detay.Add(DT);
                        DT.stokID = (int)rd2["stokID"];
                        DT.varyantID = (int)rd2["varyantID"];
                        GalneNor.General.clsDatabase.clsStokBilgi SInfo = GalneNor.General.clsDatabase.stokBilgisiAl(DT.stokID, DT.varyantID);
                        if (SInfo != null)
                        {
                            DT.stokKod = SInfo.stokKod;
                            DT.stokAdi = SInfo.stokAdi;
                            DT.varyantKod = SInfo.varyantKod;
                            DT.varyantAdi = SInfo.varyantAdi;
                        }
                        DT.birimFiyat = (double)rd2["birimFiyat"];
                        DT.miktar = (double)rd2["miktar"];
                        DT.birim = rd2["birim"].ToString();
                        DT.CON1 = (double)rd2["CON1"];
                        DT.CON2 = (double)rd2["CON2"];
                        DT.USREF = (int)rd2["USREF"];
                        DT.UOMREF = (int)rd2["UOMREF"];
                        // Zero is the value kept when barkod has no row for this stokID.
                        DT.DIVUNIT = 0;

                        System.Data.SqlServerCe.SqlCeCommand xcmd;
                        System.Data.SqlServerCe.SqlCeDataReader xrdr;
                        xcmd = new System.Data.SqlServerCe.SqlCeCommand();
                        xcmd.Connection = clsGeneral.ceConn;

                        // Matches on stokID alone with no ordering, so when several barkod rows
                        // share a stokID, whichever row the reader returns first supplies DIVUNIT.
                        xcmd.CommandText = "select DIVUNIT from barkod where stokID=" + DT.stokID.ToString();
                        xrdr = xcmd.ExecuteReader();
                        if (xrdr !=null && xrdr.Read())
                        {
                            // The unboxing cast to short requires the column to be stored as a
                            // 16-bit integer; any other type throws and sends Load to its catch.
                            DT.DIVUNIT = (short)xrdr["DIVUNIT"];
                        }

                        xrdr.Close();
                        xrdr.Dispose();
                        xcmd.Dispose();
                    }
                    rd2.Close();
                }

                rd.Close();
                rd.Dispose();

                if (cmd != null)
                    cmd.Dispose();
                if (cmd2 != null)
                    cmd2.Dispose();
                if (cmd3 != null)
                    cmd3.Dispose();

                return D;
            }
            catch (Exception ex)
            {
                // Callers tell failure apart from a missing id by the result: null here, versus an
                // object with ambarFisiID 0 when no row matched.
                MessageBox.Show("Hata (#2): " + ex.Message.ToString());
                return null;
            }
        }
    }
}
