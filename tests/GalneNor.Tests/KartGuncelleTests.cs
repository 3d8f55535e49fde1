/*
 * Checks the card update that copies ERP card tables into the local store. KartlarEkle writes one
 * card of each kind into the ERP Sunucu. Guncelle opens the SQL connection, runs every update step
 * with a progress message form, closes the connection and asserts each step succeeded. The main
 * test runs a full update and checks the local values. It then changes one item in the ERP and
 * runs a change-only update. The last test shows that a wrong password stops the connection.
 */
using System;
using System.Data.SqlServerCe;
using GalneNor.Forms;
using GalneNor.General;
using Xunit;

using static GalneNor.Tests.Ortam;

namespace GalneNor.Tests
{
    public class KartGuncelleTests
    {
        /// <summary>
        /// Puts one of each card into the ERP stand-in.
        /// </summary>
        public static void KartlarEkle(Sunucu s)
        {
            // All cards share the creation date 2026-01-05. zaman lists the four creation columns,
            // filled by @p0 and the three numbers after it.
            DateTime t = new DateTime(2026, 1, 5);
            string zaman = "CAPIBLOCK_CREADEDDATE, CAPIBLOCK_CREATEDHOUR, CAPIBLOCK_CREATEDMIN, CAPIBLOCK_CREATEDSEC";
            s.Sql("insert into LG_001_ITEMS (CODE, NAME, CARDTYPE, ACTIVE, CANCONFIGURE, TRACKTYPE, LOCTRACKING, VAT, " + zaman + ") values ('M001', 'Kalem', 1, 0, 1, 0, 0, 18, @p0, 9, 0, 0)", t);
            s.Sql("insert into LG_001_ITEMS (CODE, NAME, CARDTYPE, ACTIVE, CANCONFIGURE, TRACKTYPE, LOCTRACKING, VAT, " + zaman + ") values ('M002', 'Defter', 1, 0, 0, 1, 0, 8, @p0, 10, 0, 0)", t);
            s.Sql("insert into LG_001_VARIANT (ITEMREF, CODE, NAME, CARDTYPE, ACTIVE, " + zaman + ") values (1, 'V1', 'Kırmızı', 1, 0, @p0, 9, 0, 0)", t);
            // Price 118 with INCVAT 1 for item 1. The local fiyat table ends up with 100, which is
            // 118 / 1.18 with item 1's VAT of 18, while stok.fiyat keeps 118.
            s.Sql("insert into LG_001_PRCLIST (CARDREF, CODE, BEGDATE, ENDDATE, CLIENTCODE, INCVAT, PRICE, ACTIVE, PTYPE, " + zaman + ") values (1, 'F1', @p0, @p1, '', 1, 118, 0, 2, @p0, 9, 0, 0)", t, t.AddYears(5));
            s.Sql("insert into LG_001_CAMPAIGN (CODE, NAME, BEGDATE, ENDDATE, CARDTYPE, ACTIVE, " + zaman + ") values ('K1', 'Kampanya', @p0, @p1, 2, 0, @p0, 9, 0, 0)", t, t.AddYears(5));
            // The formula P1*0.9 becomes katsayi 0.9 on the local stokID 1.
            s.Sql("insert into LG_001_CMPGNLINE (CAMPCARDREF, LINETYPE, CONDITION, CONDITEMCODE, FORMULA) values (1, 1, 'P1', 'M001', 'P1*0.9')");
            s.Sql("insert into LG_001_UNITSETL (UNITSETREF, CODE, NAME, LINENR, MAINUNIT, DIVUNIT) values (1, 'ADET', 'Adet', 1, 1, 0)");
            s.Sql("insert into LG_001_ITMUNITA (ITEMREF, UNITLINEREF, LINENR, CONVFACT1, CONVFACT2) values (1, 1, 1, 1, 1)");
            s.Sql("insert into LG_001_ITMUNITA (ITEMREF, UNITLINEREF, LINENR, CONVFACT1, CONVFACT2) values (2, 1, 1, 1, 1)");
            s.Sql("insert into LG_001_UNITBARCODE (ITMUNITAREF, ITEMREF, UNITLINEREF, BARCODE, TYP, WBARCODESHIFT, VARIANTREF, LINENR) values (1, 1, 1, '8690001', 0, 0, 0, 1)");
            s.Sql("insert into LG_001_UNITBARCODE (ITMUNITAREF, ITEMREF, UNITLINEREF, BARCODE, TYP, WBARCODESHIFT, VARIANTREF, LINENR) values (2, 2, 1, '8690002', 0, 0, 0, 1)");
            s.Sql("insert into LG_001_CLCARD (CODE, DEFINITION_, CITY, CARDTYPE, ACTIVE, " + zaman + ") values ('C001', 'Müşteri A', 'İzmir', 1, 0, @p0, 9, 0, 0)", t);
            // Debit 500 and credit 100 give the local cariBakiye of 400.
            s.Sql("insert into LG_001_01_GNTOTCL (CARDREF, TOTTYP, DEBIT, CREDIT) values (1, 1, 500, 100)");
            s.Sql("insert into LG_SLSMAN (CODE, DEFINITION_, FIRMNR, ACTIVE, " + zaman + ") values ('S1', 'Ali Satış', 1, 0, @p0, 9, 0, 0)", t);
            s.Sql("insert into LG_001_PROJECT (CODE, NAME, SPECODE, ACTIVE, " + zaman + ") values ('PR1', 'Proje Bir', '', 0, @p0, 9, 0, 0)", t);
            s.Sql("insert into LG_001_KSCARD (CODE, NAME, SPECODE, ACTIVE, " + zaman + ") values ('KS1', 'Merkez Kasa', '', 0, @p0, 9, 0, 0)", t);
        }

