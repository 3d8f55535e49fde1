/*
 * Copies records still flagged transfer = 0 from the local SQL Server CE database
 * (clsGeneral.ceConn) to the server (clsGeneral.sqlConn), into tables whose names start with
 * clsGeneral.Ayarlar.LogoTamDonem. SendSiparisToServer turns each siparis row and its siparisSub
 * items into a header, item lines and deduction lines. It computes the order totals and kdv in
 * three passes over the items before writing. SendCekSenetToServer turns each cekSenet row into a
 * roll plus, for each cekSenetSub item, a card, a card transaction and a PAYTRANS row through
 * insertPAYTRANSFis, then one CLFLINE row through insertCLFLINEFis. Each record is written inside
 * its own server transaction, and transferIsle is called for the local row after the commit step.
 * Both methods need both connections to be open already.
 */
using System;
using System.Windows.Forms;
using System.Data.SqlServerCe;
using System.Data.SqlClient;
using Microsoft.WindowsCE.Forms;

namespace GalneNor.General
{
    partial class clsDatabase
    {

        /// <summary>
        /// Inserts one row into the CLFLINE table under the clsGeneral.Ayarlar.LogoTamDonem prefix
        /// and returns the new identity value. The five text columns travel as SQL parameters.
        /// Numbers are concatenated into the text, amounts go through CommaToPoint and dates
        /// through sStartDate. Every column not taken from an argument gets a fixed literal.
        /// SendCekSenetToServer calls it once per cekSenet record, after all of that record's cards
        /// are written.
        /// </summary>
        public static int insertCLFLINEFis(SqlConnection conn,
            int CLIENTREF,
            int SOURCEFREF,
            DateTime dtTarih,
            short MODULENR,
            short TRCODE,
            short LINENR,
            string SPECODE,
            string CYPHCODE,
            string TRANNO,
            string DOCODE,
            string LINEEXP,
            short SIGN,
            double AMOUNT,
            double TRNET,
            DateTime createDate,
            int BANKACCREF)
        {
            // The command runs on the caller's connection; the caller owns opening, closing and
            // any transaction handling around it.
            SqlCommand cmd = new SqlCommand();
            int mLastId = 0;
            cmd.Connection = conn;

            // The column list and the VALUES appended below must match one to one in order and
            // count. Each appended value carries a trailing comment naming its column, so adding
            // or removing a column means editing both places.
            string mSQLText = "INSERT INTO " + clsGeneral.Ayarlar.LogoTamDonem + "CLFLINE " +
                           "( CLIENTREF, CLACCREF, CLCENTERREF, CASHCENTERREF, CASHACCOUNTREF, VIRMANREF, SOURCEFREF, DATE_, DEPARTMENT, BRANCH, MODULENR, TRCODE, LINENR, SPECODE, CYPHCODE, TRANNO, DOCODE, LINEEXP, ACCOUNTED, SIGN, AMOUNT, TRCURR, TRRATE, TRNET, REPORTRATE, REPORTNET, EXTENREF, PAYDEFREF, ACCFICHEREF, PRINTCNT, CAPIBLOCK_CREATEDBY, CAPIBLOCK_CREADEDDATE, CAPIBLOCK_CREATEDHOUR, CAPIBLOCK_CREATEDMIN, CAPIBLOCK_CREATEDSEC, CAPIBLOCK_MODIFIEDBY, CAPIBLOCK_MODIFIEDDATE, CAPIBLOCK_MODIFIEDHOUR, CAPIBLOCK_MODIFIEDMIN, CAPIBLOCK_MODIFIEDSEC, CANCELLED, TRGFLAG, TRADINGGRP, LINEEXCTYP, ONLYONEPAYLINE, DISCFLAG, DISCRATE, VATRATE, CASHAMOUNT, DISCACCREF, DISCCENREF, VATRACCREF, VATRCENREF, PAYMENTREF, VATAMOUNT, SITEID, RECSTATUS, ORGLOGICREF, INFIDX, POSCOMMACCREF, POSCOMMCENREF, POINTCOMMACCREF, POINTCOMMCENREF, CHEQINFO, CREDITCNO, CLPRJREF, STATUS, EXIMFILEREF, EXIMPROCNR, MONTH_, YEAR_, FUNDSHARERAT, AFFECTCOLLATRL, GRPFIRMTRANS, REFLVATACCREF, REFLVATOTHACCREF, AFFECTRISK, BATCHNR, APPROVENR, BATCHNUM, APPROVENUM, EUVATSTATUS, ORGLOGOID, EXIMTYPE, EIDISTFLNNR, EISRVDSTTYP, EXIMDISTTYP, SALESMANREF, BANKACCREF, BNACCREF, BNCENTERREF, DEVIRPROCDATE, DOCDATE, INSTALREF, DEVIR, DEVIRMODULENR, FTIME) " +
                         " VALUES ( ";
            // Numeric arguments are concatenated straight into the SQL text through their default
            // string conversion, so only the five strings further down travel as parameters.
            mSQLText += CLIENTREF + ", ";      //CLIENTREF
            mSQLText += "0, ";                  //CLACCREF
            mSQLText += "0, ";                  //CLCENTERREF
            mSQLText += "0, ";                  //CASHCENTERREF
            mSQLText += "0, ";                  //CASHACCOUNTREF
            mSQLText += "0, ";                  //VIRMANREF
            mSQLText += SOURCEFREF + ", ";      //SOURCEFREF
            // DATE_ holds the literal sStartDate builds from dtTarih; the time of day of dtTarih
            // is also packed separately into FTIME at the end.
            mSQLText += sStartDate(dtTarih) + ", ";     //DATE_
            mSQLText += "0, ";                  //DEPARTMENT
            mSQLText += "0, ";                  //BRANCH
            mSQLText += MODULENR + ", ";     //MODULENR
            mSQLText += TRCODE + ", ";          //TRCODE
            mSQLText += LINENR + ", ";       //LINENR
            // Placeholders for the five text arguments; their values are added to cmd.Parameters
            // once the text is complete.
            mSQLText += "@SPECODE, ";    //SPECODE
            mSQLText += "@CYPHCODE, ";   //CYPHCODE
            mSQLText += "@TRANNO, ";        //TRANNO
            mSQLText += "@DOCODE, ";   //DOCODE
            mSQLText += "@LINEEXP, ";        //LINEEXP
            mSQLText += "0, ";                  //ACCOUNTED
            mSQLText += SIGN + ", ";            //SIGN
            // AMOUNT and TRNET are formatted through CommaToPoint, while TRCURR is fixed at 0 and
            // TRRATE at 1, so every line is written with rate 1.
            mSQLText += CommaToPoint(AMOUNT) + ", ";         //AMOUNT
            mSQLText += "0, ";                  //TRCURR
            mSQLText += "1, ";                  //TRRATE
            mSQLText += CommaToPoint(TRNET) + ", ";          //TRNET
            mSQLText += "0, ";                  //REPORTRATE
            mSQLText += "0, ";                  //REPORTNET
            mSQLText += "0, ";                  //EXTENREF
            mSQLText += "0, ";                  //PAYDEFREF
            mSQLText += "0, ";                  //ACCFICHEREF
            mSQLText += "0, ";                  //PRINTCNT
            // The creation block comes from createDate: its date through sStartDate and its hour,
            // minute and second as separate integers. The modification block is written as null or
            // zero.
            mSQLText += "1, ";                  //CAPIBLOCK_CREATEDBY
            mSQLText += sStartDate(createDate) + ", ";    //CAPIBLOCK_CREADEDDATE
            mSQLText += createDate.Hour.ToString() + ", ";        //CAPIBLOCK_CREATEDHOUR 
            mSQLText += createDate.Minute.ToString() + ", ";      //CAPIBLOCK_CREATEDMIN
            mSQLText += createDate.Second.ToString() + ", ";      //CAPIBLOCK_CREATEDSEC
            mSQLText += "0, ";                  //CAPIBLOCK_MODIFIEDBY
            mSQLText += "null, ";               //CAPIBLOCK_MODIFIEDDATE
            mSQLText += "0, ";                  //CAPIBLOCK_MODIFIEDHOUR
            mSQLText += "0, ";                  //CAPIBLOCK_MODIFIEDMIN
            mSQLText += "0, ";                  //CAPIBLOCK_MODIFIEDSEC
            mSQLText += "0, ";                  //CANCELLED
            mSQLText += "0, ";                  //TRGFLAG
            mSQLText += "'', ";                 //TRADINGGRP
            mSQLText += "0, ";                  //LINEEXCTYP
            mSQLText += "0, ";                  //ONLYONEPAYLINE
            mSQLText += "0, ";                  //DISCFLAG
            mSQLText += "0, ";                  //DISCRATE
            mSQLText += "0, ";                  //VATRATE
            mSQLText += "0, ";                  //CASHAMOUNT
            mSQLText += "0, ";                  //DISCACCREF
            mSQLText += "0, ";                  //DISCCENREF
            mSQLText += "0, ";                  //VATRACCREF
            mSQLText += "0, ";                  //VATRCENREF
            mSQLText += "0, ";                  //PAYMENTREF
            mSQLText += "0, ";                  //VATAMOUNT
            mSQLText += "0, ";                  //SITEID
            mSQLText += "0, ";                  //RECSTATUS
            mSQLText += "0, ";                  //ORGLOGICREF
            mSQLText += "0, ";                  //INFIDX
            mSQLText += "0, ";                  //POSCOMMACCREF
            mSQLText += "0, ";                  //POSCOMMCENREF
            mSQLText += "0, ";                  //POINTCOMMACCREF
            mSQLText += "0, ";                  //POINTCOMMCENREF
            mSQLText += "'', ";                 //CHEQINFO
            mSQLText += "'', ";                 //CREDITCNO
            mSQLText += "0, ";                  //CLPRJREF
            mSQLText += "0, ";                  //STATUS
            mSQLText += "0, ";                  //EXIMFILEREF
            mSQLText += "0, ";                  //EXIMPROCNR
            // MONTH_ and YEAR_ come from dtTarih, the same date as DATE_, not from createDate.
            mSQLText += dtTarih.Month.ToString() + ", ";     //MONTH_
            mSQLText += dtTarih.Year.ToString() + ", ";       //YEAR_
            mSQLText += "0, ";                  //FUNDSHARERAT
            mSQLText += "0, ";                  //AFFECTCOLLATRL
            mSQLText += "0, ";                  //GRPFIRMTRANS
            mSQLText += "0, ";                  //REFLVATACCREF
            mSQLText += "0, ";                  //REFLVATOTHACCREF
            // Besides TRRATE and CAPIBLOCK_CREATEDBY, AFFECTRISK is the only fixed literal in this
            // list set to 1.
            mSQLText += "1, ";                  //AFFECTRISK
            mSQLText += "0, ";                  //BATCHNR
            mSQLText += "0, ";                  //APPROVENR
            mSQLText += "'', ";                 //BATCHNUM
            mSQLText += "'', ";                 //APPROVENUM
            mSQLText += "0, ";                  //EUVATSTATUS
            mSQLText += "'', ";                 //ORGLOGOID
            mSQLText += "0, ";                  //EXIMTYPE
            mSQLText += "0, ";                  //EIDISTFLNNR
            mSQLText += "0, ";                  //EISRVDSTTYP
            mSQLText += "0, ";                  //EXIMDISTTYP
            mSQLText += "0, ";                  //SALESMANREF
            // CLIENTREF, SOURCEFREF and BANKACCREF are the reference columns filled from
            // arguments; SendCekSenetToServer passes 0 for the last two.
            mSQLText += BANKACCREF + ", ";                  //BANKACCREF
            mSQLText += "0, ";                  //BNACCREF
            mSQLText += "0, ";                  //BNCENTERREF
            mSQLText += "null, ";               //DEVIRPROCDATE
            mSQLText += "null, ";               //DOCDATE
            mSQLText += "0, ";                  //INSTALREF
            mSQLText += "0, ";                  //DEVIR
            mSQLText += "0, ";                  //DEVIRMODULENR
            // FTIME packs the time of dtTarih into one integer: hour times 0x1000000, minute times
            // 0x10000, second times 0x100, with the lowest byte left zero. For 14:30:15 that is
            // 234881024 + 1966080 + 3840 = 236850944. This value also closes the VALUES list.
            mSQLText += (dtTarih.Hour * 0x1000000 + dtTarih.Minute * 0x10000 + dtTarih.Second * 0x100).ToString() + ")"; //FTIME
            // The second statement in the batch returns the identity created by this INSERT;
            // SCOPE_IDENTITY does not see identities created in other scopes such as triggers.
            mSQLText += "; SELECT cast(SCOPE_IDENTITY() as int);";
            cmd.CommandText = mSQLText;
            // Null strings are sent as empty strings, so these five columns never receive NULL
            // from this method.
            cmd.Parameters.Add(new SqlParameter("@SPECODE", SPECODE ?? ""));
            cmd.Parameters.Add(new SqlParameter("@CYPHCODE", CYPHCODE ?? ""));
            cmd.Parameters.Add(new SqlParameter("@TRANNO", TRANNO ?? ""));
            cmd.Parameters.Add(new SqlParameter("@DOCODE", DOCODE ?? ""));
            cmd.Parameters.Add(new SqlParameter("@LINEEXP", LINEEXP ?? ""));
            // ExecuteScalar yields the first column of the first row, the SELECT's value; the
            // unboxing cast needs it to be a non-null int.
            mLastId = (int)cmd.ExecuteScalar();
            return mLastId;
        }

