/*
 * Writes Logo cheque/note records into the tables whose name prefix comes from
 * clsGeneral.Ayarlar.LogoTamDonem, over a connection that must already be open. The calls have to
 * come in order. insert_CSROLL_Logo writes the roll and insert_CSCARD_Logo writes each card, and
 * each returns the new row's LOGICALREF. insert_CSTRANS_Logo then links one card to its roll with
 * those two references and a line number. Each method builds its own command with typed
 * parameters; only the table prefix is joined into the SQL text.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace GalneNor.General
{
    partial class clsDatabase
    {
        /// <summary>
        /// Writes a cheque/note roll (CSROLL) and returns its LOGICALREF.
        /// </summary>
        public static int insert_CSROLL_Logo(SqlConnection conn, int cariID, string rollNo, string specode, string cyphcode,
            DateTime tarih, short trcode, int ortalamaGun, short belgeAdeti, double tutar, double trNet, string aciklama,
            DateTime createdDate, int projeID, int plasiyerID)
        {
            SqlCommand cmd = new SqlCommand();
            cmd.Connection = conn;
            // The prefix from the settings is joined into the text, so it decides which company or
            // period table receives the row. The batch's second statement reads back the identity
            // created by this insert, in this scope.
            cmd.CommandText = "INSERT INTO " + clsGeneral.Ayarlar.LogoTamDonem + "CSROLL " +
                "(TRCODE, ROLLNO, CARDREF, SPECODE, CYPHCODE, DATE_, AVERAGEAGE, DOCCOUNT, TOTAL, TRNET, GENEXP1, " +
                "CAPIBLOCK_CREADEDDATE, PROJECTREF, SALESMANREF) VALUES " +
                "(@trcode, @rollNo, @cariID, @specode, @cyphcode, @tarih, @ortalamaGun, @belgeAdeti, @tutar, @trNet, @aciklama, " +
                "@createdDate, @projeID, @plasiyerID); SELECT cast(SCOPE_IDENTITY() as int);";
            cmd.Parameters.Add("@trcode", SqlDbType.SmallInt).Value = trcode;
            // A text parameter whose Value is null is treated by SqlClient as not supplied, so the
            // command fails. String arguments therefore must not be null; empty text has to arrive
            // as "". No size is given, so SqlClient sizes it from the value.
            cmd.Parameters.Add("@rollNo", SqlDbType.NVarChar).Value = rollNo;
            cmd.Parameters.Add("@cariID", SqlDbType.Int).Value = cariID;
            cmd.Parameters.Add("@specode", SqlDbType.NVarChar).Value = specode;
            cmd.Parameters.Add("@cyphcode", SqlDbType.NVarChar).Value = cyphcode;
            // Only the day is stored; a tarih of 14:35 on a day is written as midnight of that
            // day. createdDate below keeps its time of day.
            cmd.Parameters.Add("@tarih", SqlDbType.DateTime).Value = tarih.Date;
            cmd.Parameters.Add("@ortalamaGun", SqlDbType.Int).Value = ortalamaGun;
            cmd.Parameters.Add("@belgeAdeti", SqlDbType.SmallInt).Value = belgeAdeti;
            cmd.Parameters.Add("@tutar", SqlDbType.Float).Value = tutar;
            cmd.Parameters.Add("@trNet", SqlDbType.Float).Value = trNet;
            cmd.Parameters.Add("@aciklama", SqlDbType.NVarChar).Value = aciklama;
            cmd.Parameters.Add("@createdDate", SqlDbType.DateTime).Value = createdDate;
            cmd.Parameters.Add("@projeID", SqlDbType.Int).Value = projeID;
            cmd.Parameters.Add("@plasiyerID", SqlDbType.Int).Value = plasiyerID;
            // SCOPE_IDENTITY returns a decimal, so the cast to int in the SQL is what lets this
            // unboxing cast succeed. A failed insert raises SqlException to the caller, since
            // nothing here catches it.
            return (int)cmd.ExecuteScalar();
        }

        /// <summary>
        /// Writes one cheque or note (CSCARD) of a roll and returns its LOGICALREF.
        /// </summary>
        public static int insert_CSCARD_Logo(SqlConnection conn, short doc, string portfoyNo, string seriNo, string bankaAdi,
            string specode, string cyphcode, string odemeYeri, string borclu, string kefil, string muhabirSube,
            DateTime vadeTarih, DateTime tanzimTarih, double pul, double tutar, DateTime createdDate, string subeKodu,
            string hesapNo, string yeniSeriNo, int projeID, int plasiyerID)
        {
            SqlCommand cmd = new SqlCommand();
            cmd.Connection = conn;
            // The column list and the VALUES list pair up by position, so both must change
            // together. For example, @muhabirSube lands in CITY and @borclu in OWING.
            cmd.CommandText = "INSERT INTO " + clsGeneral.Ayarlar.LogoTamDonem + "CSCARD " +
                "(DOC, PORTFOYNO, SERINO, BANKNAME, SPECODE, CYPHCODE, PAYMENTPLACE, OWING, KEFIL, CITY, DUEDATE, SETDATE, " +
                "STAMPTAX, AMOUNT, CAPIBLOCK_CREADEDDATE, BNBRANCHNO, BNACCOUNTNO, NEWSERINO, PROJECTREF, SALESMANREF) VALUES " +
                "(@doc, @portfoyNo, @seriNo, @bankaAdi, @specode, @cyphcode, @odemeYeri, @borclu, @kefil, @muhabirSube, @vadeTarih, @tanzimTarih, " +
                "@pul, @tutar, @createdDate, @subeKodu, @hesapNo, @yeniSeriNo, @projeID, @plasiyerID); SELECT cast(SCOPE_IDENTITY() as int);";
            cmd.Parameters.Add("@doc", SqlDbType.SmallInt).Value = doc;
            cmd.Parameters.Add("@portfoyNo", SqlDbType.NVarChar).Value = portfoyNo;
            cmd.Parameters.Add("@seriNo", SqlDbType.NVarChar).Value = seriNo;
            cmd.Parameters.Add("@bankaAdi", SqlDbType.NVarChar).Value = bankaAdi;
            cmd.Parameters.Add("@specode", SqlDbType.NVarChar).Value = specode;
            cmd.Parameters.Add("@cyphcode", SqlDbType.NVarChar).Value = cyphcode;
            cmd.Parameters.Add("@odemeYeri", SqlDbType.NVarChar).Value = odemeYeri;
            cmd.Parameters.Add("@borclu", SqlDbType.NVarChar).Value = borclu;
            cmd.Parameters.Add("@kefil", SqlDbType.NVarChar).Value = kefil;
            cmd.Parameters.Add("@muhabirSube", SqlDbType.NVarChar).Value = muhabirSube;
            // Both the due date and the issue date are cut to the day; createdDate is not.
            cmd.Parameters.Add("@vadeTarih", SqlDbType.DateTime).Value = vadeTarih.Date;
            cmd.Parameters.Add("@tanzimTarih", SqlDbType.DateTime).Value = tanzimTarih.Date;
            cmd.Parameters.Add("@pul", SqlDbType.Float).Value = pul;
            cmd.Parameters.Add("@tutar", SqlDbType.Float).Value = tutar;
            cmd.Parameters.Add("@createdDate", SqlDbType.DateTime).Value = createdDate;
            cmd.Parameters.Add("@subeKodu", SqlDbType.NVarChar).Value = subeKodu;
            cmd.Parameters.Add("@hesapNo", SqlDbType.NVarChar).Value = hesapNo;
            cmd.Parameters.Add("@yeniSeriNo", SqlDbType.NVarChar).Value = yeniSeriNo;
            cmd.Parameters.Add("@projeID", SqlDbType.Int).Value = projeID;
            cmd.Parameters.Add("@plasiyerID", SqlDbType.Int).Value = plasiyerID;
            // The returned reference is the cardRef that insert_CSTRANS_Logo needs for this card.
            return (int)cmd.ExecuteScalar();
        }

        /// <summary>
        /// Writes the transaction (CSTRANS) that puts a card into its roll for the customer.
        /// </summary>
        public static void insert_CSTRANS_Logo(SqlConnection conn, DateTime tarih, int rollRef, int cardRef, short trcode, int cariID, short lineNo)
        {
            SqlCommand cmd = new SqlCommand();
            cmd.Connection = conn;
            // CSREF gets the card's reference, ROLLREF the roll's and CARDREF the customer's. No
            // identity is read back because the caller needs nothing from this row.
            cmd.CommandText = "INSERT INTO " + clsGeneral.Ayarlar.LogoTamDonem + "CSTRANS " +
                "(ROLLREF, CSREF, DATE_, TRCODE, CARDREF, LINENO_) VALUES (@rollRef, @cardRef, @tarih, @trcode, @cariID, @lineNo)";
            cmd.Parameters.Add("@rollRef", SqlDbType.Int).Value = rollRef;
            cmd.Parameters.Add("@cardRef", SqlDbType.Int).Value = cardRef;
            cmd.Parameters.Add("@tarih", SqlDbType.DateTime).Value = tarih.Date;
            cmd.Parameters.Add("@trcode", SqlDbType.SmallInt).Value = trcode;
            cmd.Parameters.Add("@cariID", SqlDbType.Int).Value = cariID;
            // The line number is smallint, so the card's position in its roll must fit in a short.
            cmd.Parameters.Add("@lineNo", SqlDbType.SmallInt).Value = lineNo;
            cmd.ExecuteNonQuery();
        }
    }
}
