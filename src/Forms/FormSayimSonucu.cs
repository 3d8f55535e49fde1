/*
 * Builds a stock-count result grid for one count document and sends it to a remote server as an
 * excess or shortage slip or as a count email. On load, sayimSonucuGetir reads the count lines and
 * current stock from SQL Server through the shared clsGeneral.sqlConn, one query per item where
 * needed, and fills an in-memory table with on-hand, counted, excess and shortage quantities and a
 * price. The sayilan flag picks between listing counted items only, or counted items followed by
 * stocked items that were never counted. The send buttons call SayimTabloGonder, which copies the
 * grid into a named tempdb table, and then BilgiGonder, which passes that table's name to the
 * server object connection.
 */
using System;
using System.Windows.Forms;
using GalneNor.Siniflar;
using GalneNor.General;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlServerCe;
using System.Linq;

namespace GalneNor.Forms
{
    public partial class FormSayimSonucu : GalneNor.Forms.FormBase
    {
        /// <summary>
        /// Count document this form reports on; its sayimlar SQL fragment, tarih, depoID and the
        /// four price-code prefixes drive every query and the price lookup.
        /// </summary>
        private clsSayimSonuclandir belge;
        /// <summary>
        /// True lists only items found in the count; false also appends items with stock that were
        /// not counted, each shown as a full shortage.
        /// </summary>
        private bool sayilan;

        /// <summary>
        /// Only stores the arguments; all data loading waits for the Load event.
        /// </summary>
        public FormSayimSonucu(clsSayimSonuclandir belge,bool sayilan)
        {
            InitializeComponent();
            this.belge = belge;
            this.sayilan = sayilan;
        }

