/*
 * Copies item unit barcodes, campaign coefficients, warehouses and the selected firm period from
 * the SQL Server database on clsGeneral.sqlConn into matching tables of the local SQL Server CE
 * database on clsGeneral.ceConn. Each Update_ method first reads a row count, then opens a reader
 * on the same command and writes rows one at a time through a single reused SqlCeCommand. Progress
 * goes to the passed fResultMessage as a few fixed setup steps followed by a per-row share of 97
 * points. Barcodes and campaigns choose full or incremental refresh from the newest local LDate,
 * while warehouses and firm periods are always wiped and reloaded. Both connections must already
 * be open, and every method reports failure by returning false, or -1 for OrtakDepoNo.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using GalneNor.Sistem;
using GalneNor.Forms;
using System.Windows.Forms;
using System.Data.SqlServerCe;
using System.Collections.Generic;

namespace GalneNor.General
{
    partial class clsDatabase
    {
        /// <summary>
        /// Rebuilds or refreshes the local barkod table from item unit lines joined with their
        /// units, items and barcodes. It wipes everything when the local table is empty or
        /// clsGeneral.GuncelFull is set. Otherwise it replaces old rows unit by unit as the reader
        /// reaches them. Returns true once all rows are read, and false after any exception, which
        /// also shows the text of the row being processed.
        /// </summary>
        public static bool Update_Barkod(fResultMessage mesaj)
        {
            // maxAdet is the total from the count query and reloadAdet the number of reader rows
            // handled so far; with adim they turn row progress into a percentage.
            int maxAdet = 0;
            int reloadAdet = 0;
            double adim = 1;
            // Declared outside the try so both catch blocks can show the diagnostic text of the
            // row that was being processed when the failure happened.
            string reload = "";
            try
            {
                // Steps 0 to 3 mark the setup phases; per-row progress continues from 3.
                mesaj.ProcGoster(true, 0);
                string sonTarih = "";
                DateTime dateMax = new DateTime(1900, 1, 1);

                // max(LDate) yields DBNull on an empty local table, which keeps full mode: dateMax
                // keeps its default and sonTarih stays empty.
                SqlCeCommand ceCmdMax = new SqlCeCommand("select max(LDate) from barkod", clsGeneral.ceConn);
                object objDate = ceCmdMax.ExecuteScalar();
                if (objDate != DBNull.Value && !clsGeneral.GuncelFull)
                {
                    dateMax = (DateTime)objDate;
                    // In incremental mode a non-empty sonTarih makes the first row of each unit
                    // delete its old copy by unitID before inserting.
                    sonTarih = " and LD.lastDate > @lastDate ";
                }
                mesaj.ProcGoster(true, 1);

                SqlCommand logoCmd = new SqlCommand();
                logoCmd.Connection = clsGeneral.sqlConn;

                #region GüncellikTarihiHesaplama
                // Makes sure a helper table exists, keyed by the ITMUNITA LOGICALREF, that holds
                // the last change time of each unit line; its name is the LogoTamFirma prefix
                // followed by itmunita_lastdate.
                logoCmd.CommandText = "IF NOT EXISTS (SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'[dbo].["
                    + clsGeneral.Ayarlar.LogoTamFirma + "itmunita_lastdate"
                    + "]') AND type in (N'U')) BEGIN CREATE TABLE [dbo].["
                    + clsGeneral.Ayarlar.LogoTamFirma + "itmunita_lastdate" + "](\t" +
                    "[id] [int] NOT NULL, \t[lastDate] [datetime] NULL,  CONSTRAINT [PK_" + clsGeneral.Ayarlar.LogoTamFirma + "itmunita_lastdate" + "] PRIMARY KEY CLUSTERED  ( \t[id] ASC )WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY] ) ON [PRIMARY] END";
                logoCmd.ExecuteNonQuery();

                // Installs an insert/update trigger on ITMUNITA unless it already exists. The
                // trigger walks the inserted rows with a cursor and upserts GETDATE() into the
                // helper table, so the Tarih column read below shows when each unit line last
                // changed. Unit lines untouched since the trigger was created have no helper row
                // and come through the LEFT JOIN as 1900-1-1.
                logoCmd.CommandText = "IF NOT EXISTS (SELECT * FROM sys.triggers WHERE object_id = OBJECT_ID(N'[dbo].[trig_" + clsGeneral.Ayarlar.LogoTamFirma + "itmunita_lastDate]')) EXEC dbo.sp_executesql @statement = N'create TRIGGER [dbo].[trig_" + clsGeneral.Ayarlar.LogoTamFirma + "itmunita_lastDate]     ON  [dbo].[" + clsGeneral.Ayarlar.LogoTamFirma + "ITMUNITA]     FOR INSERT,UPDATE AS  BEGIN \tSET NOCOUNT ON; \tdeclare @id int \tdeclare @adet int   DECLARE imlec CURSOR FOR \tselect LOGICALREF FROM inserted    OPEN imlec   FETCH NEXT FROM imlec INTO @id   WHILE @@FETCH_STATUS = 0   BEGIN \tselect @adet=COUNT(*) from " + clsGeneral.Ayarlar.LogoTamFirma + "itmunita_lastdate where id =@id \tif @adet > 0 /*varsa*/ \t\tUPDATE " + clsGeneral.Ayarlar.LogoTamFirma + "itmunita_lastdate set lastDate = GETDATE() where id =@id     else  \t\tinsert into " + clsGeneral.Ayarlar.LogoTamFirma + "itmunita_lastdate values(@id, GETDATE())       FETCH NEXT FROM imlec INTO @id   END   CLOSE imlec;   DEALLOCATE imlec; END'";
                logoCmd.ExecuteNonQuery();
                #endregion

                #region Barkod Count
                // Counts the rows the data query below returns, so it must keep the same joins,
                // filters and optional UNION, or the progress percentage drifts. Only items with
                // CARDTYPE 1, 10, 11, 12 or 13 and ACTIVE = 0 are taken, and a unit with several
                // UNITBARCODE rows yields one row per barcode.
                String SQLBarkod = "SELECT count(*) FROM ( " +
                    "(SELECT L.UNITSETREF USREF, L.LOGICALREF UOMREF, L.CODE BIRIM, ISNULL(Z.BARCODE,'') BARKOD, I.LOGICALREF SID, B.CONVFACT1 CON1, B.CONVFACT2 CON2, B.LINENR SIRA, I.LOGICALREF, L.DIVUNIT, ISNULL(Z.TYP,0) TIP, ISNULL(Z.WBARCODESHIFT,0) HANE, ISNULL(Z.VARIANTREF,0) VARYANT, B.LOGICALREF unitID, L.MAINUNIT, isnull(LD.lastDate,'1900-1-1') as Tarih " +
                    "FROM " + clsGeneral.Ayarlar.LogoTamFirma + "ITMUNITA B LEFT JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "itmunita_lastdate LD ON B.LOGICALREF=LD.id INNER JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "ITEMS I ON I.LOGICALREF=B.ITEMREF INNER JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "UNITSETL L ON B.UNITLINEREF=L.LOGICALREF LEFT JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "UNITBARCODE Z ON B.LOGICALREF = Z.ITMUNITAREF " +
                    "WHERE (I.CARDTYPE in (1,10,11,12,13) And I.ACTIVE = 0) ) ";

                if (clsGeneral.Ayarlar.barkodStok2)
                {
                    SQLBarkod = SQLBarkod + "UNION ALL ( " +
                    "SELECT U.UNITSETREF USREF, U.LOGICALREF UOMREF, U.CODE BIRIM,  " +
                    "CASE WHEN M.LINENR=1 THEN I.LOGOID ELSE J.NAME3 END BARKOD, " +
                    " I.LOGICALREF SID, M.CONVFACT1 CON1, M.CONVFACT2 CON2, M.LINENR SIRA, " +
                    " I.LOGICALREF, U.DIVUNIT, 0 TIP, 0 HANE, 0 VARYANT, M.LOGICALREF unitID, U.MAINUNIT, " +
                    " isnull(D.lastDate,'1900-1-1') as Tarih " +
                    "FROM " + clsGeneral.Ayarlar.LogoTamFirma + "ITMUNITA M LEFT JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "itmunita_lastdate D ON D.id=M.LOGICALREF INNER JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "ITEMS I ON I.LOGICALREF=M.ITEMREF " +
                    " INNER JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "ITEMS J ON J.LOGICALREF=M.ITEMREF " +
                    " INNER JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "UNITSETL U ON U.LOGICALREF=M.UNITLINEREF " +

                    " WHERE (I.CARDTYPE in (1,10,11,12,13) And I.ACTIVE = 0) " + (clsGeneral.Ayarlar.barkodStok2 ? " AND (M.LINENR IN(1,2)) " : "") + ")";
                }

                // Unless isUpdateNullUnit is set, rows without a barcode are dropped. The
                // LEN(M.BARKOD) > 0 test excludes both '' and NULL, because LEN of NULL is NULL.
                SQLBarkod = SQLBarkod + ") M " + (clsGeneral.Ayarlar.isUpdateNullUnit ? "" : " WHERE (M.BARKOD<>'' OR M.BARKOD IS NOT NULL) AND (LEN(M.BARKOD)>0) ");

                logoCmd.CommandText = SQLBarkod;

                logoCmd.Parameters.AddWithValue("@lastDate", dateMax);
                maxAdet = (int)logoCmd.ExecuteScalar();
                // Spreads 97 percentage points over the rows. For example, 194 rows give adim 0.5,
                // so progress reaches 3 + 0.5 × 194 = 100 after the last row. With 0 rows adim
                // becomes infinity, but the reader then returns nothing and the loop never uses
                // it.
                adim = 97.0 / maxAdet;
                #endregion
                mesaj.ProcGoster(true, 2);
                #region Barkod Datalist
                // Same shape as the count query but returns the columns. The reader stays open on
                // sqlConn until the loop ends, so no other command can run on that connection
                // meanwhile unless it allows multiple active result sets.
                SQLBarkod = "SELECT * FROM ( " +
                    "(SELECT L.UNITSETREF USREF, L.LOGICALREF UOMREF, L.CODE BIRIM, ISNULL(Z.BARCODE,'') BARKOD, I.LOGICALREF SID, B.CONVFACT1 CON1, B.CONVFACT2 CON2, B.LINENR SIRA, I.LOGICALREF, L.DIVUNIT, ISNULL(Z.TYP,0) TIP, ISNULL(Z.WBARCODESHIFT,0) HANE, ISNULL(Z.VARIANTREF,0) VARYANT, B.LOGICALREF unitID, L.MAINUNIT, isnull(LD.lastDate,'1900-1-1') as Tarih " +
                    "FROM " + clsGeneral.Ayarlar.LogoTamFirma + "ITMUNITA B LEFT JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "itmunita_lastdate LD ON B.LOGICALREF=LD.id INNER JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "ITEMS I ON I.LOGICALREF=B.ITEMREF INNER JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "UNITSETL L ON B.UNITLINEREF=L.LOGICALREF LEFT JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "UNITBARCODE Z ON B.LOGICALREF = Z.ITMUNITAREF " +
                    "WHERE (I.CARDTYPE in (1,10,11,12,13) And I.ACTIVE = 0) ) ";

                if (clsGeneral.Ayarlar.barkodStok2)
                {
                    SQLBarkod = SQLBarkod + "UNION ALL ( " +
                    "SELECT U.UNITSETREF USREF, U.LOGICALREF UOMREF, U.CODE BIRIM,  " +
                    "CASE WHEN M.LINENR=1 THEN I.LOGOID ELSE J.NAME3 END BARKOD, " +
                    " I.LOGICALREF SID, M.CONVFACT1 CON1, M.CONVFACT2 CON2, M.LINENR SIRA, " +
                    " I.LOGICALREF, U.DIVUNIT, 0 TIP, 0 HANE, 0 VARYANT, M.LOGICALREF unitID, U.MAINUNIT, " +
                    " isnull(D.lastDate,'1900-1-1') as Tarih " +
                    "FROM " + clsGeneral.Ayarlar.LogoTamFirma + "ITMUNITA M LEFT JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "itmunita_lastdate D ON D.id=M.LOGICALREF INNER JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "ITEMS I ON I.LOGICALREF=M.ITEMREF " +
                    " INNER JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "ITEMS J ON J.LOGICALREF=M.ITEMREF " +
                    " INNER JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "UNITSETL U ON U.LOGICALREF=M.UNITLINEREF " +
                    " WHERE (I.CARDTYPE in (1,10,11,12,13) And I.ACTIVE = 0) " + (clsGeneral.Ayarlar.barkodStok2 ? " AND (M.LINENR IN(1,2)) " : "") + ")";
                }
                SQLBarkod = SQLBarkod + ") M " + (clsGeneral.Ayarlar.isUpdateNullUnit ? "" : " WHERE (M.BARKOD<>'' OR M.BARKOD IS NOT NULL) AND (LEN(M.BARKOD)>0) ");

                logoCmd.CommandText = SQLBarkod;
                SqlDataReader dr = logoCmd.ExecuteReader();
                #endregion

                mesaj.ProcGoster(true, 3);
                // In incremental mode nothing is wiped here, so local rows of units that do not
                // come back in this result set stay as they are.
                if (sonTarih == "")//Ilk ekleme
                {
                    ceCmdMax.CommandText = "delete from barkod";
                    ceCmdMax.ExecuteNonQuery();
                }
                // All fourteen parameters are declared once with their types and reused for every
                // row. The same command alternates between the per-unit delete and the insert, so
                // its CommandText is reset before each use.
                ceCmdMax.Parameters.Add("@unitiD", SqlDbType.Int);
                ceCmdMax.Parameters.Add("@stokiD", SqlDbType.Int);
                ceCmdMax.Parameters.Add("@LDate", SqlDbType.DateTime);
                ceCmdMax.Parameters.Add("@birim", SqlDbType.NVarChar);
                ceCmdMax.Parameters.Add("@barkod", SqlDbType.NVarChar);
                ceCmdMax.Parameters.Add("@USREF", SqlDbType.Int);
                ceCmdMax.Parameters.Add("@UOMREF", SqlDbType.Int);
                ceCmdMax.Parameters.Add("@CON1", SqlDbType.Float);
                ceCmdMax.Parameters.Add("@CON2", SqlDbType.Float);
                ceCmdMax.Parameters.Add("@sira", SqlDbType.Int);
                ceCmdMax.Parameters.Add("@divunit", SqlDbType.SmallInt);
                ceCmdMax.Parameters.Add("@tip", SqlDbType.SmallInt);
                ceCmdMax.Parameters.Add("@hane", SqlDbType.SmallInt);
                ceCmdMax.Parameters.Add("@varyantiD", SqlDbType.Int);
                // Records the unit IDs already cleared in this run. A unit with several barcodes
                // arrives as several rows, and without this check the second row would delete the
                // first row's fresh insert.
                Dictionary<int, bool> silinenBirimler = new Dictionary<int, bool>();

                while (dr.Read())
                {
                    // Main-unit rows (MAINUNIT 1) are stored even without a barcode, while other
                    // units are stored only if they carry one. The casts need MAINUNIT to arrive
                    // as smallint; otherwise an InvalidCastException ends up in the general catch.
                    if ((short)dr["MAINUNIT"] == 1 || ((short)dr["MAINUNIT"] == 0 && dr["BARKOD"].ToString().Length > 0))
                    {
                        if (sonTarih != "" && !silinenBirimler.ContainsKey((int)dr["unitID"]))
                        {
                            silinenBirimler[(int)dr["unitID"]] = true;
                            ceCmdMax.CommandText = "delete from barkod where unitID=@unitiD";
                            ceCmdMax.Parameters["@unitiD"].Value = dr["unitID"];
                            ceCmdMax.ExecuteNonQuery();
                        }
                        ceCmdMax.CommandText = "insert into barkod (unitID, stokID, varyantID, LDate, birim, barkod, USREF, UOMREF, CON1, CON2, sira, DIVUNIT, tip, hane ) values (@unitiD, @stokiD, @varyantiD, @LDate, @birim, @barkod, @USREF, @UOMREF, @CON1, @CON2, @sira, @divunit, @tip, @hane)";

                        // Built before the insert so that, if a parameter assignment or the insert
                        // fails, the catch blocks can show this row's values; dbrowl is the
                        // zero-based index of the reader row.
                        reload = "dbrowl:" + reloadAdet + " /uid:" + dr["unitID"].ToString() +
                                " /sid:" + dr["SID"].ToString() +
                                " /tr:" + dr["Tarih"].ToString() +
                                " /b:" + dr["BIRIM"].ToString() +
                                " /br:" + ((string.IsNullOrEmpty(dr["BARKOD"].ToString())) ? dr["SIRA"].ToString() + "X" + dr["SID"].ToString() : dr["BARKOD"]) +
                                " /us:" + dr["USREF"].ToString() +
                                " /uo:" + dr["UOMREF"].ToString() +
                                " /c1:" + dr["CON1"].ToString() +
                                " /c2:" + dr["CON2"].ToString() +
                                " /s:" + dr["SIRA"].ToString() +
                                " /d:" + dr["DIVUNIT"].ToString() +
                                " /t:" + dr["TIP"].ToString() +
                                " /h:" + dr["HANE"].ToString() +
                                " /v:" + dr["VARYANT"].ToString()
                                ;

                        ceCmdMax.Parameters["@unitiD"].Value = dr["unitID"];
                        ceCmdMax.Parameters["@stokiD"].Value = dr["SID"];
                        ceCmdMax.Parameters["@LDate"].Value = dr["Tarih"];
                        ceCmdMax.Parameters["@birim"].Value = dr["BIRIM"];
                        // An empty barcode is replaced by the line number and item reference
                        // joined with X, so main units without a barcode still get a non-empty
                        // value; for example, SIRA 1 and SID 4521 give 1X4521.
                        ceCmdMax.Parameters["@barkod"].Value = (string.IsNullOrEmpty(dr["BARKOD"].ToString())) ? dr["SIRA"].ToString() + "X" + dr["SID"].ToString() : dr["BARKOD"];
                        ceCmdMax.Parameters["@USREF"].Value = dr["USREF"];
                        ceCmdMax.Parameters["@UOMREF"].Value = dr["UOMREF"];
                        ceCmdMax.Parameters["@CON1"].Value = dr["CON1"];
                        ceCmdMax.Parameters["@CON2"].Value = dr["CON2"];
                        ceCmdMax.Parameters["@sira"].Value = dr["SIRA"];
                        ceCmdMax.Parameters["@divunit"].Value = dr["DIVUNIT"];
                        ceCmdMax.Parameters["@tip"].Value = dr["TIP"];
                        ceCmdMax.Parameters["@hane"].Value = dr["HANE"];
                        ceCmdMax.Parameters["@varyantiD"].Value = dr["VARYANT"];
                        ceCmdMax.ExecuteNonQuery();
                    }
                    // Counted for every reader row, whether stored or skipped, so the total from
                    // the count query is reached and progress ends at 100.
                    reloadAdet++;
                    mesaj.ProcGoster(true, (int)(3 + (adim * reloadAdet)));
                }
                dr.Close(); logoCmd.Dispose(); ceCmdMax.Dispose();
                return true;
            }
            catch (SqlException ex)
            {
                // Server errors go to clsError.Error and the user sees only the row text; other
                // exceptions show their message followed by that text.
                clsError.Error(ex);
                MessageBox.Show(reload, "Hata");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + " " + reload, "Hata");
            }
            // Every failure path ends here with false.
            return false;
        }

        /// <summary>
        /// Copies product campaigns whose lines apply a P1-based coefficient into the local
        /// kampanya table, one row per campaign line and matching item. Full or incremental mode is
        /// chosen as in Update_Barkod, but here the cutoff is applied in SQL. Only campaigns
        /// changed after the newest local LDate are read, and each of them is replaced as a whole.
        /// </summary>
        public static bool Update_Kampanya(fResultMessage mesaj)
        {
            try
            {
                // Rebuilds a campaign's last change time from its split date, hour, minute and
                // second columns, using the modified set when a modified date exists and the
                // created set otherwise. DATEDIFF(dd, 0, date) turns the date into a day count
                // that DATEADD treats as midnight of that day, so day N with hour 14, minute 5 and
                // second 30 becomes day N at 14:05:30.
                string sqlTarih = " (CASE WHEN C.CAPIBLOCK_MODIFIEDDATE IS NULL THEN DATEADD(second,C.CAPIBLOCK_CREATEDSEC,DATEADD(minute,C.CAPIBLOCK_CREATEDMIN,DATEADD(Hour,C.CAPIBLOCK_CREATEDHOUR, DATEDIFF(dd, 0, isnull(C.CAPIBLOCK_CREADEDDATE,0))))) ELSE DATEADD(second,C.CAPIBLOCK_MODIFIEDSEC,DATEADD(minute,C.CAPIBLOCK_MODIFIEDMIN,DATEADD(Hour,C.CAPIBLOCK_MODIFIEDHOUR,DATEDIFF(dd, 0, isnull(C.CAPIBLOCK_MODIFIEDDATE,0))))) END) ";

                mesaj.ProcGoster(true, 0);
                string sonTarih = "";
                int gonderilen = 0;
                int kayitAdet = 0;
                double adim = 1;
                DateTime dateMax = new DateTime(1900, 1, 1);

                SqlCeCommand ceCmdMax = new SqlCeCommand("select max(LDate) from kampanya", clsGeneral.ceConn);
                object objDate = ceCmdMax.ExecuteScalar();
                if (objDate != DBNull.Value && !clsGeneral.GuncelFull)
                {
                    dateMax = (DateTime)objDate;
                    // The same filter text is appended to both the count query and the data query,
                    // so both see the same set of campaigns.
                    sonTarih = " and " + sqlTarih + "> @lastDate ";
                }
                mesaj.ProcGoster(true, 1);

                SqlCommand logoCmd = new SqlCommand();
                logoCmd.Connection = clsGeneral.sqlConn;
                logoCmd.CommandText = "select count(*) from " + clsGeneral.Ayarlar.LogoTamFirma + "CAMPAIGN c " +
                             " inner  join " + clsGeneral.Ayarlar.LogoTamFirma + "CMPGNLINE  l on  l.campcardref=c.logIcalref" +
                             " inner  join " + clsGeneral.Ayarlar.LogoTamFirma + "Items  i  on  i.code =l.condItemcode" +
                             " where c.cardtype = 2 AND  c.ACTIVE=0  and  l.lInetype=1  and  l.condItIon='P1' AND  left(l.formula,3)='P1*'" + sonTarih;
                // Added once, this parameter stays on logoCmd when CommandText is replaced, so the
                // data query's @lastDate filter uses the same value.
                logoCmd.Parameters.AddWithValue("@lastDate", dateMax);
                kayitAdet = (int)logoCmd.ExecuteScalar();
                // Same progress scheme as in Update_Barkod; for example, 4 rows give 24.25 points
                // each and end at 3 + 97 = 100.
                adim = 97.0 / kayitAdet;
                mesaj.ProcGoster(true, 2);
                // katsayi is the text after the P1* prefix cast to float. For the formula P1*0.85,
                // len is 7, so SUBSTRING from position 4 for 4 characters gives 0.85. A
                // non-numeric remainder makes the query fail with a SqlException. Tarih is stored
                // as LDate and becomes the cutoff for the next incremental run, and the rows come
                // ordered by change time.
                logoCmd.CommandText = "select c.LOGICALREF  as  kampanyaID,c.begdate,c.enddate,i.logIcalref  as  stokID, cast(substring(l.formula,4,len(l.formula)-3)  as  float)  as  katsayi, " +
                    " (case when c.CAPIBLOCK_MODIFIEDDATE IS NULL THEN DATEADD(SECOND,C.CAPIBLOCK_CREATEDSEC,DATEADD(MINUTE,C.CAPIBLOCK_CREATEDMIN,DATEADD(HOUR,C.CAPIBLOCK_CREATEDHOUR,ISNULL(C.CAPIBLOCK_CREADEDDATE,0)))) " +
                    " else  dateadd(second,C.CAPIBLOCK_MODIFIEDSEC,DATEADD(MINUTE,C.CAPIBLOCK_MODIFIEDMIN,DATEADD(HOUR,C.CAPIBLOCK_MODIFIEDHOUR,C.CAPIBLOCK_MODIFIEDDATE)))  END)  AS  Tarih " +
                    " from " + clsGeneral.Ayarlar.LogoTamFirma + "CAMPAIGN c " +
                             " inner  join " + clsGeneral.Ayarlar.LogoTamFirma + "CMPGNLINE  l on  l.campcardref=c.logIcalref" +
                             " inner  join " + clsGeneral.Ayarlar.LogoTamFirma + "Items  i  on  i.code =l.condItemcode" +
                             " where c.cardtype = 2 AND  c.ACTIVE=0  and  l.lInetype=1  and  l.condItIon='P1' AND  left(l.formula,3)='P1*'" + sonTarih + " ORDER BY " + sqlTarih;

                SqlDataReader dr = logoCmd.ExecuteReader();

                mesaj.ProcGoster(true, 3);

                // Full mode: the whole kampanya table is emptied before the reload.
                if (sonTarih == "")
                {
                    ceCmdMax.CommandText = "delete from kampanya";
                    ceCmdMax.ExecuteNonQuery();
                }
                ceCmdMax.Parameters.Add("@kampanyaiD", SqlDbType.Int);
                ceCmdMax.Parameters.Add("@LDate", SqlDbType.DateTime);
                ceCmdMax.Parameters.Add("@beginDate", SqlDbType.DateTime);
                ceCmdMax.Parameters.Add("@endDate", SqlDbType.DateTime);
                ceCmdMax.Parameters.Add("@stokiD", SqlDbType.Int);
                ceCmdMax.Parameters.Add("@katsayi", SqlDbType.Float);
                // A campaign spans several rows, one per line and item. Its old local rows are
                // deleted only on its first row, so later rows of the same campaign don't wipe
                // what was just inserted.
                Dictionary<int, bool> silinenKampanyalar = new Dictionary<int, bool>();
                while (dr.Read())
                {
                    if (sonTarih != "" && !silinenKampanyalar.ContainsKey((int)dr["kampanyaID"]))
                    {
                        silinenKampanyalar[(int)dr["kampanyaID"]] = true;
                        ceCmdMax.CommandText = "delete from kampanya where kampanyaID=@kampanyaiD";
                        ceCmdMax.Parameters["@kampanyaiD"].Value = dr["kampanyaID"];
                        ceCmdMax.ExecuteNonQuery();
                    }
                    ceCmdMax.CommandText = "insert into kampanya (kampanyaID, LDate, beginDate, endDate, stokID, katsayi ) values (@kampanyaiD, @LDate, @beginDate, @endDate, @stokiD, @katsayi)";
                    ceCmdMax.Parameters["@kampanyaiD"].Value = dr["kampanyaID"];
                    ceCmdMax.Parameters["@LDate"].Value = dr["Tarih"];
                    ceCmdMax.Parameters["@beginDate"].Value = dr["begdate"];
                    ceCmdMax.Parameters["@endDate"].Value = dr["enddate"];
                    ceCmdMax.Parameters["@stokiD"].Value = dr["stokID"];
                    ceCmdMax.Parameters["@katsayi"].Value = dr["katsayi"];
                    ceCmdMax.ExecuteNonQuery();
                    gonderilen++;
                    mesaj.ProcGoster(true, (int)(3 + (adim * gonderilen)));
                }
                dr.Close(); logoCmd.Dispose(); ceCmdMax.Dispose();
                return true;
            }
            catch (SqlException ex)
            {
                // SqlExceptions are only logged through clsError.Error here; no message box is
                // shown for them.
                clsError.Error(ex);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Hata");
            }
            return false;
        }

        /// <summary>
        /// Reads the zone value from the first row returned by the CENTRAL_DEPO_INFO table under
        /// the AsTamFirma prefix. An empty table makes ExecuteScalar return null, and unboxing that
        /// to short throws into the general catch, as does a zone column that isn't smallint. Any
        /// failure returns -1.
        /// </summary>
        public static int OrtakDepoNo()
        {
            try
            {
                string str = "";
                str = "select top 1 zone from " + clsGeneral.Ayarlar.AsTamFirma + "CENTRAL_DEPO_INFO";
                SqlCommand logoCmd = new SqlCommand();
                logoCmd.Connection = clsGeneral.sqlConn;
                logoCmd.CommandText = str;
                int rakam = (short)logoCmd.ExecuteScalar();
                logoCmd.Dispose();
                return rakam;
            }
            catch (SqlException ex)
            {
                clsError.Error(ex);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Hata");
            }
            return -1;
        }

        /// <summary>
        /// Replaces the local depo table with the warehouse numbers and names defined for firm
        /// clsGeneral.Ayarlar.Logo_Firma in L_CAPIWHOUSE, always as a full reload. Progress uses
        /// steps 0 to 2 and then 2 plus the per-row share, so 4 warehouses give 24.25 points each
        /// and finish at 2 + 97 = 99.
        /// </summary>
        public static bool Update_Depo(fResultMessage mesaj)
        {
            try
            {
                mesaj.ProcGoster(true, 0);
                int maxAdet = 0;
                int reloadAdet = 0;
                double adim = 1;

                SqlCeCommand ceCmdMax = new SqlCeCommand();
                ceCmdMax.Connection = clsGeneral.ceConn;

                SqlCommand logoCmd = new SqlCommand();
                logoCmd.Connection = clsGeneral.sqlConn;

                #region Depo Count
                logoCmd.CommandText = "select count(*) FROM L_CAPIWHOUSE Where FIRMNR = @firma";
                // @firma stays attached when CommandText is replaced below, so the data query
                // filters by the same firm.
                logoCmd.Parameters.AddWithValue("@firma", clsGeneral.Ayarlar.Logo_Firma);
                maxAdet = (int)logoCmd.ExecuteScalar();
                adim = 97.0 / maxAdet;
                #endregion
                mesaj.ProcGoster(true, 1);

                #region Depo Datalist
                logoCmd.CommandText =
                    "select NR,NAME " +
                    " FROM L_CAPIWHOUSE Where FIRMNR = @firma order by nr";

                SqlDataReader dr = logoCmd.ExecuteReader();
                #endregion
                mesaj.ProcGoster(true, 2);


                // The wipe runs only after the reader has opened, so a failing count or data query
                // leaves the old local rows in place. The insert text is set once because this
                // command runs nothing else inside the loop.
                ceCmdMax.CommandText = "delete from depo";
                ceCmdMax.ExecuteNonQuery();
                ceCmdMax.CommandText = "insert into depo (depoNo, depoAdi) values(@depoNo, @depoAdi)";
                ceCmdMax.Parameters.Add("@depoNo", SqlDbType.Int);
                ceCmdMax.Parameters.Add("@depoAdi", SqlDbType.NVarChar);

                while (dr.Read())
                {
                    ceCmdMax.Parameters["@depoNo"].Value = dr["NR"];
                    ceCmdMax.Parameters["@depoAdi"].Value = dr["NAME"];
                    ceCmdMax.ExecuteNonQuery();
                    reloadAdet++;
                    mesaj.ProcGoster(true, (int)(2 + (adim * reloadAdet)));
                }
                dr.Close(); logoCmd.Dispose(); ceCmdMax.Dispose();
                return true;
            }
            catch (SqlException ex)
            {
                clsError.Error(ex);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Hata");
            }

            return false;
        }
        /// <summary>
        /// Replaces the local firmaDonem table with the period matching
        /// clsGeneral.Ayarlar.Logo_Firma and Logo_Donem, joined to L_CAPIFIRM for the firm name. If
        /// no period matches, the table is left empty and the method still returns true.
        /// </summary>
        public static bool Update_FirmaDonem(fResultMessage mesaj)
        {
            try
            {
                mesaj.ProcGoster(true, 0);
                int maxAdet = 0;
                int reloadAdet = 0;
                double adim = 1;

                SqlCeCommand ceCmdMax = new SqlCeCommand();
                ceCmdMax.Connection = clsGeneral.ceConn;

                SqlCommand logoCmd = new SqlCommand();
                logoCmd.Connection = clsGeneral.sqlConn;

                #region FirmaDonem Count
                // The query is narrowed to one firm and period, so a single row is assumed for
                // progress: adim is 97, and progress reaches 2 + 97 = 99 after that row.
                maxAdet = 1;
                adim = 97.0 / maxAdet;
                #endregion
                mesaj.ProcGoster(true, 1);

                #region FirmaDonem Datalist
                logoCmd.CommandText =
                    "select P.FIRMNR, P.NR, F.NAME, P.BEGDATE, P.ENDDATE " +
                    " from L_CAPIPERIOD P " +
                    " INNER JOIN L_CAPIFIRM F ON P.FIRMNR = F.NR " +
                    " where P.FIRMNR = @firma AND P.NR = @donem";
                logoCmd.Parameters.AddWithValue("@firma", clsGeneral.Ayarlar.Logo_Firma);
                logoCmd.Parameters.AddWithValue("@donem", clsGeneral.Ayarlar.Logo_Donem);
                SqlDataReader dr = logoCmd.ExecuteReader();
                #endregion
                mesaj.ProcGoster(true, 2);


                // Cleared only after the reader has opened, so a failed query keeps the previous
                // local row.
                ceCmdMax.CommandText = "delete from firmaDonem";
                ceCmdMax.ExecuteNonQuery();
                ceCmdMax.CommandText = "insert into firmaDonem (firma, donem, name, begdate, enddate) values(@firma, @donem, @name, @begdate, @enddate)";
                ceCmdMax.Parameters.Add("@firma", SqlDbType.Int);
                ceCmdMax.Parameters.Add("@donem", SqlDbType.Int);
                ceCmdMax.Parameters.Add("@name", SqlDbType.NVarChar, 61);
                ceCmdMax.Parameters.Add("@begdate", SqlDbType.DateTime);
                ceCmdMax.Parameters.Add("@enddate", SqlDbType.DateTime);

                while (dr.Read())
                {
                    ceCmdMax.Parameters["@firma"].Value = dr["FIRMNR"];
                    ceCmdMax.Parameters["@donem"].Value = dr["NR"];
                    ceCmdMax.Parameters["@name"].Value = dr["NAME"];
                    ceCmdMax.Parameters["@begdate"].Value = dr["BEGDATE"];
                    ceCmdMax.Parameters["@enddate"].Value = dr["ENDDATE"];
                    ceCmdMax.ExecuteNonQuery();
                    reloadAdet++;
                    mesaj.ProcGoster(true, (int)(2 + (adim * reloadAdet)));
                }
                dr.Close(); logoCmd.Dispose(); ceCmdMax.Dispose();
                return true;
            }
            catch (SqlException ex)
            {
                // As in the other methods, server errors are only logged and other exceptions are
                // shown as a message box; both paths return false.
                clsError.Error(ex);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Hata");
            }

            return false;
        }
    }
}
