/*
 * Keeps two local SQL Server Compact tables, proje and kasa, in step with the server's PROJECT and
 * KSCARD rows whose ACTIVE is 0, and writes order headers, order lines and CLFICHE rows straight
 * into server tables with hand-built INSERT statements. The two update methods read the newest
 * LDate stored locally. They then fetch either every row or only rows whose created-or-modified
 * time is later, and replace local rows one by one while reporting progress through the
 * fResultMessage passed in. Each insert method returns the new row's identity, so a header's id
 * can be handed to its lines. Small helpers build CONVERT date literals, turn doubles into
 * point-decimal text and search for a document number not yet in use.
 */
using System;
using System.Data.SqlClient;
using System.Data.SqlServerCe;
using System.Xml.Serialization;
using System.Windows.Forms;
using GalneNor.Sistem;
using GalneNor.Forms;

namespace GalneNor.General
{
    internal partial class clsDatabase
    {

        /// <summary>
        /// Copies server project rows into the local proje table, returning true on success and
        /// false after an error has been reported. clsGeneral.ceConn and clsGeneral.sqlConn must
        /// already be open, because commands run on them without opening them. The server reader
        /// stays open on sqlConn while every write goes to ceConn. Since these are two separate
        /// connections, each row can be written locally while it is being read.
        /// </summary>
        public static bool Update_Proje(fResultMessage mesaj)
        {
            // Declared outside the try so that the finally block can close a reader that was
            // opened before an exception.
            SqlDataReader dr = null;
            try
            {
                // SQL expression for a row's last-change time, rebuilt from split date and time
                // columns. DATEDIFF(dd, 0, x) counts whole days from SQL Server's day zero, which
                // drops the time of day, and the nested DATEADD calls then add the stored hour,
                // minute and second back. For a row with a null MODIFIEDDATE and created hour 9,
                // minute 15, second 30, the result is the created day at 09:15:30. A null date
                // counts as day zero. The same text feeds the filter, the select list and the
                // ORDER BY, so all three agree.
                string modDate = " (CASE WHEN C.CAPIBLOCK_MODIFIEDDATE IS NULL THEN " +
                                    " DATEADD(second,C.CAPIBLOCK_CREATEDSEC, " +
                                    "        DATEADD(minute,C.CAPIBLOCK_CREATEDMIN, " +
                                    "               DATEADD(Hour,C.CAPIBLOCK_CREATEDHOUR, DATEDIFF(dd, 0, isnull(C.CAPIBLOCK_CREADEDDATE,0))))) " +
                                    " ELSE  " +
                                    " DATEADD(second,C.CAPIBLOCK_MODIFIEDSEC, " +
                                    "        DATEADD(minute,C.CAPIBLOCK_MODIFIEDMIN, " +
                                    "                DATEADD(Hour,C.CAPIBLOCK_MODIFIEDHOUR,DATEDIFF(dd, 0, isnull(C.CAPIBLOCK_MODIFIEDDATE,0))))) " +
                                    "END) ";

                // Progress values 0 to 3 mark the setup stages; values above 3 come from the row
                // loop.
                mesaj.ProcGoster(true, 0);
                // Empty means a full reload. When set, it holds the extra WHERE condition that
                // limits the server query to rows changed after the newest local row. Later steps
                // test it against the empty string to choose between full and incremental
                // handling.
                String lastDateFilter = "";
                int recordSize = 0;
                int sayac = 0;
                // Progress gained per copied row; replaced by 97 divided by the row count once the
                // count is known.
                double oran = 1;

                // Only a value for the @lastDate parameter. In a full reload the query text never
                // names @lastDate, so this 1900 value has no effect there.
                DateTime lastDate = new DateTime(1900, 1, 1);
                // max over an empty table yields NULL, which ExecuteScalar returns as
                // DBNull.Value, so an empty local table always leads to a full reload.
                SqlCeCommand cmd = new SqlCeCommand("select max(LDate) from proje", clsGeneral.ceConn);
                Object obj = cmd.ExecuteScalar();
                // Incremental mode needs both a stored date and clsGeneral.GuncelFull being false.
                // GuncelFull set to true takes the full path even when local rows exist. The
                // comparison is strict, so a server row whose timestamp equals the stored maximum
                // is not fetched again.
                if (obj != DBNull.Value && !clsGeneral.GuncelFull)
                {
                    // The stored maximum becomes the lower bound bound to @lastDate in both server
                    // queries.
                    lastDate = (DateTime)obj;
                    lastDateFilter = " and " + modDate + "  > @lastDate ";
                }
                mesaj.ProcGoster(true, 1);

                // One server command serves the count and then the row select, so the @lastDate
                // parameter added once applies to both texts.
                SqlCommand comm = new SqlCommand();
                comm.Connection = clsGeneral.sqlConn;
                // The table name is clsGeneral.Ayarlar.LogoTamFirma followed directly by PROJECT,
                // so that setting must carry any prefix and separator itself. The count uses the
                // same WHERE text as the select below, so the progress scale matches the rows
                // read.
                comm.CommandText = "select count(*) from "+clsGeneral.Ayarlar.LogoTamFirma+"PROJECT C where(C.ACTIVE = 0)  " + lastDateFilter;
                comm.Parameters.AddWithValue("@lastDate", lastDate);
                // count(*) comes back as an int, so the unboxing cast matches. If rows change
                // between the count and the select, only the progress scale is affected, because
                // the copy follows the select.
                recordSize = (int)comm.ExecuteScalar();
                // Spreads 97 progress points over the rows. With 200 rows each row adds 0.485, so
                // after row 100 the value is 3 + 48.5, cast to 51, and after row 200 it is 100.
                // With 0 rows the division gives positive infinity, but the loop then reads no
                // rows and never uses it.
                oran = (double)97 / (double)recordSize;
                mesaj.ProcGoster(true, 2);

                // Rows come back ordered by change time, oldest first, so LDate values are written
                // in rising order and the local max(LDate) matches the last row copied.
                comm.CommandText = "select LOGICALREF,CODE,NAME,SPECODE,"+modDate+" AS Tarih  from "+clsGeneral.Ayarlar.LogoTamFirma+"PROJECT C where(C.ACTIVE = 0)  " + lastDateFilter +" ORDER BY " + modDate ;
                // The reader holds sqlConn busy until it is closed, so every write inside the loop
                // goes through the ceConn command instead.
                dr = comm.ExecuteReader();
                mesaj.ProcGoster(true, 3);
                
                // A full reload empties the local table only after the server count and select
                // have succeeded. If either throws, the existing local rows are left as they were.
                if (lastDateFilter == "")
                {
                    cmd.CommandText = "delete from proje";
                    cmd.ExecuteNonQuery();
                }

                // The parameters are declared once with their types and reused for every delete
                // and insert; only their values and the command text change per row.
                cmd.Parameters.Add("@projeiD", System.Data.SqlDbType.Int);
                cmd.Parameters.Add("@LDate", System.Data.SqlDbType.DateTime);
                cmd.Parameters.Add("@projeKod", System.Data.SqlDbType.NVarChar);
                cmd.Parameters.Add("@projeAdi", System.Data.SqlDbType.NVarChar);
                cmd.Parameters.Add("@specode", System.Data.SqlDbType.NVarChar);
                
                while (dr.Read())
                {
                    // Incremental mode first removes any local row with the same id, so a changed
                    // server row replaces its old copy instead of adding a second one. In full
                    // mode the table was already emptied, so this step is skipped.
                    if (lastDateFilter != "")
                    {
                        cmd.CommandText = "delete from proje where projeID=@projeiD";
                        cmd.Parameters["@projeiD"].Value = dr["LOGICALREF"];
                        cmd.ExecuteNonQuery();
                    }
                    // LDate receives the computed change time from the select. The next run reads
                    // it back through max(LDate) to build its filter.
                    cmd.CommandText = "insert into proje (projeID, LDate, projeKod, projeAdi, specode ) values (@projeiD, @LDate, @projeKod, @projeAdi, @specode)";
                    cmd.Parameters["@projeiD"].Value = dr["LOGICALREF"];
                    cmd.Parameters["@LDate"].Value = dr["Tarih"];
                    cmd.Parameters["@projeKod"].Value = dr["CODE"];
                    cmd.Parameters["@projeAdi"].Value = dr["NAME"];
                    cmd.Parameters["@specode"].Value = dr["SPECODE"];
                    cmd.ExecuteNonQuery();
                    sayac++;
                    // Progress after each row. The cast drops the fraction, so the reported value
                    // can sit up to one point below the exact share.
                    mesaj.ProcGoster(true, (int)(3 + (oran * sayac)));
                }
                // Reached only on success. An exception skips these and goes straight to the
                // handlers; the reader is then closed in the finally block.
                dr.Close();
                comm.Dispose();
                cmd.Dispose();

                return true;

            }
            catch(SqlException ex)
            {
                // SqlException from the server commands goes to clsError.Error. Errors from the
                // local SQL Server Compact commands are SqlCeException rather than SqlException,
                // so they fall through to the general handler below.
                clsError.Error(ex);
            }
            catch (Exception ex)
            {
                // Any other exception is shown in a message box titled "Hata", and the method goes
                // on to return false.
                MessageBox.Show(ex.Message, "Hata");
            }
            finally
            {
                if (dr != null) dr.Close();
            }
            // Reached only after an exception was caught and reported.
            return false;
        }