        /// <summary>
        /// The grid is filled once, when the form first loads; nothing here reloads it later.
        /// </summary>
        private void FormSayimSonucu_Load(object sender, EventArgs e)
        {
            sayimSonucuGetir();
        }
        /// <summary>
        /// Fills gridSayimSonucu with one row per item, variant, serial/lot and location, whose
        /// columns keep the order declared below, because SayimTabloGonder later reads them by
        /// position. Any exception is shown as a message and the cursor is reset in finally.
        /// </summary>
        private void sayimSonucuGetir()
        {
            
            try
            {
                #region sunucudan data çek
                // Stops early with a message if the shared connection cannot be started; the grid
                // then stays empty.
                if (!clsDatabase.StartSqlConnect())
                {
                    MessageBox.Show("Bağlantı sağlamadı !", "Dikkat");
                    return;
                }
                // Wait cursor is set only after a successful connect, and the finally block puts
                // the default cursor back on every exit.
                Cursor.Current = Cursors.WaitCursor;
                string viewTamDonem = clsGeneral.Ayarlar.ViewTamDonem;
                // The stock view prefix depends on the company database version: below 21800 the
                // period prefix LogoTamDonem is used for the STINVTOT and VRNTINVTOT views instead
                // of ViewTamDonem.
                int ver = clsDatabase.firmaVersiyon();
                
                if (ver < 21800)
                {
                    viewTamDonem = clsGeneral.Ayarlar.LogoTamDonem;
                }

                // sqlComm is kept for the price lookup at the end; its parameters are added once
                // there and rebound per row.
                SqlCommand sqlComm = new SqlCommand();
                sqlComm.Connection = clsGeneral.sqlConn;

                // Result table whose 22 columns match, by position, grid columns 0 to 21 read in
                // SayimTabloGonder, so adding or reordering a column here shifts every index
                // there. FAZLA holds count above stock and EKSIK stock above count; for each row
                // at most one of them is nonzero.
                DataTable dtResult = new DataTable();
                dtResult.Columns.Add("LOGICALREF", typeof(int));
                dtResult.Columns.Add("CARDTYPE", typeof(int));
                dtResult.Columns.Add("TRACKTYPE", typeof(int));
                dtResult.Columns.Add("LOCTRACKING", typeof(int));
                dtResult.Columns.Add("CODE", typeof(string));
                dtResult.Columns.Add("NAME", typeof(string));
                dtResult.Columns.Add("VREF", typeof(int));
                dtResult.Columns.Add("VCODE", typeof(string));
                dtResult.Columns.Add("VNAME", typeof(string));
                dtResult.Columns.Add("SLCODE", typeof(string));
                dtResult.Columns.Add("LOCCODE", typeof(string));
                dtResult.Columns.Add("FIYAT", typeof(decimal));
                dtResult.Columns.Add("ONHAND", typeof(decimal));
                dtResult.Columns.Add("SAYIM", typeof(decimal));
                dtResult.Columns.Add("FAZLA", typeof(decimal));
                dtResult.Columns.Add("EKSIK", typeof(decimal));
                dtResult.Columns.Add("BIRIM", typeof(string));
                dtResult.Columns.Add("EXPDATE", typeof(DateTime));
                dtResult.Columns.Add("STLINEREF", typeof(int));
                dtResult.Columns.Add("SLTRANSREF", typeof(int));
                dtResult.Columns.Add("SLCARDCODE", typeof(string));
                dtResult.Columns.Add("LOCCARDCODE", typeof(string));

        // sqlComm1 holds the text of the outer query and sqlComm2 the per-item queries; both use
        // the one shared connection, so each adapter finishes its Fill before the next query runs.
        SqlCommand sqlComm1 = new SqlCommand();
                SqlCommand sqlComm2 = new SqlCommand();


                // A second check, since StartSqlConnect returning true is not taken as proof that
                // the connection is open.
                if (clsGeneral.sqlConn.State != ConnectionState.Open)
                {
                    MessageBox.Show("Uzak sunucu bağlantısı kurulamadı!");
                    return;
                }
                sqlComm1.Connection = clsGeneral.sqlConn;
                sqlComm2.Connection = clsGeneral.sqlConn;

                // Counted-only path: one outer query lists each counted item by serial/lot code,
                // location, unit, expiry date and transaction references, and then each of its
                // rows gets its stock from a second query.
                if(sayilan)
                {

                    //sayimli tüm sayimSLtranslari mssql den topla
                    sqlComm1.CommandText = "SELECT L.stokID LOGICALREF, I.CARDTYPE, I.TRACKTYPE, I.LOCTRACKING, I.CODE, I.NAME, L.varyantID VREF, T.slcode SLCODE, ISNULL(T.loccode,'')LOCCODE, L.USREF, L.UOMREF, L.birim BIRIM, SUM(T.amount) SAYIM, expDate EXPDATE, stlineref STLINEREF, sltransref SLTRANSREF FROM AS_" + clsGeneral.Ayarlar.LogoTamDonem + "MSAYIMSLTRANS T WITH(NOLOCK) LEFT JOIN AS_" + clsGeneral.Ayarlar.LogoTamDonem + "MSAYIMLINE L WITH(NOLOCK) ON L.id=T.sayimlineid LEFT JOIN AS_" + clsGeneral.Ayarlar.LogoTamDonem + "MSAYIM Y WITH(NOLOCK) ON Y.id=L.sayimID LEFT JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "ITEMS I WITH(NOLOCK) ON I.LOGICALREF=L.stokID WHERE (1=1) " + belge.sayimlar + "GROUP BY L.stokID, I.CARDTYPE, I.TRACKTYPE, I.LOCTRACKING, I.CODE, I.NAME, L.varyantID, T.slcode, T.loccode, L.USREF, L.UOMREF, L.birim, T.expDate, T.stlineref, T.sltransref";
                    // The outer query groups the count's serial/lot lines and sums T.amount into
                    // SAYIM; belge.sayimlar is appended after (1=1) as a raw SQL fragment so it
                    // can add its own conditions.
                    SqlDataAdapter get = new SqlDataAdapter(sqlComm1); DataTable dt = new DataTable();
                    get.Fill(dt);
                    foreach (DataRow dr in dt.Rows)
                    {

                        // Items with a nonzero TRACKTYPE or with LOCTRACKING 1 take their stock
                        // from open serial/lot transactions; all others take it from the summed
                        // stock views.
                        int tracktype = Convert.ToInt32(dr["TRACKTYPE"]); int loctracking = Convert.ToInt32(dr["LOCTRACKING"]);
                        if (tracktype != 0 || loctracking == 1)
                        {
                            // Looks up open serial/lot stock for this item in the chosen depots up
                            // to the document date; the S.CODE and L.CODE conditions are appended
                            // only for the tracking kind the item has, so a location-only item
                            // matches any serial/lot code.
                            sqlComm2.CommandText = "SELECT I.LOGICALREF, I.CARDTYPE, I.TRACKTYPE, I.LOCTRACKING, I.CODE, I.NAME, ISNULL(V.LOGICALREF,0) VREF, ISNULL(V.CODE,'') VCODE, ISNULL(V.NAME,'') VNAME, S.CODE SLCODE, ISNULL(L.CODE,'') LOCCODE, T.REMAMOUNT ONHAND, CAST(0.0 as float) FIYAT, T.STTRANSREF STLINEREF, T.LOGICALREF SLTRANSREF FROM " + clsGeneral.Ayarlar.LogoTamDonem + "SLTRANS T WITH(NOLOCK) LEFT JOIN " + clsGeneral.Ayarlar.LogoTamDonem + "SERILOTN S WITH(NOLOCK) ON S.LOGICALREF=T.SLREF LEFT JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "LOCATION L WITH(NOLOCK) ON L.LOGICALREF=T.LOCREF LEFT JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "ITEMS I WITH(NOLOCK) ON I.LOGICALREF=T.ITEMREF LEFT JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "VARIANT V WITH(NOLOCK) ON I.LOGICALREF=V.ITEMREF WHERE (T.CANCELLED=0) AND (T.LPRODSTAT=0) AND (T.EXIMFCTYPE IN (0,4,7)) AND (T.STATUS=0) AND (T.REMAMOUNT>0) AND (T.IOCODE IN(1,2)) AND (T.DATE_<=" + clsDatabase.sStartDate(belge.tarih) + ") AND (T.INVENNO IN(" + belge.depoID + ")) AND I.LOGICALREF=" + dr["LOGICALREF"].ToString() + (tracktype != 0 ? " AND S.CODE=@slcode " : "") + (loctracking == 1 ? " AND L.CODE=@loccode " : "");
                            // Both parameters are cleared and set again on every pass; the command
                            // text refers to @slcode or @loccode only when the matching clause was
                            // appended.
                            sqlComm2.Parameters.Clear();
                            sqlComm2.Parameters.Add("@slcode", SqlDbType.NVarChar).Value = dr["SLCODE"].ToString();
                            sqlComm2.Parameters.Add("@loccode", SqlDbType.NVarChar).Value = dr["LOCCODE"].ToString();
                            SqlDataAdapter get2 = new SqlDataAdapter(sqlComm2); DataTable dt2 = new DataTable();
                            get2.Fill(dt2);
                            // A counted row can match several open transactions, and each match
                            // becomes its own result row carrying the full counted quantity,
                            // compared with that transaction's REMAMOUNT.
                            if (dt2.Rows.Count > 0)
                            {
                                // Example: ONHAND 7 and SAYIM 5 give FAZLA 0 and EKSIK 2; ONHAND 3
                                // and SAYIM 5 give FAZLA 2 and EKSIK 0.
                                foreach (DataRow dr2 in dt2.Rows)
                                    dtResult.Rows.Add(Convert.ToInt32(dr["LOGICALREF"]), Convert.ToInt32(dr["CARDTYPE"]), Convert.ToInt32(dr["TRACKTYPE"]), Convert.ToInt32(dr["LOCTRACKING"]), dr["CODE"].ToString(), dr["NAME"].ToString(), Convert.ToInt32(dr["VREF"]), dr2["VCODE"].ToString(), dr2["VNAME"].ToString(), dr["SLCODE"].ToString(), dr["LOCCODE"].ToString(), Convert.ToDouble(dr2["FIYAT"]), Convert.ToDouble(dr2["ONHAND"]), Convert.ToDouble(dr["SAYIM"]), Convert.ToDouble(dr2["ONHAND"]) < Convert.ToDouble(dr["SAYIM"]) ? Convert.ToDouble(dr["SAYIM"]) - Convert.ToDouble(dr2["ONHAND"]) : 0, Convert.ToDouble(dr2["ONHAND"]) > Convert.ToDouble(dr["SAYIM"]) ? Convert.ToDouble(dr2["ONHAND"]) - Convert.ToDouble(dr["SAYIM"]) : 0, dr["BIRIM"].ToString(), Convert.ToDateTime(dr["EXPDATE"].ToString()), Convert.ToInt32(dr2["STLINEREF"]), Convert.ToInt32(dr2["SLTRANSREF"]));
                            }
                            else
                                dtResult.Rows.Add(Convert.ToInt32(dr["LOGICALREF"]), Convert.ToInt32(dr["CARDTYPE"]), Convert.ToInt32(dr["TRACKTYPE"]), Convert.ToInt32(dr["LOCTRACKING"]), dr["CODE"].ToString(), dr["NAME"].ToString(), Convert.ToInt32(dr["VREF"]), "", "", dr["SLCODE"].ToString(), dr["LOCCODE"].ToString(), Convert.ToDouble(0), Convert.ToDouble(0), Convert.ToDouble(dr["SAYIM"]), (Convert.ToDouble(0) < Convert.ToDouble(dr["SAYIM"])) ? Convert.ToDouble(dr["SAYIM"]) - Convert.ToDouble(0) : 0, (Convert.ToDouble(0) > Convert.ToDouble(dr["SAYIM"])) ? Convert.ToDouble(0) - Convert.ToDouble(dr["SAYIM"]) : 0, dr["BIRIM"].ToString(), Convert.ToDateTime(dr["EXPDATE"].ToString()), Convert.ToInt32(dr["STLINEREF"]), Convert.ToInt32(dr["SLTRANSREF"]));

                        }
                        else
                        {
                            // Untracked item: ONHAND is the summed STINVTOT stock, or VRNTINVTOT
                            // stock when the counted variant exists, up to the document date in
                            // belge.depoID. The variant join is restricted to the counted VREF,
                            // and items with CARDTYPE 22 return no row, so they add nothing to the
                            // result.
                            sqlComm2.CommandText = "SELECT I.LOGICALREF, I.CARDTYPE, I.TRACKTYPE, I.LOCTRACKING, I.CODE, I.NAME, ISNULL(V.LOGICALREF,0) VREF, ISNULL(V.CODE,'') VCODE, ISNULL(V.NAME,'') VNAME, CAST(0.0 as float) FIYAT, (CASE WHEN V.LOGICALREF IS NULL THEN (SELECT ISNULL(SUM(S.ONHAND),0) FROM " + viewTamDonem + "STINVTOT S WITH(NOLOCK)  WHERE (S.INVENNO=" + belge.depoID + ") AND DATE_<=" + clsDatabase.sStartDate(belge.tarih) + " AND (S.STOCKREF=I.LOGICALREF)) ELSE (SELECT ISNULL(SUM(SV.ONHAND),0) FROM " + viewTamDonem + "VRNTINVTOT SV WITH(NOLOCK)  WHERE (SV.INVENNO=" + belge.depoID + ") AND DATE_<=" + clsDatabase.sStartDate(belge.tarih) + " AND (SV.STOCKREF=I.LOGICALREF) AND (SV.VARIANTREF=V.LOGICALREF)) END) ONHAND, 0 STLINEREF, 0 SLTRANSREF FROM " + clsGeneral.Ayarlar.LogoTamFirma + "ITEMS I WITH(NOLOCK) LEFT JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "VARIANT V WITH(NOLOCK) ON I.LOGICALREF=V.ITEMREF AND V.LOGICALREF=" + dr["VREF"].ToString() + "  WHERE I.CARDTYPE<>22 AND I.TRACKTYPE=0 AND I.LOCTRACKING=0 AND I.LOGICALREF=" + dr["LOGICALREF"].ToString();
                            SqlDataAdapter get2 = new SqlDataAdapter(sqlComm2); DataTable dt2 = new DataTable();
                            get2.Fill(dt2);
                            // Prices start at 0 from the query and are filled in later by the
                            // price lookup; STLINEREF and SLTRANSREF stay 0 for these rows.
                            foreach (DataRow dr2 in dt2.Rows)
                                dtResult.Rows.Add(Convert.ToInt32(dr["LOGICALREF"]), Convert.ToInt32(dr["CARDTYPE"]), Convert.ToInt32(dr["TRACKTYPE"]), Convert.ToInt32(dr["LOCTRACKING"]), dr["CODE"].ToString(), dr["NAME"].ToString(), Convert.ToInt32(dr["VREF"]), dr2["VCODE"].ToString(), dr2["VNAME"].ToString(), dr["SLCODE"].ToString(), dr["LOCCODE"].ToString(), Convert.ToDouble(dr2["FIYAT"]), Convert.ToDouble(dr2["ONHAND"]), Convert.ToDouble(dr["SAYIM"]), Convert.ToDouble(dr2["ONHAND"]) < Convert.ToDouble(dr["SAYIM"]) ? Convert.ToDouble(dr["SAYIM"]) - Convert.ToDouble(dr2["ONHAND"]) : 0, Convert.ToDouble(dr2["ONHAND"]) > Convert.ToDouble(dr["SAYIM"]) ? Convert.ToDouble(dr2["ONHAND"]) - Convert.ToDouble(dr["SAYIM"]) : 0, dr["BIRIM"].ToString(), Convert.ToDateTime(dr["EXPDATE"].ToString()), Convert.ToInt32(dr2["STLINEREF"]), Convert.ToInt32(dr2["SLTRANSREF"]));
                        }

                    }
                }
                else
                {
                    #region sayilmayanlari gerideki fisten çek,sayilanlara ekle (serilotlu,yerli olanlar),sonra kalan seriloccu olanlari ekle
                    //sayilanlar
                    sqlComm1.CommandText = "SELECT L.stokID LOGICALREF, I.CARDTYPE, I.CODE, I.NAME, L.varyantID VREF, ISNULL(V.CODE,'') VCODE, ISNULL(V.NAME,'') VNAME, I.TRACKTYPE, I.LOCTRACKING, L.USREF, L.UOMREF, L.birim BIRIM, U.DIVUNIT, SUM(L.miktar) SAYIM,    (CASE        WHEN V.LOGICALREF IS NULL THEN (SELECT ISNULL(SUM(S.ONHAND),0) FROM " + viewTamDonem + "STINVTOT S WITH(NOLOCK)  WHERE (S.INVENNO=" + belge.depoID + ") AND DATE_<=" + clsDatabase.sStartDate(belge.tarih) + " AND (S.STOCKREF=I.LOGICALREF))        ELSE (SELECT ISNULL(SUM(SV.ONHAND),0) FROM " + viewTamDonem + "VRNTINVTOT SV WITH(NOLOCK)  WHERE (SV.INVENNO=" + belge.depoID + ") AND DATE_<=" + clsDatabase.sStartDate(belge.tarih) + " AND (SV.STOCKREF=I.LOGICALREF) AND (SV.VARIANTREF=V.LOGICALREF)) END)    ONHAND, 0 FIYAT, CONVERT(DATE,GETDATE()) EXPDATE FROM AS_" + clsGeneral.Ayarlar.LogoTamDonem + "MSAYIMLINE L WITH(NOLOCK) LEFT JOIN AS_" + clsGeneral.Ayarlar.LogoTamDonem + "MSAYIM Y WITH(NOLOCK) ON Y.id=L.sayimID LEFT JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "ITEMS I WITH(NOLOCK) ON I.LOGICALREF=L.stokID LEFT JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "VARIANT V WITH(NOLOCK) ON I.LOGICALREF=V.ITEMREF AND V.LOGICALREF=L.varyantID LEFT JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "UNITSETL U WITH(NOLOCK) ON U.LOGICALREF=L.UOMREF WHERE (1=1) " + belge.sayimlar + "GROUP BY L.stokID, I.LOGICALREF, V.LOGICALREF, V.CODE, V.NAME, I.CARDTYPE, I.TRACKTYPE, I.LOCTRACKING, I.CODE, I.NAME, L.varyantID, L.USREF, L.UOMREF, L.birim, U.DIVUNIT ORDER BY TRACKTYPE, LOCTRACKING, I.CODE";
                    // The outer counted query, ordered by tracking kind and code, is copied to
                    // sqlComm2 and run there; ONHAND comes from the stock views and EXPDATE is the
                    // current date.
                    sqlComm2.CommandText = sqlComm1.CommandText;
                    SqlDataAdapter get = new SqlDataAdapter(sqlComm2); 
                    // dt is cleared here and reused below for the uncounted items.
                    DataTable dt = new DataTable(); dt.Clear();
                    get.Fill(dt);

                    //sayilan,sayilmayan hepsi
                    foreach (DataRow dr in dt.Rows)
                        {
                            // Counted items with no serial/lot or location tracking go straight to
                            // the result with blank SLCODE and LOCCODE and zero transaction
                            // references.
                            if (Convert.ToInt16(dr["TRACKTYPE"]) == 0 && Convert.ToInt16(dr["LOCTRACKING"]) ==0)
                            {
                                dtResult.Rows.Add(Convert.ToInt32(dr["LOGICALREF"]), Convert.ToInt32(dr["CARDTYPE"]), Convert.ToInt32(dr["TRACKTYPE"]), Convert.ToInt32(dr["LOCTRACKING"]), dr["CODE"].ToString(), dr["NAME"].ToString(), Convert.ToInt32(dr["VREF"]), dr["VCODE"].ToString(), dr["VNAME"].ToString(), "", "", Convert.ToDouble(dr["FIYAT"]), Convert.ToDouble(dr["ONHAND"]), Convert.ToDouble(dr["SAYIM"]), Convert.ToDouble(dr["ONHAND"]) < Convert.ToDouble(dr["SAYIM"]) ? Convert.ToDouble(dr["SAYIM"]) - Convert.ToDouble(dr["ONHAND"]) : 0, Convert.ToDouble(dr["ONHAND"]) > Convert.ToDouble(dr["SAYIM"]) ? Convert.ToDouble(dr["ONHAND"]) - Convert.ToDouble(dr["SAYIM"]) : 0, dr["BIRIM"].ToString(), Convert.ToDateTime(dr["EXPDATE"].ToString()), 0, 0,"","");
                            }
                            else 
                            {
                                //bu kodun yazildiklari gecici olarak skt sayim icin 20171217 de yapildi. upd 20171225
                                sqlComm1.CommandText = @"SELECT 
     A.LOGICALREF, A.CARDTYPE, A.TRACKTYPE, A.LOCTRACKING, A.CODE, A.NAME, A.VREF, A.VCODE, 
      A.VNAME, A.SLCODE, A.LOCCODE, A.USREF, A.UOMREF, A.ONHAND, ISNULL(B.SAYIM,0)SAYIM, A.BIRIM, A.FIYAT,       A.EXPDATE,       A.STLINEREF, A.SLTRANSREF, ''SLCARDCODE, ''LOCCARDCODE  FROM   (      SELECT           T.ITEMREF LOGICALREF, I.CARDTYPE, I.TRACKTYPE, I.LOCTRACKING, I.CODE, I.NAME, ISNULL(V.LOGICALREF,0) VREF, ISNULL(V.CODE,'') VCODE,           ISNULL(V.NAME,'') VNAME, ISNULL(S.CODE,'') SLCODE, ISNULL(L.CODE,'') LOCCODE, I.UNITSETREF USREF, T.UOMREF, U.CODE BIRIM,           T.REMAMOUNT ONHAND, CAST(0.0 as float) FIYAT,           T.STTRANSREF STLINEREF, T.LOGICALREF SLTRANSREF, T.EXPDATE      FROM  " + clsGeneral.Ayarlar.LogoTamDonem + "SLTRANS T WITH(NOLOCK)           LEFT JOIN " + clsGeneral.Ayarlar.LogoTamDonem + "SERILOTN S WITH(NOLOCK) ON S.LOGICALREF=T.SLREF           LEFT JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "LOCATION L WITH(NOLOCK) ON L.LOGICALREF=T.LOCREF           LEFT JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "ITEMS I WITH(NOLOCK) ON I.LOGICALREF=T.ITEMREF           LEFT JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "VARIANT V WITH(NOLOCK) ON I.LOGICALREF=V.ITEMREF           LEFT JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "UNITSETL U WITH(NOLOCK) ON U.LOGICALREF=T.UOMREF      WHERE           I.LOGICALREF=" + dr["LOGICALREF"].ToString() + " AND (T.CANCELLED=0) AND (T.LPRODSTAT=0) AND (T.EXIMFCTYPE IN (0,4,7)) AND (T.STATUS=0) AND (T.REMAMOUNT>0) AND (T.IOCODE IN(1,2))           AND (T.DATE_<=" + clsDatabase.sStartDate(belge.tarih) + ") AND (T.INVENNO IN(" + belge.depoID + "))           AND T.ITEMREF IN           (              SELECT L.stokID               FROM                   AS_" + clsGeneral.Ayarlar.LogoTamDonem + @"MSAYIMSLTRANS T
                   LEFT JOIN AS_" + clsGeneral.Ayarlar.LogoTamDonem + @"MSAYIMLINE L ON L.id=T.sayimlineid
                   LEFT JOIN AS_" + clsGeneral.Ayarlar.LogoTamDonem + @"MSAYIM Y ON Y.id=L.sayimID 
                   LEFT JOIN " + clsGeneral.Ayarlar.LogoTamFirma +  @"ITEMS I ON I.LOGICALREF=L.stokID              WHERE                   (I.TRACKTYPE IN (1,2,3) OR I.LOCTRACKING=1) " + belge.sayimlar + 
"         )  ) A "+@" LEFT JOIN  
(	SELECT L.stokID LOGICALREF, T.slcode SLCODE, ISNULL(T.loccode,'')LOCCODE, L.UOMREF UOMREF, SUM(T.amount) SAYIM " + (clsGeneral.Ayarlar.isExpDate == true ? ", T.EXPDATE " : "") + @" FROM       AS_" + clsGeneral.Ayarlar.LogoTamDonem + @"MSAYIMSLTRANS T 
       LEFT JOIN AS_" + clsGeneral.Ayarlar.LogoTamDonem + @"MSAYIMLINE L ON L.id=T.sayimlineid 
       LEFT JOIN AS_" + clsGeneral.Ayarlar.LogoTamDonem + @"MSAYIM Y ON Y.id=L.sayimID 
       LEFT JOIN " + clsGeneral.Ayarlar.LogoTamFirma +  @"ITEMS I ON I.LOGICALREF=L.stokID  WHERE       (I.TRACKTYPE IN (1,2,3) OR I.LOCTRACKING=1) " + belge.sayimlar + 
@" GROUP BY L.stokID, I.CARDTYPE, I.TRACKTYPE, I.LOCTRACKING, I.CODE, I.NAME, L.varyantID, 
       T.slcode, T.loccode, L.USREF, L.UOMREF, L.birim, 
      T.stlineref, T.sltransref, Y.depoID " + (clsGeneral.Ayarlar.isExpDate == true ? ", T.EXPDATE " : "") + @" ) B ON B.LOGICALREF=A.LOGICALREF AND B.SLCODE=A.SLCODE AND B.LOCCODE=A.LOCCODE AND B.UOMREF=A.UOMREF  ORDER BY CODE, SLCODE";
                                // The query just built pairs each open serial/lot transaction of
                                // this item (part A) with its summed count (part B), joined on
                                // item, serial/lot code, location and unit; rows with no count get
                                // SAYIM 0. When isExpDate is set, B also groups by T.EXPDATE, so
                                // counts are summed per expiry date, while the join to A still
                                // uses only those four keys.
                                sqlComm2.CommandText = sqlComm1.CommandText;
                                SqlDataAdapter get2 = new SqlDataAdapter(sqlComm2);
                                DataTable dt2 = new DataTable(); DataTable dt3 = new DataTable();
                                dt2.Clear(); 
                                get2.Fill(dt2);

                                // Running state for spreading one counted total over several
                                // transactions: sayimkalan is the count still to hand out,
                                // stopfark the current transaction's stock, ssayim the count given
                                // to it, sfazla and sfark its excess and shortage.
                                double ssayim = 0, stopfark = 0, sayimkalan = 0, sfark = 0, sfazla = 0; int dtrowcount =0; int rowsay = 0;
                                DataTable dtnew = new DataTable();
                                // CopyToDataTable throws on an empty sequence, so the grouping
                                // runs only when transactions were found.
                                if (dt2.Rows.Count > 0)
                                {
                                    // Keeps the first row of each distinct item, serial/lot,
                                    // location and variant key; dtnew serves only as the list of
                                    // keys to walk.
                                    dtnew= dt2.AsEnumerable()
    .GroupBy(r => new { LOGICALREF = r["LOGICALREF"], SLCODE = r["SLCODE"], LOCCODE = r["LOCCODE"], VCODE = r["VCODE"] })
    .Select(g => g.OrderBy(r => r["LOGICALREF"]).First()).CopyToDataTable();

                                    foreach (DataRow drGrup in dtnew.Rows)
                                    {
                                        // Fetches every transaction row for the key; filtreDegeri
                                        // doubles single quotes so a code containing a quote still
                                        // forms a valid DataTable.Select string literal.
                                        DataRow[] rows = dt2.Select(string.Format("LOGICALREF= {0} AND SLCODE='{1}' AND LOCCODE='{2}' AND VCODE='{3}'", Convert.ToInt32(drGrup["LOGICALREF"]), filtreDegeri(drGrup["SLCODE"].ToString()), filtreDegeri(drGrup["LOCCODE"].ToString()), filtreDegeri(drGrup["VCODE"].ToString())));
  // dtrowcount is the number of transactions sharing this key and rowsay counts those handled so
  // far, reset for each key.
  dtrowcount = rows.Count(); rowsay = 0; 
                                        foreach (DataRow dr2 in rows)
                                            {
                                            // At the first row of each key the remainder is loaded
                                            // from SAYIM, which is the same summed count on every
                                            // row of the key because it comes from part B.
                                            if (rowsay == 0)
                                            {
                                                //ilk defa kusurlariini alirken sayimi del miktarka esitleniyor
                                                sayimkalan = Convert.ToDouble(dr2["SAYIM"]);
                                            }

                                            // ssayim starts as the row's own SAYIM; the equal case
                                            // of the single-row branch keeps that value.
                                            stopfark = Convert.ToDouble(dr2["ONHAND"]); ssayim = Convert.ToDouble(dr2["SAYIM"]);

                                            // Several transactions share one serial/lot and
                                            // location, so the counted total is handed out in row
                                            // order, each row taking at most its own stock and the
                                            // last taking whatever remains.
                                            if (dtrowcount > 1)//ayni seriden 1 den fazla seri varsa
                                            {
                                                rowsay++;
                                                // Last row of the key: it takes the whole remainder,
                                                // so any count above its stock becomes excess here
                                                // and any unmatched stock becomes shortage.
                                                if (dtrowcount <= rowsay) //en sona geldigimizde bitir kalan varsa ekle farklar var ise listeye
                                                {
                                                    // A negative remainder, left when earlier rows took
                                                    // more than was counted, is treated as 0, so the
                                                    // whole stock of this row becomes shortage.
                                                    if (stopfark > sayimkalan)
                                                    {
                                                        ssayim = sayimkalan > 0 ? sayimkalan : 0;  sfazla =  0; sfark = stopfark - (sayimkalan > 0 ? sayimkalan : 0);
                                                    }
                                                    else if (stopfark < sayimkalan)
                                                    {
                                                        ssayim = sayimkalan;  sfazla = sayimkalan - stopfark; sfark = 0;
                                                    }
                                                    else
                                                    {
                                                        ssayim = sayimkalan;  sfazla = 0; sfark = 0;
                                                    }
                                                    // Remainder is emptied so that nothing carries over
                                                    // to the next key.
                                                    sayimkalan = 0;
                                                }
                                                else
                                                {
                                                    // Example with counted 10 over stocks 5, 4 and 3:
                                                    // the first row takes 5 and leaves 5, the second
                                                    // takes 4 and leaves 1, and the last takes 1 with
                                                    // shortage 2. Had 14 been counted, the last would
                                                    // take 5 with excess 2.
                                                    if (stopfark > sayimkalan)
                                                    {
                                                        // When stock exceeds the remainder, the row takes
                                                        // what is left and the rest of its stock is
                                                        // shortage; example with counted 3 over stocks 5 and
                                                        // 4: the first row takes 3 with shortage 2, leaving
                                                        // -2, and the second takes 0 with shortage 4.
                                                        ssayim = sayimkalan > 0 ? sayimkalan : 0;  sfazla = 0;sfark = stopfark - (sayimkalan > 0 ? sayimkalan : 0);
                                                    }
                                                    else if (stopfark < sayimkalan)
                                                    {
                                                        // A row that is not last never reports excess; the
                                                        // extra count moves on through sayimkalan to later
                                                        // rows.
                                                        ssayim = stopfark;  sfazla = 0;   sfark = 0;
                                                    }
                                                    else
                                                    { ssayim = sayimkalan;  sfazla = 0; sfark = 0; }
                                                    // The remainder drops by the row's whole stock even
                                                    // when that was more than was left, which is how it
                                                    // can go negative.
                                                    sayimkalan -= stopfark;
                                                }
                                            }
                                            else
                                            {
                                                // Single transaction for the key: the counted total
                                                // and its stock are compared directly, e.g. stock 8
                                                // and count 6 give shortage 2.
                                                if (stopfark > sayimkalan)
                                                {
ssayim = sayimkalan;  sfazla = 0; sfark = stopfark - sayimkalan;
                                                }
                                                else if (stopfark < sayimkalan)
                                                {
ssayim = sayimkalan;  sfazla = sayimkalan - stopfark; sfark = 0;
                                                }
                                                else
                                                {
// Stock equals count: ssayim keeps the row's own SAYIM, which equals the remainder, and no
// difference is recorded.
sfazla = 0; sfark = 0;
                                                }
                                                sayimkalan = 0;
                                            }

                                            // Unlike the untracked rows, these keep the
                                            // transaction's STLINEREF and SLTRANSREF and its own
                                            // EXPDATE from the stock transaction.
                                            dtResult.Rows.Add(Convert.ToInt32(dr2["LOGICALREF"]), Convert.ToInt32(dr2["CARDTYPE"]), Convert.ToInt32(dr2["TRACKTYPE"]), Convert.ToInt32(dr2["LOCTRACKING"]), dr2["CODE"].ToString(), dr2["NAME"].ToString(), Convert.ToInt32(dr2["VREF"]), dr2["VCODE"].ToString(), dr2["VNAME"].ToString(), dr2["SLCODE"].ToString(), dr2["LOCCODE"].ToString(), Convert.ToDouble(dr2["FIYAT"]), Convert.ToDouble(dr2["ONHAND"]), ssayim, sfazla, sfark, dr2["BIRIM"].ToString(), Convert.ToDateTime(dr2["EXPDATE"].ToString()), Convert.ToInt32(dr2["STLINEREF"]), Convert.ToInt32(dr2["SLTRANSREF"]), dr2["SLCARDCODE"].ToString(),dr2["LOCCARDCODE"].ToString());
                                            }

                                    }
                                }
                                else//hic sayim yapilmamis seriloclu
                                {
                                // No open transactions for a counted tracked item: its counted
                                // serial/lot lines are summed and each is added with ONHAND 0, so
                                // its whole count becomes excess.
                                sqlComm2.CommandText = "SELECT L.stokID LOGICALREF, T.slcode SLCODE, ISNULL(T.loccode,'')LOCCODE, L.UOMREF UOMREF, 0 ONHAND, SUM(T.amount) SAYIM, T.expDate EXPDATE  FROM       AS_" + clsGeneral.Ayarlar.LogoTamDonem + @"MSAYIMSLTRANS T 
       LEFT JOIN AS_" + clsGeneral.Ayarlar.LogoTamDonem + @"MSAYIMLINE L ON L.id=T.sayimlineid 
       LEFT JOIN AS_" + clsGeneral.Ayarlar.LogoTamDonem + @"MSAYIM Y ON Y.id=L.sayimID 
       LEFT JOIN " + clsGeneral.Ayarlar.LogoTamFirma + @"ITEMS I ON I.LOGICALREF=L.stokID  WHERE       (L.stokID=" + dr["LOGICALREF"].ToString() + ") " + belge.sayimlar +
@" GROUP BY L.stokID, L.varyantID, T.slcode, T.loccode, L.USREF, L.UOMREF, L.birim, 
      T.stlineref, T.sltransref, Y.depoID , T.expDate ";
                                    SqlDataAdapter get3 = new SqlDataAdapter(sqlComm2);
                                    dt3 = new DataTable(); 
                                    dt3.Clear();
                                    get3.Fill(dt3);
                                    foreach (DataRow dr3 in dt3.Rows)
                                    {
                                        // Item, variant and unit fields come from the outer
                                        // counted row and only the serial/lot code, location,
                                        // quantities and expiry from the count lines; SLCARDCODE
                                        // and LOCCARDCODE repeat SLCODE and LOCCODE.
                                        dtResult.Rows.Add(Convert.ToInt32(dr["LOGICALREF"]), Convert.ToInt32(dr["CARDTYPE"]), Convert.ToInt32(dr["TRACKTYPE"]), Convert.ToInt32(dr["LOCTRACKING"]), dr["CODE"].ToString(), dr["NAME"].ToString(), Convert.ToInt32(dr["VREF"]), dr["VCODE"].ToString(), dr["VNAME"].ToString(), dr3["SLCODE"].ToString(), dr3["LOCCODE"].ToString(), 0, Convert.ToDouble(dr3["ONHAND"]),Convert.ToDouble(dr3["SAYIM"]), Convert.ToDouble(dr3["ONHAND"]) < Convert.ToDouble(dr3["SAYIM"]) ? Convert.ToDouble(dr3["SAYIM"]) - Convert.ToDouble(dr3["ONHAND"]) : 0, Convert.ToDouble(dr3["ONHAND"]) > Convert.ToDouble(dr3["SAYIM"]) ? Convert.ToDouble(dr3["ONHAND"]) - Convert.ToDouble(dr3["SAYIM"]) : 0, dr["BIRIM"].ToString(), Convert.ToDateTime(dr3["EXPDATE"].ToString()), 0, 0, dr3["SLCODE"].ToString(), dr3["LOCCODE"].ToString());
                                    }
                                }



                            }
                        }

                        //sayilmayanlar
                    sqlComm1.CommandText = "SELECT * FROM (" +
                        "   SELECT I.LOGICALREF, I.CARDTYPE, I.TRACKTYPE, I.LOCTRACKING, I.CODE, I.NAME, ISNULL(V.LOGICALREF,0) VREF, ISNULL(V.CODE,'') VCODE, ISNULL(V.NAME,'') VNAME," +
                        @"        (CASE
            WHEN V.LOGICALREF IS NULL THEN (SELECT ISNULL(SUM(S.ONHAND),0) FROM " + viewTamDonem + @"STINVTOT S WITH(NOLOCK) 
            WHERE (S.INVENNO=" + belge.depoID + ") AND DATE_<=" + clsDatabase.sStartDate(belge.tarih) + @" AND (S.STOCKREF=I.LOGICALREF))
            ELSE (SELECT ISNULL(SUM(SV.ONHAND),0) FROM " + viewTamDonem + @"VRNTINVTOT SV WITH(NOLOCK) 
            WHERE (SV.INVENNO=" + belge.depoID + ") AND DATE_<=" + clsDatabase.sStartDate(belge.tarih) + @" AND (SV.STOCKREF=I.LOGICALREF) AND (SV.VARIANTREF=V.LOGICALREF))
        END) 
        ONHAND, 0 FIYAT, 0 SAYIM, U.CODE BIRIM, U.DIVUNIT, CONVERT(DATE,GETDATE()) EXPDATE
    FROM " + clsGeneral.Ayarlar.LogoTamFirma + @"ITEMS I WITH(NOLOCK) 
       LEFT JOIN " + clsGeneral.Ayarlar.LogoTamFirma + @"VARIANT V WITH(NOLOCK) ON I.LOGICALREF=V.ITEMREF 
       LEFT JOIN " + clsGeneral.Ayarlar.LogoTamFirma + @"ITMUNITA M WITH(NOLOCK) ON M.ITEMREF=I.LOGICALREF 
       LEFT JOIN " + clsGeneral.Ayarlar.LogoTamFirma + @"UNITSETL U WITH(NOLOCK) ON U.LOGICALREF=M.UNITLINEREF
    WHERE I.CARDTYPE<>22 AND U.MAINUNIT=1
        AND I.LOGICALREF NOT IN (SELECT L.stokID
        FROM AS_" + clsGeneral.Ayarlar.LogoTamDonem + @"MSAYIMLINE L WITH(NOLOCK) 
        LEFT JOIN AS_" + clsGeneral.Ayarlar.LogoTamDonem + @"MSAYIM Y WITH(NOLOCK) ON Y.id=L.sayimID 
        LEFT JOIN " + clsGeneral.Ayarlar.LogoTamFirma + @"ITEMS I WITH(NOLOCK) ON I.LOGICALREF=L.stokID
        WHERE (1=1) " + belge.sayimlar + ")) X WHERE ONHAND<>0 ORDER BY TRACKTYPE, LOCTRACKING, CODE, VCODE";
                    // The uncounted query lists items whose CARDTYPE is not 22 and which appear in
                    // no count line of belge.sayimlar, one row per variant with main-unit code as
                    // BIRIM, SAYIM 0, and only rows whose stock in the depot up to the document
                    // date is nonzero.
                    sqlComm2.CommandText = sqlComm1.CommandText;
                    // dt is cleared and refilled with the uncounted items; rows already placed in
                    // dtResult are not affected.
                    SqlDataAdapter get3a = new SqlDataAdapter(sqlComm2); dt.Clear();
                    get3a.Fill(dt);
                    //sayilmayanlari ekleniyor 
                    foreach (DataRow dr in dt.Rows)
                    {
                        // Untracked uncounted items: with SAYIM 0, a positive stock becomes all
                        // shortage and a negative one all excess, e.g. ONHAND -2 gives FAZLA 2.
                        if (Convert.ToInt16(dr["TRACKTYPE"]) == 0 && Convert.ToInt16(dr["LOCTRACKING"]) == 0)
                        {
                            dtResult.Rows.Add(Convert.ToInt32(dr["LOGICALREF"]), Convert.ToInt32(dr["CARDTYPE"]), Convert.ToInt32(dr["TRACKTYPE"]), Convert.ToInt32(dr["LOCTRACKING"]), dr["CODE"].ToString(), dr["NAME"].ToString(), Convert.ToInt32(dr["VREF"]), dr["VCODE"].ToString(), dr["VNAME"].ToString(), "", "", Convert.ToDouble(dr["FIYAT"]), Convert.ToDouble(dr["ONHAND"]), Convert.ToDouble(dr["SAYIM"]), Convert.ToDouble(dr["ONHAND"]) < Convert.ToDouble(dr["SAYIM"]) ? Convert.ToDouble(dr["SAYIM"]) - Convert.ToDouble(dr["ONHAND"]) : 0, Convert.ToDouble(dr["ONHAND"]) > Convert.ToDouble(dr["SAYIM"]) ? Convert.ToDouble(dr["ONHAND"]) - Convert.ToDouble(dr["SAYIM"]) : 0, dr["BIRIM"].ToString(), Convert.ToDateTime(dr["EXPDATE"].ToString()), 0, 0, "", "");
                        }
                        else
                        {
                            // Tracked uncounted items are split by their open serial/lot
                            // transactions in the depot up to the document date, each with SAYIM
                            // fixed at 0.
                            sqlComm1.CommandText = @"SELECT A.LOGICALREF, A.CARDTYPE, A.TRACKTYPE, A.LOCTRACKING, A.CODE, A.NAME, A.VREF, A.VCODE, 
      A.VNAME, A.SLCODE, A.LOCCODE, A.USREF, A.UOMREF, A.ONHAND, 0 SAYIM, A.BIRIM, A.FIYAT, A.EXPDATE, A.STLINEREF, A.SLTRANSREF, ''SLCARDCODE, ''LOCCARDCODE  FROM   (      SELECT           T.ITEMREF LOGICALREF, I.CARDTYPE, I.TRACKTYPE, I.LOCTRACKING, I.CODE, I.NAME, ISNULL(V.LOGICALREF,0) VREF, ISNULL(V.CODE,'') VCODE,
           ISNULL(V.NAME,'') VNAME, ISNULL(S.CODE,'') SLCODE, ISNULL(L.CODE,'') LOCCODE, I.UNITSETREF USREF, T.UOMREF, U.CODE BIRIM,
T.REMAMOUNT ONHAND, CAST(0.0 as float) FIYAT, T.STTRANSREF STLINEREF, T.LOGICALREF SLTRANSREF, T.EXPDATE
FROM  " + clsGeneral.Ayarlar.LogoTamDonem + @"SLTRANS T WITH(NOLOCK)
LEFT JOIN " + clsGeneral.Ayarlar.LogoTamDonem + @"SERILOTN S WITH(NOLOCK) ON S.LOGICALREF=T.SLREF
LEFT JOIN " + clsGeneral.Ayarlar.LogoTamFirma + @"LOCATION L WITH(NOLOCK) ON L.LOGICALREF=T.LOCREF
LEFT JOIN " + clsGeneral.Ayarlar.LogoTamFirma + @"ITEMS I WITH(NOLOCK) ON I.LOGICALREF=T.ITEMREF
LEFT JOIN " + clsGeneral.Ayarlar.LogoTamFirma + @"VARIANT V WITH(NOLOCK) ON I.LOGICALREF=V.ITEMREF
LEFT JOIN " + clsGeneral.Ayarlar.LogoTamFirma + @"UNITSETL U WITH(NOLOCK) ON U.LOGICALREF=T.UOMREF
WHERE
I.LOGICALREF=" + dr["LOGICALREF"].ToString() + @"
AND (T.CANCELLED=0) AND (T.LPRODSTAT=0) AND (T.EXIMFCTYPE IN (0,4,7)) AND (T.STATUS=0) AND (T.REMAMOUNT>0) AND (T.IOCODE IN(1,2))
AND (T.DATE_<=" + clsDatabase.sStartDate(belge.tarih) + ") AND (T.INVENNO IN(" + belge.depoID + ")) ) A  ORDER BY CODE, SLCODE";
                            sqlComm2.CommandText = sqlComm1.CommandText;
                            SqlDataAdapter get2 = new SqlDataAdapter(sqlComm2);
                            DataTable dt2 = new DataTable(); DataTable dt3 = new DataTable();
                            dt2.Clear(); 
                            get2.Fill(dt2);

                            // These variables are declared per item, so the remainder starts at 0
                            // for every uncounted tracked item.
                            double ssayim = 0, stopfark = 0, sayimkalan = 0, sfark = 0, sfazla = 0;
                            int dtrowcount = 0; int rowsay = 0;
                            DataTable dtnew = new DataTable();
                            // Items with no open transactions add no rows here, since there is
                            // nothing to split.
                            if (dt2.Rows.Count > 0)
                            {
                                dtnew = dt2.AsEnumerable()
.GroupBy(r => new { LOGICALREF = r["LOGICALREF"], SLCODE = r["SLCODE"], LOCCODE = r["LOCCODE"], VCODE = r["VCODE"] })
.Select(g => g.OrderBy(r => r["LOGICALREF"]).First()).CopyToDataTable();

                                foreach (DataRow dr2 in dtnew.Rows)
                                {
                                    DataRow[] rows = dt2.Select(string.Format("LOGICALREF= {0} AND SLCODE='{1}' AND LOCCODE='{2}' AND VCODE='{3}'", Convert.ToInt32(dr2["LOGICALREF"]), filtreDegeri(dr2["SLCODE"].ToString()), filtreDegeri(dr2["LOCCODE"].ToString()), filtreDegeri(dr2["VCODE"].ToString())));
                                    dtrowcount = rows.Count(); rowsay = 0; 
                                    foreach (DataRow dr3 in rows)
                                    {
                                        // The remainder is reloaded whenever it is exactly 0, not
                                        // just on a key's first row; because SAYIM is always 0 in
                                        // this query it stays 0 or goes negative.
                                        if (sayimkalan == 0)
                                        {
                                            //ilk defa kusurlariini alirken sayimi del miktarka esitleniyor
                                            sayimkalan = Convert.ToDouble(dr3["SAYIM"]);
                                        }

                                        // With SAYIM 0 and REMAMOUNT above 0, every branch below
                                        // ends with counted 0 and shortage equal to the row's
                                        // stock.
                                        stopfark = Convert.ToDouble(dr3["ONHAND"]); ssayim = Convert.ToDouble(dr3["SAYIM"]);

                                        // Same distribution rules as the counted path, applied
                                        // here to a total of 0.
                                        if (dtrowcount > 1)//ayni seriden 1 den fazla seri varsa
                                        {
                                            rowsay++;
                                            if (dtrowcount <= rowsay) //en sona geldigimizde bitir kalan varsa ekle farklar var ise listeye
                                            {
                                                if (stopfark > sayimkalan)
                                                {
                                                    ssayim = sayimkalan > 0 ? sayimkalan : 0; sfazla = 0; sfark = stopfark - (sayimkalan > 0 ? sayimkalan : 0);
                                                }
                                                else if (stopfark < sayimkalan)
                                                {
                                                    ssayim = sayimkalan; sfazla = sayimkalan - stopfark; sfark = 0;
                                                }
                                                else
                                                {
                                                    ssayim = sayimkalan; sfazla = 0; sfark = 0;
                                                }
                                                sayimkalan = 0;
                                            }
                                            else
                                            {
                                                if (stopfark > sayimkalan)
                                                {
                                                    ssayim = sayimkalan > 0 ? sayimkalan : 0; sfazla = 0; sfark = stopfark - (sayimkalan > 0 ? sayimkalan : 0);
                                                }
                                                else if (stopfark < sayimkalan)
                                                {
                                                    ssayim = stopfark; sfazla = 0; sfark = 0;
                                                }
                                                else
                                                { ssayim = sayimkalan; sfazla = 0; sfark = 0; }
                                                // Subtracting stock from a zero remainder makes it
                                                // negative; the guard in the branches above then
                                                // keeps ssayim at 0 for the following rows.
                                                sayimkalan -= stopfark;
                                            }
                                        }
                                        else
                                        {
                                            if (stopfark > sayimkalan)
                                            {
                                                ssayim = sayimkalan; sfazla = 0; sfark = stopfark - sayimkalan;
                                            }
                                            else if (stopfark < sayimkalan)
                                            {
                                                ssayim = sayimkalan; sfazla = sayimkalan - stopfark; sfark = 0;
                                            }
                                            else
                                            {
                                                sfazla = 0; sfark = 0;
                                            }
                                            // Remainder is emptied after a single-row key.
                                            sayimkalan = 0;
                                        }

                                        // Each uncounted transaction row keeps its own references
                                        // and expiry date, as in the counted tracked path.
                                        dtResult.Rows.Add(Convert.ToInt32(dr3["LOGICALREF"]), Convert.ToInt32(dr3["CARDTYPE"]), Convert.ToInt32(dr3["TRACKTYPE"]), Convert.ToInt32(dr3["LOCTRACKING"]), dr3["CODE"].ToString(), dr3["NAME"].ToString(), Convert.ToInt32(dr3["VREF"]), dr3["VCODE"].ToString(), dr3["VNAME"].ToString(), dr3["SLCODE"].ToString(), dr3["LOCCODE"].ToString(), Convert.ToDouble(dr3["FIYAT"]), Convert.ToDouble(dr3["ONHAND"]), ssayim, sfazla, sfark, dr3["BIRIM"].ToString(), Convert.ToDateTime(dr3["EXPDATE"].ToString()), Convert.ToInt32(dr3["STLINEREF"]), Convert.ToInt32(dr3["SLTRANSREF"]), dr3["SLCARDCODE"].ToString(),dr3["LOCCARDCODE"].ToString());
                                    }

                                }
                            }
                            
                        }

                    }

                    #endregion
                }


                #endregion

                #region fiyatları bularken gerideki belge basarken fiyat 0 olmuyor şu aralar sadece bunu yaz hadi
                // Price lookup over every result row: CARDTYPE picks a price-code prefix from
                // belge, and the first matching sales price valid on the document date replaces
                // FIYAT.
                short cardtype = 0;
                {
                    
                    // pus holds the price-code prefix chosen per row; the query matches it with
                    // LIKE prefix%.
                    string pus = "";
                    // Prices stored with VAT included are reduced to net, e.g. PRICE 118 with VAT
                    // 18 gives 118 / 1.18 = 100.
                    string strSQL = "SELECT top 1 fiyat=(case P.INCVAT when 1 then isnull((P.PRICE/(1.0+I.VAT/100.0)),0.0) else isnull(P.PRICE,0.0) end) FROM " + clsGeneral.Ayarlar.LogoTamFirma + "PRCLIST P WITH(NOLOCK)  INNER JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "ITEMS I WITH(NOLOCK) ON I.LOGICALREF=P.CARDREF" +
                                   " WHERE P.ACTIVE=0 AND P.PTYPE=2 AND P.CODE LIKE @ask AND  " + clsDatabase.sStartDate(belge.tarih) + " BETWEEN P.BEGDATE AND P.ENDDATE AND P.CARDREF=@id";
                    sqlComm.CommandText = strSQL;
                    // Parameters are added once and only their values change per row, so the same
                    // command runs for every row.
                    sqlComm.Parameters.Add("@id", SqlDbType.Int);
                    sqlComm.Parameters.Add("@ask", SqlDbType.VarChar);
                    for (int i = 0; i < dtResult.Rows.Count; i++)
                    {
                       
                            cardtype = Convert.ToInt16(dtResult.Rows[i]["CARDTYPE"]);
                            // CARDTYPE 1, 12, 11 and 10 use the ticariMal, mamul, yariMamul and
                            // hamMadde prefixes; any other type searches with the prefix NONE.
                            switch (cardtype)
                            {
                                case 1:
                                    pus = this.belge.ticariMal;
                                    break;
                                case 12:
                                    pus = this.belge.mamul;
                                    break;
                                case 11:
                                    pus = this.belge.yariMamul;
                                    break;
                                case 10:
                                    pus = this.belge.hamMadde;
                                    break;
                                default:
                                    pus = "NONE";
                                    break;
                            }
                            sqlComm.Parameters["@id"].Value = dtResult.Rows[i]["LOGICALREF"];
                            sqlComm.Parameters["@ask"].Value = pus + "%";
                            try
                            {
                                // Any failure in the lookup or assignment is ignored and FIYAT
                                // keeps the 0 set earlier.
                                dtResult.Rows[i]["FIYAT"]  = sqlComm.ExecuteScalar();
                            }
                            catch
                            {
                            }
                        
                    }


                    // Binding happens only after all prices are set; SayimTabloGonder reads the
                    // rows back from this grid by column position.
                    gridSayimSonucu.DataSource = dtResult;
                    
                #endregion

                        // Connection is stopped here, after the grid is bound.
                        GalneNor.General.clsDatabase.StopSqlConnect();
                        
                    }



                
            }
            catch (Exception ex)
            {
                // Errors from any query or conversion above end the load with only the message;
                // rows gathered so far are not bound to the grid.
                MessageBox.Show("Hata:" + ex.Message,"Dikkat");
            }
            finally
            {
                // Resets the cursor set after connecting, on every exit.
                Cursor.Current = Cursors.Default;
            }
        }

        

