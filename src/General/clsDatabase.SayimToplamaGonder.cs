/*
 * Copies records from the device to the SQL Server database. One method sends a local sayim row
 * with its sayimSub lines and matching Sltrans rows, read from the SQL Server CE database. Three
 * methods send the toplama, toplama kontrol and yukleme slips from in-memory slip objects. The
 * last sends every pending nakitTahsilat row through insert helpers. All methods use the shared
 * connections clsGeneral.ceConn and clsGeneral.sqlConn. Server identity values from SCOPE_IDENTITY
 * become the keys of child rows, so server ids replace local ones. Each method catches every
 * exception, shows it in a message box and returns false instead of throwing.
 */
using System;
using System.Windows.Forms;
using System.Data.Common;
using System.Data.SqlServerCe;
using System.Data;
using System.Data.SqlClient;

namespace GalneNor.General
{
    partial class clsDatabase
    {
        /// <summary>
        /// Sends the local sayim row chosen by sayimID to the server, with its sayimSub lines and
        /// the matching Sltrans rows. It returns true even when no row matches, for example when
        /// that id's transfer flag is not 0, because the read loop then never runs. It returns
        /// false after a message box when a connection is not open or any step throws.
        /// </summary>
        public static bool SendSayimToServer(int sayimID)
        {
            try
            {
                SqlCeCommand cmd = new SqlCeCommand(), sayimLine = new SqlCeCommand(), sltrans = new SqlCeCommand(), sayim = new SqlCeCommand();
                SqlCeDataReader sayimO, sayimLO, sltransO;

                SqlCommand cmdS = new SqlCommand();
                // These hold the server identity of the header and of the current line. They
                // become the foreign keys of the rows inserted below, in place of the local ids.
                int sayimInsertId = 0, sayimLineInsertId = 0;

                // Both connections must already be open; this method only checks their state and
                // never opens them.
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

                cmdS.Connection = clsGeneral.sqlConn;
                cmd.Connection = clsGeneral.ceConn;
                sayimLine.Connection = clsGeneral.ceConn;
                sltrans.Connection = clsGeneral.ceConn;
                sayim.Connection = clsGeneral.ceConn;

                // Creates the line table on first use. Each table name puts
                // clsGeneral.Ayarlar.LogoTamDonem between AS_ and the suffix, so each value of
                // that setting gets its own set of tables. The IF NOT EXISTS guard makes this a
                // no-op once the table exists, so it is safe to send on every call.
                cmdS.CommandText = "IF NOT EXISTS (SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'[dbo].[AS_" + clsGeneral.Ayarlar.LogoTamDonem + "MSAYIMLINE]') " +
                    "AND type in (N'U')) BEGIN CREATE TABLE [dbo].[AS_" + clsGeneral.Ayarlar.LogoTamDonem + "MSAYIMLINE]( " +
                    "\t[id] [int] IDENTITY(1,1) NOT NULL, " +
                    "\t[sayimID] [int] NULL, " +
                    "\t[stokID] [int] NULL, " +
                    "\t[varyantID] [int] NULL, " +
                    "\t[miktar] [float] NULL, " +
                    "\t[birim] [nvarchar](11) NULL, " +
                    "\t[CON1] [float] NULL, " +
                    "\t[CON2] [float] NULL, " +
                    "\t[USREF] [int] NULL, " +
                    "\t[UOMREF] [int] NULL, " +
                    " CONSTRAINT [PK_AS_" + clsGeneral.Ayarlar.LogoTamDonem + "MSAYIMLINE] PRIMARY KEY CLUSTERED  ( " +
                    "\t[id] ASC )WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY] ) ON [PRIMARY] END";
                cmdS.ExecuteNonQuery();


                // Header table, with the same guard. Its identity id is the value later read back
                // as sayimInsertId.
                cmdS.CommandText = "IF NOT EXISTS (SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'[dbo].[AS_" + clsGeneral.Ayarlar.LogoTamDonem + "MSAYIM]') AND type in (N'U')) " +
                    "BEGIN CREATE TABLE [dbo].[AS_" + clsGeneral.Ayarlar.LogoTamDonem + "MSAYIM]( " +
                    " [id] [int] IDENTITY(1,1) NOT NULL, " +
                    "\t[tarih] [datetime] NULL, " +
                    "\t[createTarih] [datetime] NULL, " +
                    "\t[plasiyerID] [int] NULL, " +
                    "\t[aciklama] [nvarchar](50) NULL, " +
                    "\t[depoID] [int] NULL, " +
                    " CONSTRAINT [PK_AS_" + clsGeneral.Ayarlar.LogoTamDonem + "MSAYIM] PRIMARY KEY CLUSTERED  ( " +
                    "\t[id] ASC )WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY] ) ON [PRIMARY] END";
                cmdS.ExecuteNonQuery();

                // Adds varyantID as a nullable int with default 0 to a line table that exists
                // without it. Right after the CREATE above, the column is already there and
                // nothing changes. This must run before the line insert below, which writes
                // varyantID.
                cmdS.CommandText = "IF NOT EXISTS(SELECT * FROM sys.columns  WHERE [name] = N'varyantID' AND [object_id] = OBJECT_ID(N'AS_" + clsGeneral.Ayarlar.LogoTamDonem + "MSAYIMLINE')) " +
                    "BEGIN ALTER TABLE AS_" + clsGeneral.Ayarlar.LogoTamDonem + "MSAYIMLINE ADD [varyantID] [int] NULL DEFAULT 0 END";
                cmdS.ExecuteNonQuery();


                // In this table, sayimid and sayimlineid hold the server ids of the header and
                // line, not the local ids that Sltrans uses.
                cmdS.CommandText = "IF NOT EXISTS (SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'[dbo].[AS_" + clsGeneral.Ayarlar.LogoTamDonem + "MSAYIMSLTRANS]') " +
                "AND type in (N'U')) BEGIN CREATE TABLE [dbo].[AS_" + clsGeneral.Ayarlar.LogoTamDonem + "MSAYIMSLTRANS]( [id] [int] IDENTITY(1,1) NOT NULL,  [sayimid] [int] NOT NULL,  [sayimlineid] [int] NOT NULL,  [slcode]" +
                " [nvarchar](100) NULL,  [loccode] [nvarchar](100) NULL, [amount] [float] NOT NULL,  [unitlineref] [int] NOT NULL,  [expDate] [DateTime] NULL,  [stlineref] [int] NOT NULL,  [sltransref] [int] NOT NULL,  " +
                "CONSTRAINT [PK_AS_" + clsGeneral.Ayarlar.LogoTamDonem + "MSAYIMSLTRANS] PRIMARY KEY CLUSTERED  ( [id] ASC)WITH" +
                " (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY]) ON [PRIMARY] END";

                cmdS.ExecuteNonQuery();

                
                // The transfer=0 filter skips a row that was already marked as transferred.
                cmd.CommandText = "SELECT * FROM sayim WHERE transfer=0 and id=" + sayimID;
                sayimO = cmd.ExecuteReader();
                while (sayimO.Read())
                {
                    // This is set once per header row and filters by the local id; the inserts
                    // below use the new server id instead.
                    sayimLine.CommandText = "SELECT * FROM sayimSub WHERE sayimID=" + sayimO["id"].ToString();
                    
                    try
                    {
                        // Each header row, with all its lines and Sltrans rows, is sent between
                        // beginTran and commitTran. cmdS is then reused for every insert.
                        beginTran(cmdS);
                        // SCOPE_IDENTITY returns the id this insert generated. The cast to int
                        // lets the ExecuteScalar result be unboxed directly to int below.
                        cmdS.CommandText = "insert into AS_" + clsGeneral.Ayarlar.LogoTamDonem + "MSAYIM (tarih, createTarih, plasiyerID, aciklama, depoID) " +
                                                 "values( @tarih, @createTarih, @plasiyeriD, @aciklama, @depoiD); SELECT cast(SCOPE_IDENTITY() as int)";
                        // cmdS is shared by every statement and each insert uses different
                        // parameter names, so the collection is cleared before each one.
                        cmdS.Parameters.Clear();
                        cmdS.Parameters.AddWithValue("@tarih", sayimO["tarih"]);
                        cmdS.Parameters.AddWithValue("@createTarih", sayimO["createTarih"]);
                        cmdS.Parameters.AddWithValue("@plasiyeriD", sayimO["plasiyerID"]);
                        cmdS.Parameters.AddWithValue("@aciklama", sayimO["aciklama"]);
                        cmdS.Parameters.AddWithValue("@depoiD", sayimO["depoID"]);
                      
                        sayimInsertId = (int)cmdS.ExecuteScalar();

                        // The sayimSub reader is opened inside the loop over the sayim reader, so
                        // both readers are open at once on ceConn.
                        sayimLO = sayimLine.ExecuteReader();

                        while (sayimLO.Read())
                        {
                            // @sayimiD receives sayimInsertId, the new server header id, so the
                            // server lines point to the server header.
                            cmdS.CommandText = "insert into AS_" + clsGeneral.Ayarlar.LogoTamDonem + "MSAYIMLINE (sayimID, stokID, varyantID, miktar, birim, CON1, CON2, USREF, UOMREF) " +
                            "values( @sayimiD, @stokiD, @varyantiD, @miktar, @birim, @CON1, @CON2, @USREF, @UOMREF); SELECT cast(SCOPE_IDENTITY() as int)";
                            cmdS.Parameters.Clear();
                            cmdS.Parameters.AddWithValue("@sayimiD", sayimInsertId);
                            cmdS.Parameters.AddWithValue("@stokiD", sayimLO["stokID"]);
                            cmdS.Parameters.AddWithValue("@varyantiD", sayimLO["varyantID"]);
                            cmdS.Parameters.AddWithValue("@miktar", sayimLO["miktar"]);
                            cmdS.Parameters.AddWithValue("@birim", sayimLO["birim"]);
                            cmdS.Parameters.AddWithValue("@CON1", sayimLO["CON1"]);
                            cmdS.Parameters.AddWithValue("@CON2", sayimLO["CON2"]);
                            cmdS.Parameters.AddWithValue("@USREF", sayimLO["USREF"]);
                            cmdS.Parameters.AddWithValue("@UOMREF", sayimLO["UOMREF"]);
                            sayimLineInsertId = (int)cmdS.ExecuteScalar();

                            // Sltrans rows are matched only by the local sayim id and the line's
                            // stokID, and joined to Serilot for stokid and slcode. If two sayimSub
                            // rows share a stokID, each of them picks up the same Sltrans rows,
                            // each time under its own sayimLineInsertId.
                            sltrans.CommandText = "SELECT L.id, L.sayimid, L.amount, L.unitlineref, S.stokid," +
                                " S.slcode, L.loccode, L.expDate, L.stlineref, L.sltransref FROM Sltrans L left join Serilot S on S.id=L.slid " +
                                "WHERE L.sayimid=" + sayimO["id"].ToString() + " AND stokid=" + sayimLO["stokID"].ToString();
                            // A new reader is opened for each line and closed after its loop,
                            // before the next line reuses the sltrans command.
                            sltransO = sltrans.ExecuteReader();
                            while (sltransO.Read())
                            {
                                // The trailing SELECT result is discarded because ExecuteNonQuery
                                // runs this insert. Values are passed as read, so a DBNull expDate
                                // is stored as NULL.
                                cmdS.CommandText = "insert into AS_" + clsGeneral.Ayarlar.LogoTamDonem + "MSAYIMSLTRANS (sayimid, sayimlineid, slcode, loccode, amount, unitlineref, expDate, stlineref, sltransref) " +
                                "values(@sayimid, @sayimlineid, @slcode, @loccode, @amount, @unitlineref, @expDate, @stlineref, @sltransref); SELECT cast(SCOPE_IDENTITY() as int)";
                                cmdS.Parameters.Clear();
                                cmdS.Parameters.AddWithValue("@sayimid", sayimInsertId);
                                cmdS.Parameters.AddWithValue("@sayimlineid", sayimLineInsertId);
                                cmdS.Parameters.AddWithValue("@slcode", sltransO["slcode"]);
                                cmdS.Parameters.AddWithValue("@loccode", sltransO["loccode"]);
                                cmdS.Parameters.AddWithValue("@amount", sltransO["amount"]);
                                cmdS.Parameters.AddWithValue("@unitlineref", sltransO["unitlineref"]);
                               
                                cmdS.Parameters.AddWithValue("@expDate",sltransO["expDate"]);
                                cmdS.Parameters.AddWithValue("@stlineref", sltransO["stlineref"]);
                                cmdS.Parameters.AddWithValue("@sltransref", sltransO["sltransref"]);
                                cmdS.ExecuteNonQuery();
                            }
                            sltransO.Close();
                        }

                        // commitTran is skipped if the server connection is no longer open at this
                        // point.
                        if (cmdS.Connection.State == System.Data.ConnectionState.Open)
                        {
                            commitTran(cmdS);
                        }

                      

                        // transferIsle receives the local table name and local id. It is reached
                        // only after every insert for this row succeeded and the commit step ran.
                        transferIsle("sayim", (int)sayimO["id"]);

                        sayimLO.Close();
                    }
                    catch (Exception exc)
                    {
                        // On any failure, the server transaction is rolled back if the connection
                        // is still open. The exception then reaches the outer catch, which shows
                        // it and returns false.
                        if (cmdS.Connection.State == System.Data.ConnectionState.Open)
                        {
                            roolbackTran(cmdS);
                        }
                        
                        throw exc;
                    }
                }

                // Reached only when the loop ends without an exception.
                sayimO.Close();
                sayimO.Dispose();

                if (cmd != null) cmd.Dispose();
                if (sayimLine != null) sayimLine.Dispose();
                if (sltrans != null) sltrans.Dispose();
                if (sayim != null) sayim.Dispose();
                return true;
            }
            catch (Exception exc)
            {
                MessageBox.Show("SendSayimToServer:Hata oluştu!\nHata:" + exc.Message);
                return false;
            }
        }