        /// <summary>
        /// Same flow as Update_Proje, but it copies KSCARD rows whose ACTIVE is 0 into the local
        /// kasa table, using the kasaID, kasaKod and kasaAdi columns. The same rules hold: both
        /// connections must be open, and a full reload runs when kasa is empty or
        /// clsGeneral.GuncelFull is true. Otherwise only rows changed after the newest stored LDate
        /// are copied.
        /// </summary>
        public static bool Update_Kasa(fResultMessage mesaj)
        {
            SqlDataReader dr = null;
            try
            {
                // Same last-change expression as in Update_Proje. A change to how server
                // timestamps are read has to be made in both copies to keep the two methods
                // consistent.
                string modDate = " (CASE WHEN C.CAPIBLOCK_MODIFIEDDATE IS NULL THEN " +
                                    " DATEADD(second,C.CAPIBLOCK_CREATEDSEC, " +
                                    "        DATEADD(minute,C.CAPIBLOCK_CREATEDMIN, " +
                                    "               DATEADD(Hour,C.CAPIBLOCK_CREATEDHOUR, DATEDIFF(dd, 0, isnull(C.CAPIBLOCK_CREADEDDATE,0))))) " +
                                    " ELSE  " +
                                    " DATEADD(second,C.CAPIBLOCK_MODIFIEDSEC, " +
                                    "        DATEADD(minute,C.CAPIBLOCK_MODIFIEDMIN, " +
                                    "                DATEADD(Hour,C.CAPIBLOCK_MODIFIEDHOUR,DATEDIFF(dd, 0, isnull(C.CAPIBLOCK_MODIFIEDDATE,0))))) " +
                                    "END) ";

                mesaj.ProcGoster(true, 0);
                String lastDateFilter = "";
                int recordSize = 0;
                int sayac = 0;
                double oran = 1;

                DateTime lastDate = new DateTime(1900, 1, 1);
                // max(LDate) of kasa decides the mode. NULL from an empty table leaves the filter
                // empty and triggers the full reload.
                SqlCeCommand cmd = new SqlCeCommand("select max(LDate) from kasa", clsGeneral.ceConn);
                Object obj = cmd.ExecuteScalar();
                if (obj != DBNull.Value && !clsGeneral.GuncelFull)
                {
                    lastDate = (DateTime)obj;
                    // modDate ends with a space, so joining it directly to the > sign still gives
                    // valid SQL.
                    lastDateFilter = " and " + modDate + "> @lastDate ";
                }
                mesaj.ProcGoster(true, 1);

                SqlCommand comm = new SqlCommand();
                comm.Connection = clsGeneral.sqlConn;
                // Counts with the same filter as the select; the result sets the per-row progress
                // step.
                comm.CommandText = "select count(*) from "+clsGeneral.Ayarlar.LogoTamFirma+"KSCARD C where(C.ACTIVE = 0)  " + lastDateFilter;
                comm.Parameters.AddWithValue("@lastDate", lastDate);
                recordSize = (int)comm.ExecuteScalar();
                // Spreads 97 points over the rows as in Update_Proje. With 50 rows each row adds
                // 1.94, so row 25 reports 3 + 48.5, cast to 51.
                oran = (double)97 / (double)recordSize;
                mesaj.ProcGoster(true, 2);

                // Ordering by change time keeps the newest timestamp in the last row written,
                // which the next run's max(LDate) relies on.
                comm.CommandText = "select LOGICALREF,CODE,NAME,SPECODE," + modDate + " AS Tarih  from "+clsGeneral.Ayarlar.LogoTamFirma+"KSCARD C where(C.ACTIVE = 0)  " + lastDateFilter + " ORDER BY " + modDate;
                dr = comm.ExecuteReader();
                mesaj.ProcGoster(true, 3);

                // Clearing happens only after the reader has opened, so a failed count or select
                // leaves kasa unchanged.
                if (lastDateFilter == "")
                {
                    cmd.CommandText = "delete from kasa";
                    cmd.ExecuteNonQuery();
                }
                
                // Typed once outside the loop; each row only sets values.
                cmd.Parameters.Add("@kasaiD", System.Data.SqlDbType.Int);
                cmd.Parameters.Add("@LDate", System.Data.SqlDbType.DateTime);
                cmd.Parameters.Add("@kasaKod", System.Data.SqlDbType.NVarChar);
                cmd.Parameters.Add("@kasaAdi", System.Data.SqlDbType.NVarChar);
                cmd.Parameters.Add("@specode", System.Data.SqlDbType.NVarChar);
                while (dr.Read())
                {
                    // In incremental mode, deleting by kasaID before the insert replaces the row
                    // with that id.
                    if (lastDateFilter != "")
                    {
                        cmd.CommandText = "delete from kasa where kasaID=@kasaiD";
                        cmd.Parameters["@kasaiD"].Value = dr["LOGICALREF"];
                        cmd.ExecuteNonQuery();
                    }
                    
                    cmd.CommandText = "insert into kasa (kasaID, LDate, kasaKod, kasaAdi, specode ) values (@kasaiD, @LDate, @kasaKod, @kasaAdi, @specode)";
                    cmd.Parameters["@kasaiD"].Value = dr["LOGICALREF"];
                    cmd.Parameters["@LDate"].Value = dr["Tarih"];
                    cmd.Parameters["@kasaKod"].Value = dr["CODE"];
                    cmd.Parameters["@kasaAdi"].Value = dr["NAME"];
                    cmd.Parameters["@specode"].Value = dr["SPECODE"];
                    cmd.ExecuteNonQuery();
                    sayac++;
                    // Reaches 100 at the last row when the number of rows read equals recordSize.
                    mesaj.ProcGoster(true, (int)(3 + (oran * sayac)));
                }
                // Closes the reader before returning; on an exception the finally block closes it
                // instead.
                dr.Close();
                comm.Dispose();
                cmd.Dispose();

                return true;

            }
            catch (SqlException ex)
            {
                // A SqlCeException from the kasa commands is not a SqlException, so it goes to the
                // general handler.
                clsError.Error(ex);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Hata");
            }
            finally
            {
                if (dr != null) dr.Close();
            }
            // False means the error has already been passed to clsError.Error or shown in a
            // message box.
            return false;
        }

        /// <summary>
        /// Returns SQL text rather than a value: a CONVERT of a literal at midnight of the given
        /// day, with style 102. Month and day are not zero-padded, so year Y, month 3, day 9 gives
        /// 'Y-3-9 00:00:00'. The time of day in Tarih is dropped; the insert methods store it in
        /// separate columns.
        /// </summary>
        public static String sStartDate(DateTime Tarih)
        {
            return "CONVERT(DATETIME, '" + Tarih.Year + "-" + Tarih.Month + "-" + Tarih.Day + " 00:00:00', 102)";
        }
        /// <summary>
        /// Same literal but at 23:59:59, the last whole second of the day, for use as an inclusive
        /// upper bound. Any time after 23:59:59.000 falls outside it.
        /// </summary>
        public static String sEndDate(DateTime Tarih)
        {
            return "CONVERT(DATETIME, '" + Tarih.Year + "-" + Tarih.Month + "-" + Tarih.Day + " 23:59:59', 102)";
        }