        /// <summary>
        /// Keeps the whole current row highlighted as the user moves between cells.
        /// </summary>
        private void gridSayimSonucu_CurrentCellChanged(object sender, EventArgs e)
        {
            // CurrentRowIndex is -1 when the grid has no current row, and selecting then is
            // skipped.
            if (gridSayimSonucu.CurrentRowIndex > -1)
            {
              
                gridSayimSonucu.Select(gridSayimSonucu.CurrentRowIndex);
                
            }
        }

        /// <summary>
        /// Closes the dialog by setting DialogResult to Cancel; the caller sees no other result
        /// from this form.
        /// </summary>
        private void cmdClose_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Sends the grid as a count email. Unlike the two slip buttons, it checks no permission,
        /// asks no confirmation and leaves depoID unset.
        /// </summary>
        private void cmdEmailGonder_Click(object sender, EventArgs e)
        {
            clsSayimEmail sayimEmail = SayimTabloGonder();
            if (sayimEmail != null)
            {
                BilgiGonder(sayimEmail, clsIletisim.enumType.sayimEmail);
            }
        }

        /// <summary>
        /// Opens the server object connection, sends the count table reference with the given type
        /// and returns true only if both steps succeed. Failures are raised as exceptions only to
        /// reach the empty catch, so the caller gets false with no further message beyond the
        /// connection warning.
        /// </summary>
        private bool BilgiGonder(clsSayimEmail sayimEmail, clsIletisim.enumType tip)
        {
            bool success = false;
            // The message form stays visible for the whole send and is closed and disposed before
            // returning, whatever the outcome.
            FormMesaj formMesaj = new FormMesaj("Gönderim", true, 1);
            formMesaj.Show();


            try
            {

                formMesaj.MesajGoster("Lütfen bekleyiniz.\nUzak Sunucu bağlantısı yapılıyor...");
                if (!clsLogoObject.StartLObjectConnect())
                {
                    MessageBox.Show("Uzak Server'a bağlanılamadı!", "Dikkat");
                    // Throwing skips the send and jumps to the catch; success stays false.
                    throw new ArgumentException("Bağlantı hatası", "original");
                }

                formMesaj.MesajGoster("Sayım Email gönderiliyor...");
                if (!clsLogoObject.SendSayimEmailToServerObject(sayimEmail, tip))
                {
                    throw new ArgumentException("sayım Email hatası", "original");
                }
                formMesaj.MesajGoster("");

                success = true;

            }

            catch
            {
            }
            finally
            {
                // The connection is stopped only when a client exists and is still connected,
                // which covers both success and failure paths.
                if (clsGeneral.LObjectClient != null && clsGeneral.LObjectClient.Client.Connected == true)
                {

                    formMesaj.MesajGoster("Uzak sunucu bağlantısı kapatılıyor...");
                    clsLogoObject.StopLObjectConnect();
                }
            }



            formMesaj.Close();
            formMesaj.Dispose();
            return success;
        }