        /// <summary>
        /// Writes a toplama slip header and its lines from fis to the server inside one
        /// transaction. The transaction is started by sending plain begin tran text on cmdS. The
        /// new server ids are written back into fis and into each line, and table names start with
        /// clsGeneral.Ayarlar.AsTamDonem. Unlike SendSayimToServer, there is no check that sqlConn
        /// is open: a closed connection makes the first ExecuteNonQuery throw, which ends in the
        /// message box and false.
        /// </summary>
        public static bool SendToplamaFisiToServer(GalneNor.Siniflar.clsToplamaFisi fis)
        {
            bool _res = false;
            try
            {
                SqlCommand cmdS = new SqlCommand
                {
                    Connection = clsGeneral.sqlConn
                };
                try
                {
                    // begin tran, the inserts and commit are separate batches on one command and
                    // connection, so they run in the same server session transaction.
                    cmdS.CommandText = "begin tran;";
                    cmdS.ExecuteNonQuery();

                    cmdS.CommandText = "insert into " + clsGeneral.Ayarlar.AsTamDonem + "TOPLAMA_FISI (toplamaId, tarih, aciklama) values( @toplamaId, @tarih, @aciklama); SELECT cast(SCOPE_IDENTITY() as int);";
                    cmdS.Parameters.AddWithValue("@toplamaId", fis.toplamaEmriID);
                    cmdS.Parameters.AddWithValue("@tarih", fis.fisTarih);
                    cmdS.Parameters.AddWithValue("@aciklama", fis.aciklama1);
                    // The header id is stored in fis before any line is inserted. If a later line
                    // fails, the rollback removes the header row, but fis.toplamaFisiID keeps this
                    // value.
                    fis.toplamaFisiID = (int)cmdS.ExecuteScalar();


                    // @fisId stays fixed for all lines. The other parameters are declared once
                    // and only their values change per line, so they are not re-added on every
                    // pass.
                    cmdS.Parameters.Clear();
                    cmdS.Parameters.AddWithValue("@fisId", fis.toplamaFisiID);
                    cmdS.Parameters.Add("@toplamaLineId", SqlDbType.Int);
                    cmdS.Parameters.Add("@amount", SqlDbType.Float);
                    cmdS.Parameters.Add("@sltransId", SqlDbType.Int);
                    foreach (Siniflar.clsToplamaFisi.clsDetay detay in fis.detay)
                    {
                        // Details with miktar of zero or less are skipped. For example, details
                        // with miktar 3, 0 and 2 give two server lines, and the skipped detail's
                        // toplamaFisiLineID is left as it was.
                        if (detay.miktar > 0)
                        {
                            cmdS.CommandText = "insert into " + clsGeneral.Ayarlar.AsTamDonem + "TOPLAMA_FISI_LINE (fisId, toplamaLineId, amount, sltransId) values( @fisId, @toplamaLineId, @amount, @sltransId); SELECT cast(SCOPE_IDENTITY() as int);";
                            cmdS.Parameters["@toplamaLineId"].Value = detay.toplamaEmriLineID;
                            cmdS.Parameters["@amount"].Value = detay.miktar;
                            cmdS.Parameters["@sltransId"].Value = detay.sltransId;
                            detay.toplamaFisiLineID = (int)cmdS.ExecuteScalar();


                        }
                    }
                    cmdS.Parameters.Clear();
                    cmdS.CommandText = "commit;";
                    cmdS.ExecuteNonQuery();

                }
                catch (Exception exp)
                {
                    // The rollback ends the transaction, then the error is rethrown as an
                    // ArgumentException that carries only the message, for the outer catch to
                    // show. If the rollback itself throws, that exception replaces the original
                    // one.
                    cmdS.CommandText = "rollback;";
                    cmdS.ExecuteNonQuery();
                    throw new ArgumentException(exp.Message);
                }
                // _res becomes true only when commit ran without an exception.
                _res = true;
            }
            catch (Exception exc)
            {
                MessageBox.Show("SendToplamaFisiToServer:Hata oluştu!\nHata:" + exc.Message);
                return false; ;
            }

            return _res;

        }