        /// <summary>
        /// The card update's steps, in FormMain.Guncelle's order.
        /// </summary>
        public static void Guncelle()
        {
            using (fResultMessage f = new fResultMessage("Güncelleme", true, 11))
            {
                f.Show();
                // Each step is asserted true, so a failing one stops the test at that step and
                // StopSqlConnect is not reached.
                Assert.True(clsDatabase.StartSqlConnect());
                Assert.True(clsDatabase.Update_FirmaDonem(f));
                Assert.True(clsDatabase.Update_Depo(f));
                Assert.True(clsDatabase.Update_Stok(f));
                Assert.True(clsDatabase.Update_Varyant(f));
                Assert.True(clsDatabase.Update_Fiyat(f));
                Assert.True(clsDatabase.Update_Kampanya(f));
                Assert.True(clsDatabase.Update_Barkod(f));
                Assert.True(clsDatabase.Update_Cari(f));
                Assert.True(clsDatabase.New_Update_Cari_Bakiye(f));
                Assert.True(clsDatabase.Update_Plasiyer(f));
                Assert.True(clsDatabase.Update_Proje(f));
                Assert.True(clsDatabase.Update_Kasa(f));
                clsDatabase.StopSqlConnect();
                f.Close();
            }
        }

        [Fact]
        public void CardUpdate_FillsTheLocalTables_ThenBringsOnlyAChange()
        {
            Ortam.Baslat();
            using (Sunucu s = Sunucu.Erp())
            {
                KartlarEkle(s);
                // GuncelFull = true runs a full load. Set to false below, the same steps bring
                // only changed cards.
                clsGeneral.GuncelFull = true;
                Guncelle();

                Assert.Equal(2, Yerel("select count(*) from depo"));
                Assert.Equal("Kalem", Yerel("select stokAdi from stok where stokKod='M001'"));
                Assert.Equal((short)1, Yerel("select TrackType from stok where stokKod='M002'"));
                Assert.Equal("Kırmızı", Yerel("select varyantAdi from varyant where stokID=1"));
                Assert.Equal(100.0, (double)Yerel("select fiyat from fiyat where stokID=1"), 6);
                Assert.Equal(118.0, Yerel("select fiyat from stok where stokKod='M001'"));
                Assert.Equal(0.9, (double)Yerel("select katsayi from kampanya where stokID=1"), 6);
                Assert.Equal(1, Yerel("select stokID from barkod where barkod='8690001'"));
                Assert.Equal(400.0, Yerel("select cariBakiye from cari where cariKod='C001'"));
                Assert.Equal("Ali Satış", Yerel("select plasiyerAdi from plasiyer"));
                Assert.Equal("Proje Bir", Yerel("select projeAdi from proje"));
                Assert.Equal("Merkez Kasa", Yerel("select kasaAdi from kasa"));
                Assert.Equal(1, Yerel("select count(*) from firmaDonem"));

                // M001's local id is kept to prove the change-only update does not rewrite
                // unchanged rows.
                object kalemSatiri = Yerel("select id from stok where stokKod='M001'");
                // Only M002 gets a modification stamp, dated today at 08:00:00.
                s.Sql("update LG_001_ITEMS set NAME='Defter A4', CAPIBLOCK_MODIFIEDDATE=@p0, CAPIBLOCK_MODIFIEDHOUR=8, CAPIBLOCK_MODIFIEDMIN=0, CAPIBLOCK_MODIFIEDSEC=0 where CODE='M002'", DateTime.Today);
                clsGeneral.GuncelFull = false;
                Guncelle();
                Assert.Equal("Defter A4", Yerel("select stokAdi from stok where stokKod='M002'"));
                // M001 keeps its id and the stok table still has 2 rows, so the changed card was
                // updated in place, not added.
                Assert.Equal(kalemSatiri, Yerel("select id from stok where stokKod='M001'"));
                Assert.Equal(2, Yerel("select count(*) from stok"));
            }
        }

        [Fact]
        public void CardUpdate_WithAWrongPassword_DoesNotConnect()
        {
            Ortam.Baslat();
            using (Sunucu s = Sunucu.Erp())
            {
                // The ERP Sunucu is up, so only the stored password, replaced by SetPassword's
                // value for a wrong one, makes the connect fail.
                clsGeneral.Ayarlar.password = clsGeneral.Ayarlar.SetPassword("yanlis");
                Assert.False(clsDatabase.StartSqlConnect());
            }
        }
    }
}