        /// <summary>
        /// Drops the time of day by rebuilding the value from year, month and day. The result's
        /// Kind is Unspecified whatever the input's Kind was.
        /// </summary>
        public static DateTime GetTarih(DateTime tarih)
        {
            return new DateTime(tarih.Year, tarih.Month, tarih.Day);
        }
        /// <summary>
        /// Formats with the current culture and then turns commas into points, so the number can be
        /// placed in SQL as a literal. Under a culture that writes 12.5 as "12,5" the result is
        /// "12.5", and under one that already uses a point nothing changes. Default double
        /// formatting adds no thousands separators, so the only comma is the decimal one. An
        /// exponent form such as "1,5E-05" becomes "1.5E-05".
        /// </summary>
        public static String CommaToPoint(double Value)
        {
            return Value.ToString().Replace(",", ".");
        }

        /// <summary>
        /// Searches for a document number not yet present in LogoTamDonem + tablo for the given
        /// document type. field names the number column and belge the type column. They and tablo
        /// are placed into the SQL as identifiers, because identifiers cannot be parameters, while
        /// belgeType and each candidate number are bound. Any exception is swallowed and null is
        /// returned, so a caller must treat null as failure.
        /// </summary>
        public static String LogoFisNoKontrol(SqlConnection conn, string tablo, string field, string belge, int belgeType)
        {
            try
            {
                SqlDataReader dr;

                // The current maximum number for this document type is the starting point for the
                // first candidate.
                SqlCommand cmd = new SqlCommand("select max(" + field + ") as no from " + clsGeneral.Ayarlar.LogoTamDonem+tablo + " where " + belge + " = @belgeType", conn);
                cmd.Parameters.AddWithValue("@belgeType", belgeType);
                string faturaNo;

                Object obj = cmd.ExecuteScalar();
                // With no rows for this type, max returns NULL, and numbering starts at 000001
                // without calling IncBelgeNo.
                if (obj == DBNull.Value)
                {
                    faturaNo = "000001";
                }
                else
                {
                    // Otherwise the maximum is passed to IncBelgeNo with true and false, and that
                    // result is the first candidate.
                    faturaNo = IncBelgeNo(obj.ToString(), true, false);
                }

                // Added after the max query has run. That query does not name @fisNo, so the
                // parameter is needed only from the loop on.
                cmd.Parameters.Add("@fisNo", System.Data.SqlDbType.VarChar);

                // Tests candidates until one is not found. Each hit closes the reader and passes
                // the candidate through IncBelgeNo again. The loop ends only on a number that is
                // not found or on an exception.
                while (true)
                {
                    // The command text is the same on every pass; only @fisNo changes. top 1 is
                    // enough because only whether a row exists matters.
                    cmd.CommandText = "select top 1 " + field + " as no from " + clsGeneral.Ayarlar.LogoTamDonem + tablo + " where " + belge + " = @belgeType and "+field+" =@fisNo";
                    cmd.Parameters["@fisNo"].Value = faturaNo;
                    // A connection can hold only one open reader, so both branches close it before
                    // the next ExecuteReader or before leaving the loop.
                    dr = cmd.ExecuteReader();
                    if (dr.Read() == false)
                    {
                        dr.Close();
                        break;
                    }
                    else
                    {
                        dr.Close();
                        faturaNo = IncBelgeNo(faturaNo, true, false);
                    }

                }
                // The reader was already closed at the break, so this Close has no further effect.
                dr.Close();
                return faturaNo;
            }
            catch
            {
                
            }
            // Reached only when the catch has swallowed an exception.
            return null;
        }