        /// <summary>
        /// Copies every grid row into a new table in tempdb and returns a clsSayimEmail naming that
        /// table with the user, server, database and period settings. Returns null when the
        /// connection fails or any step throws, after showing a message.
        /// </summary>
        private clsSayimEmail SayimTabloGonder()
        {
            clsSayimEmail sayimEmail = new clsSayimEmail();
            try
            {
                DateTime dt = DateTime.Now;

                // Name is built from year, two-digit month and day, then hour, minute, second and
                // three-digit millisecond, then the three-digit depoID, e.g. a table made at
                // 09:05:03.007 for depot 7 ends in _090503007_007. Being a named tempdb table
                // rather than a # table, it stays after this connection closes and is read by name
                // through sayimEmail.tablo.
                string tempTable = "tempdb..SR_" + dt.Year.ToString() + dt.Month.ToString("00") + dt.Day.ToString("00") + "_" + dt.Hour.ToString("00") + dt.Minute.ToString("00") + dt.Second.ToString("00") + dt.Millisecond.ToString("000") + '_' + belge.depoID.ToString("000");



                if (!clsDatabase.StartSqlConnect())
                {
                    MessageBox.Show("Bağlantı sağlamadı !", "Dikkat");
                    return null;
                }
                Cursor.Current = Cursors.WaitCursor;


                SqlCommand sqlComm = new SqlCommand();
                sqlComm.Connection = clsGeneral.sqlConn;

                // Column order and sizes mirror dtResult; codes longer than a column's size cannot
                // be stored there.
                sqlComm.CommandText = "create table " + tempTable + "(ref int, type smallint, tracktype smallint, loctracking smallint, code varchar(25), name varchar(51), vref int, vcode varchar(25), vname varchar(51), slcode varchar(51), loccode varchar(51), fiyat float, onhand float, sayim float, fazla float, eksik float, birim varchar(11), expDate DateTime NULL,stlineref int, sltransref int, slcardcode varchar(101), loccardcode varchar(101))";
                sqlComm.ExecuteNonQuery();
                // One parameterised insert is prepared and reused for every row.
                sqlComm.CommandText = "insert into " + tempTable + " values(@ref,@type,@tracktype,@loctracking,@code,@name,@vref,@vcode,@vname,@slcode,@loccode,@fiyat,@onhand,@sayim,@fazla,@eksik,@birim,@expDate,@stlineref, @sltransref,@slcardcode,@loccardcode)";
                sqlComm.Parameters.Add("@ref", SqlDbType.Int);
                sqlComm.Parameters.Add("@type", SqlDbType.Int);
                sqlComm.Parameters.Add("@tracktype", SqlDbType.Int);
                sqlComm.Parameters.Add("@loctracking", SqlDbType.Int);
                sqlComm.Parameters.Add("@code", SqlDbType.VarChar, 25);
                sqlComm.Parameters.Add("@name", SqlDbType.VarChar, 51);
                sqlComm.Parameters.Add("@vref", SqlDbType.Int);
                sqlComm.Parameters.Add("@vcode", SqlDbType.VarChar, 25);
                sqlComm.Parameters.Add("@vname", SqlDbType.VarChar, 51);
                sqlComm.Parameters.Add("@slcode", SqlDbType.VarChar, 51);
                sqlComm.Parameters.Add("@loccode", SqlDbType.VarChar, 51);
                sqlComm.Parameters.Add("@fiyat", SqlDbType.Float);
                sqlComm.Parameters.Add("@onhand", SqlDbType.Float);
                sqlComm.Parameters.Add("@sayim", SqlDbType.Float);
                sqlComm.Parameters.Add("@fazla", SqlDbType.Float);
                sqlComm.Parameters.Add("@eksik", SqlDbType.Float);
                sqlComm.Parameters.Add("@birim", SqlDbType.VarChar, 11);
                sqlComm.Parameters.Add("@expDate", SqlDbType.DateTime);
                sqlComm.Parameters.Add("@stlineref", SqlDbType.Int);
                sqlComm.Parameters.Add("@sltransref", SqlDbType.Int);
                sqlComm.Parameters.Add("@slcardcode", SqlDbType.VarChar, 101);
                sqlComm.Parameters.Add("@loccardcode", SqlDbType.VarChar, 101);
                

                // Casts the grid's DataSource back to the table bound in sayimSonucuGetir; if the
                // load failed and nothing was bound, the cast target is null and the catch returns
                // null.
                int rowsCount = ((DataTable)gridSayimSonucu.DataSource).Rows.Count;
                for (int i = 0; i < rowsCount; i++)
                {
                    // dt, used above only for the table name, now holds each row's expiry from
                    // column 17, with today's date when the value cannot be converted.
                    try {dt = Convert.ToDateTime(gridSayimSonucu[i, 17]);}catch { dt = DateTime.Now.Date; }
                    // Grid columns 0 to 21 are read in dtResult order, so these indexes must
                    // follow any change to that table's columns.
                    sqlComm.Parameters["@ref"].Value = gridSayimSonucu[i, 0];
                    sqlComm.Parameters["@type"].Value = gridSayimSonucu[i, 1];
                    sqlComm.Parameters["@tracktype"].Value = gridSayimSonucu[i, 2];
                    sqlComm.Parameters["@loctracking"].Value = gridSayimSonucu[i, 3];
                    sqlComm.Parameters["@code"].Value = gridSayimSonucu[i, 4];
                    sqlComm.Parameters["@name"].Value = gridSayimSonucu[i, 5];
                    sqlComm.Parameters["@vref"].Value = gridSayimSonucu[i, 6];
                    sqlComm.Parameters["@vcode"].Value = gridSayimSonucu[i, 7];
                    sqlComm.Parameters["@vname"].Value = gridSayimSonucu[i, 8];
                    sqlComm.Parameters["@slcode"].Value = gridSayimSonucu[i, 9];
                    sqlComm.Parameters["@loccode"].Value = gridSayimSonucu[i, 10];
                    sqlComm.Parameters["@fiyat"].Value = gridSayimSonucu[i, 11];
                    sqlComm.Parameters["@onhand"].Value = gridSayimSonucu[i, 12];
                    sqlComm.Parameters["@sayim"].Value = gridSayimSonucu[i, 13];
                    sqlComm.Parameters["@fazla"].Value = gridSayimSonucu[i, 14];
                    sqlComm.Parameters["@eksik"].Value = gridSayimSonucu[i, 15];
                    sqlComm.Parameters["@birim"].Value = gridSayimSonucu[i, 16];
                    sqlComm.Parameters["@expDate"].Value = dt;
                    sqlComm.Parameters["@stlineref"].Value = gridSayimSonucu[i, 18] ;
                    sqlComm.Parameters["@sltransref"].Value = gridSayimSonucu[i, 19] ;
                    sqlComm.Parameters["@slcardcode"].Value = gridSayimSonucu[i, 20];
                    sqlComm.Parameters["@loccardcode"].Value = gridSayimSonucu[i, 21];

                    
                    sqlComm.ExecuteNonQuery();
                }

                // The object is created again here, so a partly filled one is never returned.
                sayimEmail = new clsSayimEmail();
                sayimEmail.Email = clsGeneral.aktifKullanici.email;
                sayimEmail.password = clsGeneral.Ayarlar.GetPassword(clsGeneral.Ayarlar.password);
                sayimEmail.server = clsGeneral.Ayarlar.serverIn;
                sayimEmail.port = clsGeneral.Ayarlar.serverPortIn;
                sayimEmail.database = clsGeneral.Ayarlar.database;
                sayimEmail.LogoTamFirma = clsGeneral.Ayarlar.LogoTamFirma;
                sayimEmail.LogoTamDonem = clsGeneral.Ayarlar.LogoTamDonem;
                sayimEmail.tablo = tempTable;
                sayimEmail.tarih = belge.tarih;
                sayimEmail.user = clsGeneral.Ayarlar.user;


                // The SQL connection is stopped only after all rows are inserted; the tempdb table
                // remains for the server to read.
                clsDatabase.StopSqlConnect();
                Cursor.Current = Cursors.Default;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Hata:" + ex.Message, "Dikkat");
                return null;
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
            return sayimEmail;
        }

        /// <summary>
        /// Escapes a value for a DataTable.Select string literal by doubling each single quote,
        /// e.g. A'B becomes A''B.
        /// </summary>
        private static string filtreDegeri(string deger)
        {
            return deger.Replace("'", "''");
        }

        /// <summary>
        /// Both slip buttons need the active user's sayimBelgeAktar right; without it a message is
        /// shown and the action stops.
        /// </summary>
        private bool sayimBelgeAktarYetki()
        {
            if (!clsGeneral.aktifKullanici.sayimBelgeAktar)
            {
                MessageBox.Show("Yetki yok!", "Dikkat");
                return false;
            }
            return true;
        }
        /// <summary>
        /// Sends an excess slip: permission check, then a Yes/No prompt defaulting to No, then the
        /// table copy and send with depoID set from the document.
        /// </summary>
        private void cmdSayimFazlaGonder_Click(object sender, EventArgs e)
        {
            if (!sayimBelgeAktarYetki())
                return;

            if (MessageBox.Show("Sayım Fazlası fişi göndermek istiyor musunuz?", "Onay", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
                return;            
            clsSayimEmail sayimEmail = SayimTabloGonder();
            if (sayimEmail != null)
            {
                sayimEmail.depoID = belge.depoID;
                // Success message appears only when BilgiGonder returns true; failures there show
                // nothing more.
                if (BilgiGonder(sayimEmail, clsIletisim.enumType.sayimFazlaFisi))
                    MessageBox.Show("Sayım Fazlası Gönderildi", "Bilgi");
            }
        }

        /// <summary>
        /// Same flow as the excess button, sent with the sayimEksikFisi type so the server builds a
        /// shortage slip.
        /// </summary>
        private void cmdSayimEksikGonder_Click(object sender, EventArgs e)
        {
            if (!sayimBelgeAktarYetki())
                return;

            if (MessageBox.Show("Sayım Eksiği fişi göndermek istiyor musunuz?", "Onay", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
                return;
            clsSayimEmail sayimEmail = SayimTabloGonder();
            if (sayimEmail != null)
            {
                sayimEmail.depoID = belge.depoID;
                // Shows the confirmation only when the send reports success.
                if (BilgiGonder(sayimEmail, clsIletisim.enumType.sayimEksikFisi))
                    MessageBox.Show("Sayım Eksiği Gönderildi", "Bilgi");
            }
        }
    }
}
