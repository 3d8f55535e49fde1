/*
 * Rebuilds a local SQL Server Compact database file from scratch and loads item rows into it from
 * a SQL Server connection. CreateLocalDatabase closes the shared clsGeneral.ceConn, replaces the
 * file at clsGeneral.LocalDB, reopens ceConn through CEConnect, then creates every local table and
 * index with one reused command and records the schema version in clsGeneral.Ayarlar.
 * Update_Stok_Old expects that schema and an open clsGeneral.sqlConn. It reads rows from the
 * remote ITEMS table and writes them into the local stok table, doing either a full reload or an
 * incremental one keyed on the newest stored LDate. Both methods report failure by returning false
 * after showing a message, and Update_Stok_Old also reports progress through the fResultMessage it
 * is given.
 */
using System;
using System.Data;
using System.Data.SqlServerCe;
using System.Windows.Forms;
using GalneNor.Sistem;
using GalneNor.Properties;
using System.IO;
using GalneNor.Forms;
using System.Data.SqlClient;

namespace GalneNor.General
{
    partial class clsDatabase
    {
        /// <summary>
        /// Returns true only if every CREATE statement and the version save succeed. Errors from
        /// deleting or creating the file and from dropping old tables are absorbed, so a false
        /// result always comes from the table-building or version steps.
        /// </summary>
        public static bool CreateLocalDatabase()
        {

            // Anything thrown below and not absorbed by the two inner try blocks lands in the
            // final catch, which shows the message and returns false.
            try
            {

                //Bağlı ise kapat
                if (clsGeneral.ceConn != null && clsGeneral.ceConn.State != ConnectionState.Closed)
                {
                    // An open connection keeps the database file in use, so it is closed before
                    // the file is deleted and recreated.
                    clsGeneral.ceConn.Close();
                }

                //Veritabanı Varsa Sil
                SqlCeEngine ceEngine;
                // Errors here are swallowed. If the old file cannot be deleted, CreateDatabase
                // also fails because the file still exists, and the method goes on with the old
                // file and its tables.
                try
                {
                    if (File.Exists(clsGeneral.LocalDB))
                    {
                        File.Delete(clsGeneral.LocalDB);
                    }
                    // CreateDatabase writes a new, empty database file at LocalDB. The engine is
                    // only needed for this step and is disposed right after.
                    ceEngine = new SqlCeEngine("Data Source = " + clsGeneral.LocalDB + ";Password=admin");
                    ceEngine.CreateDatabase();
                    ceEngine.Dispose();
                }
                catch (Exception)
                {

                }

                // The new connection replaces the shared ceConn, so other code that uses
                // clsGeneral.ceConn works against the rebuilt file from here on.
                clsGeneral.ceConn = CEConnect(clsGeneral.LocalDB);

                //Tablo oluşturma
                SqlCeCommand cmd = new SqlCeCommand();
                // A single command object is reused for every DROP, CREATE and CREATE INDEX below.
                // Only its CommandText changes between calls.
                cmd.Connection = clsGeneral.ceConn;


                //Tablolari Sil
                string cmdText;
                // All drops share one try block, so the first DROP that fails jumps to the empty
                // catch and skips every later DROP. On a freshly created file, firmaDonem does not
                // exist, so this block ends at its first statement. The drops only take effect
                // when the old file survived the delete step above.
                try
                {
                    cmdText = "DROP TABLE ";
                    cmd.CommandText = cmdText + "firmaDonem"; cmd.ExecuteNonQuery();
                    cmd.CommandText = cmdText + "varyant"; cmd.ExecuteNonQuery();

                    cmd.CommandText = cmdText + "cari"; cmd.ExecuteNonQuery();
                    cmd.CommandText = cmdText + "stok"; cmd.ExecuteNonQuery();
                    cmd.CommandText = cmdText + "Serilot"; cmd.ExecuteNonQuery();
                    cmd.CommandText = cmdText + "Sltrans"; cmd.ExecuteNonQuery();
                    cmd.CommandText = cmdText + "barkod"; cmd.ExecuteNonQuery();
                    cmd.CommandText = cmdText + "depo"; cmd.ExecuteNonQuery();
                    cmd.CommandText = cmdText + "plasiyer"; cmd.ExecuteNonQuery();
                    cmd.CommandText = cmdText + "nakitTahsilat"; cmd.ExecuteNonQuery();
                    cmd.CommandText = cmdText + "cekSenet"; cmd.ExecuteNonQuery();
                    cmd.CommandText = cmdText + "cekSenetSub"; cmd.ExecuteNonQuery();
                    cmd.CommandText = cmdText + "siparis"; cmd.ExecuteNonQuery();
                    cmd.CommandText = cmdText + "siparisSub"; cmd.ExecuteNonQuery();
                    cmd.CommandText = cmdText + "kampanya"; cmd.ExecuteNonQuery();
                    cmd.CommandText = cmdText + "proje"; cmd.ExecuteNonQuery();
                    cmd.CommandText = cmdText + "kasa"; cmd.ExecuteNonQuery();
                    cmd.CommandText = cmdText + "ambarFisi"; cmd.ExecuteNonQuery();
                    cmd.CommandText = cmdText + "ambarFisiSub"; cmd.ExecuteNonQuery();
                    cmd.CommandText = cmdText + "fiyat"; cmd.ExecuteNonQuery();
                    cmd.CommandText = cmdText + "sayim"; cmd.ExecuteNonQuery();
                    cmd.CommandText = cmdText + "sayimSub"; cmd.ExecuteNonQuery();
                    cmd.CommandText = cmdText + "fireFisi"; cmd.ExecuteNonQuery();
                    cmd.CommandText = cmdText + "fireFisiSub"; cmd.ExecuteNonQuery();
                    cmd.CommandText = cmdText + "sarfFisi"; cmd.ExecuteNonQuery();
                    cmd.CommandText = cmdText + "sarfFisiSub"; cmd.ExecuteNonQuery();
                    cmd.CommandText = cmdText + "devirFisi"; cmd.ExecuteNonQuery();
                    cmd.CommandText = cmdText + "devirFisiSub"; cmd.ExecuteNonQuery();
                    cmd.CommandText = cmdText + "satisIrsaliye"; cmd.ExecuteNonQuery();
                    cmd.CommandText = cmdText + "satisIrsaliyeSub"; cmd.ExecuteNonQuery();
                    cmd.CommandText = cmdText + "alisIrsaliye"; cmd.ExecuteNonQuery();
                    cmd.CommandText = cmdText + "alisIrsaliyeSub"; cmd.ExecuteNonQuery();
                    cmd.CommandText = cmdText + "konCikisIrsaliye"; cmd.ExecuteNonQuery();
                    cmd.CommandText = cmdText + "konCikisIrsaliyeSub"; cmd.ExecuteNonQuery();
                }
                catch (Exception)
                {

                }

                // From here on, no statement has its own try. If any CREATE fails, the tables
                // after it are not built, DBVersion is not set, and the outer catch returns false,
                // leaving a partly built file.
                string cmText = "CREATE TABLE ";
                // The identity id is the local row key, and cariID is a separate column filled by
                // whatever loads the rows. The transfer column defaults to 1 here and on varyant,
                // but to 0 on the document header tables further down.
                cmd.CommandText = cmText + "cari " +
                    "(id int identity(1,1) PRIMARY KEY, " +
                    "cariID int, " +
                    "cariKod nvarchar(25), " +
                    "cariAdi nvarchar(201), " +
                    "LDate datetime, " +
                    "adres1 nvarchar(201), " +
                    "adres2 nvarchar(201), " +
                    "semt nvarchar(51), " +
                    "ilce nvarchar(51), " +
                    "il nvarchar(21), " +
                    "ulke nvarchar(21), " +
                    "postaKodu nvarchar(11), " +
                    "tel1 nvarchar(51), " +
                    "tel2 nvarchar(51), " +
                    "fax nvarchar(51), " +
                    "specode nvarchar(11), " +
                    "specode2 nvarchar(11), " +
                    "cariBakiye float DEFAULT 0, " +
                    "islemBakiye float DEFAULT 0, " +
                    "transfer bit DEFAULT 1, " +
                    "LBakiyeDate datetime)";
                cmd.ExecuteNonQuery();
                // The unique index rejects a second row with the same cariKod, so any load into
                // cari must remove the old row before it inserts a replacement.
                cmd.CommandText = "CREATE UNIQUE INDEX idx1 ON cari (cariKod)";
                cmd.ExecuteNonQuery();
                cmd.CommandText = "CREATE INDEX idx2 ON cari (cariAdi)";
                cmd.ExecuteNonQuery();

                // fiyat is NOT NULL with DEFAULT 0. The insert in Update_Stok_Old leaves out fiyat
                // and incvat, so rows it writes start with 0 in both.
                cmd.CommandText = cmText + "stok " +
                    "(id int identity(1,1) PRIMARY KEY, " +
                    "stokID int, " +
                    "stokKod nvarchar(25), " +
                    "stokAdi nvarchar(51), " +
                    "stokAdi2 nvarchar(201), " +
                    "LDate datetime, " +
                    "varyantli smallint DEFAULT 0, " +
                    "TrackType smallint DEFAULT 0, " +
                    "LocTracking smallint DEFAULT 0, " +
                    "kdv float, " +
                    "fiyat float not null DEFAULT 0, " +
                    "incvat smallint DEFAULT 0)";
                cmd.ExecuteNonQuery();
                // stok has two unique indexes, on stokKod and on stokID. Update_Stok_Old deletes
                // by stokID before inserting in incremental mode, which keeps stokID unique, but a
                // row that brings a stokKod already held under another stokID still fails.
                cmd.CommandText = "CREATE UNIQUE INDEX idx1 ON stok (stokKod)";
                cmd.ExecuteNonQuery();
                cmd.CommandText = "CREATE INDEX idx2 ON stok (stokAdi)";
                cmd.ExecuteNonQuery();
                cmd.CommandText = "CREATE UNIQUE INDEX idx3 ON stok (stokID)";
                cmd.ExecuteNonQuery();


                // Serilot rows point to an item through stokid and carry slcode. No foreign key is
                // declared, so nothing in the schema ties stokid to stok.
                cmd.CommandText = cmText + "Serilot " +
                    "(id int identity(1,1) PRIMARY KEY, " +
                    "stokid int, " +
                    "slcode nvarchar(100))";
                cmd.ExecuteNonQuery();


                // Sltrans links to other rows only through plain int columns (sayimid,
                // sayimlineid, slid and the ref columns). Any consistency between them is left to
                // the code that writes them.
                cmd.CommandText = cmText + "Sltrans " +
                    "(id int identity(1,1) PRIMARY KEY, " +
                    "sayimid int, " +
                    "sayimlineid int, " +
                    "slid int, " +
                    "loccode nvarchar(100), " +
                    "amount float, " +
                    "unitlineref int, " +
                    "stlineref int, " +
                    "sltransref int, " +
                    "expDate datetime)";
                cmd.ExecuteNonQuery();


                // unitID, DIVUNIT, tip and hane are NOT NULL with DEFAULT 0, so inserts may leave
                // them out but cannot set them to NULL. varyantID also defaults to 0.
                cmd.CommandText = cmText + "barkod " +
                    "(id int identity(1,1) PRIMARY KEY, " +
                    "unitID int not null DEFAULT 0, " +
                    "LDate datetime, " +
                    "USREF int, " +
                    "UOMREF int, " +
                    "birim nvarchar(11), " +
                    "barkod nvarchar(25), " +
                    "stokID int, " +
                    "varyantID int DEFAULT 0, " +
                    "CON1 float, " +
                    "CON2 float, " +
                    "sira int, " +
                    "DIVUNIT smallint not null DEFAULT 0, " +
                    "tip smallint not null DEFAULT 0, " +
                    "hane smallint not null DEFAULT 0)";
                cmd.ExecuteNonQuery();
                // barkod is indexed but not unique, so the same barkod value can appear on several
                // rows.
                cmd.CommandText = "CREATE INDEX idx1 ON barkod (barkod)";
                cmd.ExecuteNonQuery();
                // The composite index on stokID and sira covers lookups of one item's barkod rows
                // filtered or ordered by sira.
                cmd.CommandText = "CREATE INDEX idx2 ON barkod (stokID, sira)";
                cmd.ExecuteNonQuery();
                cmd.CommandText = "CREATE INDEX idx3 ON barkod (unitID)";
                cmd.ExecuteNonQuery();

                // depo holds only a number and a name, keyed by its own identity id.
                cmd.CommandText = cmText + "depo " +
                    "(id int identity(1,1) PRIMARY KEY, " +
                    "depoNo int, " +
                    "depoAdi nvarchar(51))";
                cmd.ExecuteNonQuery();

                // plasiyer keeps plasiyerID and plasiyerKod as separate columns from the local
                // identity id, with no unique index on either.
                cmd.CommandText = cmText + "plasiyer " +
                    "(id int identity(1,1) PRIMARY KEY, " +
                    "LDate datetime, " +
                    "plasiyerID int, " +
                    "plasiyerKod nvarchar(25), " +
                    "plasiyerAdi nvarchar(51))";
                cmd.ExecuteNonQuery();

                // The header tables from here on default transfer to 0, unlike cari and varyant.
                cmd.CommandText = cmText + "nakitTahsilat " +
                    "(id int identity(1,1) PRIMARY KEY, " +
                    "tarih datetime, " +
                    "createTarih datetime, " +
                    "cariID int, " +
                    "plasiyerID int, " +
                    "tutar float, " +
                    "aciklama nvarchar(51), " +
                    "genelAciklama nvarchar(51), " +
                    "projeID int, " +
                    "kasaID int, " +
                    "transfer bit DEFAULT 0)";
                cmd.ExecuteNonQuery();

                // Header table whose detail rows are in cekSenetSub, matched through cekSenetID.
                cmd.CommandText = cmText + "cekSenet " +
                    "(id int identity(1,1) PRIMARY KEY, " +
                    "type int, " +
                    "cariID int, " +
                    "plasiyerID int, " +
                    "tarih datetime, " +
                    "createTarih datetime, " +
                    "aciklama nvarchar(51), " +
                    "toplamTutar float, " +
                    "belgeAdet int, " +
                    "ortalamaYas int, " +
                    "projeID int, " +
                    "transfer bit DEFAULT 0)"; cmd.ExecuteNonQuery();

                // Each row points to its header through cekSenetID, a plain int with no declared
                // foreign key.
                cmd.CommandText = cmText + "cekSenetSub " +
                    "(id int identity(1,1) PRIMARY KEY, " +
                    "cekSenetID int, " +
                    "vade datetime, " +
                    "tanzim datetime, " +
                    "pul float, " +
                    "tutar float, " +
                    "seriNo nvarchar(31), " +
                    "borclu nvarchar(31), " +
                    "kefil nvarchar(31), " +
                    "bankaAdi nvarchar(21), " +
                    "odemeYeri nvarchar(16), " +
                    "muhabirSube nvarchar(11), " +
                    "subeKodu nvarchar(17), " +
                    "hesapNo nvarchar(17))";
                cmd.ExecuteNonQuery();

                // altIndType, altIndYuzde and altIndTutar default to 0, so a header inserted
                // without them gets no type and zero amounts.
                cmd.CommandText = cmText + "siparis " +
                    "(id int identity(1,1) PRIMARY KEY, " +
                    "tarih datetime, " +
                    "createTarih datetime, " +
                    "cariID int, " +
                    "plasiyerID int, " +
                    "altIndType int DEFAULT 0, " +
                    "altIndYuzde float DEFAULT 0, " +
                    "altIndTutar float DEFAULT 0, " +
                    "belgeNo nvarchar(16), " +
                    "aciklama1 nvarchar(51), " +
                    "aciklama2 nvarchar(51)," +
                    "aciklama3 nvarchar(51)," +
                    "aciklama4 nvarchar(51)," +
                    "depoID int," +
                    "projeID int," +
                    "toplamTutar float," +
                    "transfer bit DEFAULT 0)";
                cmd.ExecuteNonQuery();

                // Detail rows are matched to siparis through siparisID. Each line has two discount
                // slots (indType1..indTutar1 and indType2..indTutar2) plus the same unit columns
                // (birim, CON1, CON2, USREF, UOMREF) used in barkod.
                cmd.CommandText = cmText + "siparisSub " +
                    "(id int identity(1,1) PRIMARY KEY, " +
                    "siparisID int, " +
                    "stokID int, " +
                    "varyantID int DEFAULT 0, " +
                    "miktar float, " +
                    "birimFiyat float, " +
                    "kdv float," +
                    "indType1 int, " +
                    "indYuzde1 float, " +
                    "indTutar1 float, " +
                    "indType2 int, " +
                    "indYuzde2 float, " +
                    "indTutar2 float, " +
                    "birim nvarchar(11), " +
                    "CON1 float, " +
                    "CON2 float, " +
                    "USREF int, " +
                    "UOMREF int)"; cmd.ExecuteNonQuery();

                // kampanya rows carry a beginDate/endDate range and a katsayi per stokID, with no
                // index on any of them.
                cmd.CommandText = cmText + "kampanya " +
                    "(id int identity(1,1) PRIMARY KEY, " +
                    "kampanyaID int, " +
                    "beginDate datetime, " +
                    "endDate datetime, " +
                    "LDate datetime, " +
                    "stokID int, " +
                    "katsayi float)"; cmd.ExecuteNonQuery();

                // proje and kasa share a layout: local identity id, LDate, an external id, a code,
                // a name and specode.
                cmd.CommandText = cmText + "proje " +
                    "(id int identity(1,1) PRIMARY KEY, " +
                    "LDate datetime, " +
                    "projeID int, " +
                    "projeKod nvarchar(17), " +
                    "projeAdi nvarchar(51)," +
                    "specode nvarchar(17))"; cmd.ExecuteNonQuery();

                cmd.CommandText = cmText + "kasa " +
                    "(id int identity(1,1) PRIMARY KEY, " +
                    "LDate datetime, " +
                    "kasaID int, " +
                    "kasaKod nvarchar(17), " +
                    "kasaAdi nvarchar(51)," +
                    "specode nvarchar(11))"; cmd.ExecuteNonQuery();

                // Unlike the other slip headers, ambarFisi stores two depot ids, cikisDepoID and
                // girisDepoID.
                cmd.CommandText = cmText + "ambarFisi " +
                    "(id int identity(1,1) PRIMARY KEY, " +
                    "tarih datetime, " +
                    "createTarih datetime, " +
                    "belgeNo nvarchar(16), " +
                    "aciklama1 nvarchar(51), " +
                    "aciklama2 nvarchar(51)," +
                    "cikisDepoID int," +
                    "girisDepoID int," +
                    "projeID int, " +
                    "toplamTutar float, " +
                    "transfer bit DEFAULT 0)"; cmd.ExecuteNonQuery();

                // Detail rows are matched to ambarFisi through ambarFisiID. The line layout has no
                // kdv or discount columns.
                cmd.CommandText = cmText + "ambarFisiSub " +
                    "(id int identity(1,1) PRIMARY KEY, " +
                    "ambarFisiID int, " +
                    "stokID int, " +
                    "varyantID int DEFAULT 0, " +
                    "miktar float, " +
                    "birimFiyat float, " +
                    "birim nvarchar(11), " +
                    "CON1 float, " +
                    "CON2 float, " +
                    "USREF int, " +
                    "UOMREF int)"; cmd.ExecuteNonQuery();

                // fiyat has both a fiyat column and a price column, plus a begDate/endDate range
                // and a cariKod.
                cmd.CommandText = cmText + "fiyat " +
                    "(id int identity(1,1) PRIMARY KEY, " +
                    "fiyatID int, " +
                    "stokID int, " +
                    "LDate datetime, " +
                    "fiyat float, " +
                    "fiyatKod nvarchar(25), " +
                    "begDate datetime, " +
                    "endDate datetime, " +
                    "cariKod nvarchar(25), " +
                    "incvat smallint, " +
                    "price float)";
                cmd.ExecuteNonQuery();
                // The non-unique index on stokID allows several price rows per item.
                cmd.CommandText = "CREATE INDEX idx1 ON fiyat (stokID)";
                cmd.ExecuteNonQuery();

                // sayim is a header with a single depoID. Its lines in sayimSub carry quantities
                // and unit data but no price.
                cmd.CommandText = cmText + "sayim " +
                    "(id int identity(1,1) PRIMARY KEY, " +
                    "tarih datetime, " +
                    "createTarih datetime, " +
                    "plasiyerID int, " +
                    "aciklama nvarchar(50), " +
                    "depoID int, " +
                    "transfer bit DEFAULT 0)"; cmd.ExecuteNonQuery();

                cmd.CommandText = cmText + "sayimSub " +
                    "(id int identity(1,1) PRIMARY KEY, " +
                    "sayimID int, " +
                    "stokID int, " +
                    "varyantID int DEFAULT 0, " +
                    "miktar float, " +
                    "birim nvarchar(11), " +
                    "CON1 float, " +
                    "CON2 float, " +
                    "USREF int, " +
                    "UOMREF int)"; cmd.ExecuteNonQuery();

                // fireFisi, sarfFisi and devirFisi headers share one layout, and each has a Sub
                // table matched through its own header-id column.
                cmd.CommandText = cmText + "fireFisi " +
                   "(id int identity(1,1) PRIMARY KEY, " +
                   "tarih datetime, " +
                   "createTarih datetime, " +
                   "belgeNo nvarchar(16), " +
                   "aciklama1 nvarchar(51), " +
                   "aciklama2 nvarchar(51)," +
                   "depoID int," +
                   "projeID int, " +
                   "toplamTutar float, " +
                   "transfer bit DEFAULT 0)"; cmd.ExecuteNonQuery();

                cmd.CommandText = cmText + "fireFisiSub " +
                    "(id int identity(1,1) PRIMARY KEY, " +
                    "fireFisiID int, " +
                    "stokID int, " +
                    "varyantID int DEFAULT 0, " +
                    "miktar float, " +
                    "birimFiyat float, " +
                    "birim nvarchar(11), " +
                    "CON1 float, " +
                    "CON2 float, " +
                    "USREF int, " +
                    "UOMREF int)"; cmd.ExecuteNonQuery();

                cmd.CommandText = cmText + "sarfFisi " +
                   "(id int identity(1,1) PRIMARY KEY, " +
                   "tarih datetime, " +
                   "createTarih datetime, " +
                   "belgeNo nvarchar(16), " +
                   "aciklama1 nvarchar(51), " +
                   "aciklama2 nvarchar(51)," +
                   "depoID int," +
                   "projeID int, " +
                   "toplamTutar float, " +
                   "transfer bit DEFAULT 0)"; cmd.ExecuteNonQuery();

                cmd.CommandText = cmText + "sarfFisiSub " +
                    "(id int identity(1,1) PRIMARY KEY, " +
                    "sarfFisiID int, " +
                    "stokID int, " +
                    "varyantID int DEFAULT 0, " +
                    "miktar float, " +
                    "birimFiyat float, " +
                    "birim nvarchar(11), " +
                    "CON1 float, " +
                    "CON2 float, " +
                    "USREF int, " +
                    "UOMREF int)"; cmd.ExecuteNonQuery();

                cmd.CommandText = cmText + "devirFisi " +
                   "(id int identity(1,1) PRIMARY KEY, " +
                   "tarih datetime, " +
                   "createTarih datetime, " +
                   "belgeNo nvarchar(16), " +
                   "aciklama1 nvarchar(51), " +
                   "aciklama2 nvarchar(51)," +
                   "depoID int," +
                   "projeID int, " +
                    "toplamTutar float, " +
                    "transfer bit DEFAULT 0)"; cmd.ExecuteNonQuery();

                cmd.CommandText = cmText + "devirFisiSub " +
                    "(id int identity(1,1) PRIMARY KEY, " +
                    "devirFisiID int, " +
                    "stokID int, " +
                    "varyantID int DEFAULT 0, " +
                    "miktar float, " +
                    "birimFiyat float, " +
                    "birim nvarchar(11), " +
                    "CON1 float, " +
                    "CON2 float, " +
                    "USREF int, " +
                    "UOMREF int)"; cmd.ExecuteNonQuery();

                // satisIrsaliye and alisIrsaliye include iade as NOT NULL DEFAULT 0.
                // konCikisIrsaliye below has the same columns minus iade.
                cmd.CommandText = cmText + "satisIrsaliye " +
                    "(id int identity(1,1) PRIMARY KEY, " +
                    "iade bit NOT NULL DEFAULT 0, " +
                    "tarih datetime, " +
                    "createTarih datetime, " +
                    "cariID int, " +
                    "plasiyerID int, " +
                    "altIndType int DEFAULT 0, " +
                    "altIndYuzde float DEFAULT 0, " +
                    "altIndTutar float DEFAULT 0, " +
                    "belgeNo nvarchar(16), " +
                    "aciklama1 nvarchar(51), " +
                    "aciklama2 nvarchar(51)," +
                    "aciklama3 nvarchar(51)," +
                    "aciklama4 nvarchar(51)," +
                    "depoID int," +
                    "projeID int," +
                    "toplamTutar float," +
                    "transfer bit DEFAULT 0)"; cmd.ExecuteNonQuery();

                // The line layout matches siparisSub, with satisIrsaliyeID as the header link.
                cmd.CommandText = cmText + "satisIrsaliyeSub " +
                    "(id int identity(1,1) PRIMARY KEY, " +
                    "satisIrsaliyeID int, " +
                    "stokID int, " +
                    "varyantID int DEFAULT 0, " +
                    "miktar float, " +
                    "birimFiyat float, " +
                    "kdv float," +
                    "indType1 int, " +
                    "indYuzde1 float, " +
                    "indTutar1 float, " +
                    "indType2 int, " +
                    "indYuzde2 float, " +
                    "indTutar2 float, " +
                    "birim nvarchar(11), " +
                    "CON1 float, " +
                    "CON2 float, " +
                    "USREF int, " +
                    "UOMREF int)"; cmd.ExecuteNonQuery();

                cmd.CommandText = cmText + "alisIrsaliye " +
                    "(id int identity(1,1) PRIMARY KEY, " +
                    "iade bit NOT NULL DEFAULT 0, " +
                    "tarih datetime, " +
                    "createTarih datetime, " +
                    "cariID int, " +
                    "plasiyerID int, " +
                    "altIndType int DEFAULT 0, " +
                    "altIndYuzde float DEFAULT 0, " +
                    "altIndTutar float DEFAULT 0, " +
                    "belgeNo nvarchar(16), " +
                    "aciklama1 nvarchar(51), " +
                    "aciklama2 nvarchar(51)," +
                    "aciklama3 nvarchar(51)," +
                    "aciklama4 nvarchar(51)," +
                    "depoID int," +
                    "projeID int," +
                    "toplamTutar float," +
                    "transfer bit DEFAULT 0)"; cmd.ExecuteNonQuery();

                cmd.CommandText = cmText + "alisIrsaliyeSub " +
                    "(id int identity(1,1) PRIMARY KEY, " +
                    "alisIrsaliyeID int, " +
                    "stokID int, " +
                    "varyantID int DEFAULT 0, " +
                    "miktar float, " +
                    "birimFiyat float, " +
                    "kdv float," +
                    "indType1 int, " +
                    "indYuzde1 float, " +
                    "indTutar1 float, " +
                    "indType2 int, " +
                    "indYuzde2 float, " +
                    "indTutar2 float, " +
                    "birim nvarchar(11), " +
                    "CON1 float, " +
                    "CON2 float, " +
                    "USREF int, " +
                    "UOMREF int)"; cmd.ExecuteNonQuery();

                // Same columns as satisIrsaliye except for iade.
                cmd.CommandText = cmText + "konCikisIrsaliye " +
                    "(id int identity(1,1) PRIMARY KEY, " +
                    "tarih datetime, " +
                    "createTarih datetime, " +
                    "cariID int, " +
                    "plasiyerID int, " +
                    "altIndType int DEFAULT 0, " +
                    "altIndYuzde float DEFAULT 0, " +
                    "altIndTutar float DEFAULT 0, " +
                    "belgeNo nvarchar(16), " +
                    "aciklama1 nvarchar(51), " +
                    "aciklama2 nvarchar(51)," +
                    "aciklama3 nvarchar(51)," +
                    "aciklama4 nvarchar(51)," +
                    "depoID int," +
                    "projeID int," +
                    "toplamTutar float," +
                    "transfer bit DEFAULT 0)"; cmd.ExecuteNonQuery();

                cmd.CommandText = cmText + "konCikisIrsaliyeSub " +
                    "(id int identity(1,1) PRIMARY KEY, " +
                    "konCikisIrsaliyeID int, " +
                    "stokID int, " +
                    "varyantID int DEFAULT 0, " +
                    "miktar float, " +
                    "birimFiyat float, " +
                    "kdv float," +
                    "indType1 int, " +
                    "indYuzde1 float, " +
                    "indTutar1 float, " +
                    "indType2 int, " +
                    "indYuzde2 float, " +
                    "indTutar2 float, " +
                    "birim nvarchar(11), " +
                    "CON1 float, " +
                    "CON2 float, " +
                    "USREF int, " +
                    "UOMREF int)"; cmd.ExecuteNonQuery();

                // firmaDonem and varyant are dropped first but created last. No foreign keys are
                // declared, so creation order does not matter.
                cmd.CommandText = cmText + "firmaDonem " +
                          "(id int identity(1,1) PRIMARY KEY, " +
                          "firma int, " +
                          "donem int, " +
                          "name nvarchar(61), " +
                          "begdate datetime, " +
                          "enddate datetime)";
                cmd.ExecuteNonQuery();

                cmd.CommandText = cmText + "varyant " +
                        "(id int identity(1,1) PRIMARY KEY, " +
                        "varyantID int, " +
                        "stokID int, " +
                        "varyantKod nvarchar(25), " +
                        "varyantAdi nvarchar(51), " +
                        "LDate datetime, " +
                        "transfer bit DEFAULT 1)"; cmd.ExecuteNonQuery();

                cmd.CommandText = "CREATE INDEX idx1 ON varyant (varyantKod)";
                cmd.ExecuteNonQuery();
                cmd.CommandText = "CREATE INDEX idx2 ON varyant (varyantAdi)";
                cmd.ExecuteNonQuery();
                // Unlike varyantKod and varyantAdi, varyantID is unique, so a second row with the
                // same varyantID fails.
                cmd.CommandText = "CREATE UNIQUE INDEX idx3 ON varyant (varyantID)";
                cmd.ExecuteNonQuery();


                //Version Set
                clsGeneral.Ayarlar.DBVersion = "1.18";
                // DBVersion is set and saved only after every CREATE above has succeeded, so a
                // failed build never records this schema version.
                clsGeneral.Ayarlar.Save();
                clsDatabaseVersiyonChange.Version_Control();//Version'u Al ve Güncel Versiyondan Küçük Ise Create Edilenleri Update Et

                return true;
            }
            catch (Exception ex)
            {
                // The partly built file and the reopened ceConn are left in place when this path
                // returns false.
                MessageBox.Show("Hata: " + ex.Message);
                return false;
            }
        }