        /// <summary>
        /// Inserts one order header row into LogoTamDonem + ORFICHE and returns its identity value.
        /// Numbers are written into the SQL text as literals, with doubles passed through
        /// CommaToPoint. The document number, the three codes and the four description lines are
        /// bound as parameters. Nothing is caught here, so SQL errors reach the caller, who
        /// supplies the open connection.
        /// </summary>
        public static int insertLogoSiparisFis(SqlConnection conn, string sFisNo, DateTime dtTarih, DateTime dtCreateDate, int nBelgeType, string sBelgeKodu, string sYetkiKodu, string sOzelKod, int nCariID, int nDepo,
            String sAciklama1, String sAciklama2, String sAciklama3, String sAciklama4,
            double mToplamTutar, double mToplamIndirim, double mToplamKdv, double mAltIndirim, int nPlasiyerID, int projeID)
        {
            SqlCommand comm = new SqlCommand();
            int _LREF = 0;
            comm.Connection = conn;
            // The column list and the value list must stay in the same order. The trailing number
            // on each line pairs a column with its value, so a new column needs a value at the
            // same position. One entry out of step shifts every later value into the wrong column.
            String insert = "INSERT INTO " + clsGeneral.Ayarlar.LogoTamDonem + "ORFICHE (" +
                                "TRCODE, " +						//1
                                "FICHENO, " +						//2
                                "DATE_, " +							//3
                                "TIME_, " +							//4
                                "DOCODE, " +						//5
                                "SPECODE, " +						//6
                                "CYPHCODE, " +						//7
                                "CLIENTREF, " +						//8
                                "RECVREF, " +						//9
                                "ACCOUNTREF, " +					//10
                                "CENTERREF, " +						//11
                                "SOURCEINDEX, " +					//12
                                "SOURCECOSTGRP, " +					//13
                                "UPDCURR, " +						//14
                                "ADDDISCOUNTS, " +                                                    //15
                                "TOTALDISCOUNTS, " +                                                    //16
                                "TOTALDISCOUNTED, " +                                                    //17
                                "ADDEXPENSES, " +                                                    //18
                                "TOTALEXPENSES, " +                                                    //19
                                "TOTALPROMOTIONS, " +                                                    //20
                                "TOTALVAT, " +                                                        //21
                                "GROSSTOTAL, " +                                                    //22
                                "NETTOTAL, " +                                                        //23
                                "REPORTRATE, " +                                                    //24
                                "REPORTNET, " +                                                        //25
                                "GENEXP1, " +                                                        //26
                                "GENEXP2, " +                                                        //27
                                "GENEXP3, " +                                                        //28
                                "GENEXP4, " +                                                        //29
                                "EXTENREF, " +                                                        //30
                                "PAYDEFREF, " +                                                        //31
                                "PRINTCNT, " +                                                        //32
                                "BRANCH, " +                                                        //33
                                "DEPARTMENT, " +                                                    //34
                                "STATUS, " +                                                        //35
                                "CAPIBLOCK_CREATEDBY, " +                                            //36
                                "CAPIBLOCK_CREADEDDATE, " +                                            //37
                                "CAPIBLOCK_CREATEDHOUR, " +									        //38
                                "CAPIBLOCK_CREATEDMIN, " +									        //39
                                "CAPIBLOCK_CREATEDSEC, " +									        //40
                                "CAPIBLOCK_MODIFIEDBY, " +									        //41
                                "CAPIBLOCK_MODIFIEDDATE, " +									    //42
                                "CAPIBLOCK_MODIFIEDHOUR, " +									    //43
                                "CAPIBLOCK_MODIFIEDMIN, " +							            //44
                                "CAPIBLOCK_MODIFIEDSEC, " +							            //45
                                "SALESMANREF, " +									                //46
                                "SHPTYPCOD, " +                                                        //47
                                "SHPAGNCOD, " +                                                        //48
                                "GENEXCTYP, " +                                                        //49
                                "LINEEXCTYP, " +								                    //50
                                "TRADINGGRP, " +								                    //51
                                "TEXTINC, " +                                                        //52
                                "SITEID, " +                                                        //53
                                "RECSTATUS, " +                                                        //54
                                "ORGLOGICREF, " +                                                    //55
                                "FACTORYNR, " +                                                        //56
                                "WFSTATUS, " +                                                        //57
                                "SHIPINFOREF, " +                                                    //58
                                "CUSTORDNO, " +                                                        //59
                                "SENDCNT, " +                                                        //60
                                "DLVCLIENT, " +                                                        //61
                                "DOCTRACKINGNR, " +                                                    //62
                                "CANCELLED, " +													    //63
                                "ORGLOGOID, " +                                                        //64
                                "OFFERREF, " +                                                        //65
                                "OFFALTREF, " +                                                        //66
                                "TYP, " +                                                            //67 
                                "ALTNR, " +                                                            //68
                                "ADVANCEPAYM, " +                                                    //69
		                        "TRCURR," +						                                    //70
		                        "TRRATE," +						                                    //71
		                        "TRNET," +						                                    //72
                                "PAYMENTTYPE, " +                                                    //73
                                "ONLYONEPAYLINE, " +                                                //74
                                "OPSTAT, " +                                                        //75
                                "WITHPAYTRANS, " +                                                    //76
                                "PROJECTREF, " +                                                    //77
                                "WFLOWCRDREF, " +                                                    //78
                                "UPDTRCURR, " +                                                        //79
                                "AFFECTCOLLATRL, " +                                                //80
                                "POFFERBEGDT, " +                                                    //81 
                                "POFFERENDDT, " +                                                    //82
                                "REVISNR, " +                                                        //83
                                "LASTREVISION, " +                                                    //84
                                "CHECKAMOUNT, " +                                                    //85 
                                "SLSOPPRREF, " +                                                    //86
                                "SLSACTREF, " +                                                        //87
                                "SLSCUSTREF, " +                                                    //88
                                "AFFECTRISK, " +                                                    //89
                                "TOTALADDTAX, " +                                                    //90
                                "TOTALEXADDTAX, " +                                                    //91
                                "APPROVE, " +                                                        //92
                                "APPROVEDATE, " +                                                    //93
                                "CHECKPRICE, " +                                                    //94
                                "TRANSFERWITHPAY," +                                                // 95
                                "FCSTATUSREF," +                                                    //96 
                                "CHECKTOTAL," +                                                        //97
                                "GUID) " +                                                        //98
                                "VALUES ( ";
            // TRCODE is the caller's nBelgeType, written as an integer literal.
            insert = insert + nBelgeType + ", ";                                                            //1
            insert = insert + "@sFisNo , ";                                                        //2
            // DATE_ holds midnight of dtTarih; the time of day goes into TIME_ on the next line.
            insert = insert + sStartDate(dtTarih) + ", ";                                                    //3
            // TIME_ packs the time into one integer: the hour times 2^24, the minute times 2^16
            // and the second times 2^8, leaving the lowest byte zero. At 14:30:05 this gives
            // 234881024 + 1966080 + 1280 = 236848384.
            insert = insert + ((dtTarih.Hour * 0x1000000) + (dtTarih.Minute * 0x10000) + (dtTarih.Second * 0x100)).ToString() + ", ";//4
            insert = insert + "@sBelgeKodu , ";                                                    //5
            insert = insert + "@sOzelKod , ";                                                        //6
            insert = insert + "@sYetkiKodu , ";                                                    //7
            // CLIENTREF receives nCariID. Four values later SOURCEINDEX receives nDepo, and the
            // zeros in between fill RECVREF, ACCOUNTREF and CENTERREF.
            insert = insert + nCariID + ", ";                                                                //8
            insert = insert + "0" + " , ";                                                                    //9
            insert = insert + "0" + " , ";                                                                    //10
            insert = insert + "0" + " , ";                                                                    //11
            insert = insert + nDepo + ", ";                                                                    //12
            insert = insert + "0" + " , ";                                                                    //13
            insert = insert + "0" + " , ";                                                                    //14
            // Totals traced with mToplamTutar 1000, mToplamIndirim 100, mAltIndirim 50 and
            // mToplamKdv 153: ADDDISCOUNTS 50, TOTALDISCOUNTS 150, TOTALDISCOUNTED 900, TOTALVAT
            // 153, GROSSTOTAL 1000, and NETTOTAL and REPORTNET 1000 - 100 - 50 + 153 = 1003.
            insert = insert + CommaToPoint(mAltIndirim) + ", ";                                                //15
            // TOTALDISCOUNTS is the sum of both discount amounts.
            insert = insert + CommaToPoint(mToplamIndirim + mAltIndirim) + ", ";                            //16
            // TOTALDISCOUNTED subtracts mToplamIndirim but not mAltIndirim, which is why the
            // example gives 900 rather than 850.
            insert = insert + CommaToPoint(mToplamTutar - mToplamIndirim) + ", ";                            //17
            insert = insert + "0" + " , ";                                                                    //18
            insert = insert + "0" + " , ";                                                                    //19
            insert = insert + "0" + " , ";                                                                    //20
            insert = insert + CommaToPoint(mToplamKdv) + ", ";                                                //21
            insert = insert + CommaToPoint(mToplamTutar) + ", ";                                            //22
            // NETTOTAL is the gross total minus both discounts plus VAT.
            insert = insert + CommaToPoint(mToplamTutar - mToplamIndirim - mAltIndirim + mToplamKdv) + ", ";//23
            // REPORTRATE is fixed at 1 and REPORTNET repeats the NETTOTAL formula, so the report
            // amount always equals the net amount.
            insert = insert + "1" + " , ";                                                                    //24
            insert = insert + CommaToPoint(mToplamTutar - mToplamIndirim - mAltIndirim + mToplamKdv) + ", ";//25
            // GENEXP1 to GENEXP4 take the four description parameters in order.
            insert = insert + "@sAciklama1 , ";                                                    //26
            insert = insert + "@sAciklama2 , ";                                                    //27
            insert = insert + "@sAciklama3 , ";                                                     //28
            insert = insert + "@sAciklama4 , ";                                                     //29
            insert = insert + "0" + " , ";                                                                    //30
            insert = insert + "0" + " , ";                                                                    //31
            insert = insert + "0" + " , ";                                                                    //32
            insert = insert + "0" + " , ";                                                                    //33
            insert = insert + "0" + " , ";                                                                    //34 
            // STATUS is written as 1, and CAPIBLOCK_CREATEDBY on the next line is also 1.
            insert = insert + "1" + " , ";                                                                    //35
            insert = insert + "1" + " , ";                                                                    //36
            // The created date is written as midnight, with hour, minute and second in their own
            // columns. This is the same day-plus-hour-minute-second layout that the modDate
            // expression in the update methods reads from PROJECT and KSCARD.
            insert = insert + sStartDate(dtCreateDate) + ", ";                                                        //37
            insert = insert + dtCreateDate.Hour + ", ";                                                        //38
            insert = insert + dtCreateDate.Minute + ", ";                                                    //39
            insert = insert + dtCreateDate.Second + ", ";                                                    //40
            insert = insert + "0" + " , ";                                                                    //41
            // CAPIBLOCK_MODIFIEDDATE is null and the modified hour, minute and second are zero.
            insert = insert + "null" + " , ";                                                                //42
            insert = insert + "0" + " , ";                                                                    //43
            insert = insert + "0" + " , ";                                                                    //44
            insert = insert + "0" + " , ";                                                                    //45
            // SALESMANREF receives nPlasiyerID.
            insert = insert + nPlasiyerID + ", ";                                                            //46
            // Empty text columns are written as the literal '' rather than null.
            insert = insert + "'" + "" + "' , ";                                                            //47
            insert = insert + "'" + "" + "' , ";                                                            //48
            // GENEXCTYP is written as 2, while LINEEXCTYP after it stays 0.
            insert = insert + "2"+ ", ";                                                                //49
            insert = insert + "0" + " , ";                                                                    //50
            insert = insert + "'" + "" + "' , ";                                                            //51
            insert = insert + "0" + " , ";                                                                    //52
            insert = insert + "0" + " , ";                                                                    //53
            // RECSTATUS is written as 1.
            insert = insert + "1" + " , ";                                                                    //54
            insert = insert + "0" + " , ";                                                                    //55
            insert = insert + "0" + " , ";                                                                    //56
            insert = insert + "0" + " , ";                                                                    //57
            insert = insert + "0" + " , ";                                                                    //58
            insert = insert + "'" + "" + "' , ";                                                            //59
            insert = insert + "0" + " , ";                                                                    //60
            insert = insert + "0" + " , ";                                                                    //61
            insert = insert + "'" + "" + "' , ";                                                            //62
            insert = insert + "0" + " , ";                                                                    //63
            insert = insert + "'" + "" + "' , ";                                                            //64
            insert = insert + "0" + " , ";                                                                    //65
            insert = insert + "0" + " , ";                                                                    //66
            insert = insert + "0" + " , ";                                                                    //67
            insert = insert + "0" + " , ";                                                                    //68
            insert = insert + "0" + " , ";                                                                    //69
            insert = insert + "0" + " , ";                                                                    //70
            insert = insert + "0" + " , ";                                                                    //71
            insert = insert + "0" + " , ";                                                                    //72
            insert = insert + "0" + " , ";                                                                    //73
            insert = insert + "0" + " , ";                                                                    //74
            insert = insert + "0" + " , ";                                                                    //75
            insert = insert + "0" + " , ";                                                                    //76
            // PROJECTREF takes projeID; it is the only caller-supplied value between SALESMANREF
            // and the GUID.
            insert = insert + projeID.ToString() + " , ";                                                                    //77
            insert = insert + "0" + " , ";                                                                    //78
            insert = insert + "0" + " , ";                                                                    //79
            insert = insert + "0" + " , ";                                                                    //80
            // POFFERBEGDT and POFFERENDDT are written as null.
            insert = insert + "null" + " , ";                                                                //81
            insert = insert + "null" + " , ";                                                                //82
            insert = insert + "'" + "" + "' , ";                                                            //83
            insert = insert + "0" + " , ";                                                                    //84
            insert = insert + "0" + " , ";                                                                    //85
            insert = insert + "0" + " , ";                                                                    //86
            insert = insert + "0" + " , ";                                                                    //87
            insert = insert + "0" + " , ";                                                                    //88
            // AFFECTRISK is fixed at 1 for order headers.
            insert = insert + "1" + " , ";                                                                    //89
            insert = insert + "0" + " , ";                                                                    //90
            insert = insert + "0" + " , ";                                                                    //91
            insert = insert + "0" + " , ";                                                                    //92
            // APPROVEDATE is null.
            insert = insert + "null" + " , ";                                                                //93
            insert = insert + "0" + " , ";                                                                    //94
            insert = insert + "0" + " , ";                                                                    //95
            insert = insert + "0" + " , ";                                                                    //96
            insert = insert + "0" + " , ";                                                                    //97
            // GUID receives a fresh value from newid() on the server for each row.
            insert = insert + "newid()" + ")";                                                                //98

            // The batch adds a select of SCOPE_IDENTITY, which returns the identity created by
            // this INSERT in the same scope. The cast to int is needed because SCOPE_IDENTITY
            // yields a numeric value, and unboxing that as int in C# would throw.
            insert = insert + "; SELECT cast(SCOPE_IDENTITY() as int);";

            // A null string becomes an empty one because a parameter whose value is a C# null
            // counts as not supplied, and SqlClient then rejects the command. AddWithValue infers
            // NVarChar from a string value.
            comm.Parameters.AddWithValue("@sFisNo", sFisNo ?? "");
            comm.Parameters.AddWithValue("@sBelgeKodu", sBelgeKodu ?? "");
            comm.Parameters.AddWithValue("@sOzelKod", sOzelKod ?? "");
            comm.Parameters.AddWithValue("@sYetkiKodu", sYetkiKodu ?? "");
            comm.Parameters.AddWithValue("@sAciklama1", sAciklama1 ?? "");
            comm.Parameters.AddWithValue("@sAciklama2", sAciklama2 ?? "");
            comm.Parameters.AddWithValue("@sAciklama3", sAciklama3 ?? "");
            comm.Parameters.AddWithValue("@sAciklama4", sAciklama4 ?? "");
            comm.CommandText = insert;
            // The INSERT returns no result set, so ExecuteScalar returns the value from the added
            // select.
            _LREF = (int)comm.ExecuteScalar();

            return _LREF;
        }