        /// <summary>
        /// Inserts one PAYTRANS row under the same table prefix and returns its identity. Unlike
        /// insertCLFLINEFis it adds no parameters: every text column is a literal empty string, and
        /// numbers and dates are concatenated. FICHEREF and FICHELINEREF tie the row to a parent
        /// record. SendCekSenetToServer passes the roll's rollRef and 0 for these.
        /// </summary>
        public static int insertPAYTRANSFis(SqlConnection conn,
            int CARDREF,
            DateTime dtTarih,
            short MODULENR,
            short SIGN,
            int FICHEREF,
            short TRCODE,
            double TOTAL,
            int BANKACCREF,
            short PAYMENTTYPE,
            DateTime islemTarihi,
            int payNo,
            double TRNET,
            int FICHELINEREF,
            DateTime dtTahsilTarihi)
        {

            // As in insertCLFLINEFis, the command only borrows the caller's connection.
            SqlCommand cmd = new SqlCommand();
            int mLastId = 0;
            cmd.Connection = conn;

            // Column list and value list must stay aligned one to one, as in insertCLFLINEFis.
            string mSQLText = "INSERT INTO " + clsGeneral.Ayarlar.LogoTamDonem + "PAYTRANS " +
                          "( CARDREF, DATE_, MODULENR, SIGN, FICHEREF, FICHELINEREF, TRCODE, TOTAL, PAID, EARLYINTRATE, LATELYINTRATE, CROSSREF, PAIDINCASH, CANCELLED, PROCDATE, TRCURR, TRRATE, REPORTRATE, MODIFIED, REMINDLEV, REMINDSENT, CROSSCURR, CROSSTOTAL, DISCFLAG, SITEID, ORGLOGICREF, WFSTATUS, CLOSINGRATE, DISCDUEDATE, OPSTAT, RECSTATUS, INFIDX, PAYNO, DELAYTOTAL, LASTSENDREMLEV, POINTTRANS, BANKPAYDATE, POSCOMSN, POINTCOMSN, BANKACCREF, PAYMENTTYPE, CASHACCREF, TRNET, REPAYPLANREF, DUEDIFFCOMSN, CALCTYPE, NETTOTAL, REPYPLNAPPLIED, PAYTRCURR, PAYTRRATE, PAYTRNET, BNTRCREATED, BNFCHREF, BNFLNREF, INSTALTYPE, INSTALREF, MAININSTALREF, ORGLOGOID, STLINEREF, SPECODE, CREDITCARDNUM, VALBEGDATE, RETREFNO, DOCODE, BATCHNUM, APPROVENUM, POSTERMINALNUM, CLDIFFINV, LINEEXP, DEVIRPROCDATE, DEVIR, DEVIRCARDREF, GLOBALCODE, CLBNACCOUNTNO ) VALUES ( ";
            mSQLText += CARDREF + ", ";       //CARDREF
            // Two dates are used: DATE_ from dtTarih and PROCDATE from islemTarihi.
            // SendCekSenetToServer passes the record's tarih and the item's tanzim for them.
            mSQLText += sStartDate(dtTarih) + ", ";  //DATE_
            mSQLText += MODULENR + ", ";   //MODULENR
            mSQLText += SIGN + ", ";           //SIGN
            mSQLText += FICHEREF + ", ";       //FICHEREF
            mSQLText += FICHELINEREF + ", ";   //FICHELINEREF
            mSQLText += TRCODE + ", ";         //TRCODE
            // TOTAL and TRNET come from separate arguments, while PAID starts at 0 and TRRATE is
            // fixed at 1.
            mSQLText += CommaToPoint(TOTAL) + ", ";          //TOTAL
            mSQLText += "0, ";                  //PAID
            mSQLText += "0, ";                  //EARLYINTRATE
            mSQLText += "0, ";                  //LATELYINTRATE
            mSQLText += "0, ";                  //CROSSREF
            mSQLText += "0, ";                  //PAIDINCASH
            mSQLText += "0, ";                  //CANCELLED
            mSQLText += sStartDate(islemTarihi) + ", ";  //PROCDATE
            mSQLText += "0, ";                  //TRCURR
            mSQLText += "1, ";                  //TRRATE
            mSQLText += "0, ";                  //REPORTRATE
            mSQLText += "0, ";                  //MODIFIED
            mSQLText += "0, ";                  //REMINDLEV
            mSQLText += "0, ";                  //REMINDSENT
            mSQLText += "0, ";                  //CROSSCURR
            mSQLText += "0, ";                  //CROSSTOTAL
            mSQLText += "0, ";                  //DISCFLAG
            mSQLText += "0, ";                  //SITEID
            mSQLText += "0, ";                  //ORGLOGICREF
            mSQLText += "0, ";                  //WFSTATUS
            mSQLText += "0, ";                  //CLOSINGRATE
            // The DISCDUEDATE value depends on the module: 6 writes NULL and leaves dtTahsilTarihi
            // unused, while any other module writes that date through sStartDate.
            if (MODULENR == 6)
            {
                mSQLText += "null,";                //DISCDUEDATE
            }
            else
            {
                mSQLText += sStartDate(dtTahsilTarihi) + ", ";    //DISCDUEDATE
            }
            
            mSQLText += "0, ";                  //OPSTAT
            mSQLText += "0, ";                  //RECSTATUS
            mSQLText += "0, ";                  //INFIDX
            // PAYNO takes payNo as decimal text; SendCekSenetToServer passes 0.
            mSQLText += payNo.ToString() + ", ";    //PAYNO
            mSQLText += "0, ";                  //DELAYTOTAL
            mSQLText += "0, ";                  //LASTSENDREMLEV
            mSQLText += "0, ";                  //POINTTRANS
            mSQLText += "null, ";               //BANKPAYDATE
            mSQLText += "0, ";                  //POSCOMSN
            mSQLText += "0, ";                  //POINTCOMSN
            // BANKACCREF and PAYMENTTYPE come from arguments; SendCekSenetToServer passes 0 for
            // both.
            mSQLText += BANKACCREF + ", ";               //BANKACCREF
            mSQLText += PAYMENTTYPE + ", ";        //PAYMENTTYPE
            mSQLText += "0, ";                  //CASHACCREF
            mSQLText += CommaToPoint(TRNET) + ", ";          //TRNET
            mSQLText += "0, ";                  //REPAYPLANREF
            mSQLText += "0, ";                  //DUEDIFFCOMSN
            mSQLText += "0, ";                  //CALCTYPE
            mSQLText += "0, ";                  //NETTOTAL
            mSQLText += "0, ";                  //REPYPLNAPPLIED
            mSQLText += "0, ";                  //PAYTRCURR
            mSQLText += "0, ";                  //PAYTRRATE
            mSQLText += "0, ";                  //PAYTRNET
            mSQLText += "0, ";                  //BNTRCREATED
            mSQLText += "0, ";                  //BNFCHREF
            mSQLText += "0, ";                  //BNFLNREF
            mSQLText += "0, ";                  //INSTALTYPE
            mSQLText += "0, ";                  //INSTALREF
            mSQLText += "0, ";                  //MAININSTALREF
            mSQLText += "'', ";                 //ORGLOGOID
            mSQLText += "0, ";                  //STLINEREF
            mSQLText += "'', ";                 //SPECODE
            mSQLText += "'', ";                 //CREDITCARDNUM
            mSQLText += "null, ";                 //VALBEGDATE
            mSQLText += "'', ";                 //RETREFNO
            mSQLText += "'', ";                 //DOCODE
            mSQLText += "'', ";                 //BATCHNUM
            mSQLText += "'', ";                 //APPROVENUM
            mSQLText += "'', ";                 //POSTERMINALNUM
            mSQLText += "0, ";                  //CLDIFFINV
            mSQLText += "'', ";                 //LINEEXP
            mSQLText += "null, ";               //DEVIRPROCDATE
            mSQLText += "0, ";                  //DEVIR
            mSQLText += "0, ";                  //DEVIRCARDREF
            mSQLText += "'', ";                 //GLOBALCODE
            // The closing parenthesis ends the VALUES list, so the appended SELECT runs as a
            // second statement in the same batch.
            mSQLText += "'') ";                 //CLBNACCOUNTNO
            mSQLText += "; SELECT cast(SCOPE_IDENTITY() as int);";
            cmd.CommandText = mSQLText;
            // The identity is returned to the caller; SendCekSenetToServer does not use it.
            mLastId = (int)cmd.ExecuteScalar();
            return mLastId;

           
        }
        