        /// <summary>
        /// Returns true after reading all remote rows. A SqlException goes to clsError.Error, and
        /// any other exception shows a message box, both ending in false. A failed insert of a
        /// single row only shows its message and the loop continues.
        /// </summary>
        public static bool Update_Stok_Old(fResultMessage mesaj)
        {
            try
            {
                // SQL expression giving each ITEMS row one timestamp. When CAPIBLOCK_MODIFIEDDATE
                // is null, it uses the created parts, otherwise the modified parts. DATEDIFF(dd,
                // 0, date) turns the date into a day count, which DATEADD treats as midnight of
                // that day, and the hour, minute and second columns are then added. For example,
                // hour 14, minute 5 and second 30 give that day at 14:05:30. A null date becomes
                // day 0, the SQL Server base date. The same expression is selected as Tarih,
                // filtered on and ordered by.
                string whereTop = " (CASE WHEN I.CAPIBLOCK_MODIFIEDDATE IS NULL THEN DATEADD(second,I.CAPIBLOCK_CREATEDSEC,DATEADD(minute,I.CAPIBLOCK_CREATEDMIN,DATEADD(Hour,I.CAPIBLOCK_CREATEDHOUR, DATEDIFF(dd, 0, isnull(I.CAPIBLOCK_CREADEDDATE,0))))) ELSE DATEADD(second,I.CAPIBLOCK_MODIFIEDSEC,DATEADD(minute,I.CAPIBLOCK_MODIFIEDMIN,DATEADD(Hour,I.CAPIBLOCK_MODIFIEDHOUR,DATEDIFF(dd, 0, isnull(I.CAPIBLOCK_MODIFIEDDATE,0))))) END) ";
                // Progress runs 0, 1, 2, 3 through the setup steps, then from 3 up to 100 across
                // the rows.
                mesaj.ProcGoster(true, 0);
                string whereLastDate = "";
                int kayitSayisi = 0;
                int siraNo = 0;
                double kayitKatsayi = 1;
                // Starting value, kept only when the local table is empty or a full reload is
                // requested. It is still bound to @lastDate, but the query text does not use it
                // then.
                DateTime modifiedDateMax = new DateTime(1900, 1, 1);

                //databaseden son değişiklik tarihini al
                clsGeneral.ceConn = CEConnect(clsGeneral.LocalDB);
                // max over an empty stok table returns DBNull, which leads to the full-reload path
                // below.
                SqlCeCommand ceCmd = new SqlCeCommand("select max(LDate) from stok", clsGeneral.ceConn);
                object result = ceCmd.ExecuteScalar();

                // Incremental mode needs both a stored maximum and GuncelFull being false.
                // Otherwise whereLastDate stays empty and every matching remote row is reloaded.
                if (result != DBNull.Value && !clsGeneral.GuncelFull)
                {
                    modifiedDateMax = (DateTime)result;
                    // The comparison is strictly greater, so a remote row whose timestamp equals
                    // the stored maximum is not fetched again.
                    whereLastDate = " and " + whereTop + " > @lastDate ";
                }
                mesaj.ProcGoster(true, 1);

                //veri geldiysede kayıt sayısı
                SqlCommand sqlCmd = new SqlCommand();
                sqlCmd.Connection = clsGeneral.sqlConn;
                // Uses the same filter as the row query below, so the count matches the number of
                // rows the loop reads while the remote data does not change in between.
                sqlCmd.CommandText = "select count(*) from " + clsGeneral.Ayarlar.LogoTamFirma + "ITEMS I where" +
                                    "(I.CARDTYPE in (1,10,11,12,13) And I.ACTIVE = 0)  " +
                                    whereLastDate;
                // The parameter is always added. The command text only refers to it when
                // whereLastDate is set.
                sqlCmd.Parameters.AddWithValue("@lastDate", modifiedDateMax);
                kayitSayisi = (int)sqlCmd.ExecuteScalar();
                // Spreads 97 progress points over the rows: with 194 rows the factor is 0.5, row 1
                // reports (int)3.5 = 3, and row 194 reports 100. With 0 rows the double division
                // gives infinity but no exception, and the loop never uses it.
                kayitKatsayi = 97.0 / kayitSayisi;
                mesaj.ProcGoster(true, 2);

                //verileri al gönder
                sqlCmd.CommandText = "select I.LOGICALREF, I.code, I.name, I.LOGOID name3,  I.CANCONFIGURE, I.TRACKTYPE, I.LOCTRACKING, I.vat, " + whereTop +
                                    " AS Tarih  from " + clsGeneral.Ayarlar.LogoTamFirma + "ITEMS I where" +
                                    "(I.CARDTYPE in (1,10,11,12,13) And I.ACTIVE = 0)  " +
                                    whereLastDate +
                                    " ORDER BY " + whereTop;
                // Rows come back in ascending timestamp order, so the last row inserted carries
                // the largest LDate. That value becomes the next run's @lastDate.
                SqlDataReader drMain = sqlCmd.ExecuteReader();

                mesaj.ProcGoster(true, 3);
                // A full reload clears stok first, so the unique stokID and stokKod indexes only
                // collide on duplicates within the remote data itself.
                if (whereLastDate == "")
                {
                    ceCmd.CommandText = "delete from stok";
                    ceCmd.ExecuteNonQuery();
                }
                // The parameters are declared once and reused by both the per-row delete and the
                // insert, because both command texts refer to the same names. Only @stokiD is read
                // by the delete.
                ceCmd.Parameters.Add("@stokiD", SqlDbType.Int);
                ceCmd.Parameters.Add("@LDate", SqlDbType.DateTime);
                ceCmd.Parameters.Add("@stokKod", SqlDbType.NVarChar);
                ceCmd.Parameters.Add("@stokAdi", SqlDbType.NVarChar);
                ceCmd.Parameters.Add("@stokAdi2", SqlDbType.NVarChar);
                ceCmd.Parameters.Add("@varyantli", SqlDbType.SmallInt);
                ceCmd.Parameters.Add("@trackType", SqlDbType.SmallInt);
                ceCmd.Parameters.Add("@locTracking", SqlDbType.SmallInt);
                ceCmd.Parameters.Add("@kdv", SqlDbType.Float);

                while (drMain.Read())
                {
                    // In incremental mode an existing local row for the item is deleted before the
                    // insert, which makes the pair act as an update and keeps the unique stokID
                    // index satisfied.
                    if (whereLastDate != "")
                    {
                        ceCmd.CommandText = "delete from stok where stokID=@stokiD";
                        ceCmd.Parameters["@stokiD"].Value = drMain["LOGICALREF"];
                        ceCmd.ExecuteNonQuery();
                    }

                    // Only these nine columns are written. fiyat and incvat take their 0 defaults,
                    // and LDate receives the computed Tarih timestamp.
                    ceCmd.CommandText = "insert into stok (stokID, LDate, stokKod, stokAdi, stokAdi2, varyantli, trackType, locTracking, kdv ) values (@stokiD, @LDate, @stokKod, @stokAdi, @stokAdi2, @varyantli, @trackType, @locTracking, @kdv)";
                    ceCmd.Parameters["@stokiD"].Value = drMain["LOGICALREF"];
                    ceCmd.Parameters["@LDate"].Value = drMain["Tarih"];
                    ceCmd.Parameters["@stokKod"].Value = drMain["code"];
                    ceCmd.Parameters["@stokAdi"].Value = drMain["name"];
                    ceCmd.Parameters["@stokAdi2"].Value = drMain["name3"];
                    ceCmd.Parameters["@varyantli"].Value = drMain["CANCONFIGURE"];
                    ceCmd.Parameters["@trackType"].Value = drMain["TRACKTYPE"];
                    ceCmd.Parameters["@locTracking"].Value = drMain["LOCTRACKING"];
                    ceCmd.Parameters["@kdv"].Value = drMain["vat"];
                    try
                    {
                        // Only this insert has its own try. A constraint failure, such as a
                        // duplicate stokKod, shows the message and skips that row, and progress
                        // still advances.
                        ceCmd.ExecuteNonQuery();
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message);
                    }
                    siraNo++;
                    // The progress value is cast down to int, for example 3 + 0.5 × 5 = 5.5
                    // reports 5.
                    mesaj.ProcGoster(true, (int)(3 + kayitKatsayi * siraNo));
                }
                // The reader is closed before sqlCmd is disposed. ceCmd is disposed too, but the
                // shared ceConn stays open.
                drMain.Close();
                sqlCmd.Dispose();
                ceCmd.Dispose();
                return true;
            }
            catch (SqlException ex)
            {
                // SqlException is handled separately from other exceptions and passed to
                // clsError.Error.
                Sistem.clsError.Error(ex);//Hata oluşturur ve sonlandırır
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Hata");
            }
            // Reached only through one of the two catch blocks, since the try ends with return
            // true.
            return false;
        }
    }
}
