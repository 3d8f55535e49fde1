/*
 * Copies item, variant, price-list and account records from SQL Server tables (named by the
 * clsGeneral.Ayarlar.LogoTamFirma prefix) into the local SQL CE tables stok, varyant, fiyat and
 * cari, returning true on success and false after reporting an error. Each method reads the newest
 * LDate already stored locally; if the table is empty or clsGeneral.GuncelFull is set, it clears
 * the local table and reloads it, otherwise it fetches only rows whose computed change time is
 * later and replaces each one by id. Progress goes to mesaj.ProcGoster as steps 0 to 3, then 3
 * plus a 97-point share per copied row. Only Update_Stok assigns clsGeneral.ceConn; the other
 * three use whatever connection that field already holds. Update_Fiyat also writes the current
 * general price into existing stok rows, so it only takes effect there for items already loaded by
 * Update_Stok.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlServerCe;
using GalneNor.Sistem;
using System.Windows.Forms;

namespace GalneNor.General
{
    partial class clsDatabase
    {
        /// <summary>
        /// Syncs active ITEMS rows with CARDTYPE 1, 10, 11, 12 or 13 into the local stok table,
        /// opening the shared SQL CE connection first.
        /// </summary>
        public static bool Update_Stok(GalneNor.Forms.fResultMessage mesaj)
        {
            string dateParam = "";
            int prosesSayisi = 0;
            int sayac = 0;
            double proses = 1;
            DateTime lastTime = new DateTime(1900, 1, 1);
            // sid, k, a, v, t, u, d and kontrolDate hold string copies of the current row's
            // fields; they exist only so the error messages can show which row was being written.
            string sid = "";
            string hataDetay = "";
            string k = "";
            string a = "";
            string v = "";
            string t = "";
            string u = "";
            string d = "";
            string kontrolDate = "";
            try
            {
                // SQL expression for a row's change time. If the modified date is null, it uses
                // the creation date plus its hour, minute and second columns, otherwise the
                // modified date plus its own parts. DATEDIFF(dd, 0, date) counts days from SQL
                // Server's base date, and the nested DATEADD calls rebuild midnight of that day
                // and then add the time. For example, hour 14, minute 5 and second 30 give
                // 14:05:30 on that day. A null creation date becomes day 0 through isnull.
                string tarih = " (CASE WHEN I.CAPIBLOCK_MODIFIEDDATE IS NULL THEN DATEADD(second,I.CAPIBLOCK_CREATEDSEC,DATEADD(minute,I.CAPIBLOCK_CREATEDMIN,DATEADD(Hour,I.CAPIBLOCK_CREATEDHOUR, DATEDIFF(dd, 0, isnull(I.CAPIBLOCK_CREADEDDATE,0))))) ELSE DATEADD(second,I.CAPIBLOCK_MODIFIEDSEC,DATEADD(minute,I.CAPIBLOCK_MODIFIEDMIN,DATEADD(Hour,I.CAPIBLOCK_MODIFIEDHOUR,DATEDIFF(dd, 0, isnull(I.CAPIBLOCK_MODIFIEDDATE,0))))) END) ";
                mesaj.ProcGoster(true, 0);
                // Assigns the shared clsGeneral.ceConn that the later sync methods also use for
                // their local commands.
                clsGeneral.ceConn = CEConnect(clsGeneral.LocalDB);

                // The highest LDate already stored locally is the cut-off for an incremental sync.
                // An empty table returns DBNull, which forces a full reload.
                SqlCeCommand sqlceCmd = new SqlCeCommand("select max(LDate) from stok", clsGeneral.ceConn);
                object maxDate = sqlceCmd.ExecuteScalar();
                if (maxDate != DBNull.Value && !clsGeneral.GuncelFull)
                {
                    lastTime = (DateTime)maxDate;
                    // The filter uses a strict greater-than, so rows whose change time equals the
                    // stored maximum are not fetched again.
                    dateParam = " and " + tarih + " > @lastDate ";
                }

                mesaj.ProcGoster(true, 1);
                SqlCommand sqlCmd = new SqlCommand();
                sqlCmd.Connection = clsGeneral.sqlConn;
                sqlCmd.CommandText = "SELECT COUNT(*) FROM " + clsGeneral.Ayarlar.LogoTamFirma + "ITEMS I WHERE ((I.CARDTYPE IN (1,10,11,12,13)) AND (I.ACTIVE=0))  " + dateParam;
                // The parameter is added even in full mode. In that case the query text has no
                // @lastDate, and the default lastTime goes unused.
                sqlCmd.Parameters.AddWithValue("@lastDate", lastTime);
                prosesSayisi = (int)sqlCmd.ExecuteScalar();
                // The share of the progress bar for each row: with 194 rows, proses is 0.5, so
                // after 100 rows the bar is at 3 + 50 = 53 and reaches 100 on the last row. A
                // count of 0 makes this double division give infinity rather than throw, and the
                // loop then never runs.
                proses = 97.0d / (double)prosesSayisi;

                mesaj.ProcGoster(true, 2);
                // Rows come back in ascending change time, so the LDate values written locally
                // rise row by row and the next run's max(LDate) matches the last row copied.
                sqlCmd.CommandText = "SELECT I.LOGICALREF, I.CODE, I.NAME,  I.CANCONFIGURE, I.TRACKTYPE, I.LOCTRACKING, I.VAT, " + tarih + " AS Tarih  FROM " + clsGeneral.Ayarlar.LogoTamFirma + "ITEMS I WHERE (I.CARDTYPE IN (1,10,11,12,13) And I.ACTIVE = 0)  " + dateParam + " ORDER BY " + tarih;
                SqlDataReader stokRecord = sqlCmd.ExecuteReader();

                mesaj.ProcGoster(true, 3);
                // Empty dateParam means full mode, so the whole local table is cleared once here
                // instead of deleting row by row in the loop.
                if (dateParam == "")
                {
                    sqlceCmd.CommandText = "delete from stok";
                    sqlceCmd.ExecuteNonQuery();
                }

                // The eight parameters are declared once and reused for every row. The loop
                // switches CommandText between the delete and the insert on this same command
                // object.
                sqlceCmd.Parameters.Add("@stokiD", SqlDbType.Int);
                sqlceCmd.Parameters.Add("@LDate", SqlDbType.DateTime);
                sqlceCmd.Parameters.Add("@stokKod", SqlDbType.NVarChar);
                sqlceCmd.Parameters.Add("@stokAdi", SqlDbType.NVarChar);
                sqlceCmd.Parameters.Add("@varyantli", SqlDbType.SmallInt);
                sqlceCmd.Parameters.Add("@TrackType", SqlDbType.SmallInt);
                sqlceCmd.Parameters.Add("@LocTracking", SqlDbType.SmallInt);
                sqlceCmd.Parameters.Add("@kdv", SqlDbType.Float);
                while (stokRecord.Read())
                {
                    // In incremental mode, deleting the existing row by id before inserting makes
                    // the insert act as an update for changed items and a plain insert for new
                    // ones.
                    if (dateParam != "")
                    {
                        sqlceCmd.CommandText = "delete from stok where stokID=@stokiD";
                        sqlceCmd.Parameters["@stokiD"].Value = stokRecord["LOGICALREF"];
                        sqlceCmd.ExecuteNonQuery();
                    }

                    sid = stokRecord["LOGICALREF"].ToString();
                    kontrolDate = stokRecord["Tarih"].ToString();
                    k = stokRecord["CODE"].ToString();
                    a = stokRecord["NAME"].ToString();
                    v = stokRecord["CANCONFIGURE"].ToString();
                    t = stokRecord["TRACKTYPE"].ToString();
                    u = stokRecord["LOCTRACKING"].ToString();
                    d = stokRecord["VAT"].ToString();

                    sqlceCmd.CommandText = "insert into stok (stokID, LDate, stokKod, stokAdi, varyantli, TrackType, LocTracking, kdv ) values (@stokiD, @LDate, @stokKod, @stokAdi, @varyantli, @TrackType, @LocTracking, @kdv)";
                    sqlceCmd.Parameters["@stokiD"].Value = stokRecord["LOGICALREF"];
                    sqlceCmd.Parameters["@LDate"].Value = stokRecord["Tarih"];
                    sqlceCmd.Parameters["@stokKod"].Value = stokRecord["CODE"];
                    sqlceCmd.Parameters["@stokAdi"].Value = stokRecord["NAME"];
                    sqlceCmd.Parameters["@varyantli"].Value = stokRecord["CANCONFIGURE"];
                    sqlceCmd.Parameters["@TrackType"].Value = stokRecord["TRACKTYPE"];
                    sqlceCmd.Parameters["@LocTracking"].Value = stokRecord["LOCTRACKING"];
                    sqlceCmd.Parameters["@kdv"].Value = stokRecord["VAT"];
                    // A failed insert for one row is shown to the user and the loop moves on, so
                    // one bad row does not stop the sync and the counter still advances.
                    try
                    {
                        sqlceCmd.ExecuteNonQuery();
                    }
                    catch (Exception ee)
                    {
                        // The message lists the row's id, code, name, configure flag, track type,
                        // location tracking, VAT and change time.
                        hataDetay = "sid:" + sid + "/k:" + k + "/a:" + a + "/v:" + v + "/t:" + t + "/l:" + u + "/t:" + d + "/d:" + kontrolDate;
                        MessageBox.Show(ee.Message.ToString() + " - " + hataDetay);
                    }
                    sayac++;
                    // The cast truncates, so the bar advances in whole steps only.
                    mesaj.ProcGoster(true, (int)(3 + (proses * sayac)));
                }
                // Closing the reader frees clsGeneral.sqlConn for the reader that the next sync
                // method opens on the same connection.
                stokRecord.Close();
                sqlCmd.Dispose();
                sqlceCmd.Dispose();
                return true;
            }
            catch (SqlException sqlEx)
            {
                // SQL Server errors from the count or select go to clsError.Error; the method then
                // falls through and returns false.
                clsError.Error(sqlEx);
            }
            catch (Exception ex)
            {
                // First shows how many rows were processed before the failure, then the exception
                // with the last row's fields as read at 79–86.
                MessageBox.Show(sayac.ToString(), "Hata");
                hataDetay = "sid:" + sid + "/k:" + k + "/a:" + a + "/v:" + v + "/t:" + t + "/l:" + u + "/t:" + d + "/d:" + kontrolDate;
                MessageBox.Show(ex.Message + " - " + hataDetay, "Hata");
            }
            return false;
        }

        /// <summary>
        /// Syncs active VARIANT rows into the local varyant table with the same full-or-incremental
        /// pattern. It uses clsGeneral.ceConn as already assigned and stores each variant's ITEMREF
        /// in the stokID column.
        /// </summary>
        public static bool Update_Varyant(GalneNor.Forms.fResultMessage mesaj)
        {
            try
            {
                string tarih = " (CASE WHEN I.CAPIBLOCK_MODIFIEDDATE IS NULL THEN DATEADD(second,I.CAPIBLOCK_CREATEDSEC,DATEADD(minute,I.CAPIBLOCK_CREATEDMIN,DATEADD(Hour,I.CAPIBLOCK_CREATEDHOUR, DATEDIFF(dd, 0, isnull(I.CAPIBLOCK_CREADEDDATE,0))))) ELSE DATEADD(second,I.CAPIBLOCK_MODIFIEDSEC,DATEADD(minute,I.CAPIBLOCK_MODIFIEDMIN,DATEADD(Hour,I.CAPIBLOCK_MODIFIEDHOUR,DATEDIFF(dd, 0, isnull(I.CAPIBLOCK_MODIFIEDDATE,0))))) END) ";

                mesaj.ProcGoster(true, 0);
                string dateParam = "";
                int prosesSayisi = 0;
                int sayac = 0;
                double proses = 1;
                DateTime lastTime = new DateTime(1900, 1, 1);
                // The cut-off comes from varyant's own LDate, so each table tracks its sync point
                // independently of the others.
                SqlCeCommand sqlceCmd = new SqlCeCommand("select max(LDate) from varyant", clsGeneral.ceConn);
                object maxDate = sqlceCmd.ExecuteScalar();
                if (maxDate != DBNull.Value && !clsGeneral.GuncelFull)
                {
                    lastTime = (DateTime)maxDate;
                    dateParam = " and " + tarih + " > @lastDate ";
                }

                mesaj.ProcGoster(true, 1);
                SqlCommand sqlCmd = new SqlCommand();
                sqlCmd.Connection = clsGeneral.sqlConn;
                sqlCmd.CommandText = "select count(*) from " + clsGeneral.Ayarlar.LogoTamFirma + "VARIANT I where(I.CARDTYPE in (1,10,11,12,13) And I.ACTIVE = 0)  " + dateParam;
                sqlCmd.Parameters.AddWithValue("@lastDate", lastTime);
                prosesSayisi = (int)sqlCmd.ExecuteScalar();
                // Same scaling as in Update_Stok: 97 points spread over the counted rows after
                // steps 0–3.
                proses = 97.0d / (double)prosesSayisi;
                mesaj.ProcGoster(true, 2);
                sqlCmd.CommandText = "select I.LOGICALREF,I.ITEMREF, I.code,I.name, " + tarih + " AS Tarih  from " + clsGeneral.Ayarlar.LogoTamFirma + "VARIANT I where(I.CARDTYPE in (1,10,11,12,13) And I.ACTIVE = 0)  " + dateParam + " ORDER BY " + tarih;
                SqlDataReader varyantRecord = sqlCmd.ExecuteReader();
                mesaj.ProcGoster(true, 3);
                // Full mode clears varyant once; incremental mode replaces rows individually at
                // 171.
                if (dateParam == "")
                {
                    sqlceCmd.CommandText = "delete from varyant";
                    sqlceCmd.ExecuteNonQuery();
                }

                // Five parameters are shared by the per-row delete and insert.
                sqlceCmd.Parameters.Add("@varyantiD", SqlDbType.Int);
                sqlceCmd.Parameters.Add("@LDate", SqlDbType.DateTime);
                sqlceCmd.Parameters.Add("@varyantKod", SqlDbType.NVarChar);
                sqlceCmd.Parameters.Add("@varyantAdi", SqlDbType.NVarChar);
                sqlceCmd.Parameters.Add("@stokiD", SqlDbType.NVarChar);
                while (varyantRecord.Read())
                {
                    // Replaces an already stored variant whose change time moved past the cut-off.
                    if (dateParam != "")
                    {
                        sqlceCmd.CommandText = "delete from varyant where varyantID=@varyantiD";
                        sqlceCmd.Parameters["@varyantiD"].Value = varyantRecord["LOGICALREF"];
                        sqlceCmd.ExecuteNonQuery();
                    }

                    sqlceCmd.CommandText = "insert into varyant (varyantID, LDate, varyantKod, varyantAdi, stokID ) values (@varyantiD, @LDate, @varyantKod, @varyantAdi, @stokiD)";
                    sqlceCmd.Parameters["@varyantiD"].Value = varyantRecord["LOGICALREF"];
                    sqlceCmd.Parameters["@LDate"].Value = varyantRecord["Tarih"];
                    sqlceCmd.Parameters["@varyantKod"].Value = varyantRecord["code"];
                    sqlceCmd.Parameters["@varyantAdi"].Value = varyantRecord["name"];
                    // ITEMREF links the variant to its item; it is written to stokID through the
                    // @stokiD parameter declared as NVarChar above.
                    sqlceCmd.Parameters["@stokiD"].Value = varyantRecord["ITEMREF"];

                    // Insert failures are shown per row without details of the row, and the loop
                    // continues with the next variant.
                    try
                    {
                        sqlceCmd.ExecuteNonQuery();
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message);
                    }
                    sayac++;
                    mesaj.ProcGoster(true, (int)(3 + (proses * sayac)));
                }
                // Releases the SQL Server connection's reader before the next method runs its own
                // query.
                varyantRecord.Close();
                sqlCmd.Dispose();
                sqlceCmd.Dispose();
                return true;
            }
            catch (SqlException sqlEx)
            {
                clsError.Error(sqlEx);
            }
            catch (Exception ex)
            {
                // Any non-SQL failure, including a failed cast of maxDate, ends here and the
                // method returns false.
                MessageBox.Show(ex.Message, "Hata");
            }
            return false;
        }

        /// <summary>
        /// Syncs active price-list rows for active items into the local fiyat table. It also sets
        /// the current general price on the matching stok rows.
        /// </summary>
        public static bool Update_Fiyat(GalneNor.Forms.fResultMessage mesaj)
        {
            string dateParam = "";
            int prosesSayisi = 0;
            int sayac = 0;
            double proses = 1;
            DateTime lastTime = new DateTime(1900, 1, 1);

            try
            {
                // Same change-time expression as above, but built from the PRCLIST columns (alias
                // C). Filtering and ordering therefore follow price changes, not item changes.
                string tarih = " (CASE WHEN C.CAPIBLOCK_MODIFIEDDATE IS NULL THEN DATEADD(second,C.CAPIBLOCK_CREATEDSEC,DATEADD(minute,C.CAPIBLOCK_CREATEDMIN,DATEADD(Hour,C.CAPIBLOCK_CREATEDHOUR, DATEDIFF(dd, 0, isnull(C.CAPIBLOCK_CREADEDDATE,0))))) ELSE DATEADD(second,C.CAPIBLOCK_MODIFIEDSEC,DATEADD(minute,C.CAPIBLOCK_MODIFIEDMIN,DATEADD(Hour,C.CAPIBLOCK_MODIFIEDHOUR,DATEDIFF(dd, 0, isnull(C.CAPIBLOCK_MODIFIEDDATE,0))))) END) ";
                mesaj.ProcGoster(true, 0);

                SqlCeCommand sqlceCmd = new SqlCeCommand("select max(LDate) from fiyat", clsGeneral.ceConn);
                object maxDate = sqlceCmd.ExecuteScalar();
                if (maxDate != DBNull.Value && !clsGeneral.GuncelFull)
                {
                    lastTime = (DateTime)maxDate;
                    dateParam = " and " + tarih + " > @lastDate ";
                }

                mesaj.ProcGoster(true, 1);
                SqlCommand sqlCmd = new SqlCommand();
                sqlCmd.Connection = clsGeneral.sqlConn;
                // The inner join counts only price rows whose item exists and is active with an
                // allowed CARDTYPE, so the count matches the rows the select below returns.
                sqlCmd.CommandText = "SELECT COUNT(*) from " + clsGeneral.Ayarlar.LogoTamFirma + "ITEMS I INNER join " + clsGeneral.Ayarlar.LogoTamFirma + "PRCLIST C on I.LOGICALREF=C.CARDREF where(I.CARDTYPE in (1,10,11,12,13) And I.ACTIVE = 0 AND C.ACTIVE = 0)  " + dateParam;
                sqlCmd.Parameters.AddWithValue("@lastDate", lastTime);
                prosesSayisi = (int)sqlCmd.ExecuteScalar();
                proses = 97.0d / (double)prosesSayisi;
                mesaj.ProcGoster(true, 2);
                // fiyat is the price without VAT: when INCVAT is 1 the price is divided by 1 +
                // VAT/100, so a PRICE of 118 with VAT 18 gives 118 / 1.18 = 100. Otherwise PRICE
                // is used as is, and a null result becomes 0.
                sqlCmd.CommandText = "select C.LOGICALREF, C.CARDREF, C.CODE, C.BEGDATE, C.ENDDATE, C.CLIENTCODE ,C.INCVAT, C.PRICE, fiyat=(case C.INCVAT when 1 then isnull((C.PRICE/(1+I.VAT/100)),0) else isnull(C.PRICE,0) end), " + tarih + " AS Tarih  from " + clsGeneral.Ayarlar.LogoTamFirma + "ITEMS I INNER join " + clsGeneral.Ayarlar.LogoTamFirma + "PRCLIST C on I.LOGICALREF=C.CARDREF where(I.CARDTYPE in (1,10,11,12,13) And I.ACTIVE = 0 AND C.ACTIVE = 0)  " + dateParam + " ORDER BY " + tarih;
                SqlDataReader stokRecord = sqlCmd.ExecuteReader();

                mesaj.ProcGoster(true, 3);
                // Full mode empties fiyat only; stok rows keep their previous fiyat and incvat
                // until this loop overwrites them.
                if (dateParam == "")
                {
                    sqlceCmd.CommandText = "delete from fiyat";
                    sqlceCmd.ExecuteNonQuery();
                }

                // Ten parameters serve both the per-row delete and the insert on this command.
                sqlceCmd.Parameters.Add("@fiyatiD", SqlDbType.Int);
                sqlceCmd.Parameters.Add("@stokiD", SqlDbType.Int);
                sqlceCmd.Parameters.Add("@LDate", SqlDbType.DateTime);
                sqlceCmd.Parameters.Add("@begDate", SqlDbType.DateTime);
                sqlceCmd.Parameters.Add("@endDate", SqlDbType.DateTime);
                sqlceCmd.Parameters.Add("@incvat", SqlDbType.SmallInt);
                sqlceCmd.Parameters.Add("@price", SqlDbType.Float);
                sqlceCmd.Parameters.Add("@cariKod", SqlDbType.NVarChar);
                sqlceCmd.Parameters.Add("@fiyat", SqlDbType.Float);
                sqlceCmd.Parameters.Add("@fiyatKod", SqlDbType.NVarChar);


                // A second command on the same connection updates the item's price fields without
                // disturbing the CommandText switching on sqlceCmd.
                SqlCeCommand sqlceCmd2 = new SqlCeCommand("update stok set fiyat=@fiyat, incvat=@incvat where stokID=@stokiD", clsGeneral.ceConn);
                sqlceCmd2.Parameters.Add("@stokiD", SqlDbType.Int);
                sqlceCmd2.Parameters.Add("@fiyat", SqlDbType.Float);
                sqlceCmd2.Parameters.Add("@incvat", SqlDbType.SmallInt);

                while (stokRecord.Read())
                {
                    // Incremental mode replaces an existing price row by its PRCLIST id.
                    if (dateParam != "")
                    {
                        sqlceCmd.CommandText = "delete from fiyat where fiyatID=@fiyatiD";
                        sqlceCmd.Parameters["@fiyatiD"].Value = stokRecord["LOGICALREF"];
                        sqlceCmd.ExecuteNonQuery();
                    }

                    sqlceCmd.CommandText = "insert into fiyat (fiyatID, stokID, LDate, begDate, endDate, cariKod, fiyat, incvat, price, fiyatKod ) values (@fiyatiD, @stokiD, @LDate, @begDate, @endDate, @cariKod, @fiyat, @incvat, @price, @fiyatKod)";
                    sqlceCmd.Parameters["@fiyatiD"].Value = stokRecord["LOGICALREF"];
                    sqlceCmd.Parameters["@stokiD"].Value = stokRecord["CARDREF"];
                    sqlceCmd.Parameters["@LDate"].Value = stokRecord["Tarih"];
                    sqlceCmd.Parameters["@begDate"].Value = stokRecord["BEGDATE"];
                    sqlceCmd.Parameters["@endDate"].Value = stokRecord["ENDDATE"];
                    sqlceCmd.Parameters["@cariKod"].Value = stokRecord["CLIENTCODE"];
                    sqlceCmd.Parameters["@fiyatKod"].Value = stokRecord["CODE"];
                    sqlceCmd.Parameters["@fiyat"].Value = stokRecord["fiyat"];
                    sqlceCmd.Parameters["@incvat"].Value = stokRecord["INCVAT"];
                    sqlceCmd.Parameters["@price"].Value = stokRecord["PRICE"];
                    // Unlike Update_Stok and Update_Varyant, this insert has no per-row catch, so
                    // a failure stops the loop at the general catch. Rows written before it stay.
                    sqlceCmd.ExecuteNonQuery();

                    // Only prices with an empty client code count as general prices for the item;
                    // client-specific prices are stored in fiyat but never copied to stok.
                    if (stokRecord["CLIENTCODE"].ToString().Trim() == "")
                    {
                        DateTime now = DateTime.Now;
                        // The price applies when the current time falls between BEGDATE and
                        // ENDDATE, both ends included. A null date makes the cast throw, which
                        // ends the method through the general catch.
                        if ((DateTime)stokRecord["BEGDATE"] <= now && (DateTime)stokRecord["ENDDATE"] >= now)
                        {
                            sqlceCmd2.Parameters["@stokiD"].Value = stokRecord["CARDREF"];
                            // stok receives the raw PRICE and its INCVAT flag, not the VAT-free
                            // fiyat value. If several general prices are valid at once, the last
                            // one in change-time order wins.
                            sqlceCmd2.Parameters["@fiyat"].Value = stokRecord["PRICE"];
                            sqlceCmd2.Parameters["@incvat"].Value = stokRecord["INCVAT"];
                            sqlceCmd2.ExecuteNonQuery();
                        }
                    }

                    // Progress counts every price row read, whether or not it updated stok.
                    sayac++;
                    mesaj.ProcGoster(true, (int)(3 + (proses * sayac)));
                }
                // Closing the reader frees the SQL Server connection for the next sync.
                stokRecord.Close();
                sqlCmd.Dispose();
                sqlceCmd.Dispose();
                return true;
            }
            catch (SqlException sqlEx)
            {
                clsError.Error(sqlEx);
            }
            catch (Exception ex)
            {
                // Reports how many rows were processed before the failure, then the exception
                // message.
                MessageBox.Show(" point :  " + sayac.ToString(), "Hata");
                MessageBox.Show(ex.Message, "Hata");
            }
            return false;
        }

        /// <summary>
        /// Syncs active CLCARD accounts with CARDTYPE 1 or 3 into the local cari table, using the
        /// same full-or-incremental pattern and the existing clsGeneral.ceConn.
        /// </summary>
        public static bool Update_Cari(GalneNor.Forms.fResultMessage mesaj)
        {
            try
            {
               // Change-time expression over the CLCARD columns (alias C), used for the cut-off
               // filter, the ordering and the stored LDate.
               string tarih = " (CASE WHEN C.CAPIBLOCK_MODIFIEDDATE IS NULL THEN DATEADD(second,C.CAPIBLOCK_CREATEDSEC,DATEADD(minute,C.CAPIBLOCK_CREATEDMIN,DATEADD(Hour,C.CAPIBLOCK_CREATEDHOUR, DATEDIFF(dd, 0, isnull(C.CAPIBLOCK_CREADEDDATE,0))))) ELSE DATEADD(second,C.CAPIBLOCK_MODIFIEDSEC,DATEADD(minute,C.CAPIBLOCK_MODIFIEDMIN,DATEADD(Hour,C.CAPIBLOCK_MODIFIEDHOUR,DATEDIFF(dd, 0, isnull(C.CAPIBLOCK_MODIFIEDDATE,0))))) END) ";
               mesaj.ProcGoster(true, 0);
                string dateParam = "";
                int prosesSayisi = 0;
                int sayac = 0;
                double proses = 1;
                DateTime lastTime = new DateTime(1900, 1, 1);
                // cari's own newest LDate decides between a full reload and an incremental sync.
                SqlCeCommand sqlceCmd = new SqlCeCommand("select max(LDate) from cari", clsGeneral.ceConn);
                object maxDate = sqlceCmd.ExecuteScalar();

                if (maxDate != DBNull.Value && !clsGeneral.GuncelFull)
                {
                    lastTime = (DateTime)maxDate;
                    // This filter clause works like the others: only accounts changed after the
                    // stored maximum are fetched.
                    dateParam = " and " + tarih + "> @lastDate ";
                }

                mesaj.ProcGoster(true, 1);
                SqlCommand sqlCmd = new SqlCommand();
                sqlCmd.Connection = clsGeneral.sqlConn;
                // The count uses the same WHERE clause as the select at 350, so the progress scale
                // matches the rows read.
                sqlCmd.CommandText = "select count(*) from " + clsGeneral.Ayarlar.LogoTamFirma + "CLCARD C where(C.CARDTYPE IN (1,3) And C.ACTIVE = 0)  " + dateParam;
                sqlCmd.Parameters.AddWithValue("@lastDate", lastTime);
                prosesSayisi = (int)sqlCmd.ExecuteScalar();
                proses = 97.0d / (double)prosesSayisi;
                mesaj.ProcGoster(true, 2);
                // Reads code, name, two address lines, two phone numbers, fax, district, town,
                // city, country, postcode and two special codes for each account.
                sqlCmd.CommandText = "select LOGICALREF,CODE,DEFINITION_,ADDR1,ADDR2,TELNRS1,TELNRS2,FAXNR,DISTRICT,TOWN,CITY,COUNTRY,POSTCODE,SPECODE,SPECODE2," + tarih + " AS Tarih  from " + clsGeneral.Ayarlar.LogoTamFirma + "CLCARD C where(C.CARDTYPE IN (1,3) And C.ACTIVE = 0)  " + dateParam + " ORDER BY " + tarih;
                SqlDataReader ustRecord = sqlCmd.ExecuteReader();
                
                mesaj.ProcGoster(true, 3);
                // Full mode clears cari once before the loop.
                if (dateParam == "")
                {
                    sqlceCmd.CommandText = "delete from cari";
                    sqlceCmd.ExecuteNonQuery();
                }

                // Sixteen parameters are declared once and shared by the delete and insert.
                sqlceCmd.Parameters.Add("@cariiD", SqlDbType.Int);
                sqlceCmd.Parameters.Add("@LDate", SqlDbType.DateTime);
                sqlceCmd.Parameters.Add("@cariKod", SqlDbType.NVarChar);
                sqlceCmd.Parameters.Add("@cariAdi", SqlDbType.NVarChar);
                sqlceCmd.Parameters.Add("@adres1", SqlDbType.NVarChar);
                sqlceCmd.Parameters.Add("@adres2", SqlDbType.NVarChar);
                sqlceCmd.Parameters.Add("@tel1", SqlDbType.NVarChar);
                sqlceCmd.Parameters.Add("@tel2", SqlDbType.NVarChar);
                sqlceCmd.Parameters.Add("@fax", SqlDbType.NVarChar);
                sqlceCmd.Parameters.Add("@semt", SqlDbType.NVarChar);
                sqlceCmd.Parameters.Add("@ilce", SqlDbType.NVarChar);
                sqlceCmd.Parameters.Add("@il", SqlDbType.NVarChar);
                sqlceCmd.Parameters.Add("@ulke", SqlDbType.NVarChar);
                sqlceCmd.Parameters.Add("@postaKodu", SqlDbType.NVarChar);
                sqlceCmd.Parameters.Add("@specode", SqlDbType.NVarChar);
                sqlceCmd.Parameters.Add("@specode2", SqlDbType.NVarChar);

                while (ustRecord.Read())
                {
                    // Incremental mode removes the account's old local row before inserting its
                    // new values.
                    if (dateParam != "")
                    {
                        sqlceCmd.CommandText = "delete from cari where cariID=@cariiD";
                        sqlceCmd.Parameters["@cariiD"].Value = ustRecord["LOGICALREF"];
                        sqlceCmd.ExecuteNonQuery();
                    }

                    // Each source column goes to a local column: DEFINITION_ to cariAdi, DISTRICT
                    // to semt, TOWN to ilce, CITY to il, COUNTRY to ulke and POSTCODE to
                    // postaKodu.
                    sqlceCmd.CommandText = "insert into cari (cariID, LDate, cariKod, cariAdi, adres1,adres2,tel1,tel2,fax,semt,ilce,il,ulke,postaKodu,specode,specode2 ) values (@cariiD, @LDate, @cariKod, @cariAdi, @adres1,@adres2,@tel1,@tel2,@fax,@semt,@ilce,@il,@ulke,@postaKodu,@specode,@specode2)";
                    sqlceCmd.Parameters["@cariiD"].Value = ustRecord["LOGICALREF"];
                    sqlceCmd.Parameters["@LDate"].Value = ustRecord["Tarih"];
                    sqlceCmd.Parameters["@cariKod"].Value = ustRecord["CODE"];
                    sqlceCmd.Parameters["@cariAdi"].Value = ustRecord["DEFINITION_"];
                    sqlceCmd.Parameters["@adres1"].Value = ustRecord["ADDR1"];
                    sqlceCmd.Parameters["@adres2"].Value = ustRecord["ADDR2"];
                    sqlceCmd.Parameters["@tel1"].Value = ustRecord["TELNRS1"];

                    sqlceCmd.Parameters["@tel2"].Value = ustRecord["TELNRS2"];
                    sqlceCmd.Parameters["@fax"].Value = ustRecord["FAXNR"];
                    sqlceCmd.Parameters["@semt"].Value = ustRecord["DISTRICT"];
                    sqlceCmd.Parameters["@ilce"].Value = ustRecord["TOWN"];
                    sqlceCmd.Parameters["@il"].Value = ustRecord["CITY"];
                    sqlceCmd.Parameters["@ulke"].Value = ustRecord["COUNTRY"];
                    sqlceCmd.Parameters["@postaKodu"].Value = ustRecord["POSTCODE"];
                    sqlceCmd.Parameters["@specode"].Value = ustRecord["SPECODE"];
                    sqlceCmd.Parameters["@specode2"].Value = ustRecord["SPECODE2"];

                    // There is no per-row catch here, so one failed insert ends the whole sync
                    // through the outer handlers and the method returns false.
                    sqlceCmd.ExecuteNonQuery();

                    sayac++;
                    mesaj.ProcGoster(true, (int)(3 + (proses * sayac)));
                }
                // Closes the reader so clsGeneral.sqlConn can run further commands.
                ustRecord.Close();
                sqlCmd.Dispose();
                sqlceCmd.Dispose();
                return true;
            }
            catch (SqlException sqlEx)
            {
                // SQL Server errors from the count or select are passed to clsError.Error, and the
                // method returns false.
                clsError.Error(sqlEx);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Hata");
            }
            return false;
        }
    }
}