        /// <summary>
        /// Inserts one order line into LogoTamDonem + ORFLINE and returns its identity. nFisID goes
        /// into ORDFICHEREF, so the header row, such as one created by insertLogoSiparisFis, must
        /// exist first and its returned id must be passed in. Only the description is a parameter;
        /// every number is written as a literal, with doubles passed through CommaToPoint. Errors
        /// are not caught.
        /// </summary>
        public static int insertLogoSiparisline(SqlConnection conn, 
            int nSira, int nFisID, int nStokID, int nSatirType, int nSatirHesapType, int USREF, int UOMREF, double CON1, double CON2, DateTime dtTarih,
            int nBelgeType, int nCariID, int nDepo, String sAciklama, 
            double mMiktar, double mBirimFiyat, double mToplam, double mTutar, double mKdv, double mKdvTutar, double mSatirIndirim, int bAlt, double mIndYuzde, int nPlasiyerID, int projeID)
        {
            SqlCommand comm = new SqlCommand();
            int _pLREF = 0;
            comm.Connection = conn;
            // 154 columns are paired with 154 values by the trailing numbers, so both lists have
            // to be kept in step when editing.
            String insert = "INSERT INTO " + clsGeneral.Ayarlar.LogoTamDonem + "ORFLINE (" +
                                    "STOCKREF, " +                                                    //1
                                    "ORDFICHEREF, " +                                                //2
                                    "CLIENTREF, " +                                                    //3
                                    "LINETYPE, " +                                                    //4
                                    "PREVLINEREF, " +                                                //5
                                    "PREVLINENO, " +                                                //6
                                    "DETLINE, " +                                                    //7
                                    "LINENO_, " +                                                    //8
                                    "TRCODE, " +                                                    //9
                                    "DATE_, " +                                                        //10
                                    "TIME_, " +                                                        //11
                                    "GLOBTRANS, " +                                                    //12
                                    "CALCTYPE, " +                                                    //13
                                    "CENTERREF, " +                                                    //14
                                    "ACCOUNTREF, " +												//15
                                    "VATACCREF, " +                                                    //16
                                    "VATCENTERREF, " +                                                //17
                                    "PRACCREF, " +                                                    //18
                                    "PRCENTERREF, " +                                                //19
                                    "PRVATACCREF, " +                                                //20
                                    "PRVATCENREF, " +                                                //21
                                    "PROMREF, " +                                                    //22
                                    "SPECODE, " +                                                    //23
                                    "DELVRYCODE, " +                                                //24
                                    "AMOUNT, " +                                                    //25
                                    "PRICE, " +                                                        //26
                                    "TOTAL, " +                                                        //27
                                    "SHIPPEDAMOUNT, " +                                                //28
                                    "DISCPER, " +                                                    //29
                                    "DISTCOST, " +                                                    //30
                                    "DISTDISC, " +                                                    //31
                                    "DISTEXP, " +                                                    //32
                                    "DISTPROM, " +                                                    //33
                                    "VAT, " +                                                        //34
                                    "VATAMNT, " +                                                    //35
                                    "VATMATRAH, " +                                                    //36
                                    "LINEEXP, " +                                                    //37
                                    "UOMREF, " +                                                    //38
                                    "USREF, " +                                                        //39
                                    "UINFO1, " +                                                    //40
                                    "UINFO2, " +                                                    //41
                                    "UINFO3, " +                                                    //42
                                    "UINFO4, " +                                                    //43
                                    "UINFO5, " +                                                    //44
                                    "UINFO6, " +                                                    //45
                                    "UINFO7, " +                                                    //46
                                    "UINFO8, " +                                                    //47
                                    "VATINC, " +                                                    //48
                                    "CLOSED, " +                                                    //49
                                    "DORESERVE, " +                                                    //50
                                    "INUSE, " +                                                        //51
                                    "DUEDATE, " +                                                    //52
                                    "PRCURR, " +                                                    //53
                                    "PRPRICE, " +                                                    //54
                                    "REPORTRATE, " +                                                //55
                                    "BILLEDITEM, " +                                                //56
                                    "PAYDEFREF, " +                                                    //57
                                    "EXTENREF, " +                                                    //58
                                    "CPSTFLAG, " +                                                    //59
                                    "SOURCEINDEX, " +                                                //60
                                    "SOURCECOSTGRP, " +                                                //61
                                    "BRANCH, " +                                                    //62
                                    "DEPARTMENT, " +                                                //63
                                    "LINENET, " +                                                    //64
                                    "SALESMANREF, " +                                                //65
                                    "STATUS, " +                                                    //66
                                    "DREF, " +                                                        //67
                                    "TRGFLAG, " +                                                    //68
                                    "SITEID, " +                                                    //69
                                    "RECSTATUS, " +                                                    //70
                                    "ORGLOGICREF, " +                                                //71
                                    "FACTORYNR, " +                                                    //72
                                    "WFSTATUS, " +                                                    //73                                                    
                                    "NETDISCFLAG, " +                                                //74
                                    "NETDISCPERC, " +                                                //75
                                    "NETDISCAMNT, " +                                                //76
                                    "CONDITIONREF, " +                                                //77
                                    "DISTRESERVED, " +                                                //78
                                    "ONVEHICLE, " +                                                    //79
                                    "CAMPAIGNREFS1, " +                                                //80
                                    "CAMPAIGNREFS2, " +                                                //81
                                    "CAMPAIGNREFS3, " +                                                //82
                                    "CAMPAIGNREFS4, " +                                                //83
                                    "CAMPAIGNREFS5, " +                                                //84
                                    "POINTCAMPREF, " +                                                //85 
                                    "CAMPPOINT, " +                                                    //86
                                    "PROMCLASITEMREF, " +                                            //87
                                    "REASONFORNOTSHP, " +                                            //88
                                    "CMPGLINEREF, " +                                                //89
                                    "PRRATE, " +                                                    //90
                                    "GROSSUINFO1, " +                                                //91
                                    "GROSSUINFO2, " +												//92
                                    "CANCELLED ," +													//93
                                    "DEMPEGGEDAMNT," +                                                //94
                                    "TEXTINC," +                                                    //95
                                    "OFFERREF," +                                                    //96
                                    "ORDERPARAM," +                                                    //97
                                    "ITEMASGREF," +                                                    //98                                                  
                                    "EXIMAMOUNT," +                                                    //99
                                    "OFFTRANSREF," +                                                //100
                                    "ORDEREDAMOUNT," +                                                //101
                                    "ORGLOGOID," +													//102					
                                    "TRCURR," +														//103	
                                    "TRRATE," +														//104
                                    "WITHPAYTRANS," +                                                //105
                                    "PROJECTREF," +                                                    //106
                                    "POINTCAMPREFS1," +                                                //107
                                    "POINTCAMPREFS2," +                                                //108
                                    "POINTCAMPREFS3," +                                                //109
                                    "POINTCAMPREFS4," +                                                //110 
                                    "CAMPPOINTS1," +                                                //111
                                    "CAMPPOINTS2," +                                                //112
                                    "CAMPPOINTS3," +                                                //113
                                    "CAMPPOINTS4," +                                                //114
                                    "CMPGLINEREFS1," +                                                //115
                                    "CMPGLINEREFS2," +                                                //116                            
                                    "CMPGLINEREFS3," +                                                //117
                                    "CMPGLINEREFS4," +                                                //118
                                    "PRCLISTREF," +                                                    //119
                                    "AFFECTCOLLATRL," +                                                //120
                                    "FCTYP," +                                                        //121
                                    "PURCHOFFNR," +                                                    //122
                                    "DEMFICHEREF," +                                                //123
                                    "DEMTRANSREF," +                                                //124
                                    "ALTPROMFLAG," +                                                //125
                                    "VARIANTREF," +                                                    //126
                                    "REFLVATACCREF," +                                                //127
                                    "REFLVATOTHACCREF," +                                            //128
                                    "PRIORITY," +                                                    //129
                                    "AFFECTRISK," +                                                    //130
                                    "BOMREF," +                                                        //131
                                    "BOMREVREF," +                                                    //132
                                    "ROUTINGREF," +                                                    //133
                                    "OPERATIONREF," +                                                //134
                                    "WSREF," +                                                        //135
                                    "ADDTAXRATE," +                                                    //136
                                    "ADDTAXCONVFACT," +                                                //137
                                    "ADDTAXAMOUNT," +                                                //138
                                    "ADDTAXACCREF," +                                                //139
                                    "ADDTAXCENTERREF," +                                            //140
                                    "ADDTAXAMNTISUPD," +                                            //141
                                    "ADDTAXDISCAMOUNT," +                                            //142                            
                                    "EXADDTAXRATE," +                                                //143
                                    "EXADDTAXCONVF," +                                                //144
                                    "EXADDTAXAMNT," +                                                //145
                                    "EUVATSTATUS," +                                                //146
                                    "ADDTAXVATMATRAH," +                                            //147
                                    "CAMPPAYDEFREF," +                                                //148
                                    "RPRICE," +                                                        //149
                                    "ORGDUEDATE," +                                                    //150
                                    "ORGAMOUNT," +                                                    //151
                                    "ORGPRICE," +                                                    //152
                                    "SPECODE2," +                                                     //153
                                    "RESERVEDATE)" +                                                //154
                                    "VALUES ( ";
            // STOCKREF, ORDFICHEREF, CLIENTREF and LINETYPE take nStokID, nFisID, nCariID and
            // nSatirType, in that order.
            insert = insert + nStokID + ", ";                                                //1
            insert = insert + nFisID + ", ";                                                //2
            insert = insert + nCariID + ", ";                                                //3
            insert = insert + nSatirType + ", ";                                            //4
            insert = insert + "0" + " , ";                                                    //5
            insert = insert + "0" + " , ";                                                    //6
            insert = insert + "0" + " , ";                                                    //7
            // LINENO_ is nSira. TRCODE on the next line is nBelgeType, so it matches the header's
            // type when the caller passes the same value to both.
            insert = insert + nSira + ", ";                                                    //8
            insert = insert + nBelgeType + ", ";                                            //9
            // DATE_ is midnight of dtTarih, and TIME_ is packed as in the header: hour times 2^24,
            // minute times 2^16 and second times 2^8.
            insert = insert + sStartDate(dtTarih) + ", ";                                    //10
            insert = insert + ((dtTarih.Hour * 0x1000000) + (dtTarih.Minute * 0x10000) + (dtTarih.Second * 0x100)).ToString() + ", "; //11
            // GLOBTRANS takes bAlt and CALCTYPE takes nSatirHesapType.
            insert = insert + bAlt + ", ";                                                    //12
            insert = insert + nSatirHesapType + ", ";                                        //13
            insert = insert + "0" + " , ";                                                    //14
            insert = insert + "0" + " , ";                                                    //15
            insert = insert + "0" + " , ";                                                    //16
            insert = insert + "0" + " , ";                                                    //17
            insert = insert + "0" + " , ";                                                    //18
            insert = insert + "0" + " , ";                                                    //19
            insert = insert + "0" + " , ";                                                    //20
            insert = insert + "0" + " , ";                                                    //21
            insert = insert + "0" + " , ";                                                    //22
            // SPECODE and DELVRYCODE are empty text.
            insert = insert + "'" + "" + "' , ";                                            //23
            insert = insert + "'" + "" + "' , ";                                            //24
            // AMOUNT, PRICE and TOTAL take mMiktar, mBirimFiyat and mTutar. TOTAL uses mTutar,
            // while mToplam goes to VATMATRAH and LINENET further down.
            insert = insert + CommaToPoint(mMiktar) + ", ";                                    //25
            insert = insert + CommaToPoint(mBirimFiyat) + ", ";                                //26
            insert = insert + CommaToPoint(mTutar) + ", ";                                    //27
            insert = insert + "0" + " , ";                                                    //28
            // DISCPER takes the percentage mIndYuzde, and the same amount mSatirIndirim is written
            // to both DISTCOST and DISTDISC.
            insert = insert + CommaToPoint(mIndYuzde) + ", ";                                //29
            insert = insert + CommaToPoint(mSatirIndirim) + ", ";                            //30
            insert = insert + CommaToPoint(mSatirIndirim) + ", ";                            //31
            insert = insert + "0" + " , ";                                                    //32
            insert = insert + "0" + " , ";                                                    //33
            // VAT is the rate mKdv, VATAMNT is the amount mKdvTutar and VATMATRAH is mToplam.
            insert = insert + CommaToPoint(mKdv) + ", ";                                    //34
            insert = insert + CommaToPoint(mKdvTutar) + ", ";                                //35
            insert = insert + CommaToPoint(mToplam) + ", ";                                //36
            // LINEEXP is the bound description.
            insert = insert + "@sAciklama , ";                                        //37
            // The column list has UOMREF before USREF, although the method signature lists USREF
            // first. Each value here matches its column, not the order of the parameters. UINFO1
            // and UINFO2 then take CON1 and CON2 as point-decimal text.
            insert = insert + UOMREF.ToString() + ", ";                                                    //38
            insert = insert + USREF.ToString() + ", ";                                                    //39
            insert = insert + CommaToPoint(CON1) + ", ";                                                    //40
            insert = insert + CommaToPoint(CON2) + ", ";                                                    //41
            insert = insert + "0" + " , ";                                                    //42
            insert = insert + "0" + " , ";                                                    //43
            insert = insert + "0" + " , ";                                                    //44
            insert = insert + "0" + " , ";                                                    //45
            insert = insert + "0" + " , ";                                                    //46
            insert = insert + "0" + " , ";                                                    //47
            insert = insert + "0" + " , ";                                                    //48
            insert = insert + "0" + " , ";                                                    //49
            insert = insert + "0" + " , ";                                                    //50
            insert = insert + "0" + " , ";                                                    //51
            // DUEDATE is midnight of dtTarih, the same day as DATE_.
            insert = insert + sStartDate(dtTarih) + ", ";                                                //52
            insert = insert + "0" + " , ";                                                    //53
            insert = insert + "0" + " , ";                                                    //54
            // REPORTRATE is fixed at 1.
            insert = insert + "1" + " , ";                                                    //55
            insert = insert + "0" + " , ";                                                    //56
            insert = insert + "0" + " , ";                                                    //57
            insert = insert + "0" + " , ";                                                    //58
            insert = insert + "0" + " , ";                                                    //59
            // SOURCEINDEX receives nDepo.
            insert = insert + nDepo + " , ";                                                //60
            insert = insert + "0" + " , ";                                                    //61
            insert = insert + "0" + " , ";                                                    //62
            insert = insert + "0" + " , ";                                                    //63
            // LINENET repeats mToplam, and SALESMANREF on the next line receives nPlasiyerID.
            insert = insert + CommaToPoint(mToplam) + ", ";                                //64
            insert = insert + nPlasiyerID + ", ";                                            //65
            // STATUS is 1, and RECSTATUS, four values later, is also 1.
            insert = insert + "1" + " , ";                                                    //66
            insert = insert + "0" + " , ";                                                    //67
            insert = insert + "0" + " , ";                                                    //68
            insert = insert + "0" + " , ";                                                    //69
            insert = insert + "1" + " , ";                                                    //70
            insert = insert + "0" + " , ";                                                    //71
            insert = insert + "0" + " , ";                                                    //72
            insert = insert + "0" + " , ";                                                    //73
            insert = insert + "0" + " , ";                                                    //74
            insert = insert + "0" + " , ";                                                    //75
            insert = insert + "0" + " , ";                                                    //76
            insert = insert + "0" + " , ";                                                    //77
            insert = insert + "0" + " , ";                                                    //78
            insert = insert + "0" + " , ";                                                    //79
            insert = insert + "0" + " , ";                                                    //80
            insert = insert + "0" + " , ";                                                    //81
            insert = insert + "0" + " , ";                                                    //82
            insert = insert + "0" + " , ";                                                    //83
            insert = insert + "0" + " , ";                                                    //84
            insert = insert + "0" + " , ";                                                    //85
            insert = insert + "0" + " , ";                                                    //86
            insert = insert + "0" + " , ";                                                    //87
            insert = insert + "0" + " , ";                                                    //88
            insert = insert + "0" + " , ";                                                    //89
            insert = insert + "0" + " , ";                                                    //90
            insert = insert + "0" + " , ";                                                    //91
            insert = insert + "0" + " , ";                                                    //92
            insert = insert + "0" + " , ";                                                    //93
            insert = insert + "0" + " , ";                                                    //94
            insert = insert + "0" + " , ";                                                    //95
            insert = insert + "0" + " , ";                                                    //96 
            insert = insert + "0" + " , ";                                                    //97
            insert = insert + "0" + " , ";                                                    //98
            insert = insert + "0" + " , ";                                                    //99
            insert = insert + "0" + " , ";                                                    //100
            insert = insert + "0" + " , ";                                                    //101
            // ORGLOGOID is written as empty text, while the numeric columns around it are 0.
            insert = insert + "'" + "" + "' , ";                                            //102
            insert = insert + "0" + " , ";                                                    //103
            insert = insert + "0" + " , ";                                                    //104
            insert = insert + "0" + " , ";                                                    //105
            // PROJECTREF takes projeID, so a line carries the same project as its header when the
            // caller passes the same value to both.
            insert = insert + projeID.ToString() + " , ";                                                    //106
            insert = insert + "0" + " , ";                                                    //107
            insert = insert + "0" + " , ";                                                    //108
            insert = insert + "0" + " , ";                                                    //109 
            insert = insert + "0" + " , ";                                                    //110
            insert = insert + "0" + " , ";                                                    //111
            insert = insert + "0" + " , ";                                                    //112
            insert = insert + "0" + " , ";                                                    //113
            insert = insert + "0" + " , ";                                                    //114
            insert = insert + "0" + " , ";                                                    //115                  
            insert = insert + "0" + " , ";                                                    //116
            insert = insert + "0" + " , ";                                                    //117
            insert = insert + "0" + " , ";                                                    //118
            insert = insert + "0" + " , ";                                                    //119
            insert = insert + "0" + " , ";                                                    //120
            insert = insert + "0" + " , ";                                                    //121
            insert = insert + "0" + " , ";                                                    //122
            insert = insert + "0" + " , ";                                                    //123
            insert = insert + "0" + " , ";                                                    //124
            insert = insert + "0" + " , ";                                                    //125
            insert = insert + "0" + " , ";                                                    //126
            insert = insert + "0" + " , ";                                                    //127
            insert = insert + "0" + " , ";                                                    //128
            insert = insert + "0" + " , ";                                                    //129 
            insert = insert + "0" + " , ";                                                    //130 
            insert = insert + "0" + " , ";                                                    //131 
            insert = insert + "0" + " , ";                                                    //132 
            insert = insert + "0" + " , ";                                                    //133  
            insert = insert + "0" + " , ";                                                    //134
            insert = insert + "0" + " , ";                                                    //135 
            insert = insert + "0" + " , ";                                                    //136
            insert = insert + "0" + " , ";                                                    //137
            insert = insert + "0" + " , ";                                                    //138 
            insert = insert + "0" + " , ";                                                    //139
            insert = insert + "0" + " , ";                                                    //140
            insert = insert + "0" + " , ";                                                    //141
            insert = insert + "0" + " , ";                                                    //142
            insert = insert + "0" + " , ";                                                    //143 
            insert = insert + "0" + " , ";                                                    //144
            insert = insert + "0" + " , ";                                                    //145
            insert = insert + "0" + " , ";                                                    //146
            insert = insert + "0" + " , ";                                                    //147
            insert = insert + "0" + " , ";                                                    //148
            insert = insert + "0" + " , ";                                                    //149
            // ORGDUEDATE, ORGAMOUNT and ORGPRICE are null, SPECODE2 is empty text and RESERVEDATE
            // is null.
            insert = insert + "null" + " , ";                                                //150
            insert = insert + "null" + " , ";                                                    //151
            insert = insert + "null" + " , ";                                                    //152
            insert = insert + "'" + "" + "' , ";                                            //153 
            insert = insert + "null" + ")";                                                //154


            // Reads the new line's identity through SCOPE_IDENTITY cast to int, as in the header
            // insert.
            insert = insert + "; SELECT cast(SCOPE_IDENTITY() as int);";
            // A null description becomes empty text, so the parameter always has a value.
            comm.Parameters.AddWithValue("@sAciklama", sAciklama ?? "");
            comm.CommandText = insert;
            _pLREF = (int)comm.ExecuteScalar();

            return _pLREF;
        }


