/*
 * Copies salesman, account-balance and unit-barcode rows from the source SQL Server database
 * (clsGeneral.sqlConn) into local SQL Server Compact tables (clsGeneral.ceConn). Each sync reads a
 * date watermark from its local table and, unless clsGeneral.GuncelFull is set or the table is
 * empty, asks the server only for rows stamped later; otherwise it does a full pass. It first
 * counts the matching rows so the value passed to mesaj.ProcGoster climbs toward 100, then streams
 * rows through a SqlDataReader while writing each one with a single reused SqlCeCommand. The
 * balance and barcode syncs first create a server-side stamp table and trigger if absent, and
 * filter on those stamps. Each sync returns true when done, or false after an exception is
 * reported.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlServerCe;
using System.Data.SqlClient;
using System.Data.Common;
using System.Xml.XPath;
using GalneNor.Classes;
using GalneNor.Sistem;
using GalneNor.Forms;

namespace GalneNor.General
{
    partial class clsDatabase
    {
      
        /// <summary>
        /// Syncs salesman rows with ACTIVE = 0 for firm Ayarlar.Logo_Firma into the local plasiyer
        /// table, keyed by LOGICALREF, storing each row's computed change date in LDate so the next
        /// run can resume from max(LDate).
        /// </summary>
        public static Boolean Update_Plasiyer(fResultMessage mesaj)
        {
            try
            {
                // Builds one datetime per row: the modified stamp when CAPIBLOCK_MODIFIEDDATE is
                // set, otherwise the created stamp. DATEDIFF(dd, 0, date) keeps only the whole day
                // count, so any time part is dropped, and the separate hour, minute and second
                // columns are then added back; for hour 14, minute 5, second 9 the result is
                // 14:05:09 on that day. A null date becomes day 0, the datetime base day.
                string LOGO_DATE = " (CASE WHEN C.CAPIBLOCK_MODIFIEDDATE IS NULL THEN DATEADD(second,C.CAPIBLOCK_CREATEDSEC,DATEADD(minute,C.CAPIBLOCK_CREATEDMIN,DATEADD(Hour,C.CAPIBLOCK_CREATEDHOUR, DATEDIFF(dd, 0, isnull(C.CAPIBLOCK_CREADEDDATE,0))))) ELSE DATEADD(second,C.CAPIBLOCK_MODIFIEDSEC,DATEADD(minute,C.CAPIBLOCK_MODIFIEDMIN,DATEADD(Hour,C.CAPIBLOCK_MODIFIEDHOUR,DATEDIFF(dd, 0, isnull(C.CAPIBLOCK_MODIFIEDDATE,0))))) END) ";
                mesaj.ProcGoster(true, 0);
        
                String buyukTarih = "";
                
                int adet = 0;
                int adet2 = 0;
            
                double procstep = 1;

                DateTime lastdate = new DateTime(1900, 1, 1);
               
                // The same SqlCeCommand object is reused below for the full delete, the per-row
                // delete and the insert, so its text is swapped while its parameter collection
                // accumulates.
                SqlCeCommand sqlceLastDateCommand = new SqlCeCommand("select max(LDate) from plasiyer", clsGeneral.ceConn);
                object lastdateobj = sqlceLastDateCommand.ExecuteScalar();
                // max() over an empty table returns DBNull, which forces a full pass; GuncelFull
                // forces one too. In both cases lastdate stays at its base default and buyukTarih
                // stays empty.
                if (lastdateobj != System.DBNull.Value && !clsGeneral.GuncelFull)
                {
                    lastdate = (DateTime)lastdateobj;
                    // buyukTarih doubles as the incremental flag: later steps test it against ""
                    // to choose between wiping the table and deleting row by row.
                    buyukTarih = " and " + LOGO_DATE + "  > @lastDate ";
                }

                mesaj.ProcGoster(true, 1);
                 
            
                SqlCommand sqlAdetSelect = new SqlCommand();
                sqlAdetSelect.Connection = clsGeneral.sqlConn;
                sqlAdetSelect.CommandText = "select count(*) " +
                                          " from LG_SLSMAN C " +
                                          " where(C.FIRMNR=@firma And C.ACTIVE = 0)  " + buyukTarih;
                // @lastDate is added even on a full pass, where the text does not use it. It stays
                // in the parameter collection when CommandText is replaced, which is how the
                // reader query below gets the same value.
                sqlAdetSelect.Parameters.AddWithValue("@lastDate", lastdate);
                sqlAdetSelect.Parameters.AddWithValue("@firma", clsGeneral.Ayarlar.Logo_Firma);
                // The count uses the same FROM and WHERE as the reader query, so adet equals the
                // number of rows the loop will read.
                adet = (int)sqlAdetSelect.ExecuteScalar();

                // Spreads 97 progress points over the rows. With 194 rows each row adds 0.5. With
                // 0 rows the double division gives infinity rather than throwing, and the loop
                // that uses it never runs.
                procstep = (double)97 / (double)adet;
                mesaj.ProcGoster(true, 2);
            
            
                //Burada sadece son update edilen kayıtları almaya çalışıyorum...
                sqlAdetSelect.CommandText = "select LOGICALREF,CODE,DEFINITION_,"+ LOGO_DATE +" AS Tarih " +
                                          " from LG_SLSMAN C " +                                          
                                         " where(C.FIRMNR=@firma And C.ACTIVE = 0)  " + buyukTarih +
                                         " ORDER BY " + LOGO_DATE;

                SqlDataReader dr;
                // The reader keeps the server connection busy until Close, while all writes in the
                // loop go through the separate Compact connection.
                dr = sqlAdetSelect.ExecuteReader();
                mesaj.ProcGoster(true, 3);
                // A full pass empties the local table before any insert. This runs before the
                // parameters are added, and the delete text needs none.
                if (buyukTarih == "")
                {
                    sqlceLastDateCommand.CommandText = "delete from plasiyer";
                    sqlceLastDateCommand.ExecuteNonQuery();
                }
                // The four parameters are added once and only their values change per row. The
                // delete text uses just @plasiyeriD; the insert uses all four.
                sqlceLastDateCommand.Parameters.Add("@plasiyeriD", System.Data.SqlDbType.Int);
                sqlceLastDateCommand.Parameters.Add("@LDate", SqlDbType.DateTime);
                sqlceLastDateCommand.Parameters.Add("@plasiyerKod", System.Data.SqlDbType.NVarChar);
                sqlceLastDateCommand.Parameters.Add("@plasiyerAdi", System.Data.SqlDbType.NVarChar);
            
                while (dr.Read())
                {                  
                    // On an incremental pass, deleting any existing row with this ID before
                    // inserting makes each changed salesman replace its old copy instead of adding
                    // a duplicate.
                    if (buyukTarih != "")
                    {
                        //daha önce gelmişse, önce silinir
                        sqlceLastDateCommand.CommandText = "delete from plasiyer where plasiyerID=@plasiyeriD";
                        sqlceLastDateCommand.Parameters["@plasiyeriD"].Value = dr["LOGICALREF"];
                        sqlceLastDateCommand.ExecuteNonQuery();
                    }
                    sqlceLastDateCommand.CommandText = "insert into plasiyer (plasiyerID, LDate, plasiyerKod, plasiyerAdi ) values (@plasiyeriD, @LDate, @plasiyerKod, @plasiyerAdi)";
                    sqlceLastDateCommand.Parameters["@plasiyeriD"].Value = dr["LOGICALREF"];
                    sqlceLastDateCommand.Parameters["@LDate"].Value = dr["Tarih"];
                    sqlceLastDateCommand.Parameters["@plasiyerKod"].Value = dr["CODE"];
                    sqlceLastDateCommand.Parameters["@plasiyerAdi"].Value = dr["DEFINITION_"];
                    sqlceLastDateCommand.ExecuteNonQuery();
                    adet2++;
                    // Progress starts at 3 after the setup steps. With adet = 194 the last row
                    // gives 3 + 0.5 × 194 = 100; the cast to int truncates fractional values.
                    mesaj.ProcGoster(true,  (int)(3 + (procstep * adet2)));
                }
                dr.Close();
                sqlAdetSelect.Dispose();
                sqlceLastDateCommand.Dispose();
                return true;
            }
            catch (SqlException ex)
            {
                // Server-side errors are passed to clsError.Error. Any other error is shown in a
                // message box titled "Hata". Both paths fall through to return false.
                clsError.Error(ex);
            }
            catch (System.Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "Hata");
            }
            return false;
        }

        /// <summary>
        /// Passing cariID 0 means every account is refreshed and progress is reported.
        /// </summary>
        public static Boolean Update_Cari_Bakiye(fResultMessage mesaj)
        {
            return Update_Cari_Bakiye(mesaj, 0);
        }

        /// <summary>
        /// Overwrites cariBakiye in the local cari table with the current-period balance from the
        /// server, either for every qualifying account (cariID 0) or for the one account whose
        /// LOGICALREF is cariID. There is no watermark, so every qualifying row is read each time.
        /// </summary>
        public static Boolean Update_Cari_Bakiye(fResultMessage mesaj, int cariID)
        {
            try
            {
                // A single-account refresh never calls ProcGoster, here or in the loop.
                if (cariID==0)
                {
                    mesaj.ProcGoster(true, 0);
                }
                int adet = 0;
                int adet2 = 0;

                double procstep = 1;

                // This is only an UPDATE. An account that exists on the server but not in the
                // local cari table matches no row and is silently skipped; nothing is inserted.
                SqlCeCommand sqlceUpdateCommand = new SqlCeCommand("UPDATE cari SET cariBakiye=@cariBakiye where cariID=@cariiD", clsGeneral.ceConn);
            
                SqlCommand sqlAdetSelect = new SqlCommand();
                sqlAdetSelect.Connection = clsGeneral.sqlConn;

                // Table names are built from the configured firm prefix (CLCARD) and period prefix
                // (GNTOTCL). Because T.TOTTYP = 1 sits in the WHERE clause, accounts with no
                // matching GNTOTCL row get a NULL TOTTYP and are dropped, so only accounts with a
                // total row are counted.
                sqlAdetSelect.CommandText = "select count(*) " +
                                          " from " + clsGeneral.Ayarlar.LogoTamFirma + "CLCARD C " +
                                          " LEFT JOIN " + clsGeneral.Ayarlar.LogoTamDonem + "GNTOTCL T ON C.LOGICALREF=T.CARDREF " +
                                          " where(C.CARDTYPE IN (1,3) And C.ACTIVE = 0 " +
                                               "And T.TOTTYP = 1" +
                                               ") ";
                if (cariID > 0)
                {
                    // cariID is an int, so only digits and an optional minus sign reach the SQL
                    // text. The clause is appended after the closing parenthesis and joins the
                    // same WHERE with "and".
                    sqlAdetSelect.CommandText += " and c.LOGICALREF=" + cariID.ToString();
                }
                adet = (int)sqlAdetSelect.ExecuteScalar();

                // Uses 98 points because only steps 0 to 2 come before the loop. With 49 rows each
                // row adds 2, and the last row reaches 2 + 98 = 100.
                procstep = (double)98 / (double)adet;
                if (cariID == 0)
                {
                    mesaj.ProcGoster(true, 1);
                }

                // The balance is debit minus credit, so a total row with DEBIT 1500 and CREDIT 400
                // stores 1100. The count and this select share the same filters, including the
                // optional cariID clause.
                sqlAdetSelect.CommandText = "select C.LOGICALREF as cariID,(T.DEBIT - T.CREDIT ) as bakiye " +
                                         " from " + clsGeneral.Ayarlar.LogoTamFirma + "CLCARD C " +
                                         " LEFT JOIN " + clsGeneral.Ayarlar.LogoTamDonem + "GNTOTCL T ON C.LOGICALREF=T.CARDREF " +
                                         " where(C.CARDTYPE IN (1,3) And C.ACTIVE = 0 " +
                                               "And T.TOTTYP = 1" +
                                                ") ";
                if (cariID > 0)
                {
                    sqlAdetSelect.CommandText += " and c.LOGICALREF=" + cariID.ToString();                    
                }
                SqlDataReader dr = sqlAdetSelect.ExecuteReader();
                if (cariID == 0)
                {
                    mesaj.ProcGoster(true, 2);
                }
                sqlceUpdateCommand.Parameters.Add("@cariiD", System.Data.SqlDbType.Int);
                // Money matches the local cariBakiye column type used by the UPDATE.
                sqlceUpdateCommand.Parameters.Add("@cariBakiye", SqlDbType.Money);
             
                while (dr.Read())
                {
                    sqlceUpdateCommand.Parameters["@cariiD"].Value = dr["cariID"];
                    sqlceUpdateCommand.Parameters["@cariBakiye"].Value = dr["bakiye"];
                    sqlceUpdateCommand.ExecuteNonQuery();
                    adet2++;
                    if (cariID == 0)
                    {
                        mesaj.ProcGoster(true, (int)(2 + (procstep * adet2)));
                    }
                }
                dr.Close();
                sqlAdetSelect.Dispose();
                sqlceUpdateCommand.Dispose();
                return true;
            }
            catch (SqlException ex)
            {
                clsError.Error(ex);
            }
            catch (System.Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "Hata");
            }
            return false;
        }
        /// <summary>
        /// Passing cariID 0 means every account is refreshed and progress is reported.
        /// </summary>
        public static Boolean New_Update_Cari_Bakiye(fResultMessage mesaj)
        {
            return New_Update_Cari_Bakiye(mesaj, 0);
        }
        /// <summary>
        /// Same refresh as Update_Cari_Bakiye, but incremental. A trigger-fed stamp table on the
        /// server records when each account's totals last changed, and the local cari.LBakiyeDate
        /// keeps the stamp last copied. Only accounts stamped after the local maximum are read.
        /// With cariID 0 the stamp is stored too, which advances the watermark.
        /// </summary>
        public static Boolean New_Update_Cari_Bakiye(fResultMessage mesaj, int cariID)
        {
            try
            {
                if (cariID == 0)
                {
                    mesaj.ProcGoster(true, 0);
                }
                String buyukTarih = "";
              
                int adet = 0;
                int adet2 = 0;
                double procstep = 1;              
                DateTime lastdate = new DateTime(1900, 1, 1);


                // The watermark is the newest stamp already copied into any local account. DBNull
                // (no stamps yet) or GuncelFull leaves buyukTarih empty, so every qualifying
                // account is read.
                SqlCeCommand sqlceLastDateCommand = new SqlCeCommand("select max(LBakiyeDate) from cari", clsGeneral.ceConn);
                object lastdateobj = sqlceLastDateCommand.ExecuteScalar();
                if (lastdateobj != System.DBNull.Value && !clsGeneral.GuncelFull)
                {
                    lastdate = (DateTime)lastdateobj;
                    // Both sides of this comparison come from the server's GETDATE() written by
                    // the trigger, so local and server clocks are never compared. The filter also
                    // applies when cariID > 0, so a single account is refreshed on an incremental
                    // pass only if its stamp is newer than the watermark.
                    buyukTarih = " and B.lastDate > @lastDate ";
                }

                // Unlike the steps around it, this progress call is made even for a single-account
                // refresh.
                mesaj.ProcGoster(true,1);

                // The command that just read the watermark is repointed to the balance update. Its
                // text is replaced again below when cariID > 0.
                sqlceLastDateCommand.CommandText = "UPDATE cari SET cariBakiye=@cariBakiye, LBakiyeDate=@Tarih where cariID=@cariiD";
            
            
                SqlCommand sqlAdetSelect = new SqlCommand();
                sqlAdetSelect.Connection = clsGeneral.sqlConn;

                // Below version 21800, as returned by firmaVersiyon, the totals source and trigger
                // target is the period table under LogoTamDonem with an AFTER-style FOR trigger.
                // Otherwise they are the object under ViewTamDonem with an INSTEAD OF trigger.
                String selectcmd = clsGeneral.Ayarlar.ViewTamDonem;
                String newParam = " instead of ";
                int vers = firmaVersiyon();
                if (vers < 21800)
                {
                    selectcmd = clsGeneral.Ayarlar.LogoTamDonem;
                    newParam = " FOR ";
                }

                // Creates the stamp table (one row per account id holding its last change time)
                // under the period prefix, only if no user table of that name exists yet, so
                // repeated runs leave existing stamps in place.
                sqlAdetSelect.CommandText = "IF NOT EXISTS (SELECT * FROM sys.objects " +
                                                           "WHERE object_id = OBJECT_ID(N'[dbo].[" + clsGeneral.Ayarlar.LogoTamDonem + "gntotcl_lastdate]') AND type in (N'U'))" +
                                                           "BEGIN " +
                                                            "CREATE TABLE [dbo].[" + clsGeneral.Ayarlar.LogoTamDonem + "gntotcl_lastdate]( " +
                                                            "	[id] [int] NOT NULL, " +
                                                            "	[lastDate] [datetime] NULL, " +
                                                            " CONSTRAINT [PK_" + clsGeneral.Ayarlar.LogoTamDonem + "gntotcl_lastdate] PRIMARY KEY CLUSTERED " +
                                                            "( " +
                                                            "	[id] ASC " +
                                                            ")WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY] " +
                                                            ") ON [PRIMARY] " +
                                                            " END";

                sqlAdetSelect.ExecuteNonQuery();

                // CREATE TRIGGER must be the only statement in its batch, so it cannot sit
                // directly inside IF NOT EXISTS; wrapping it in sp_executesql gets around that.
                // The trigger walks the CARDREF values in inserted with a cursor and either
                // updates or inserts that id's row with GETDATE(). Because of the existence check,
                // a trigger already present is kept as it is, even if it was made with the other
                // target or mode.
                sqlAdetSelect.CommandText = "IF NOT EXISTS (SELECT * FROM sys.triggers " +
                                            "WHERE object_id = OBJECT_ID(N'[dbo].[trig_" + clsGeneral.Ayarlar.LogoTamDonem + "gntotcl_lastDate]'))  " +
                                            "EXEC dbo.sp_executesql @statement = N'create TRIGGER [dbo].[trig_" + clsGeneral.Ayarlar.LogoTamDonem + "gntotcl_lastDate] " +
                                            "   ON  [dbo].[" + selectcmd + "GNTOTCL] " + newParam + " INSERT,UPDATE " +
                                            "AS  " +
                                            "BEGIN " +
                                            "	SET NOCOUNT ON; " +
                                            "	declare @id int " +
                                            "	declare @adet int " +
                                            "	" +
                                            "DECLARE imlec CURSOR FOR " +
                                            "	select CARDREF FROM inserted " +
                                            "  " +
                                            "	OPEN imlec " +
                                            "	FETCH NEXT FROM imlec INTO @id " +
                                            "  " +
                                            "	WHILE @@FETCH_STATUS = 0 " +
                                            "	BEGIN " +
                                            "	select @adet=COUNT(*) from " + clsGeneral.Ayarlar.LogoTamDonem + "gntotcl_lastdate where id =@id " +
                                            "	if @adet > 0 /*varsa*/ " +
                                            "		UPDATE " + clsGeneral.Ayarlar.LogoTamDonem + "gntotcl_lastdate set lastDate = GETDATE() where id =@id   " +
                                            "	else  " +
                                            "		insert into " + clsGeneral.Ayarlar.LogoTamDonem + "gntotcl_lastdate values(@id, GETDATE())   " +
                                            "	  " +
                                            "		FETCH NEXT FROM imlec INTO @id " +
                                            "	END " +
                                            "	CLOSE imlec;   " +
                                            "  " +
                                            "	DEALLOCATE imlec; " +
                                            "END'";


                sqlAdetSelect.ExecuteNonQuery();

                // The stamp table is LEFT JOINed, but on an incremental pass a missing stamp gives
                // NULL, which never satisfies B.lastDate > @lastDate. So accounts never touched
                // since the trigger appeared are read only on a full pass.
                sqlAdetSelect.CommandText = "select count(*) " +
                                        " from " + clsGeneral.Ayarlar.LogoTamFirma + "CLCARD C " +
                                        " LEFT JOIN " + selectcmd + "GNTOTCL T ON C.LOGICALREF=T.CARDREF " +
                                        " LEFT JOIN " + clsGeneral.Ayarlar.LogoTamDonem + "gntotcl_lastdate B ON T.CARDREF=B.id " +
                                        " where(C.CARDTYPE IN (1,3) And C.ACTIVE = 0 " +
                                             "And T.TOTTYP = 1" +
                                         ") " + buyukTarih;
                
                if (cariID > 0)
                {
                    sqlAdetSelect.CommandText += " and c.LOGICALREF=" + cariID.ToString();
                }

                // Added after the cariID clause but before execution; it stays on the command for
                // the reader query below.
                sqlAdetSelect.Parameters.AddWithValue("@lastDate", lastdate);

                
                 
                adet = (int)sqlAdetSelect.ExecuteScalar();

                // Progress runs from 2 + 97/adet up to 99 on the last row, since the loop adds to
                // 2 rather than 3.
                procstep = (double)97 / (double)adet;

                if (cariID == 0)
                {
                    mesaj.ProcGoster(true, 2);
                }

                //Burada sadece son update edilen kayıtları almaya çalışıyorum...
                sqlAdetSelect.CommandText = "select C.LOGICALREF as cariID,(T.DEBIT - T.CREDIT ) as bakiye, isnull(B.lastDate,'1900-1-1') as Tarih " +
                                          " from " + clsGeneral.Ayarlar.LogoTamFirma + "CLCARD C " +
                                          " LEFT JOIN " + selectcmd + "GNTOTCL T ON C.LOGICALREF=T.CARDREF " +
                                          " LEFT JOIN " + clsGeneral.Ayarlar.LogoTamDonem + "gntotcl_lastdate B ON T.CARDREF=B.id " +
                                          " where(C.CARDTYPE IN (1,3) And C.ACTIVE = 0 " +
                                                "And T.TOTTYP = 1" +
                                                ") " + buyukTarih;
                if (cariID > 0)
                {
                    sqlAdetSelect.CommandText += " and c.LOGICALREF=" + cariID.ToString();
                }
                // ORDER BY has to come last, so it is added after the optional cariID clause. In
                // ascending order SQL Server puts NULL stamps first, so the newest stamps are
                // written last.
                sqlAdetSelect.CommandText += " ORDER BY B.lastDate";
                SqlDataReader dr = sqlAdetSelect.ExecuteReader();
                if (cariID == 0)
                {
                    mesaj.ProcGoster(true, 3);
                }
                // With cariID > 0 only that account is written, and its stamp is left as it was,
                // so the shared watermark does not move.
                if (cariID > 0)
                {
                    sqlceLastDateCommand.CommandText = "UPDATE cari SET cariBakiye=@cariBakiye where cariID=@cariiD";
                }
                sqlceLastDateCommand.Parameters.Add("@cariiD", System.Data.SqlDbType.Int);
                sqlceLastDateCommand.Parameters.Add("@cariBakiye", SqlDbType.Money);
                sqlceLastDateCommand.Parameters.Add("@Tarih", SqlDbType.DateTime);
                
                
                while (dr.Read())
                {
                    sqlceLastDateCommand.Parameters["@cariiD"].Value = dr["cariID"];
                    sqlceLastDateCommand.Parameters["@cariBakiye"].Value = dr["bakiye"];
                    sqlceLastDateCommand.Parameters["@Tarih"].Value = dr["Tarih"];
                    sqlceLastDateCommand.ExecuteNonQuery();
                    adet2++;
                    if (cariID == 0)
                    {
                        mesaj.ProcGoster(true, (int)(2 + (procstep * adet2)));
                    }
                }
                dr.Close();
                sqlAdetSelect.Dispose();
                sqlceLastDateCommand.Dispose();
                return true;
            }
            catch (SqlException ex)
            {
                clsError.Error(ex);
            }
            catch (System.Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "Hata");
            }
            return false;
        }

        /// <summary>
        /// Syncs the item unit rows (with their barcodes, unit codes and conversion factors) into
        /// the local barkod table, keyed by the unit row's LOGICALREF as unitID. Changes are
        /// tracked through a trigger-fed stamp table under the firm prefix, and the incremental run
        /// is driven by max(LDate).
        /// </summary>
        public static Boolean Update_Barkod_Old(fResultMessage mesaj)
        {
            try
            {
                mesaj.ProcGoster(true, 0);
           
                String buyukTarih = "";
                
                int adet = 0;
                int adet2 = 0;
            
                double procstep = 1;

                DateTime lastdate  = new DateTime(1900, 1, 1);

                // The watermark is the newest unit stamp already copied; DBNull or GuncelFull
                // leaves buyukTarih empty, which means a full wipe and reload.
                SqlCeCommand sqlceLastDateCommand = new SqlCeCommand("select max(LDate) from barkod", clsGeneral.ceConn);
                object lastdateobj = sqlceLastDateCommand.ExecuteScalar();
                if (lastdateobj != System.DBNull.Value && !clsGeneral.GuncelFull)
                {
                    lastdate = (DateTime)lastdateobj;
                    // The stamp filter applies to the unit row. Barcode, item or unit-line changes
                    // that do not touch ITMUNITA leave its stamp unchanged.
                    buyukTarih = " and LD.lastDate > @lastDate ";
                }

                mesaj.ProcGoster(true, 1);

                SqlCommand sqlAdetSelect = new SqlCommand();
                sqlAdetSelect.Connection = clsGeneral.sqlConn;
                // Same stamp-table pattern as the balance sync, but named under the firm prefix
                // and keyed by ITMUNITA.LOGICALREF.
                sqlAdetSelect.CommandText = "IF NOT EXISTS (SELECT * FROM sys.objects " +
                                                           "WHERE object_id = OBJECT_ID(N'[dbo].[" + clsGeneral.Ayarlar.LogoTamFirma + "itmunita_lastdate]') AND type in (N'U'))" +
                                                           "BEGIN " +
                                                            "CREATE TABLE [dbo].[" + clsGeneral.Ayarlar.LogoTamFirma + "itmunita_lastdate]( " +
                                                            "	[id] [int] NOT NULL, " +
                                                            "	[lastDate] [datetime] NULL, " +
                                                            " CONSTRAINT [PK_" + clsGeneral.Ayarlar.LogoTamFirma + "itmunita_lastdate] PRIMARY KEY CLUSTERED " +
                                                            "( " +
                                                            "	[id] ASC " +
                                                            ")WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY] " +
                                                            ") ON [PRIMARY] " +
                                                            " END";

                sqlAdetSelect.ExecuteNonQuery();

                // Always a FOR INSERT,UPDATE trigger on the ITMUNITA table, with no version
                // switch. As with the balance trigger, an existing one is never replaced.
                sqlAdetSelect.CommandText = "IF NOT EXISTS (SELECT * FROM sys.triggers " +
                                            "WHERE object_id = OBJECT_ID(N'[dbo].[trig_" + clsGeneral.Ayarlar.LogoTamFirma + "itmunita_lastDate]'))  " +
                                            "EXEC dbo.sp_executesql @statement = N'create TRIGGER [dbo].[trig_" + clsGeneral.Ayarlar.LogoTamFirma + "itmunita_lastDate] " +
                                            "   ON  [dbo].[" + clsGeneral.Ayarlar.LogoTamFirma + "ITMUNITA] " +  
                                            "   FOR INSERT,UPDATE " +
                                            "AS  " +
                                            "BEGIN " +
                                            "	SET NOCOUNT ON; " +
                                            "	declare @id int " +
                                            "	declare @adet int " +
                                            "	" +
                                            "DECLARE imlec CURSOR FOR " +
                                            "	select LOGICALREF FROM inserted " +
                                            "  " +
                                            "	OPEN imlec " +
                                            "	FETCH NEXT FROM imlec INTO @id " +
                                            "  " +
                                            "	WHILE @@FETCH_STATUS = 0 " +
                                            "	BEGIN " +
                                            "	select @adet=COUNT(*) from " + clsGeneral.Ayarlar.LogoTamFirma + "itmunita_lastdate where id =@id " +
                                            "	if @adet > 0 /*varsa*/ " +
                                            "		UPDATE " + clsGeneral.Ayarlar.LogoTamFirma + "itmunita_lastdate set lastDate = GETDATE() where id =@id   " +
                                            "	else  " +
                                            "		insert into " + clsGeneral.Ayarlar.LogoTamFirma + "itmunita_lastdate values(@id, GETDATE())   " +
                                            "	  " +
                                            "		FETCH NEXT FROM imlec INTO @id " +
                                            "	END " +
                                            "	CLOSE imlec;   " +
                                            "  " +
                                            "	DEALLOCATE imlec; " +
                                            "END'";


                sqlAdetSelect.ExecuteNonQuery();

                // The INNER JOINs drop unit rows whose item or unit line is missing. The LEFT JOIN
                // to UNITBARCODE yields one row per barcode, so a unit with two barcodes counts
                // twice, and a unit with none counts once. This keeps adet equal to the rows the
                // reader returns.
                sqlAdetSelect.CommandText = "select count(*) " +
                                      " FROM " + clsGeneral.Ayarlar.LogoTamFirma + "ITMUNITA B " +
                                      " LEFT JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "itmunita_lastdate LD ON B.LOGICALREF=LD.id " +
                                      " INNER JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "ITEMS I ON I.LOGICALREF=B.ITEMREF " +
                                      " INNER JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "UNITSETL L ON B.UNITLINEREF=L.LOGICALREF " +
                                      " LEFT JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "UNITBARCODE Z ON B.LOGICALREF = Z.ITMUNITAREF " +
                                     " WHERE (I.CARDTYPE in (1,10,11,12,13) And I.ACTIVE = 0)" + buyukTarih;

                sqlAdetSelect.Parameters.AddWithValue("@lastDate", lastdate);
                adet = (int)sqlAdetSelect.ExecuteScalar();

                procstep = (double)97 / (double)adet;

                mesaj.ProcGoster(true, 2);


                // Units without a barcode row come back with an empty barcode and 0 for type,
                // shift and variant. Ordering by stamp and then unit LOGICALREF keeps every row of
                // one unit adjacent, since all of them share that unit's stamp.
                sqlAdetSelect.CommandText = "SELECT L.UNITSETREF AS USREF,L.LOGICALREF AS UOMREF,L.CODE AS BIRIM, " +
                                         " ISNULL(Z.BARCODE,'') AS BARKOD, I.LOGICALREF  AS SID, B.CONVFACT1 AS CON1,B.CONVFACT2 AS CON2, B.LINENR AS SIRA,I.LOGICALREF, L.DIVUNIT, " +
                                         " ISNULL(Z.TYP,0) TIP, " +
                                         " ISNULL(Z.WBARCODESHIFT,0) HANE, ISNULL(Z.VARIANTREF,0) VARYANT,B.LOGICALREF unitID, isnull(LD.lastDate,'1900-1-1') as Tarih " +
                                         " FROM " + clsGeneral.Ayarlar.LogoTamFirma + "ITMUNITA B " +
                                         " LEFT JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "itmunita_lastdate LD ON B.LOGICALREF=LD.id " +
                                         " INNER JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "ITEMS I ON I.LOGICALREF=B.ITEMREF " +
                                         " INNER JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "UNITSETL L ON B.UNITLINEREF=L.LOGICALREF " +
                                         " LEFT JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "UNITBARCODE Z ON B.LOGICALREF = Z.ITMUNITAREF " +
                                        " WHERE (I.CARDTYPE in (1,10,11,12,13) And I.ACTIVE = 0) " + buyukTarih +
                                        " ORDER BY LD.lastDate, B.LOGICALREF";

                SqlDataReader dr;
                dr = sqlAdetSelect.ExecuteReader();
                mesaj.ProcGoster(true, 3);
                // A full pass clears every local barcode row before reloading, so no separate
                // per-unit delete is needed.
                if (buyukTarih == "")
                {
                    sqlceLastDateCommand.CommandText = "delete from barkod";
                    sqlceLastDateCommand.ExecuteNonQuery();
                }
                // Fourteen parameters are added once; only the insert uses them all, while the
                // per-unit delete uses just @unitiD.
                sqlceLastDateCommand.Parameters.Add("@unitiD", System.Data.SqlDbType.Int);
                sqlceLastDateCommand.Parameters.Add("@stokiD", System.Data.SqlDbType.Int);
                sqlceLastDateCommand.Parameters.Add("@LDate", SqlDbType.DateTime);
                sqlceLastDateCommand.Parameters.Add("@birim", System.Data.SqlDbType.NVarChar);
                sqlceLastDateCommand.Parameters.Add("@barkod", System.Data.SqlDbType.NVarChar);
                sqlceLastDateCommand.Parameters.Add("@USREF", System.Data.SqlDbType.Int);
                sqlceLastDateCommand.Parameters.Add("@UOMREF", System.Data.SqlDbType.Int);
                sqlceLastDateCommand.Parameters.Add("@CON1", SqlDbType.Money);
                sqlceLastDateCommand.Parameters.Add("@CON2", SqlDbType.Money);
                sqlceLastDateCommand.Parameters.Add("@sira", System.Data.SqlDbType.Int);
                sqlceLastDateCommand.Parameters.Add("@divunit", System.Data.SqlDbType.TinyInt);
                sqlceLastDateCommand.Parameters.Add("@tip", System.Data.SqlDbType.TinyInt);
                sqlceLastDateCommand.Parameters.Add("@hane", System.Data.SqlDbType.TinyInt);
                sqlceLastDateCommand.Parameters.Add("@varyantiD", System.Data.SqlDbType.Int);
                // Holds the unitID whose local rows were last deleted. It starts as null, so the
                // first row's Equals check fails and triggers a delete. For unit 42 with barcodes
                // A and B, the first row deletes local rows for 42 and inserts A; the second
                // matches sonUnitID, skips the delete, and inserts B. This relies on the adjacency
                // given by the ORDER BY; otherwise a later row for 42 would delete A.
                object sonUnitID = null;
                while (dr.Read())
                {                  
                    // On an incremental run the first row of each unitID deletes any local rows
                    // with that unitID, then each row inserts its own.
                    if (buyukTarih != "" && !dr["unitID"].Equals(sonUnitID))
                    {
                        sonUnitID = dr["unitID"];
                        //daha önce gelmişse, önce silinir
                        sqlceLastDateCommand.CommandText = "delete from barkod where unitID=@unitiD";
                        sqlceLastDateCommand.Parameters["@unitiD"].Value = dr["unitID"];
                        sqlceLastDateCommand.ExecuteNonQuery();
                    }
             
                    sqlceLastDateCommand.CommandText = "insert into barkod (unitID, stokID, varyantID, LDate, birim, barkod, USREF, UOMREF, CON1, CON2, sira, DIVUNIT, tip, hane ) values (@unitiD, @stokiD, @varyantiD, @LDate, @birim, @barkod, @USREF, @UOMREF, @CON1, @CON2, @sira, @divunit, @tip, @hane)";                      
                    sqlceLastDateCommand.Parameters["@unitiD"].Value = dr["unitID"];
                    sqlceLastDateCommand.Parameters["@stokiD"].Value = dr["SID"];
                    sqlceLastDateCommand.Parameters["@LDate"].Value = dr["Tarih"];
                    sqlceLastDateCommand.Parameters["@birim"].Value = dr["BIRIM"];
                    sqlceLastDateCommand.Parameters["@barkod"].Value = dr["BARKOD"];
                    sqlceLastDateCommand.Parameters["@USREF"].Value = dr["USREF"];
                    sqlceLastDateCommand.Parameters["@UOMREF"].Value = dr["UOMREF"];
                    sqlceLastDateCommand.Parameters["@CON1"].Value = dr["CON1"];
                    sqlceLastDateCommand.Parameters["@CON2"].Value = dr["CON2"];
                    sqlceLastDateCommand.Parameters["@sira"].Value = dr["SIRA"];
                    sqlceLastDateCommand.Parameters["@divunit"].Value = dr["DIVUNIT"];
                    sqlceLastDateCommand.Parameters["@tip"].Value = dr["TIP"];
                    sqlceLastDateCommand.Parameters["@hane"].Value = dr["HANE"];
                    sqlceLastDateCommand.Parameters["@varyantiD"].Value = dr["VARYANT"];
                    sqlceLastDateCommand.ExecuteNonQuery();
                    adet2++;
                    // Progress runs from 3 up to 100 on the last row; with adet = 97 each row adds
                    // exactly 1.
                    mesaj.ProcGoster(true, (int)(3 + (procstep * adet2)));
                }
                dr.Close();
                sqlAdetSelect.Dispose();
                sqlceLastDateCommand.Dispose();
                // Reaching here means every row was written; any exception skips the disposals and
                // falls through to return false.
                return true;
            }
            catch (SqlException ex)
            {
                clsError.Error(ex);
            }
            catch (System.Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "Hata");
            }
            return false;
        }
    }
}
