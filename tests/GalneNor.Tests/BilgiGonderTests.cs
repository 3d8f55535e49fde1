/*
 * Checks the send-info screen end to end. Cards are pulled from the ERP database into the local
 * store, and one unsent document of each kind is written straight into local tables. Then the
 * screen's send button is run. With the ERP reachable, orders, collections, cheques and counts
 * must land in ERP tables, and the two dispatches must arrive as XML files at the object server.
 * Every local row must also flip its transfer flag. With the ERP gone, every row must stay at
 * transfer = 0.
 */
using System;
using System.Data.SqlServerCe;
using GalneNor.Forms;
using GalneNor.General;
using Xunit;

using static GalneNor.Tests.Ortam;

namespace GalneNor.Tests
{
    public class BilgiGonderTests
    {
        /// <summary>
        /// An unsent order, cash collection, cheque roll, count, sales dispatch and purchase
        /// dispatch, as the screens save them.
        /// </summary>
        private static void BekleyenBelgeler()
        {
            DateTime t = DateTime.Today;
            // One line of 2 units at 100 with kdv 18 and no discounts. It has no parent column;
            // each child insert below adds one through Replace.
            string satir = " (stokID, varyantID, miktar, birimFiyat, kdv, indType1, indYuzde1, indTutar1, indType2, indYuzde2, indTutar2, birim, CON1, CON2, USREF, UOMREF) values (1, 0, 2, 100, 18, 0, 0, 0, 0, 0, 0, 'ADET', 1, 1, 1, 1)";
            // Shared header for the order and both dispatches. toplamTutar 236 is 2 × 100 plus 18
            // percent. The XML check at the end expects 200, so the sent dispatch total is not
            // this field.
            string baslik = " (tarih, createTarih, cariID, plasiyerID, altIndType, altIndYuzde, altIndTutar, belgeNo, aciklama1, aciklama2, aciklama3, aciklama4, depoID, projeID, toplamTutar, transfer) values (@p0, @p0, 1, 1, 0, 0, 0, 'B1', '', '', '', '', 0, 0, 236, 0)";
            Yerel("insert into siparis" + baslik, t);
            // The first Replace puts the parent id column before stokID, and the second puts 1 in
            // front of the values. Each line therefore points at header row 1, and relies on the
            // header just inserted being the first row of its table.
            Yerel("insert into siparisSub" + satir.Replace("(stokID", "(siparisID, stokID").Replace("values (1", "values (1, 1"));
            Yerel("insert into satisIrsaliye" + baslik, t);
            Yerel("insert into satisIrsaliyeSub" + satir.Replace("(stokID", "(satisIrsaliyeID, stokID").Replace("values (1", "values (1, 1"));
            Yerel("insert into alisIrsaliye" + baslik, t);
            Yerel("insert into alisIrsaliyeSub" + satir.Replace("(stokID", "(alisIrsaliyeID, stokID").Replace("values (1", "values (1, 1"));
            Yerel("insert into nakitTahsilat (tarih, createTarih, cariID, plasiyerID, tutar, aciklama, genelAciklama, projeID, kasaID, transfer) values (@p0, @p0, 1, 1, 50, '', '', 0, 1, 0)", t);
            Yerel("insert into cekSenet (type, cariID, plasiyerID, tarih, createTarih, aciklama, toplamTutar, belgeAdet, ortalamaYas, projeID, transfer) values (1, 1, 1, @p0, @p0, '', 300, 1, 30, 0, 0)", t);
            // The single cheque is due 30 days after today and is issued today; @p0 and @p1 take
            // the two dates in that order.
            Yerel("insert into cekSenetSub (cekSenetID, vade, tanzim, pul, tutar, seriNo, borclu, kefil, bankaAdi, odemeYeri, muhabirSube, subeKodu, hesapNo) values (1, @p0, @p1, 0, 300, 'S1', '', '', 'Banka', '', '', '', '')", t.AddDays(30), t);
            Yerel("insert into sayim (tarih, createTarih, plasiyerID, aciklama, depoID, transfer) values (@p0, @p0, 1, 'Sayım', 0, 0)", t);
            Yerel("insert into sayimSub (sayimID, stokID, varyantID, miktar, birim, CON1, CON2, USREF, UOMREF) values (1, 1, 0, 5, 'ADET', 1, 1, 1, 1)");
        }