        /// <summary>
        /// Same flow as SendToplamaFisiToServer, one level further on. The header refers to
        /// fis.toplamaFisiID and each line to its detail's toplamaFisiLineID, matching the names of
        /// the ids SendToplamaFisiToServer writes back. Both values are written exactly as given.
        /// </summary>
        public static bool SendToplamaKontrolFisiToServer(GalneNor.Siniflar.clsToplamaKontrolFisi fis)
        {
            bool _res = false;
            try
            {
               
                SqlCommand cmdS = new SqlCommand { Connection = clsGeneral.sqlConn };
                try
                {
                    cmdS.CommandText = "begin tran;";
                    cmdS.ExecuteNonQuery();

                    cmdS.CommandText = "insert into " + clsGeneral.Ayarlar.AsTamDonem + "TOPLAMA_KONTROL " +
                                       " (toplamaFisiId, tarih, aciklama, tamam, isDoShip)" +
                                       " values(@toplamaFisiId, @tarih, @aciklama, @tamam, @isDoShip); SELECT cast(SCOPE_IDENTITY() as int);";

                    cmdS.Parameters.AddWithValue("@toplamaFisiId", fis.toplamaFisiID);
                    cmdS.Parameters.AddWithValue("@tarih", fis.fisTarih);
                    cmdS.Parameters.AddWithValue("@aciklama", fis.aciklama1);
                    cmdS.Parameters.AddWithValue("@isDoShip", fis.isDoShip);
                    // tamam is always written as 1, while isDoShip comes from fis.
                    cmdS.Parameters.AddWithValue("@tamam", 1);
                    fis.toplamaKontrolFisiID = (int)cmdS.ExecuteScalar();


                    cmdS.Parameters.Clear();
                    cmdS.Parameters.AddWithValue("@fisId", fis.toplamaKontrolFisiID);
                    cmdS.Parameters.Add("@toplamaFisiLineId", SqlDbType.Int);
                    cmdS.Parameters.Add("@amount", SqlDbType.Float);
                    cmdS.Parameters.Add("@sltransId", SqlDbType.Int);
                    foreach (Siniflar.clsToplamaKontrolFisi.clsDetay detay in fis.detay)
                    {
                        // Same miktar > 0 filter as above; skipped details keep their
                        // toplamaKontrolLineID unchanged.
                        if (detay.miktar > 0)
                        {
                            cmdS.CommandText = "insert into " + clsGeneral.Ayarlar.AsTamDonem + "TOPLAMA_KONTROL_LINE " +
                                               " (fisId, toplamaFisiLineId, amount, sltransId) " +
                                               " values(@fisId, @toplamaFisiLineId, @amount, @sltransId); SELECT cast(SCOPE_IDENTITY() as int);";
                            cmdS.Parameters["@toplamaFisiLineId"].Value = detay.toplamaFisiLineID;
                            cmdS.Parameters["@amount"].Value = detay.miktar;
                            cmdS.Parameters["@sltransId"].Value = detay.sltransId;
                            detay.toplamaKontrolLineID = (int)cmdS.ExecuteScalar();
                        }
                    }
                    cmdS.Parameters.Clear();
                    cmdS.CommandText = "commit;";
                    cmdS.ExecuteNonQuery();

                }
                catch (Exception exp)
                {
                    cmdS.CommandText = "rollback;";
                    cmdS.ExecuteNonQuery();
                    throw new ArgumentException(exp.Message);
                }
                _res = true;
            }
            catch (Exception exc)
            {
                MessageBox.Show("SendToplamaKontrolFisiToServer:Hata oluştu!\nHata:" + exc.Message);
                return false;
            }
            return _res;
        }

