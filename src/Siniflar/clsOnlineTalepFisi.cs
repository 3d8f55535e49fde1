/*
 * Loads one demand fiche and its lines from SQL Server into an object a form can bind to, and
 * keeps its totals. Load reads the header through the shared clsGeneral.sqlConn, then reads the
 * lines into detay, then calls TotalCal. Every setter raises OnPropertyChanged, so bound controls
 * follow each change. The two flag properties scan detay for entered or still-missing quantities.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;
using System.Data.SqlServerCe;
using GalneNor.General;
using System.Data.SqlClient;

namespace GalneNor.Siniflar
{
    public class clsOnlineTalepFisi : clsBaseClass
    {
        public DateTime createTarih;
        /// <summary>
        /// _tarih and _fisTarih start at the moment the object is created, and Load never sets
        /// them, so a loaded fiche keeps that time.
        /// </summary>
        private DateTime _tarih = System.DateTime.Now;
        private DateTime _fisTarih = System.DateTime.Now;
        private string _fisNo;
        /// <summary>
        /// belgeNo starts as an empty string, while fisNo and ozelKod stay null until something
        /// sets them.
        /// </summary>
        private string _belgeNo = "";
        private string _ozelKod;

        private string _cikisDepoAdi;
        private string _girisDepoAdi;
        private string _projeKod;
        private string _projeAdi;
        private double _toplamMiktar = 0;
        private double _toplamTutar = 0;

        public int talepFisiID { get; set; }
        public int ambarFisiID { get; set; }
        public int cikisDepoID { get; set; }
        public string cikisDepoAdi
        {
            get { return _cikisDepoAdi; }
            set { _cikisDepoAdi = value; OnPropertyChanged("cikisDepoAdi"); }
        }
        public int girisDepoID { get; set; }
        public string girisDepoAdi
        {
            get { return _girisDepoAdi; }
            set { _girisDepoAdi = value; OnPropertyChanged("girisDepoAdi"); }
        }
        public DateTime tarih
        {
            get { return _tarih; }
            set { _tarih = value; OnPropertyChanged("tarih"); }
        }
        public DateTime fisTarih
        {
            get { return _fisTarih; }
            set { _fisTarih = value; OnPropertyChanged("fisTarih"); }
        }
        public string fisNo
        {
            get { return _fisNo; }
            set { _fisNo = value; OnPropertyChanged("fisNo"); }
        }
        public string belgeNo
        {
            get { return this._belgeNo; }
            set { this._belgeNo = value; this.OnPropertyChanged("belgeNo"); }
        }
        public string ozelKod
        {
            get { return _ozelKod; }
            set { _ozelKod = value; OnPropertyChanged("ozelKod"); }
        }
        public int projeID { get; set; }
        public string projeKod
        {
            get { return _projeKod; }
            set { _projeKod = value; OnPropertyChanged("projeKod"); }
        }
        public string projeAdi
        {
            get { return _projeAdi; }
            set { _projeAdi = value; OnPropertyChanged("projeAdi"); }
        }
        public double toplamMiktar
        {
            get { return _toplamMiktar; }
            set { _toplamMiktar = value; OnPropertyChanged("toplamMiktar"); }
        }
        public double toplamTutar
        {
            get { return _toplamTutar; }
            // Net is read from toplamTutar, so this setter also announces "Net" to let a binding
            // on Net refresh.
            set { _toplamTutar = value; OnPropertyChanged("toplamTutar"); OnPropertyChanged("Net"); }
        }

        public double Net
        {
            get { return toplamTutar; }
        }

        public BindingList<clsDetay> detay = new BindingList<clsDetay>();

        /// <summary>
        /// Zeroes both totals, then sets each line's tutar to birimFiyat × miktar rounded to 2
        /// decimals and adds miktar and tutar to the totals. With lines (2.5 × 4) and (1.333 × 3),
        /// tutar is 10 and 4.00, toplamMiktar is 7 and toplamTutar is 14. An exception leaves the
        /// totals holding the sums made up to the failing line.
        /// </summary>
        public void TotalCal()
        {
            try
            {
                toplamMiktar = 0;
                toplamTutar = 0;

                //tutarları oluştur
                for (int i = 0; i < detay.Count; i++)
                {
                    // tutar is overwritten here, so it is always derived from price and quantity
                    // and never kept from elsewhere.
                    detay[i].tutar = System.Math.Round(detay[i].birimFiyat * detay[i].miktar, 2);
                    toplamMiktar = toplamMiktar + detay[i].miktar;
                    toplamTutar = toplamTutar + detay[i].tutar;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Runs two queries on the shared connection: first the header by LOGICALREF, then its
        /// lines ordered by LINENO_. A missing header yields an empty fiche, not null. An exception
        /// shows a message box and returns null, so callers must check for null.
        /// </summary>
        public static clsOnlineTalepFisi Load(int id)
        {
            clsOnlineTalepFisi fis = new clsOnlineTalepFisi();
            SqlCommand myqu;
            SqlDataReader reader = null;
            clsDetay row;

            try
            {
                myqu = new SqlCommand();
                myqu.Connection = clsGeneral.sqlConn;
                // The INNER JOIN to L_CAPIWHOUSE drops a fiche whose SOURCEINDEX has no warehouse
                // row for the firm. With the LEFT JOIN, projeKod and projeAdi come back as DBNull,
                // and ToString turns that into "".
                myqu.CommandText = "select F.LOGICALREF, F.FICHENO, F.DOCODE, F.SPECODE, F.PROJECTREF, P.CODE AS projeKod, P.NAME as projeAdi, W.NAME depoAdi, F.SOURCEINDEX " +
                                   "FROM " + clsGeneral.Ayarlar.LogoTamDonem + "DEMANDFICHE F " +
                                   " LEFT JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "PROJECT P ON P.LOGICALREF=F.PROJECTREF " +
                                   " INNER JOIN L_CAPIWHOUSE W ON W.NR = F.SOURCEINDEX AND W.FIRMNR=" + clsGeneral.Ayarlar.Logo_Firma.ToString() + " " +
                                   "WHERE F.LOGICALREF=" + id.ToString();

                reader = myqu.ExecuteReader();
                if (reader.Read())
                {
                    // These unboxing casts need the exact column types: int for LOGICALREF and
                    // PROJECTREF, and smallint for SOURCEINDEX. Any other type throws
                    // InvalidCastException and ends in the catch.
                    fis.talepFisiID = (int)reader["LOGICALREF"];
                    fis.fisNo = reader["FICHENO"].ToString();
                    fis.belgeNo = reader["DOCODE"].ToString();
                    fis.ozelKod = reader["SPECODE"].ToString();
                    fis.projeID = (int)reader["PROJECTREF"];
                    fis.girisDepoID = (short)reader["SOURCEINDEX"];
                    fis.projeKod = reader["projeKod"].ToString();
                    fis.projeAdi = reader["projeAdi"].ToString();
                    fis.girisDepoAdi = reader["depoAdi"].ToString();

                    // When isSubstring is set, stokKod keeps only what follows the first '.', so
                    // "01.A100" becomes "A100". With no '.', PATINDEX returns 0 and the whole code
                    // is kept. INSERTAMOUNT is 0 for items with a track type or location tracking,
                    // and 1 otherwise.
                    myqu.CommandText = "SELECT S.LOGICALREF, S.ITEMREF, S.MEETTYPE, S.LINENO_, S.AMOUNT, S.PRICE, S.MEETAMNT, S.UOMREF, S.USREF,S.SOURCEINDEX, L.DIVUNIT, " + (clsGeneral.Ayarlar.isSubstring ? "SUBSTRING(I.CODE,PATINDEX('%.%',I.CODE)+1,LEN(I.CODE)) stokKod, " : "I.CODE stokKod, ") +
                                          "I.NAME as stokAdi, W.NAME depoAdi, L.CODE AS birim, I.TRACKTYPE, I.LOCTRACKING, " +
                                          "CASE WHEN I.TRACKTYPE>0 OR I.LOCTRACKING>0 THEN 0 ELSE 1 END INSERTAMOUNT " +
                                          "FROM " + clsGeneral.Ayarlar.LogoTamDonem + "DEMANDLINE S " +
                                          "LEFT JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "ITEMS I ON I.LOGICALREF = S.ITEMREF " +
                                          "LEFT JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "UNITSETL L ON L.LOGICALREF = S.UOMREF " +
                                          "INNER JOIN L_CAPIWHOUSE W ON W.NR = S.SOURCEINDEX AND W.FIRMNR =" + clsGeneral.Ayarlar.Logo_Firma.ToString() + " " +
                                          "WHERE S.DEMANDFICHEREF = " + id.ToString() + " ORDER BY S.LINENO_ ";

                    // The header reader must be closed before the command runs again, because one
                    // connection holds only one open reader.
                    reader.Close();
                    reader = myqu.ExecuteReader();

                    row = null;
                    while (reader.Read())
                    {
                        // Only lines with MEETTYPE 2 become rows; all other lines are skipped.
                        if ((short)reader["MEETTYPE"] == 2)
                        {
                            row = new clsDetay();
                            fis.detay.Add(row);
                            row.talepLineID = (int)reader["LOGICALREF"];
                            row.stokID = (int)reader["ITEMREF"];
                            row.satirNo = (short)reader["LINENO_"];

                            // miktar starts at 0, so right after loading every tutar and both
                            // totals are 0, and GirelenBilgiVarmi is false.
                            row.miktar = 0;
                            row.sipMiktar = (double)reader["AMOUNT"];
                            row.birimFiyat = (double)reader["PRICE"];
                            row.karMiktar = (double)reader["MEETAMNT"];
                            row.UOMREF = (int)reader["UOMREF"];
                            row.USREF = (int)reader["USREF"];

                            row.stokKod = reader["stokKod"].ToString();
                            row.stokAdi = reader["stokAdi"].ToString();
                            row.birim = reader["birim"].ToString();
                            row.DIVUNIT = (short)reader["DIVUNIT"];

                            row.TrackType = (short)reader["TRACKTYPE"];
                            row.LocTracking = (short)reader["LOCTRACKING"];
                            // The CASE expression comes back as int, not smallint, so it is
                            // converted instead of unboxed with (short).
                            row.InsertAmount = Convert.ToInt16(reader["INSERTAMOUNT"]);
                            // The row is already added, so Count is 1 only for the first MEETTYPE
                            // 2 line. The çıkış warehouse is therefore taken from that first line.
                            if (fis.detay.Count < 2)
                            {
                                fis.cikisDepoID = (short)reader["SOURCEINDEX"];
                                fis.cikisDepoAdi = reader["depoAdi"].ToString();
                            }
                        }
                    }


                }

                // TotalCal also runs when no header row was found; the totals are then 0.
                fis.TotalCal();
                return fis;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Hata");
                return null;
            }
            finally
            {
                // This closes whichever reader is current, header or lines. The shared connection
                // stays open.
                if (reader != null)
                    reader.Close();
            }
        }

        /// <summary>
        /// Returns true at the first line with miktar above 0. An empty detay gives false.
        /// </summary>
        public bool GirelenBilgiVarmi
        {
            get
            {
                for (int i = 0; i < detay.Count; i++)
                {
                    if (detay[i].miktar > 0)
                        return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Returns true at the first line whose kalanMiktar is still above 0. An empty detay gives
        /// false.
        /// </summary>
        public bool EksikOkutmaVarmi
        {
            get
            {
                for (int i = 0; i < detay.Count; i++)
                {
                    if (detay[i].kalanMiktar > 0)
                        return true;
                }
                return false;
            }
        }
    }
    //Detay sınıfı
    public class clsDetay : baseFicheDetail
    {
        public int talepLineID { get; set; }
        public int ambarLineID { get; set; }

        public clsDetay()
        {
            // Each miktar change also announces kalanMiktar, so a bound grid re-reads that column.
            OnMiktarChange += new eventVoidHandler(clsDetay_OnMiktarChange);
        }

        void clsDetay_OnMiktarChange()
        {
            OnPropertyChanged("kalanMiktar");
        }
    }
}