        private static void Gonder()
        {
            // The using disposes the form after Close. Show comes first so the form's Load work
            // has run before the handler is called.
            using (fResultSendInfo f = new fResultSendInfo())
            {
                f.Show();
                Ortam.Cagir(f, "cmdGonder_Click", null, EventArgs.Empty);
                f.Close();
            }
        }

        [Fact]
        public void SendInfo_PostsEverythingUnsent_AndMarksItSent()
        {
            Ortam.Baslat();
            using (Sunucu erp = Sunucu.Erp())
            using (Sunucu lobj = Sunucu.LObject())
            {
                // Cards must be in the local tables first, since the documents refer to customer,
                // salesperson and item 1. GuncelFull = true selects the full update rather than
                // the change-only one.
                KartGuncelleTests.KartlarEkle(erp);
                clsGeneral.GuncelFull = true;
                KartGuncelleTests.Guncelle();
                BekleyenBelgeler();
                Gonder();

                Assert.Equal(1, erp.Sql("select count(*) from LG_001_01_ORFICHE"));
                Assert.Equal(1, erp.Sql("select count(*) from LG_001_01_ORFLINE where STOCKREF=1"));
                Assert.Equal(1, erp.Sql("select count(*) from LG_001_01_CLFICHE"));
                Assert.Equal(2, erp.Sql("select count(*) from LG_001_01_PAYTRANS"));
                Assert.Equal(1, erp.Sql("select count(*) from LG_001_01_CSROLL"));
                Assert.Equal(1, erp.Sql("select count(*) from LG_001_01_CSCARD"));
                Assert.Equal(1, erp.Sql("select count(*) from AS_LG_001_01_MSAYIM"));
                // Every local table that held a pending row must now have none left with transfer
                // = 0.
                foreach (string tablo in new[] { "siparis", "satisIrsaliye", "alisIrsaliye", "nakitTahsilat", "cekSenet", "sayim" })
                    Assert.Equal(0, Yerel("select count(*) from " + tablo + " where transfer = 0"));
                // Only the two dispatches go to the object server, as files in sales-then-purchase
                // order. The other kinds are checked in ERP tables above.
                Assert.Equal(2, lobj.Belgeler().Length);
                Assert.EndsWith("_SatisIrsaliye.xml", lobj.Belgeler()[0]);
                Assert.EndsWith("_AlisIrsaliye.xml", lobj.Belgeler()[1]);
                // Sent from the local rows, each dispatch carries the totals of its 2 × 100 line.
                Assert.All(lobj.Belgeler(), b => Assert.Contains("<toplamTutar>200</toplamTutar>", System.IO.File.ReadAllText(b)));
            }
        }

        [Fact]
        public void SendInfo_WithTheErpDown_MarksNothingSent()
        {
            Ortam.Baslat();
            using (Sunucu erp = Sunucu.Erp())
            {
                KartGuncelleTests.KartlarEkle(erp);
                clsGeneral.GuncelFull = true;
                KartGuncelleTests.Guncelle();
            }
            // The ERP Sunucu is disposed by here, so the send runs with no ERP to reach. The cards
            // loaded above still keep the local documents consistent.
            BekleyenBelgeler();
            Gonder();
            // Nothing may be marked sent: each table still holds its one row at transfer = 0.
            foreach (string tablo in new[] { "siparis", "satisIrsaliye", "alisIrsaliye", "nakitTahsilat", "cekSenet", "sayim" })
                Assert.Equal(1, Yerel("select count(*) from " + tablo + " where transfer = 0"));
        }
    }
}