        /// <summary>
        /// Inserts one row into LogoTamDonem + CLFICHE and returns its identity. The document
        /// number, DOCODE, SPECCODE, CYPHCODE and the description are bound, while TRCODE,
        /// AFFECTRISK, both references and the two amounts are written as literals. Unlike the
        /// order inserts, PROJECTREF is fixed at 0 and SALESMANREF at 0. Errors reach the caller.
        /// </summary>
        public static int insertCLFICHEFis(SqlConnection conn, String FICHENO, DateTime dtTarih, String DOCODE, Int16 TRCODE, String SPECCODE, String CYPHCODE,
                                    String aciklama, double DEBIT, double CREDIT, DateTime createDate, int CLCARDREF, int BANKACCREF, Int16 AFFECTRISK)
        {
            SqlCommand comm = new SqlCommand();
            int _LREF = 0;
            comm.Connection = conn;
            // 65 columns are paired with their values by the trailing numbers, so both lists have
            // to be kept in step when editing.
            String insert = "INSERT INTO " + clsGeneral.Ayarlar.LogoTamDonem + "CLFICHE (" +
                            "FICHENO, " +								            //1	
                            "DATE_, " +									            //2 	
                            "DOCODE, " +								            //3	
                            "TRCODE, " +								            //4
                            "SPECCODE, " +								            //5
                            "CYPHCODE, " +								            //6 
                            "BRANCH,"	+                                            //7
                            "DEPARTMENT, "	+                                        //8
                            "GENEXP1, " +								            //9 
                            "GENEXP2, " +								            //10
                            "GENEXP3, " +								            //11 
                            "GENEXP4, " +								            //12
                            "DEBIT, " +									            //13 
                            "CREDIT, " +								            //14
                            "REPDEBIT, " +                                        //15 
                            "REPCREDIT, " +                                        //16
                            "CAPIBLOCK_CREATEDBY, " +                                //17
                            "CAPIBLOCK_CREADEDDATE, " +                                //18
                            "CAPIBLOCK_CREATEDHOUR, " +									//19
                            "CAPIBLOCK_CREATEDMIN, " +									//20
                            "CAPIBLOCK_CREATEDSEC, " +									//21
                            "CAPIBLOCK_MODIFIEDBY, " +									//22
                            "CAPIBLOCK_MODIFIEDDATE, " +                                        //23
                            "CAPIBLOCK_MODIFIEDHOUR, " +									    //24
                            "CAPIBLOCK_MODIFIEDMIN, " +							                //25
                            "CAPIBLOCK_MODIFIEDSEC, " +							            //26
                            "ACCOUNTED, " +										    //27
                            "INVOREF," +                                            //28
                            "CASHACCREF," +                                            //29
                            "CASHCENREF," +                                            //30
                            "PRINTCNT, " +                                            //31
                            "CANCELLED," +                                            //32
                            "CANCELLEDACC," +                                        //33
                            "ACCFICHEREF," +                                        //34 	
                            "GENEXCTYP," +                                            //35
                            "LINEEXCTYP," +                                            //36
                            "TEXTINC," +                                            //37
                            "SITEID," +                                                //38
                            "RECSTATUS," +                                            //39
                            "ORGLOGICREF," +                                        //40
                            "WFSTATUS," +                                            //41
                            "TIME," +                                                //42
                            "CLCARDREF," +                                            //43
                            "BANKACCREF," +                                            //44 
                            "BNACCREF," +                                            //45
                            "BNCENTERREF," +                                        //46
                            "TRADINGGRP," +                                            //47
                            "POSCOMMACCREF," +                                        //48
                            "POSCOMMCENREF," +                                        //49
                            "POINTCOMMACCREF," +                                    //50
                            "POINTCOMMCENREF," +                                    //51
                            "PROJECTREF," +                                         //52
                            "STATUS," +                                             //53
                            "WFLOWCRDREF," +                                        //54
                            "ORGLOGOID," +                                            //55
                            "AFFECTCOLLATRL," +                                        //56
                            "GRPFIRMTRANS," +                                        //57
                            "AFFECTRISK," +                                            //58
                            "POSTERMINALNR," +                                        //59
                            "POSTERMINALNUM," +                                        //60
                            "APPROVE," +                                            //61
                            "APPROVEDATE," +                                        //62
                            "SALESMANREF, " +											//63
                            "CSTRANSREF," +                                            //64
                            "DOCDATE )" +												//65
                            "VALUES (";
            // FICHENO is bound. DATE_ is midnight of dtTarih, and its time of day is packed into
            // the TIME column further on.
            insert = insert + "@FICHENO, ";                                    //1
            insert = insert + sStartDate(dtTarih) + ", ";                                    //2
            insert = insert + "@DOCODE, ";                                        //3
            // TRCODE is an Int16 written as an integer literal.
            insert = insert + TRCODE + ", ";                                            //4
            insert = insert + "@SPECCODE, ";                                    //5
            insert = insert + "@CYPHCODE, ";                                    //6
            insert = insert + "0" + " , ";                                                //7
            insert = insert + "0" + " , ";                                                //8
            // The description fills GENEXP1, while GENEXP2 to GENEXP4 are empty text.
            insert = insert + "@aciklama, ";                                    //9
            insert = insert + "'" + "" + "', ";                                            //10
            insert = insert + "'" + "" + "', ";                                            //11
            insert = insert + "'" + "" + "', ";                                            //12  
            // DEBIT and CREDIT go in as point-decimal text, and REPDEBIT and REPCREDIT stay 0.
            insert = insert + CommaToPoint(DEBIT) + ", ";                                //13
            insert = insert + CommaToPoint(CREDIT) + ", ";                                //14
            insert = insert + "0" + " , ";                                                //15  
            insert = insert + "0" + " , ";                                                //16
            // CAPIBLOCK_CREATEDBY is 1. The created day, hour, minute and second come from
            // createDate, not dtTarih, and the modified date is null.
            insert = insert + "1" + " , ";                                                //17
            insert = insert + sStartDate(createDate) + ", ";                                    //18
            insert = insert + createDate.Hour + ", ";                                        //19
            insert = insert + createDate.Minute + ", ";                                        //20
            insert = insert + createDate.Second + ", ";                                        //21
            insert = insert + "0" + " , ";                                                //22
            insert = insert + "null" + " , ";                                            //23
            insert = insert + "0" + " , ";                                                //24
            insert = insert + "0" + " , ";                                                //25
            insert = insert + "0" + " , ";                                                //26
            insert = insert + "0" + " , ";                                                //27
            insert = insert + "0" + " , ";                                                //28
            insert = insert + "0" + " , ";                                                //29
            insert = insert + "0" + " , ";                                                //30
            insert = insert + "0" + " , ";                                                //31
            insert = insert + "0" + " , ";                                                //32
            insert = insert + "0" + " , ";                                                //33 
            insert = insert + "0" + " , ";                                                //34
            // GENEXCTYP is 1 here, where the order header writes 2.
            insert = insert + "1" + " , ";                                                //35		
            insert = insert + "0" + " , ";                                                //36 
            insert = insert + "0" + " , ";                                                //37		
            insert = insert + "0" + " , ";                                                //38		
            // RECSTATUS is 1.
            insert = insert + "1" + " , ";                                                //39		
            insert = insert + "0" + " , ";                                                //40
            insert = insert + "0" + " , ";                                                //41
            // TIME packs dtTarih's time as in the order tables. At 08:05:00 it is 8*16777216 +
            // 5*65536 = 134217728 + 327680 = 134545408.
            insert = insert + (dtTarih.Hour * 0x1000000 + dtTarih.Minute * 0x10000 + dtTarih.Second * 0x100).ToString() + " , ";//42
            // CLCARDREF and BANKACCREF come from the caller.
            insert = insert + CLCARDREF + " , ";                                        //43
            insert = insert + BANKACCREF + " , ";                                        //44
            insert = insert + "0" + " , ";                                                //45
            insert = insert + "0" + " , ";                                                //46
            insert = insert + "'" + "" + "'" + " , ";                                    //47
            insert = insert + "0" + " , ";                                                //48
            insert = insert + "0" + " , ";                                                //49
            insert = insert + "0" + " , ";                                                //50
            insert = insert + "0" + " , ";                                                //51 
            insert = insert + "0" + " , ";                                                //52
            insert = insert + "0" + " , ";                                                //53
            insert = insert + "0" + " , ";                                                //54
            insert = insert + "'" + "" + "'" + " , ";                                    //55
            insert = insert + "0" + " , ";                                                //56
            insert = insert + "0" + " , ";                                                //57
            // AFFECTRISK comes from the caller here, not a fixed 1 as in the order header.
            insert = insert + AFFECTRISK + " , ";                                        //58
            insert = insert + "0" + " , ";                                                //59
            insert = insert + "'" + "" + "'" + " , ";                                    //60
            insert = insert + "0" + " , ";                                                //61
            // APPROVEDATE is null, SALESMANREF and CSTRANSREF are 0, and DOCDATE is null.
            insert = insert + "null" + " , ";                                            //62
            insert = insert + "0" + " , ";                                                //63 
            insert = insert + "0" + " , ";                                                //64
            insert = insert + "null" + ")";                                                //65
            // Same identity read as in the other inserts; the cast keeps the unboxing to int
            // valid.
            insert = insert + "; SELECT cast(SCOPE_IDENTITY() as int);";
            // Null strings become empty text, so every bound parameter has a value and SqlClient
            // accepts the command.
            comm.Parameters.AddWithValue("@FICHENO", FICHENO ?? "");
            comm.Parameters.AddWithValue("@DOCODE", DOCODE ?? "");
            comm.Parameters.AddWithValue("@SPECCODE", SPECCODE ?? "");
            comm.Parameters.AddWithValue("@CYPHCODE", CYPHCODE ?? "");
            comm.Parameters.AddWithValue("@aciklama", aciklama ?? "");
            comm.CommandText = insert;
            _LREF = (int)comm.ExecuteScalar();

            return _LREF;
        }

    }
}