         /// <summary>
         /// Sends every siparis row with transfer = 0, with its siparisSub items, to the server.
         /// Returns true when the loop finishes and false after a message if a connection is closed
         /// or any exception occurs. Each order has its own server transaction. An exception inside
         /// one order rolls it back and is rethrown to the outer catch, so earlier orders stay
         /// committed and later ones are not attempted. The items are read three times because
         /// order-level totals must be known before any line can be computed.
         /// </summary>
         public static bool SendSiparisToServer()
         {

             try
             {

                 SqlCeCommand cmdSiparis = new SqlCeCommand();
                 SqlCeCommand cmdSiparisSub = new SqlCeCommand();
                 SqlCeCommand cmdCmd = new SqlCeCommand();
                 SqlCeDataReader ceReaderSiparis,ceReaderSiparisSub;
                 // cmd serves only to carry the server connection into beginTran, commitTran and
                 // roolbackTran; the insert methods receive clsGeneral.sqlConn directly.
                 SqlCommand cmd = new SqlCommand();

                 int LastID = 0;
                 string mFicheNo = null;
                 int lineNo = 0;
                 DateTime createDate;
                 // Per-order totals: mMalToplam sums item amounts, mMalSoygun sums both item
                 // deductions and mGenelKdv sums item kdv. The loop resets all three at the start
                 // of each order.
                 double mGenelKdv = 0;
                 double mIndirim = 0;
                 double mIndirim1 = 0;
                 double mIndirim2 = 0;
                 double mAraToplam = 0;
                 double mLineNet = 0;
                 double mLineKdv = 0;
                 double mAmount1 = 0;
                 double mAmount2 = 0;
                 double mIndirimAlt = 0;
                 double mIndirimAltToplam = 0;
                 double mMalToplam = 0;
                 double mMalSoygun = 0;

                 // Neither connection is opened here; if either is not already open, the method
                 // shows a message and returns false before touching any data.
                 if (clsGeneral.ceConn.State != System.Data.ConnectionState.Open)
                 {
                     MessageBox.Show("Yerel veritabanı bağlantısı yok!");
                     return false;
                 }

                 if (clsGeneral.sqlConn.State != System.Data.ConnectionState.Open)
                 {
                     MessageBox.Show("Uzak sunucu bağlantısı kurulamadı!");
                     return false;
                 }


                 // The server command and the three local commands share the connections held in
                 // clsGeneral.
                 cmd.Connection = clsGeneral.sqlConn;
                 cmdSiparis.Connection = clsGeneral.ceConn;
                 cmdSiparisSub.Connection = clsGeneral.ceConn;
                 cmdCmd.Connection = clsGeneral.ceConn;

                 // Only rows with transfer = 0 are selected; after each order's commit step its id
                 // is passed to transferIsle.
                 cmdSiparis.CommandText = "SELECT * FROM siparis WHERE transfer = 0";
                 ceReaderSiparis = cmdSiparis.ExecuteReader();

                 // The siparis reader stays open while the siparisSub reader is opened and closed
                 // repeatedly on the same local connection.
                 while (ceReaderSiparis.Read())
                 {
                     mGenelKdv = 0;
                     mMalSoygun = 0;
                     mMalToplam = 0;


                     // The item query text is set once per order, and the same command is then
                     // executed for all three passes.
                     cmdSiparisSub.CommandText = "SELECT * FROM siparisSub WHERE siparisID=" + ((int)ceReaderSiparis["iD"]).ToString();
                     ceReaderSiparisSub = cmdSiparisSub.ExecuteReader();

                     // First pass builds order-level totals only. Example: miktar 3 and birimFiyat
                     // 10 give 30. A 10 percent first deduction gives 3, and a 5 percent second
                     // deduction on 30 − 3 = 27 gives 1.35. So 30 is added to mMalToplam and 4.35
                     // to mMalSoygun.
                     while (ceReaderSiparisSub.Read())
                     {
                         mAraToplam = Math.Round(((double)ceReaderSiparisSub["miktar"] * (double)ceReaderSiparisSub["birimFiyat"]), 2);
                         mMalToplam = mMalToplam + mAraToplam;

                         //1. satır iskontosu
                         switch ((int)ceReaderSiparisSub["indType1"])
                         {
                             case clsGeneral.INDIRIM_YOK:
                                 mIndirim1 = 0;
                                 break;
                             // A percentage deduction is taken from the item amount and rounded to
                             // 2 places; an INDIRIM_TUTAR deduction is used as stored.
                             case clsGeneral.INDIRIM_YUZDE:
                                 mIndirim1 = Math.Round((mAraToplam * (double)ceReaderSiparisSub["indYuzde1"]) / 100, 2);
                                 break;
                             case clsGeneral.INDIRIM_TUTAR:
                                 mIndirim1 = (double)ceReaderSiparisSub["indTutar1"];
                                 break;
                         }

                         //2. satır iskontosu
                         switch ((int)ceReaderSiparisSub["indType2"])
                         {
                             case clsGeneral.INDIRIM_YOK:
                                 mIndirim2 = 0;
                                 break;
                             // The second percentage applies to what remains after the first, so
                             // 10 then 5 percent removes 14.5 percent of the item amount, not 15.
                             case clsGeneral.INDIRIM_YUZDE:
                                 mIndirim2 = Math.Round(((mAraToplam - mIndirim1) * (double)ceReaderSiparisSub["indYuzde2"]) / 100, 2);
                                 break;
                             case clsGeneral.INDIRIM_TUTAR:
                                 mIndirim2 = (double)ceReaderSiparisSub["indTutar2"];
                                 break;
                         }

                         //genel iskontolar
                         mMalSoygun = mMalSoygun + mIndirim1 + mIndirim2;
                     }

                     //alt iskontolar
                     switch ((int)ceReaderSiparis["altIndType"])
                     {
                         case clsGeneral.INDIRIM_YOK:
                             mIndirimAlt = 0;
                             mIndirimAltToplam = 0;
                             break;
                         // For a percentage, mIndirimAlt keeps the percentage itself and the total
                         // comes from the amount left after item deductions. For example,
                         // mMalToplam 100, mMalSoygun 20 and 5 percent give 4.
                         case clsGeneral.INDIRIM_YUZDE:
                             mIndirimAlt = (double)ceReaderSiparis["altIndYuzde"];
                             mIndirimAltToplam = Math.Round(((mMalToplam - mMalSoygun) * (double)ceReaderSiparis["altIndYuzde"]) / 100, 2);
                             break;
                         // A fixed order-level amount is converted to the equivalent percentage of
                         // the remaining amount so later passes can spread it over the items; 8 on
                         // 80 gives 10. When mMalToplam equals mMalSoygun, the double division
                         // yields Infinity or NaN instead of throwing.
                         case clsGeneral.INDIRIM_TUTAR:
                             mIndirimAlt = ((double)ceReaderSiparis["altIndTutar"] * 100) / (mMalToplam - mMalSoygun);
                             mIndirimAltToplam = (double)ceReaderSiparis["altIndTutar"];
                             break;
                     }


                     // A data reader cannot be rewound, so the item query is executed again for
                     // the second pass.
                     ceReaderSiparisSub.Close();
                     ceReaderSiparisSub = cmdSiparisSub.ExecuteReader();

                     // Second pass computes each item's net after its own deductions and its
                     // rounded share of the order-level percentage, plus kdv on that net, summed
                     // into mGenelKdv for the header. Continuing the example with 2 percent: 25.65
                     // − round(0.513, 2) = 25.14, and kdv 18 gives round(4.5252, 2) = 4.53.
                     while (ceReaderSiparisSub.Read())
                     {

                         mAraToplam = Math.Round(((double)ceReaderSiparisSub["miktar"] * (double)ceReaderSiparisSub["birimFiyat"]), 2);

                         //1. satır iskontosu
                         switch ((int)ceReaderSiparisSub["indType1"])
                         {
                             case clsGeneral.INDIRIM_YOK:
                                 mIndirim1 = 0;
                                 break;
                             case clsGeneral.INDIRIM_YUZDE:
                                 mIndirim1 = Math.Round((mAraToplam * (double)ceReaderSiparisSub["indYuzde1"]) / 100, 2);
                                 break;
                             case clsGeneral.INDIRIM_TUTAR:
                                 mIndirim1 = (double)ceReaderSiparisSub["indTutar1"];
                                 break;
                         }

                         //2. satır iskontosu
                         switch ((int)ceReaderSiparisSub["indType2"])
                         {
                             case clsGeneral.INDIRIM_YOK:
                                 mIndirim2 = 0;
                                 break;
                             case clsGeneral.INDIRIM_YUZDE:
                                 mIndirim2 = Math.Round(((mAraToplam - mIndirim1) * (double)ceReaderSiparisSub["indYuzde2"]) / 100, 2);
                                 break;
                             case clsGeneral.INDIRIM_TUTAR:
                                 mIndirim2 = (double)ceReaderSiparisSub["indTutar2"];
                                 break;
                         }

                         //satır toplamları
                         mLineNet = (mAraToplam - mIndirim1 - mIndirim2) - Math.Round(((mAraToplam - mIndirim1 - mIndirim2) * mIndirimAlt) / 100, 2);
                         mLineKdv = Math.Round((mLineNet * (double)ceReaderSiparisSub["kdv"]) / 100, 2);
                         mGenelKdv = mGenelKdv + mLineKdv;
                     }

                     try
                     {
                         // Server writes for this order start here, once all totals are known;
                         // beginTran works through cmd, whose connection is clsGeneral.sqlConn.
                         beginTran(cmd);

                         // The header number comes from LogoFisNoKontrol for ORFICHE, FICHENO and
                         // TRCODE 1, fetched inside the transaction.
                         mFicheNo = LogoFisNoKontrol(clsGeneral.sqlConn, "ORFICHE", "FICHENO", "TRCODE", 1);
                         createDate = (DateTime)ceReaderSiparis["createTarih"];


                         // The header receives mMalToplam, mMalSoygun, mGenelKdv and
                         // mIndirimAltToplam from the first two passes. Its return value, LastID,
                         // is passed to every line insert below as the second argument.
                         LastID = insertLogoSiparisFis(clsGeneral.sqlConn,
                             mFicheNo,
                             (DateTime)ceReaderSiparis["tarih"],
                             createDate,
                             1,
                             ((Object)ceReaderSiparis["belgeNo"]).ToString(),
                             "",
                             "",
                             (int)ceReaderSiparis["cariID"],
                             (int)ceReaderSiparis["depoID"],
                             ((Object)ceReaderSiparis["aciklama1"]).ToString(),
                             ((Object)ceReaderSiparis["aciklama2"]).ToString(),
                             ((Object)ceReaderSiparis["aciklama3"]).ToString(),
                             ((Object)ceReaderSiparis["aciklama4"]).ToString(),
                             mMalToplam,
                             mMalSoygun,
                             mGenelKdv,
                             mIndirimAltToplam,
                             (int)ceReaderSiparis["plasiyerID"],
                             (int)ceReaderSiparis["projeID"]);

                         // Goods lines and deduction lines share one counter, so an item with two
                         // deductions takes three consecutive numbers and the next item continues
                         // after them.
                         lineNo = 0;



                         // Third pass re-reads the items to write them, recomputing the amounts of
                         // the second pass along with the percentages needed for deduction lines.
                         ceReaderSiparisSub.Close();
                         ceReaderSiparisSub = cmdSiparisSub.ExecuteReader();

                         while (ceReaderSiparisSub.Read())
                         {
                             lineNo = lineNo + 1;

                             mAraToplam = Math.Round(((double)ceReaderSiparisSub["miktar"] * (double)ceReaderSiparisSub["birimFiyat"]), 2);

                             //1. satır iskontosu
                             switch ((int)ceReaderSiparisSub["indType1"])
                             {
                                 case clsGeneral.INDIRIM_YOK:
                                     mIndirim1 = 0;
                                     break;
                                 case clsGeneral.INDIRIM_YUZDE:
                                     // mAmount1 is the first deduction as a percentage for its
                                     // deduction line. It is either the stored percentage, or a
                                     // fixed amount's share of the item amount: 3 on 30 gives 10.
                                     mAmount1 = (double)ceReaderSiparisSub["indYuzde1"];
                                     mIndirim1 = Math.Round((mAraToplam * (double)ceReaderSiparisSub["indYuzde1"]) / 100, 2);
                                     break;
                                 case clsGeneral.INDIRIM_TUTAR:
                                     mAmount1 = ((double)ceReaderSiparisSub["indTutar1"] * 100) / mAraToplam;
                                     mIndirim1 = (double)ceReaderSiparisSub["indTutar1"];
                                     break;
                             }

                             //2. satır iskontosu
                             switch ((int)ceReaderSiparisSub["indType2"])
                             {
                                 case clsGeneral.INDIRIM_YOK:
                                     mIndirim2 = 0;
                                     break;
                                 case clsGeneral.INDIRIM_YUZDE:
                                     mAmount2 = (double)ceReaderSiparisSub["indYuzde2"];
                                     mIndirim2 = Math.Round(((mAraToplam - mIndirim1) * (double)ceReaderSiparisSub["indYuzde2"]) / 100, 2);
                                     break;
                                 case clsGeneral.INDIRIM_TUTAR:
                                     // A fixed second deduction is expressed as a percentage of
                                     // what remains after the first: 1.35 on 27 gives 5.
                                     mAmount2 = ((double)ceReaderSiparisSub["indTutar2"] * 100) / (mAraToplam - mIndirim1);
                                     mIndirim2 = (double)ceReaderSiparisSub["indTutar2"];
                                     break;
                             }

                             //satır toplamları
                             mLineNet = (mAraToplam - mIndirim1 - mIndirim2) - Math.Round(((mAraToplam - mIndirim1 - mIndirim2) * mIndirimAlt) / 100, 2);
                             // mIndirim is the item's whole deduction, including its rounded share
                             // of the order-level one: 3 + 1.35 + 0.51 = 4.86 in the running
                             // example. Because each share is rounded on its own, the shares over
                             // all items can differ from mIndirimAltToplam by a few cents.
                             mIndirim = (mIndirim1 + mIndirim2) + Math.Round(((mAraToplam - mIndirim1 - mIndirim2) * mIndirimAlt) / 100, 2);
                             // The kdv here is recomputed the same way as in the second pass, so
                             // each line's kdv matches what went into mGenelKdv on the header.
                             mLineKdv = Math.Round((mLineNet * (double)ceReaderSiparisSub["kdv"]) / 100, 2);

                             //satır kaydetme

                             //esas satır
                             //logoya gönderi
                             insertLogoSiparisline(clsGeneral.sqlConn,
                                             lineNo,
                                             LastID,
                                             (int)ceReaderSiparisSub["stokID"],
                                             0,
                                             0,
                                             (int)ceReaderSiparisSub["USREF"],
                                             (int)ceReaderSiparisSub["UOMREF"],
                                             (double)ceReaderSiparisSub["CON1"],
                                             (double)ceReaderSiparisSub["CON2"],
                                             (DateTime)ceReaderSiparis["tarih"],
                                             1,
                                             (int)ceReaderSiparis["cariID"],
                                             (int)ceReaderSiparis["depoID"],
                                             "",
                                             (double)ceReaderSiparisSub["miktar"],
                                             (double)ceReaderSiparisSub["birimFiyat"],
                                             mLineNet,
                                             mAraToplam,
                                             (double)ceReaderSiparisSub["kdv"],
                                             mLineKdv,
                                             mIndirim,
                                             0,
                                             0,
                                             (int)ceReaderSiparis["plasiyerID"],
                                             (int)ceReaderSiparis["projeID"]);


                             //İSKONTO SATIRLARI

                             //1. satır iskontosu
                             if ((int)ceReaderSiparisSub["indType1"] > 0)
                             {
                                 // An item deduction becomes its own line right after the goods
                                 // line, with no stock id, 2 as the fourth argument instead of 0,
                                 // and the type code reduced by one. It also carries the deducted
                                 // amount and its percentage. Only codes above zero produce such a
                                 // line.
                                 lineNo = lineNo + 1;
                                 insertLogoSiparisline(clsGeneral.sqlConn,
                                                 lineNo,
                                                 LastID,
                                                 0,
                                                 2,
                                                 (int)ceReaderSiparisSub["indType1"] - 1,
                                                 0,
                                                 0,
                                                 0,
                                                 0,
                                                 (DateTime)ceReaderSiparis["tarih"],
                                                 1,
                                                 (int)ceReaderSiparis["cariID"],
                                                 (int)ceReaderSiparis["depoID"],
                                                 "",
                                                 0,
                                                 0,
                                                 0,
                                                 mIndirim1,
                                                 0,
                                                 0,
                                                 0,
                                                 0,
                                                 mAmount1,
                                                 (int)ceReaderSiparis["plasiyerID"],
                                                 0);
                             }

                             //2. satır iskontosu
                             if ((int)ceReaderSiparisSub["indType2"] > 0)
                             {
                                 // Same shape as the first deduction line, using the second
                                 // deduction's type, amount and percentage.
                                 lineNo = lineNo + 1;
                                 insertLogoSiparisline(clsGeneral.sqlConn,
                                                 lineNo,
                                                 LastID,
                                                 0,
                                                 2,
                                                 (int)ceReaderSiparisSub["indType2"] - 1,
                                                 0,
                                                 0,
                                                 0,
                                                 0,
                                                 (DateTime)ceReaderSiparis["tarih"],
                                                 1,
                                                 (int)ceReaderSiparis["cariID"],
                                                 (int)ceReaderSiparis["depoID"],
                                                 "",
                                                 0,
                                                 0,
                                                 0,
                                                 mIndirim2,
                                                 0,
                                                 0,
                                                 0,
                                                 0,
                                                 mAmount2,
                                                 (int)ceReaderSiparis["plasiyerID"],
                                                 0);
                             }
                         }

                         //genel indirim
                         if ((int)ceReaderSiparis["altIndType"] > 0)
                         {
                             // The order-level deduction is written once, after all items, with
                             // mIndirimAltToplam and the percentage mIndirimAlt. Unlike the item
                             // deduction lines, it passes 1 where they pass 0, and it carries
                             // projeID.
                             lineNo = lineNo + 1;
                             insertLogoSiparisline(clsGeneral.sqlConn,
                                            lineNo,
                                            LastID,
                                            0,
                                            2,
                                            (int)ceReaderSiparis["altIndType"] - 1,
                                            0,
                                            0,
                                            0,
                                            0,
                                            (DateTime)ceReaderSiparis["tarih"],
                                            1,
                                            (int)ceReaderSiparis["cariID"],
                                            (int)ceReaderSiparis["depoID"],
                                            "",
                                            0,
                                            0,
                                            0,
                                            mIndirimAltToplam,
                                            0,
                                            0,
                                            0,
                                            1,
                                            mIndirimAlt,
                                            (int)ceReaderSiparis["plasiyerID"],
                                            (int)ceReaderSiparis["projeID"]);
                         }

                         // The commit runs only while the server connection is still open.
                         if (cmd.Connection.State == System.Data.ConnectionState.Open)
                         {
                             commitTran(cmd);
                         }

                         // transferIsle is reached only after the commit step, so an exception
                         // anywhere earlier in this order skips the call.
                         transferIsle("siparis", (int)ceReaderSiparis["id"]);


                         // The item reader is closed before the next order executes cmdSiparisSub
                         // again.
                         ceReaderSiparisSub.Close();
                     }
                     catch (Exception e)
                     {
                         // On any error the server transaction is rolled back if the connection is
                         // still open, and the exception is rethrown so the outer catch ends the
                         // whole run.
                         if (cmd.Connection.State == System.Data.ConnectionState.Open)
                         {
                             roolbackTran(cmd);
                         }
                         throw e;
                     }



                 }

                 // Reached once every pending order has been sent.
                 ceReaderSiparis.Close();
                 ceReaderSiparis.Dispose();

                 if (cmdSiparis != null)
                     cmdSiparis.Dispose();

                 if (cmdSiparisSub != null)
                     cmdSiparisSub.Dispose();

                 if (cmdCmd != null)
                     cmdCmd.Dispose();

                 return true;

             }
             catch (Exception e)
             {
                 // Any exception, including one rethrown from an order, ends here with a message
                 // box and false; orders committed before it keep their server rows.
                 MessageBox.Show("SendSiparisToServer:Hata oluştu!\nHata:" + e.Message);
                 return false;
             }

         }

