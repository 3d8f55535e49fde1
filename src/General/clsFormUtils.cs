/*
 * Static helpers for the handheld document forms. They reconnect to the database, hide variant
 * grid columns and filter tables by text. They resolve a scanned code to a stock item, either
 * through the server (ITEMS, UNITBARCODE and related tables) or through the local SQL CE tables
 * stok, barkod, varyant and kampanya. They also fill a document line with code, name, VAT, price,
 * campaign discount, variant and unit data, and add repeated scans to a line already in the list.
 * The lookups BarkodAra, StokAra and VaryantSec write their results into a caller's clsAraBul.
 * MalzemeBilgisiAl and MalzemeArttir then read its stokID, varyantID, sira, birim, birimliMiktar
 * and miktar fields. When a code matches more than one row, an fResultSelect dialog lets the user
 * pick.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlServerCe;
using System.Data.SqlClient;
using System.ComponentModel;
using GalneNor.Forms;
using GalneNor.Siniflar;

namespace GalneNor.General
{
    /// <summary>
    /// Has only static members, so the two public fields act as state shared by every caller.
    /// </summary>
    class clsFormUtils
    {
        public static bool wideScreen = false;
        /// <summary>
        /// Holds the last code passed to BarkodAra, already trimmed. It is set before the blank
        /// check, so a blank scan leaves it empty.
        /// </summary>
        public static string Barkod = "";

        /// <summary>
        /// Shows the wait cursor while clsDatabase.StartSqlConnect runs and restores the default
        /// cursor on both the success and failure paths. On failure it shows a connection warning
        /// and nothing else.
        /// </summary>
        public static void ReConnect()
        {
            Cursor.Current = Cursors.WaitCursor;
            if (!clsDatabase.StartSqlConnect())
            {
                Cursor.Current = Cursors.Default;
                MessageBox.Show("Bağlantı sağlamadı !", "Dikkat");
                return;
            }
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Removes from the grid's first table style the first column style whose MappingName
        /// equals mapName. An unknown name changes nothing. Errors, such as a grid with no table
        /// style, go to Sistem.clsError.Error.
        /// </summary>
        public static void ColumnErase(DataGrid grid, string mapName)
        {
            try
            {
                DataGridTableStyle tableStyle = grid.TableStyles[0];
                GridColumnStylesCollection columns = tableStyle.GridColumnStyles;
                // Starts at -1 as the "not found" marker, so RemoveAt runs only after a match.
                int location = -1;
                for (int i = 0; i < columns.Count; i++)
                {
                    if (columns[i].MappingName == mapName)
                    {
                        location = i;
                        break;
                    }
                }
                if (location > -1)
                {
                    columns.RemoveAt(location);
                }
            }
            catch (Exception Hata)
            {
                Sistem.clsError.Error(Hata);
            }
        }

        /// <summary>
        /// When the variant setting is off, hides the variant code and name columns so variant data
        /// is not shown on grids that would otherwise display it.
        /// </summary>
        public static void SettingsApply(DataGrid grid)
        {
            try
            {
                if (!clsGeneral.Ayarlar.systemVariant)
                {
                    ColumnErase(grid, "varyantKod");
                    ColumnErase(grid, "varyantAdi");
                }

            }
            catch (Exception Hata)
            {
                Sistem.clsError.Error(Hata);
            }
        }

        /// <summary>
        /// Keeps only the rows where some column contains the search text. An empty text keeps
        /// every row.
        /// </summary>
        public static void AramaSuz(DataTable dt, string ara)
        {
            // Both sides are upper-cased, so the match ignores case. For example, " ab " becomes
            // "AB" and keeps a row holding "cab".
            ara = ara.Trim().ToUpper();
            if (ara.Length == 0) return;
            // Walks from the last row to the first so that RemoveAt does not shift rows that have
            // not been checked yet.
            for (int i = dt.Rows.Count - 1; i >= 0; i--)
            {
                bool bulundu = false;
                foreach (object o in dt.Rows[i].ItemArray)
                {
                    // Each cell is turned into text. A DBNull cell gives an empty string and can
                    // only match a search that is empty, which was already handled above.
                    if (o.ToString().ToUpper().IndexOf(ara) >= 0) { bulundu = true; break; }
                }
                if (!bulundu) dt.Rows.RemoveAt(i);
            }
        }

        /// <summary>
        /// Selects the first combo item whose clsCombo id equals depoNo and stops there. If nothing
        /// matches, the current selection is left as it is. An item that is not a clsCombo makes
        /// the cast throw, and the error is logged.
        /// </summary>
        public static void DepoSec(ComboBox cb, int depoNo)
        {
            try
            {
                clsCombo ComboItem;
                for (int i = 0; i < cb.Items.Count; i++)
                {
                    ComboItem = (clsCombo)cb.Items[i];
                    if (ComboItem.id == depoNo)
                    {
                        cb.SelectedIndex = i;
                        return;
                    }
                }
            }
            catch (Exception Hata)
            {
                Sistem.clsError.Error(Hata);
            }
        }

        /// <summary>
        /// Resolves a scanned code to a stock item and unit, writing into bulunan. Returns true
        /// only when an item was found or picked. Any exception is logged and gives false, though
        /// fields already set on bulunan stay set.
        /// </summary>
        public static bool BarkodAra(string barkod, clsAraBul bulunan)
        {
            bool sonuc = false;
            Barkod = barkod = barkod.Trim();
            if (barkod == "")
                return false;
            string birimBarkod = "";
            double birimMiktar = 1;
            short hane = 0;
            // A 13-character code is also read as a unit-weighted barcode. The first 7 characters
            // are the item part and characters 7 to 11 give the raw quantity. For example,
            // "2123456012345" gives birimBarkod "2123456" and birimMiktar 1234. If the 5
            // characters do not parse, birimMiktar stays 1.
            if (barkod.Length == 13)
            {
                birimBarkod = barkod.Substring(0, 7);
                try { birimMiktar = Double.Parse(barkod.Substring(7, 5)); }
                catch { }
            }
            try
            {
                //barkod normal
                if (clsGeneral.Ayarlar.systemOnline)
                {
                    // Online mode queries the server tables directly. A row matches when a type-0
                    // barcode equals the whole scan or a type-1 barcode equals the 7-character
                    // item part. Only items with CARDTYPE in the listed set and ACTIVE = 0 are
                    // returned.
                    SqlCommand cmd = new SqlCommand();
                    cmd.Connection = clsGeneral.sqlConn;
                    cmd.CommandText = @"SELECT Z.ITEMREF stokID, L.UNITSETREF AS USREF, L.LOGICALREF AS UOMREF, L.CODE AS BIRIM, 
                                        ISNULL(Z.BARCODE,'') AS BARKOD, I.LOGICALREF  AS SID, B.CONVFACT1 AS CON1,B.CONVFACT2 AS CON2, B.LINENR AS SIRA,I.LOGICALREF, L.DIVUNIT, 
                                        ISNULL(Z.TYP,0) tip, ISNULL(Z.WBARCODESHIFT,0) hane, ISNULL(Z.VARIANTREF,0) VARYANT, I.TRACKTYPE, I.LOCTRACKING 
                                        FROM " + clsGeneral.Ayarlar.LogoTamFirma + @"ITMUNITA B 
                                        INNER JOIN " + clsGeneral.Ayarlar.LogoTamFirma + @"ITEMS I ON I.LOGICALREF=B.ITEMREF 
                                        INNER JOIN " + clsGeneral.Ayarlar.LogoTamFirma + @"UNITSETL L ON B.UNITLINEREF=L.LOGICALREF 
                                        LEFT JOIN " + clsGeneral.Ayarlar.LogoTamFirma + @"UNITBARCODE Z ON B.LOGICALREF = Z.ITMUNITAREF 
                                        WHERE (I.CARDTYPE in (1,10,11,12,13) And I.ACTIVE = 0)
                                        AND (( ISNULL(Z.TYP,0)=0 and ISNULL(Z.BARCODE,'') = @barkod ) 
                                        or ( ISNULL(Z.TYP,0)=1 and ISNULL(Z.BARCODE,'') = @birimBarkod )) ";
                    cmd.Parameters.AddWithValue("@barkod", barkod);
                    cmd.Parameters.AddWithValue("@birimBarkod", birimBarkod);
                    SqlDataReader sdr = cmd.ExecuteReader();
                    // Only the first returned row is used, even if more rows match.
                    if (sdr.Read())
                    {
                        hane = (short)sdr["hane"];
                        if ((short)sdr["tip"] == 1)
                        {
                            bulunan.birimliMiktar = true;
                            bulunan.miktar = birimMiktar / Math.Pow(10, hane);
                        }
                        // In this path varyantli is not set, and sira comes from the unit line
                        // number LINENR.
                        bulunan.stokID = (int)sdr["stokID"];
                        bulunan.varyantID = (int)sdr["VARYANT"];
                        bulunan.sira = (int)sdr["SIRA"];
                        bulunan.birim = sdr["BIRIM"].ToString();
                        bulunan.TrackType = (short)sdr["TRACKTYPE"];
                        bulunan.LocTracking = (short)sdr["LOCTRACKING"];
                        sonuc = true;
                    }
                    sdr.Close();
                    cmd.Dispose();
                }
                else
                {
                    // Offline mode builds the local query in pieces. The price and VAT-inclusion
                    // columns are added only when the active user is not barred from seeing
                    // prices.
                    string cmdText = "select s.stokID, b.varyantID, s.varyantli, ";
                    // With isSubstring, the code is cut after its first '.'. For example, "01.ABC"
                    // becomes "ABC". A code with no '.' stays whole, because PATINDEX returns 0
                    // and the substring starts at 1.
                    cmdText += clsGeneral.Ayarlar.isSubstring ? "SUBSTRING(s.stokKod,PATINDEX('%.%',s.stokKod)+1,LEN(s.stokKod)) stokKod, " : "stokKod, ";
                    cmdText += "s.stokAdi, ";
                    cmdText += "b.sira, b.hane, b.tip, b.birim ";
                    if (!clsGeneral.aktifKullanici.siparisGenelFiyatGoremez)
                    {
                        cmdText += ", s.fiyat, (case s.incvat when 1 then 'Dahil' else 'Hariç' end) as kdv ";
                    }
                    cmdText += " , TrackType, LocTracking ";
                    cmdText += "from stok s left join barkod b on b.stokID=s.stokID ";
                    // Uses the same matching rule as the online query: a type 0 barcode equal to
                    // the whole scan, or a type 1 barcode equal to the item part. The LEFT JOIN is
                    // filtered on barkod columns, so only stock rows with a matching barcode row
                    // come back.
                    cmdText += "where (tip=0 and barkod=@barkod) or (tip=1 and barkod=@birimBarkod)";
                    SqlCeCommand cmd = new SqlCeCommand(cmdText, clsGeneral.ceConn);
                    cmd.Parameters.AddWithValue("@barkod", barkod);
                    cmd.Parameters.AddWithValue("@birimBarkod", birimBarkod);
                    SqlCeDataAdapter da = new SqlCeDataAdapter(cmd);
                    DataTable dt = new DataTable();
                    da.Fill(dt);
                    cmd.Dispose();

                    if (dt != null)
                    {
                        // More than one match opens a stock picker filtered on the scanned
                        // barcode. A cancelled dialog leaves the result false.
                        if (dt.Rows.Count > 1)
                        {
                            List<fResultSelect.clsParam> p = new List<fResultSelect.clsParam>();
                            p.Add(new fResultSelect.clsParam("barkod=", "@stokAdi2", barkod));

                            fResultSelect frm = new fResultSelect(fResultSelect.enumSecimTipi.stok, false, p, true, true, true, 0);
                            if (frm.ShowDialog() == DialogResult.OK)
                            {
                                // The picker supplies hane and Tip, so a weighted quantity is
                                // worked out the same way as in the single-row case. varyantID is
                                // not copied in this branch, but varyantli is.
                                hane = frm.Hane;
                                if (frm.Tip == 1)
                                {
                                    bulunan.birimliMiktar = true;
                                    bulunan.miktar = birimMiktar / Math.Pow(10, hane);
                                }
                                bulunan.stokID = frm.ID;
                                bulunan.varyantli = frm.varyantli;
                                bulunan.birim = frm.Birim;
                                bulunan.sira = frm.Sira;
                                bulunan.TrackType = frm.Tracktype;
                                bulunan.LocTracking = frm.Loctracking;
                                sonuc = true;
                            }
                            frm.Dispose();
                        }
                        else
                        {
                            // Handles zero or one row. With zero rows the loop body never runs and
                            // the result stays false.
                            foreach (DataRow dr in dt.Rows)
                            {
                                hane = (short)dr["hane"];
                                if ((short)dr["tip"] == 1)
                                {
                                    bulunan.birimliMiktar = true;
                                    bulunan.miktar = birimMiktar / Math.Pow(10, hane);
                                }
                                bulunan.stokID = (int)dr["stokID"];
                                bulunan.varyantID = (int)dr["varyantID"];
                                bulunan.sira = (int)dr["sira"];
                                bulunan.birim = dr["birim"].ToString();
                                bulunan.TrackType = (short)dr["Tracktype"];
                                bulunan.LocTracking = (short)dr["LocTracking"];
                                sonuc = true;
                            }
                        }
                    }
                }

            }
            catch (Exception Hata)
            {
                Sistem.clsError.Error(Hata);
            }
            return sonuc;
        }

        /// <summary>
        /// Shorthand for the three-argument StokAra with extraBirim false, so no unit is read.
        /// </summary>
        public static bool StokAra(string barkod, clsAraBul bulunan)
        {
            return StokAra(barkod, bulunan, false);
        }

        /// <summary>
        /// Looks up a scan as a local stock code and fills stokID, varyantli and the tracking types
        /// on bulunan. Any exception is swallowed, and the method returns whatever it had found up
        /// to that point.
        /// </summary>
        public static bool StokAra(string barkod, clsAraBul bulunan, bool extraBirim)
        {
            bool stokVar = false;
            barkod = barkod.Trim();
            if (barkod == "")
                return false;

            try
            {
                string field = "stokKod";
                //barkod normal
                SqlCeCommand cmd = new SqlCeCommand("select stokID, varyantli, TrackType, LocTracking from stok where " + field + "=@stokKod", clsGeneral.ceConn);
                cmd.Parameters.AddWithValue("@stokKod", barkod);
                SqlCeDataReader sdr = cmd.ExecuteReader();
                if (sdr.Read())
                {
                    bulunan.stokID = (int)sdr["stokID"];
                    // The short column varyantli is read as true only when it is 1.
                    bulunan.varyantli = ((short)sdr["varyantli"] == 1) ? true : false;
                    bulunan.TrackType = (short)sdr["TrackType"];
                    bulunan.LocTracking = (short)sdr["LocTracking"];
                    stokVar = true;
                }
                sdr.Close();
                // If the code is not a stock code and the barkodStok2 setting is on, the user is
                // offered a picker of stock whose stokAdi2 equals the scan.
                if (clsGeneral.Ayarlar.barkodStok2 && !stokVar)
                {
                    List<fResultSelect.clsParam> p = new List<fResultSelect.clsParam>();
                    p.Add(new fResultSelect.clsParam("stokAdi2=", "@stokAdi2", barkod));

                    fResultSelect frm = new fResultSelect(fResultSelect.enumSecimTipi.stok, false, p, true, true, true, 0);
                    if (frm.ShowDialog() == DialogResult.OK)
                    {
                        bulunan.stokID = frm.ID;
                        bulunan.varyantli = frm.varyantli;
                        bulunan.TrackType = frm.Tracktype;
                        bulunan.LocTracking = frm.Loctracking;
                        stokVar = true;
                    }
                    frm.Dispose();
                }

                if (extraBirim)
                {
                    cmd = new SqlCeCommand("select birim from barkod where stokID =@stokiD and sira=1", clsGeneral.ceConn);
                    cmd.Parameters.AddWithValue("@stokiD", bulunan.stokID);
                    sdr = cmd.ExecuteReader();
                    if (sdr.Read())
                    {
                        bulunan.birim = sdr["birim"].ToString();
                        bulunan.sira = 1;
                        stokVar = true;
                    }
                    sdr.Close();
                }
                sdr.Dispose();
                cmd.Dispose();
            }
            catch { }

            return stokVar;
        }

        /// <summary>
        /// Opens the variant picker limited to bulunan.stokID. On OK it stores the chosen variant
        /// in varyantID and returns true. Cancel or an error leaves varyantID as it was.
        /// </summary>
        public static bool VaryantSec(clsAraBul bulunan)
        {
            bool sonuc = false;
            try
            {
                List<fResultSelect.clsParam> p = new List<fResultSelect.clsParam>();
                p.Add(new fResultSelect.clsParam("stokID=", "@stokiD", bulunan.stokID));

                fResultSelect frm = new fResultSelect(fResultSelect.enumSecimTipi.varyant, false, p, false, true, true, 0);
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    bulunan.varyantID = frm.ID;
                    sonuc = true;
                }
                frm.Dispose();
            }
            catch (Exception Hata)
            {
                Sistem.clsError.Error(Hata);
            }
            return sonuc;
        }

        /// <summary>
        /// Returns the katsayi of the first local campaign for the item whose beginDate to endDate
        /// range includes the current time (BETWEEN is inclusive). Returns 0 when no campaign
        /// matches or an error occurs.
        /// </summary>
        public static int KampanyaBul(int stokID)
        {
            int sonuc = 0;
            try
            {
                SqlCeCommand cmd = new SqlCeCommand("select katsayi from kampanya where stokID=@stokiD and @tarih between beginDate and endDate", clsGeneral.ceConn);
                cmd.Parameters.AddWithValue("@stokiD", stokID);
                cmd.Parameters.AddWithValue("@tarih", DateTime.Now);
                SqlCeDataReader sdr = cmd.ExecuteReader();
                if (sdr.Read())
                {
                    sonuc = Convert.ToInt32(sdr["katsayi"]);
                }
                sdr.Close();
                sdr.Dispose();
                cmd.Dispose();
            }
            catch { }
            return sonuc;
        }

        /// <summary>
        /// Passes an entered quantity of 1 for lines that are not weighted.
        /// </summary>
        public static bool MalzemeBilgisiAl(clsAraBul bulunan, baseFicheDetail malzeme, bool birimFiyat, bool kampanya)
        {
            return MalzemeBilgisiAl(bulunan, malzeme, birimFiyat, kampanya, 1);
        }

        /// <summary>
        /// Fills malzeme from the local tables in three reads on one command: the stock row, then
        /// the variant, then the unit row with its base unit. Returns true only when the unit row
        /// for stokID and sira is found. Errors are logged and give false.
        /// </summary>
        public static bool MalzemeBilgisiAl(clsAraBul bulunan, baseFicheDetail malzeme, bool birimFiyat, bool kampanya, double girisMiktar)
        {
            bool sonuc = false;
            try
            {
                SqlCeCommand cmd = new SqlCeCommand(@"select stokID, " + 
                    (clsGeneral.Ayarlar.isSubstring ? "SUBSTRING(stokKod,PATINDEX('%.%',stokKod)+1,LEN(stokKod)) stokKod, " : "stokKod, ") +
                    " stokKod UzunKod, stokAdi, kdv, fiyat, incvat, TrackType, LocTracking " +

                    " from stok where stokID =@stokiD", clsGeneral.ceConn);
                cmd.Parameters.AddWithValue("@stokiD", bulunan.stokID);
                SqlCeDataReader sdr = cmd.ExecuteReader();
                if (sdr.Read())
                {
                    malzeme.stokID = (int)sdr["stokID"];
                    malzeme.stokKod = sdr["stokKod"].ToString();
                    malzeme.stokAdi = sdr["stokAdi"].ToString();
                    // The database values are cast directly, so kdv and fiyat must come back as
                    // double and incvat, TrackType and LocTracking as short, or the cast throws
                    // and the error is logged.
                    malzeme.kdv = (double)sdr["kdv"];
                    malzeme.TrackType = (short)sdr["TrackType"];
                    malzeme.LocTracking = (short)sdr["LocTracking"];
                    if (birimFiyat)
                    {
                        malzeme.birimFiyat = (double)sdr["fiyat"];
                        // incvat 1 means the stored price includes VAT, so the VAT is divided out.
                        // For example, price 118 with kdv 18 gives 118 / 1.18 = 100.
                        if ((short)sdr["incvat"] == 1)
                        {
                            malzeme.birimFiyat = malzeme.birimFiyat / (1 + malzeme.kdv / 100);
                        }
                    }
                    if (kampanya)
                    {
                        // The campaign katsayi is used as discount percent 1. The amount uses
                        // malzeme.tutar as it stands here, before miktar is set further down. For
                        // example, tutar 250 at 10 percent gives 25.00.
                        malzeme.indType1 = 1;
                        malzeme.indYuzde1 = KampanyaBul(malzeme.stokID);
                        malzeme.indTutar1 = Math.Round(malzeme.tutar * malzeme.indYuzde1 / 100, 2);
                        // With no campaign, discount 1 is reset to type 0 with a zero amount.
                        // Discount 2 is always cleared when kampanya is set.
                        if (malzeme.indYuzde1 == 0)
                        {
                            malzeme.indType1 = 0;
                            malzeme.indTutar1 = 0;
                        }
                        malzeme.indType2 = 0;
                        malzeme.indYuzde2 = 0;
                        malzeme.indTutar2 = 0;
                    }
                }
                sdr.Close();
                sdr.Dispose();
                // The variant is read only for a non-zero varyantID, so lines without a variant
                // keep their existing variant fields.
                if (bulunan.varyantID != 0)
                {
                    cmd.CommandText = "select varyantID, varyantKod, varyantAdi from varyant where varyantID =@varyantiD";
                    cmd.Parameters.AddWithValue("@varyantiD", bulunan.varyantID);
                    sdr = cmd.ExecuteReader();
                    if (sdr.Read())
                    {
                        malzeme.varyantID = (int)sdr["varyantID"];
                        malzeme.varyantKod = sdr["varyantKod"].ToString();
                        malzeme.varyantAdi = sdr["varyantAdi"].ToString();
                    }
                    sdr.Close();
                    sdr.Dispose();
                }
                cmd.CommandText = "SELECT b.stokID, b.birim, b.USREF, b.UOMREF, b.CON1, b.CON2, b.DIVUNIT, b.barkod, " +
                    "c.birim anabirim, c.USREF anaUSREF, c.UOMREF anaUOMREF, c.CON1 anaCON1, c.CON2 anaCON2, c.DIVUNIT anaDIVUNIT " +
                    "from barkod b left join barkod c on c.stokID=b.stokID and c.sira=1 where b.stokID=@stokiD and b.sira=@sira";
                cmd.Parameters.AddWithValue("@stokiD", malzeme.stokID);
                cmd.Parameters.AddWithValue("@sira", bulunan.sira);

                sdr = cmd.ExecuteReader();
                if (sdr.Read())
                {
                    malzeme.birim = sdr["birim"].ToString();
                    malzeme.USREF = (int)sdr["USREF"];
                    malzeme.UOMREF = (int)sdr["UOMREF"];
                    malzeme.CON1 = (double)sdr["CON1"];
                    malzeme.CON2 = (double)sdr["CON2"];
                    malzeme.DIVUNIT = (short)sdr["DIVUNIT"];
                    malzeme.anabirim = sdr["anabirim"].ToString();
                    // DBNull base-unit values become 0, and anabirim becomes an empty string,
                    // which triggers the warning below.
                    malzeme.anaUSREF = sdr["anaUSREF"] != DBNull.Value ? (int)sdr["anaUSREF"] : 0;
                    malzeme.anaUOMREF = sdr["anaUOMREF"] != DBNull.Value ? (int)sdr["anaUOMREF"] : 0;
                    malzeme.anaCON1 = sdr["anaCON1"] != DBNull.Value ? (double)sdr["anaCON1"] : 0;
                    malzeme.anaCON2 = sdr["anaCON2"] != DBNull.Value ? (double)sdr["anaCON2"] : 0;
                    malzeme.anaDIVUNIT = sdr["anaDIVUNIT"] != DBNull.Value ? (short)sdr["anaDIVUNIT"] : (short)0;

                    // A weighted barcode supplies its own quantity. Otherwise girisMiktar is used,
                    // which the overload without it sets to 1.
                    malzeme.miktar = (bulunan.birimliMiktar) ? bulunan.miktar : girisMiktar;
                    // Copies the unit found back to bulunan so that MalzemeArttir can match later
                    // scans on stokID, varyantID and birim.
                    bulunan.birim = malzeme.birim;
                    if (String.IsNullOrEmpty(malzeme.anabirim))
                    {
                        MessageBox.Show("Dikkat: Kart bilgileri hatalıdır. \nAna birim bilgileri bulunamadı. !");
                    }
                    sonuc = true;
                }
                else
                {
                    // When no unit row exists for this stokID and sira, the two values are shown
                    // for diagnosis and the method returns false.
                    MessageBox.Show("stok id: " + bulunan.stokID.ToString() + "\nsira: " + bulunan.sira.ToString());
                }
                sdr.Close();
                sdr.Dispose();
                cmd.Dispose();
            }
            catch (Exception Hata)
            {
                Sistem.clsError.Error(Hata);
            }

            return sonuc;
        }

        /// <summary>
        /// The same for a line of the English-named documents (GalneNor.Classes): the details are
        /// read as above and copied across under the English names.
        /// </summary>
        public static bool MalzemeBilgisiAl(clsAraBul bulunan, Classes.ClassFicheLines malzeme, bool birimFiyat, bool kampanya)
        {
            // Uses the four-argument overload, so the quantity is the weighted quantity or 1.
            baseFicheDetail m = new baseFicheDetail();
            if (!MalzemeBilgisiAl(bulunan, m, birimFiyat, kampanya))
                return false;
            // Only the fields below are copied. The tracking types and the base-unit values read
            // into m are not carried across.
            malzeme.ItemRef = m.stokID;
            malzeme.ItemCode = m.stokKod;
            malzeme.ItemName = m.stokAdi;
            malzeme.VariantRef = m.varyantID;
            malzeme.VariantCode = m.varyantKod;
            malzeme.VariantName = m.varyantAdi;
            malzeme.Vat = m.kdv;
            malzeme.Price = m.birimFiyat;
            malzeme.indType1 = m.indType1;
            malzeme.indYuzde1 = m.indYuzde1;
            malzeme.indTutar1 = m.indTutar1;
            malzeme.indType2 = m.indType2;
            malzeme.indYuzde2 = m.indYuzde2;
            malzeme.indTutar2 = m.indTutar2;
            malzeme.UnitCode = m.birim;
            malzeme.Usref = m.USREF;
            malzeme.Uomref = m.UOMREF;
            malzeme.Conv1 = m.CON1;
            malzeme.Conv2 = m.CON2;
            malzeme.DivUnit = m.DIVUNIT;
            malzeme.Amount = m.miktar;
            return true;
        }

        /// <summary>
        /// Uses an entered quantity of 1 and no serial or lot data.
        /// </summary>
        public static bool MalzemeArttir(clsAraBul bulunan, DataGrid grid, BindingList<baseFicheDetail> detay)
        {
            return MalzemeArttir(bulunan, grid, detay, 1);
        }

        public static bool MalzemeArttir(clsAraBul bulunan, DataGrid grid, BindingList<baseFicheDetail> detay, double girisMiktar)
        {
            return MalzemeArttir(bulunan, grid, detay, girisMiktar, null);
        }

        /// <summary>
        /// Looks for the first line with the same stock, variant and unit, adds the new quantity to
        /// it, and moves the grid cursor to that row. Returns false without adding a line when
        /// nothing matches, so the caller must add the new line itself.
        /// </summary>
        public static bool MalzemeArttir(clsAraBul bulunan, DataGrid grid, BindingList<baseFicheDetail> detay, double girisMiktar, baseFicheDetail malzeme)
        {
            bool bulundu = false;
            for (int i = 0; i < detay.Count; i++)
            {
                if (detay[i].stokID == bulunan.stokID && detay[i].varyantID == bulunan.varyantID && detay[i].birim == bulunan.birim)
                {
                    // When malzeme brings serial or lot entries, each one is appended and its own
                    // quantity is added to the line. The weighted or entered quantity is then
                    // ignored.
                    if (malzeme != null && malzeme.SL.Count > 0)
                    {
                        foreach (baseSerialLot dsl in malzeme.SL)
                        {
                            detay[i].SL.Add(dsl);
                            detay[i].miktar += dsl.miktar;
                        }
                    }
                    else
                    {
                        // Adds the barcode quantity for weighted scans, otherwise girisMiktar.
                        detay[i].miktar += (bulunan.birimliMiktar) ? bulunan.miktar : girisMiktar;
                    }
                    grid.CurrentRowIndex = i;
                    bulundu = true;
                    break;
                }
            }
            return bulundu;
        }
        /// <summary>
        /// The same for the lines of the English-named documents (GalneNor.Classes).
        /// </summary>
        public static bool MalzemeArttir(clsAraBul bulunan, DataGrid grid, BindingList<Classes.ClassFicheLines> detay)
        {
            // Same match on item, variant and unit as above. A matched line grows by the weighted
            // quantity, or by 1 for other scans.
            for (int i = 0; i < detay.Count; i++)
            {
                if (detay[i].ItemRef == bulunan.stokID && detay[i].VariantRef == bulunan.varyantID && detay[i].UnitCode == bulunan.birim)
                {
                    detay[i].Amount += (bulunan.birimliMiktar) ? bulunan.miktar : 1;
                    grid.CurrentRowIndex = i;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Merges malzeme into the first line with the same stokID, ignoring variant and unit. It
        /// does so only when that line's kalanMiktar is at least malzeme.miktar. For example,
        /// kalanMiktar 5 accepts a miktar of 3, but a miktar of 6 returns false and changes
        /// nothing.
        /// </summary>
        public static bool MalzemeArttirLinq(DataGrid grid, BindingList<baseFicheDetail> detay, clsAraBul bulunan, clsDetay malzeme)
        {
            bool bulundu = false;
            var res = detay.Where(c => c.stokID == bulunan.stokID).ToList();

            if (res.Count > 0 && res[0].kalanMiktar >= malzeme.miktar)
            {
                if (res.Count > 0 && res[0].kalanMiktar >= malzeme.miktar)
                {
                    if (malzeme.SL.Count > 0)
                    {
                        foreach (baseSerialLot sl in malzeme.SL)
                        {
                            // A serial or lot entry counts as already present when the lot number,
                            // storage location and both source references all match.
                            var ress = res[0].SL.Where(c => c.SeriLotNo == sl.SeriLotNo && c.stokYeri == sl.stokYeri && c.sourceLineRef == sl.sourceLineRef && c.sourceSLRef == sl.sourceSLRef).ToList();

                            if (ress.Count > 0)
                            {
                                // Every matching existing entry receives the new quantity, while
                                // the line total is raised once per incoming entry.
                                ress.ForEach(c => c.miktar = c.miktar + sl.miktar);
                                res[0].miktar += sl.miktar;
                                bulundu = true;
                            }
                            else
                            {
                                // An entry with no match is appended, and the line total grows by
                                // its quantity.
                                res[0].SL.Add(sl);
                                res[0].miktar += sl.miktar;
                                bulundu = true;
                            }
                        }
                    }
                    else
                    {
                        // Without serial or lot entries, the whole malzeme.miktar is added to the
                        // line.
                        res[0].miktar += malzeme.miktar;
                        bulundu = true;
                    }
                }
                else
                {
                    detay.Add(malzeme);
                    malzeme.satirNo = ((DataTable)grid.DataSource).Rows.Count;
                    bulundu = true;
                }
                // The grid cursor moves to the row number stored in malzeme.satirNo.
                grid.CurrentRowIndex = malzeme.satirNo;
            }
            return bulundu;
        }
    }
}