        /// <summary>
        /// Next step in the chain: the header refers to fis.toplamaKontrolFisiID and each line to
        /// its toplamaKontrolLineID. The lines carry no sltransId. The transaction, the miktar &gt;
        /// 0 filter and the id write-back follow the same pattern as the two methods above.
        /// </summary>
        public static bool SendAracYuklemeFisiToServer(GalneNor.Siniflar.clsAracYuklemeFisi fis)
        {
            bool _res = false;
            try
            {
                var cmdS = new SqlCommand
                {
                    Connection = clsGeneral.sqlConn
                };
                try
                {
                    cmdS.CommandText = "begin tran;";
                    cmdS.ExecuteNonQuery();

                    cmdS.CommandText = "insert into " + clsGeneral.Ayarlar.AsTamDonem + "YUKLEME (toplamaKontrolId, tarih, aciklama) values( @toplamaKontrolId, @tarih, @aciklama); SELECT cast(SCOPE_IDENTITY() as int);";
                    cmdS.Parameters.AddWithValue("@toplamaKontrolId", fis.toplamaKontrolFisiID);
                    cmdS.Parameters.AddWithValue("@tarih", fis.fisTarih);
                    cmdS.Parameters.AddWithValue("@aciklama", fis.aciklama1);
                    fis.yuklemeFisiID = (int)cmdS.ExecuteScalar();


                    cmdS.Parameters.Clear();
                    cmdS.Parameters.AddWithValue("@yuklemeId", fis.yuklemeFisiID);
                    cmdS.Parameters.Add("@toplamaKontrolLineId", SqlDbType.Int);
                    cmdS.Parameters.Add("@amount", SqlDbType.Float);
                    foreach (var detay in fis.detay)
                    {
                        if (detay.miktar > 0)
                        {
                            cmdS.CommandText = "insert into " + clsGeneral.Ayarlar.AsTamDonem + "YUKLEME_LINE (yuklemeId, toplamaKontrolLineId, amount) values( @yuklemeId, @toplamaKontrolLineId, @amount); SELECT cast(SCOPE_IDENTITY() as int);";
                            cmdS.Parameters["@toplamaKontrolLineId"].Value = detay.toplamaKontrolLineID;
                            cmdS.Parameters["@amount"].Value = detay.miktar;
                            detay.yuklemeLineID = (int)cmdS.ExecuteScalar();
                        }
                    }
                    cmdS.Parameters.Clear();
                    cmdS.CommandText = "commit;";
                    cmdS.ExecuteNonQuery();

                }
                catch (Exception exp)
                {
                    cmdS.Parameters.Clear();
                    cmdS.CommandText = "rollback;";
                    cmdS.ExecuteNonQuery();
                    throw new ArgumentException(exp.Message);
                }
                _res = true;
            }
            catch (Exception exc)
            {
                MessageBox.Show("SendAracYuklemeFisiToServer:Hata oluştu!\nHata:" + exc.Message);
                return false;
            }
            return _res;

        }