         /// <summary>
         /// Sends each cekSenet row with transfer = 0 to the server with the same connection
         /// checks, per-record transaction, rollback-and-rethrow and outer message as
         /// SendSiparisToServer. Per record it calls insert_CSROLL_Logo. Then for each cekSenetSub
         /// item it calls insert_CSCARD_Logo, insert_CSTRANS_Logo and insertPAYTRANSFis. Finally it
         /// writes one CLFLINE row for toplamTutar. After the commit step it calls transferIsle and
         /// two balance methods for the record's cariID.
         /// </summary>
         public static bool SendCekSenetToServer()
         {

             try
             {

                 SqlCeCommand cmdCekSenet = new SqlCeCommand();
                 SqlCeCommand cmdCekSenetSubSub = new SqlCeCommand();
                 SqlCeCommand cmdCmd = new SqlCeCommand();
                 SqlCeDataReader ceReaderCekSenet, ceReaderCekSenetSub;
                 // As in the order method, cmd carries the server connection for the transaction
                 // helpers.
                 SqlCommand cmd = new SqlCommand();

                 int rollRef = 0;
                 int cardRef = 0;
                 string mFicheNo = null;
                 string mPortfoyNo = null;
                 int lineNo = 0;
                 DateTime createdDate;



                 // Neither connection is opened here; a closed one produces a message and false
                 // before any data is read.
                 if (clsGeneral.ceConn.State != System.Data.ConnectionState.Open)
                 {
                     MessageBox.Show("Yerel veritabanı bağlantısı yok!");
                     return false;
                 }

                 if (clsGeneral.sqlConn.State != System.Data.ConnectionState.Open)
                 {
                     MessageBox.Show("Uzak sunucu bağlantısı kurulamadı!");
                     return false;
                 }

                 cmd.Connection = clsGeneral.sqlConn;
                 cmdCekSenet.Connection = clsGeneral.ceConn;
                 cmdCekSenetSubSub.Connection = clsGeneral.ceConn;
                 cmdCmd.Connection = clsGeneral.ceConn;

                 // Only rows with transfer = 0 are selected.
                 cmdCekSenet.CommandText = "SELECT * FROM cekSenet WHERE transfer = 0";
                 ceReaderCekSenet = cmdCekSenet.ExecuteReader();

                 while (ceReaderCekSenet.Read())
                 {

                     // Unlike the order method, the item reader is opened once per record, inside
                     // the transaction.
                     cmdCekSenetSubSub.CommandText = "SELECT * FROM cekSenetSub WHERE cekSenetID=" + ((int)ceReaderCekSenet["iD"]).ToString();

                     try
                     {
                         beginTran(cmd);

                         // The roll number is looked up in CSROLL/ROLLNO with the record's type as
                         // the last argument, where the order header passes 1.
                         mFicheNo = LogoFisNoKontrol(clsGeneral.sqlConn, "CSROLL", "ROLLNO", "TRCODE", Convert.ToInt32(ceReaderCekSenet["type"]));
                         createdDate = (DateTime)ceReaderCekSenet["createTarih"];

                         // Both amount arguments take toplamTutar.
                         rollRef = insert_CSROLL_Logo(clsGeneral.sqlConn,
                                            (int)ceReaderCekSenet["cariID"],
                                            mFicheNo,
                                            "",
                                            "",
                                            (DateTime)ceReaderCekSenet["tarih"],
                                            Convert.ToInt16(ceReaderCekSenet["type"]),
                                            (int)ceReaderCekSenet["ortalamaYas"],
                                            Convert.ToInt16(ceReaderCekSenet["belgeAdet"]),
                                            (double)ceReaderCekSenet["toplamTutar"],
                                            (double)ceReaderCekSenet["toplamTutar"],
                                            ((Object)ceReaderCekSenet["aciklama"]).ToString(),
                                            createdDate,
                                            (int)ceReaderCekSenet["projeID"],
                                            (int)ceReaderCekSenet["plasiyerID"]);

                         // lineNo numbers this record's items from 1 and is cast to short for
                         // insert_CSTRANS_Logo.
                         lineNo = 0;

                         ceReaderCekSenetSub = cmdCekSenetSubSub.ExecuteReader();

                         while (ceReaderCekSenetSub.Read())
                         {

                             // Each item gets its own PORTFOYNO from LogoFisNoKontrol, fetched
                             // before its card is inserted and within the same transaction.
                             mPortfoyNo = LogoFisNoKontrol(clsGeneral.sqlConn, "CSCARD", "PORTFOYNO", "DOC", Convert.ToInt32(ceReaderCekSenet["type"]));
                             lineNo = lineNo + 1;


                             // cardRef, returned here, is passed with rollRef to the
                             // insert_CSTRANS_Logo call that follows; seriNo is passed twice.
                             cardRef = insert_CSCARD_Logo(clsGeneral.sqlConn,
                                                Convert.ToInt16(ceReaderCekSenet["type"]),
                                                 mPortfoyNo,
                                                 ((Object)ceReaderCekSenetSub["seriNo"]).ToString(),
                                                 ((Object)ceReaderCekSenetSub["bankaAdi"]).ToString(),
                                                "",
                                                "",
                                                ((Object)ceReaderCekSenetSub["odemeYeri"]).ToString(),
                                                ((Object)ceReaderCekSenetSub["borclu"]).ToString(),
                                                ((Object)ceReaderCekSenetSub["kefil"]).ToString(),
                                                ((Object)ceReaderCekSenetSub["muhabirSube"]).ToString(),
                                                (DateTime)ceReaderCekSenetSub["vade"],
                                                (DateTime)ceReaderCekSenetSub["tanzim"],
                                                (double)ceReaderCekSenetSub["pul"],
                                                (double)ceReaderCekSenetSub["tutar"],
                                                createdDate,
                                                ((Object)ceReaderCekSenetSub["subeKodu"]).ToString(),
                                                ((Object)ceReaderCekSenetSub["hesapNo"]).ToString(),
                                                ((Object)ceReaderCekSenetSub["seriNo"]).ToString(),
                                                (int)ceReaderCekSenet["projeID"],
                                                (int)ceReaderCekSenet["plasiyerID"]);


                             // Links the card just written to the roll through rollRef and
                             // cardRef, with the item's line number.
                             insert_CSTRANS_Logo(clsGeneral.sqlConn,
                                                 (DateTime)ceReaderCekSenet["tarih"],
                                                 rollRef,
                                                 cardRef,
                                                 Convert.ToInt16(ceReaderCekSenet["type"]),
                                                 (int)ceReaderCekSenet["cariID"],
                                                 (short)lineNo);


                             // With module 6, insertPAYTRANSFis stores DISCDUEDATE as NULL, so the
                             // card's due date passed last is not written. The payment line refers to
                             // the roll through rollRef.
                             insertPAYTRANSFis(clsGeneral.sqlConn,
                                             (int)ceReaderCekSenet["cariID"],
                                             (DateTime)ceReaderCekSenet["tarih"],
                                             6,
                                             1,
                                             rollRef,
                                             Convert.ToInt16(ceReaderCekSenet["type"]),
                                             (double)ceReaderCekSenetSub["tutar"],
                                             0,
                                             0,
                                             (DateTime)ceReaderCekSenetSub["tanzim"],
                                             0,
                                             (double)ceReaderCekSenetSub["tutar"],
                                             0,
                                             (DateTime)ceReaderCekSenetSub["vade"]);
                         }

                         // After all items, one CLFLINE row carries toplamTutar as both AMOUNT and
                         // TRNET with SIGN 1. Its MODULENR is the type plus 60 (type 1 gives 61)
                         // and its TRCODE is 6. SOURCEFREF and BANKACCREF are 0. The item tutar
                         // values are not summed here; the roll and this line both use the stored
                         // toplamTutar.
                         insertCLFLINEFis(clsGeneral.sqlConn,
                                         (int)ceReaderCekSenet["cariID"],
                                         0,
                                         (DateTime)ceReaderCekSenet["tarih"],
                                         (short)(Convert.ToInt16(ceReaderCekSenet["type"]) + 60),
                                         6,
                                         0,
                                         "",
                                         "",
                                         "",
                                         "",
                                         "",
                                         1,
                                         (double)ceReaderCekSenet["toplamTutar"],
                                         (double)ceReaderCekSenet["toplamTutar"],
                                         createdDate,
                                         0);

                         // As in the order method, the commit runs only while the connection is
                         // open.
                         if (cmd.Connection.State == System.Data.ConnectionState.Open)
                         {
                             commitTran(cmd);
                         }

                         // These three calls come after commitTran. cariIslemBakiyeIsle gets the
                         // cariID and toplamTutar, and Update_Cari_Bakiye gets null and the
                         // cariID. An exception from any of them still goes through the catch
                         // below and ends the run.
                         transferIsle("ceksenet", (int)ceReaderCekSenet["id"]);

                         cariIslemBakiyeIsle((int)ceReaderCekSenet["cariID"], (double)ceReaderCekSenet["toplamTutar"]);
                         Update_Cari_Bakiye(null, (int)ceReaderCekSenet["cariID"]);


                         // Closing the item reader lets cmdCekSenetSubSub be executed again for
                         // the next record.
                         ceReaderCekSenetSub.Close();


                     }
                     catch (Exception e)
                     {

                         // Rolls back if the connection is still open, then rethrows so the outer
                         // catch stops processing further records.
                         if (cmd.Connection.State == System.Data.ConnectionState.Open)
                         {
                             roolbackTran(cmd);
                         }
                         throw e;
                     }



                 }

                 // Reached once every pending record has been processed.
                 ceReaderCekSenet.Close();
                 ceReaderCekSenet.Dispose();

                 if (cmdCekSenet != null)
                     cmdCekSenet.Dispose();

                 if (cmdCekSenetSubSub != null)
                     cmdCekSenetSubSub.Dispose();

                 if (cmdCmd != null)
                     cmdCmd.Dispose();

                 return true;

             }
             catch (Exception e)
             {
                 // Any exception ends the run here with a message and false; records committed
                 // before it keep their server rows.
                 MessageBox.Show("SendSiparisToServer:Hata oluştu!\nHata:" + e.Message);
                 return false;
             }

         }
    }
}