        /// <summary>
        /// Sends every local nakitTahsilat row with transfer = 0, not a single id. Each row becomes
        /// three server records. insertCLFICHEFis creates a slip header, insertCLFLINEFis creates a
        /// line that takes the header id clfI, and insertPAYTRANSFis creates a payment record that
        /// takes the line id clfT. Returns false with a message box when a connection is closed or
        /// any row fails.
        /// </summary>
        public static bool SendNakitTahsilatToServer()
        {
            try
            {
                SqlCeCommand cmd = new SqlCeCommand(), cmdSub = new SqlCeCommand(), cmdf = new SqlCeCommand();
                SqlCommand cmdS = new SqlCommand();
                SqlCeDataReader dr;
                int clfT, clfI, pt;
                string fisNo = string.Empty;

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

                cmdS.Connection = clsGeneral.sqlConn;
                cmdSub.Connection = clsGeneral.ceConn;
                cmd.Connection = clsGeneral.ceConn;
                cmdf.Connection = clsGeneral.ceConn;

                cmd.CommandText = "SELECT * FROM nakitTahsilat WHERE transfer = 0";
                dr = cmd.ExecuteReader();

                while (dr.Read())
                {

                    try
                    {
                        beginTran(cmdS);
                        // A slip number is fetched from the server for every row after beginTran.
                        // Each row's fisNo is used on both its header and its line.
                        fisNo = LogoFisNoKontrol(clsGeneral.sqlConn, "CLFICHE", "FICHENO", "TRCODE", 1);

                        DateTime createTarih = (DateTime)dr["createTarih"];
                       

                        // The casts require tarih and createTarih to be non-null DateTime values
                        // and tutar a non-null double. A DBNull or another type throws
                        // InvalidCastException and stops the loop. genelAciklama and aciklama go
                        // through Convert.ToString, which turns DBNull into an empty string.
                        clfI = insertCLFICHEFis(clsGeneral.sqlConn, fisNo, (DateTime)dr["tarih"], "", 1, "", "",Convert.ToString(dr["genelAciklama"]), 0, (double)dr["tutar"], (DateTime)dr["createTarih"], (int)dr["cariID"], 0, 0);

                        // clfI links this line to the header inserted just above, and tutar is
                        // passed in two positions.
                        clfT = insertCLFLINEFis(clsGeneral.sqlConn, (int)dr["cariID"],
                                                                    clfI, (DateTime)dr["tarih"],
                                                                    5, 1, 1, string.Empty,
                                                                    string.Empty, fisNo,
                                                                    string.Empty, Convert.ToString(dr["aciklama"]),
                                                                    1, (double)dr["tutar"],
                                                                    (double)dr["tutar"], (DateTime)dr["createTarih"], 0);

                        // clfT links the payment record to the line. tarih fills three date
                        // positions and tutar two amount positions.
                        pt = insertPAYTRANSFis(clsGeneral.sqlConn, (int)dr["cariID"], (DateTime)dr["tarih"], 5, 1, clfT, 1, (double)dr["tutar"], 0, 1, (DateTime)dr["tarih"], 1, (double)dr["tutar"], 0, (DateTime)dr["tarih"]);

                        if (cmdS.Connection.State == ConnectionState.Open)
                        {
                            commitTran(cmdS);
                        }

                        // These local updates run after commitTran. transferIsle receives the row
                        // id, and the two balance calls receive cariID and, for the first, tutar.
                        transferIsle("nakitTahsilat", Convert.ToInt32(dr["id"]));

                        cariIslemBakiyeIsle(Convert.ToInt32(dr["cariID"]), Convert.ToDouble(dr["tutar"]));

                        Update_Cari_Bakiye(null, Convert.ToInt32(dr["cariID"]));
                    }
                    catch (Exception ex)
                    {
                        // A failure rolls back only the current row's server transaction and stops
                        // the loop. Rows handled earlier have already passed commitTran, and the
                        // remaining rows are not processed.
                        if (cmdS.Connection.State == ConnectionState.Open)
                        {
                            roolbackTran(cmdS);
                        }
                        throw ex;
                    }
                }
                // As in SendSayimToServer, this cleanup runs only when the loop ends without an
                // exception.
                dr.Close();
                dr.Dispose();

                if (cmd != null) cmd.Dispose();
                if (cmdSub != null) cmdSub.Dispose();
                if (cmdf != null) cmdf.Dispose();

                return true;
            }
            catch (Exception exc)
            {
                MessageBox.Show("SendSiparisToServer:Hata oluştu!\nHata:" + exc.Message);
                return false;
            }
        }
    }
}
