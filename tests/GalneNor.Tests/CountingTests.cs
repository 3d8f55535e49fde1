using System;
using System.Data;
using System.Data.SqlServerCe;
using System.Linq;
using System.Windows.Forms;
using GalneNor.Forms;
using GalneNor.General;
using Xunit;

using static GalneNor.Tests.Ortam;

namespace GalneNor.Tests
{
    /// <summary>
    /// Counting: the count list, the count fiche, sending to the ERP and the results.
    /// </summary>
    public class CountingTests
    {
        /// <summary>
        /// Warehouse 1, item 101 (barcode 111, untracked), item 102 (barcode 222, lot-tracked) and
        /// item 103 (barcode 333, shelf-tracked) in the local cards.
        /// </summary>
        private static void YerelKartlar()
        {
            // Warehouse 1 is the only depot, so setting the fiche's warehouse combo to index 0 in
            // SayimGir selects it.
            Yerel("insert into depo (depoNo, depoAdi) values (1, 'Merkez')");
            Yerel("insert into stok (stokID, stokKod, stokAdi, kdv, TrackType, LocTracking) values (101, 'A1', 'Vida', 18, 0, 0)");
            Yerel("insert into stok (stokID, stokKod, stokAdi, kdv, TrackType, LocTracking) values (102, 'L1', 'Boya', 18, 1, 0)");
            Yerel("insert into barkod (USREF, UOMREF, birim, barkod, stokID, CON1, CON2, sira) values (5, 23, 'ADET', '111', 101, 1, 1, 1)");
            Yerel("insert into barkod (USREF, UOMREF, birim, barkod, stokID, CON1, CON2, sira) values (5, 23, 'ADET', '222', 102, 1, 1, 1)");
            Yerel("insert into stok (stokID, stokKod, stokAdi, kdv, TrackType, LocTracking) values (103, 'R1', 'Civata', 18, 0, 1)");
            Yerel("insert into barkod (USREF, UOMREF, birim, barkod, stokID, CON1, CON2, sira) values (5, 23, 'ADET', '333', 103, 1, 1, 1)");
        }

        /// <summary>
        /// Enters a count through the list's "Yeni", scanning each barcode in turn; "222:LOT7" takes
        /// lot LOT7 and "333@A1" shelf A1 in the dialog. By default 3 of item 101 and LOT7 twice.
        /// </summary>
        private static void SayimGir(fListCounting liste, params string[] okutulanlar)
        {
            // An empty call falls back to the default scans, giving 3 of item 101 and 2 of LOT7.
            if (okutulanlar.Length == 0)
                okutulanlar = new[] { "111", "111", "111", "222:LOT7", "222:LOT7" };
            // The handler is registered before cmdYeni_Click, the call that opens the fiche, and
            // returns false for any form that is not a fFicheCounting.
            Ortam.Sonraki(f =>
            {
                if (!(f is fFicheCounting)) return false;
                Ortam.Bul<TextBox>(f, "textAciklama").Text = "Raf 1";
                Ortam.Bul<ComboBox>(f, "cbDepo").SelectedIndex = 0;
                // The scan box is reached on the second tab, so the tab is switched before any
                // barcode is entered.
                Ortam.Bul<TabControl>(f, "tabSiparis").SelectedIndex = 1;
                TextBox ara = Ortam.Bul<TextBox>(f, "textAra");
                foreach (string okutulan in okutulanlar)
                {
                    // Splitting on either separator turns "222:LOT7" into {"222", "LOT7"} and
                    // "111" into {"111"}, so only a tracked scan has a second part.
                    string[] p = okutulan.Split(':', '@');
                    // The lot or shelf dialog appears during the search, so its handler is queued
                    // before cmdBul_Click runs.
                    if (p.Length > 1)
                        Ortam.Sonraki(s =>
                        {
                            if (!(s is fItemSerialLotLoc)) return false;
                            // The separator chooses the field: "333@A1" fills textStokYeri with
                            // A1, while "222:LOT7" fills textLotNo with LOT7.
                            Ortam.Bul<TextBox>(s, okutulan.Contains("@") ? "textStokYeri" : "textLotNo").Text = p[1];
                            Ortam.Cagir(s, "cmdTamam_Click", null, EventArgs.Empty);
                            return true;
                        });
                    // Only the barcode part goes into the search box; the lot or shelf part is
                    // given to the dialog instead.
                    ara.Text = p[0];
                    ara.Select(0, 0);
                    Ortam.Cagir(f, "cmdBul_Click", null, EventArgs.Empty);
                }
                // Saving inside the handler stores the count before control returns to the list.
                Ortam.Cagir(f, "cmdSave_Click", null, EventArgs.Empty);
                return true;
            });
            Ortam.Cagir(liste, "cmdYeni_Click", null, EventArgs.Empty);
        }

        /// <summary>
        /// Opens the results from the list's "Sonuç", presses the given buttons and closes them; the
        /// rows they showed come back.
        /// </summary>
        private static DataTable Sonuc(fListCounting liste, params string[] dugmeler)
        {
            DataTable sonuc = null;
            Ortam.Sonraki(f =>
            {
                if (!(f is fReportCounting)) return false;
                // The table is taken when the form opens, before any button is pressed, so the
                // caller gets the rows first shown even if a button rebinds the grid.
                sonuc = (DataTable)Ortam.Bul<DataGrid>(f, "gridSayimSonucu").DataSource;
                foreach (string dugme in dugmeler)
                    Ortam.Cagir(f, dugme, null, EventArgs.Empty);
                Ortam.Cagir(f, "cmdClose_Click", null, EventArgs.Empty);
                return true;
            });
            // Results are null if no fReportCounting was shown.
            Ortam.Cagir(liste, "cmdSonuc_Click", null, EventArgs.Empty);
            return sonuc;
        }

        /// <summary>
        /// The same items in the ERP, as of yesterday in warehouse 1: 5 of item 101, 1 of lot LOT7
        /// and two stock lines of 2 of lot LOT9 of item 102, 3 of item 103 on shelf A1, and 5 of
        /// variant KIR and 4 of variant MAV of item 104.
        /// </summary>
        private static void ErpStok(Sunucu s)
        {
            s.Sql("insert into LG_001_ITEMS (LOGICALREF, CODE, NAME, CARDTYPE, ACTIVE, TRACKTYPE, LOCTRACKING, VAT, UNITSETREF) values (101, 'A1', 'Vida', 1, 0, 0, 0, 18, 5)");
            s.Sql("insert into LG_001_ITEMS (LOGICALREF, CODE, NAME, CARDTYPE, ACTIVE, TRACKTYPE, LOCTRACKING, VAT, UNITSETREF) values (102, 'L1', 'Boya', 1, 0, 1, 0, 18, 5)");
            s.Sql("insert into LG_001_UNITSETL (LOGICALREF, UNITSETREF, CODE, LINENR, MAINUNIT, DIVUNIT) values (23, 5, 'ADET', 1, 1, 0)");
            s.Sql("insert into LG_001_ITMUNITA (ITEMREF, UNITLINEREF, LINENR, CONVFACT1, CONVFACT2) values (101, 23, 1, 1, 1)");
            s.Sql("insert into LG_001_ITMUNITA (ITEMREF, UNITLINEREF, LINENR, CONVFACT1, CONVFACT2) values (102, 23, 1, 1, 1)");
            // Item 101 holds 5 on hand in warehouse 1, dated yesterday so that it lies before the
            // count's date.
            s.Sql("insert into LG_001_01_STINVTOT (STOCKREF, INVENNO, DATE_, ONHAND) values (101, 1, @p0, 5)", DateTime.Today.AddDays(-1));
            s.Sql("insert into LG_001_01_SERILOTN (LOGICALREF, CODE, NAME, ITEMREF) values (9, 'LOT7', 'LOT7', 102)");
            // One stock line of 1 for lot LOT7, reference 9, with a location reference of 0.
            s.Sql("insert into LG_001_01_SLTRANS (ITEMREF, INVENNO, LOCREF, SLREF, STFICHEREF, STTRANSREF, UOMREF, REMAMOUNT, AMOUNT, EXPDATE, CANCELLED, LPRODSTAT, EXIMFCTYPE, STATUS, IOCODE, DATE_) " +
                "values (102, 1, 0, 9, 70, 71, 23, 1, 1, @p0, 0, 0, 0, 0, 1, @p0)", DateTime.Today.AddDays(-1));
            s.Sql("insert into LG_001_ITEMS (LOGICALREF, CODE, NAME, CARDTYPE, ACTIVE, TRACKTYPE, LOCTRACKING, VAT, UNITSETREF) values (103, 'R1', 'Civata', 1, 0, 0, 1, 18, 5)");
            s.Sql("insert into LG_001_ITMUNITA (ITEMREF, UNITLINEREF, LINENR, CONVFACT1, CONVFACT2) values (103, 23, 1, 1, 1)");
            s.Sql("insert into LG_001_LOCATION (LOGICALREF, CODE, NAME, INVENNR) values (12, 'A1', 'Raf A1', 1)");
            s.Sql("insert into LG_001_01_SERILOTN (LOGICALREF, CODE, NAME, ITEMREF) values (10, 'LOT9', 'LOT9', 102)");
            // Each array is item, location, lot reference and amount: two identical lines of 2 of
            // LOT9 for item 102, and 3 of item 103 at location 12, shelf A1, with no lot.
            foreach (object[] satir in new[] { new object[] { 102, 0, 10, 2 }, new object[] { 102, 0, 10, 2 }, new object[] { 103, 12, 0, 3 } })
                s.Sql("insert into LG_001_01_SLTRANS (ITEMREF, INVENNO, LOCREF, SLREF, STFICHEREF, STTRANSREF, UOMREF, REMAMOUNT, AMOUNT, EXPDATE, CANCELLED, LPRODSTAT, EXIMFCTYPE, STATUS, IOCODE, DATE_) " +
                    "values (@p0, 1, @p1, @p2, 70, 71, 23, @p3, @p3, @p4, 0, 0, 0, 0, 1, @p4)", satir[0], satir[1], satir[2], satir[3], DateTime.Today.AddDays(-1));
            s.Sql("insert into LG_001_ITEMS (LOGICALREF, CODE, NAME, CARDTYPE, ACTIVE, TRACKTYPE, LOCTRACKING, VAT, UNITSETREF) values (104, 'V1', 'Gömlek', 1, 0, 0, 0, 18, 5)");
            s.Sql("insert into LG_001_VARIANT (LOGICALREF, ITEMREF, CODE, NAME) values (31, 104, 'KIR', 'Kırmızı'), (32, 104, 'MAV', 'Mavi')");
            // Variant totals of item 104 are seeded only in the ERP; the local cards have no such
            // item, and its count line is added straight into the ERP table later.
            s.Sql("insert into LG_001_01_VRNTINVTOT (STOCKREF, VARIANTREF, INVENNO, DATE_, ONHAND) values (104, 31, 1, @p0, 5), (104, 32, 1, @p0, 4)", DateTime.Today.AddDays(-1));
        }

        [Fact]
        public void AcilanSayim_YenidenKaydedilir_SilinenSayimGider()
        {
            Ortam.Baslat();
            YerelKartlar();
            fListCounting liste = new fListCounting();
            liste.Show();
            Application.DoEvents();
            // The default scans store one count with a line for item 101 and a lot line for item
            // 102.
            SayimGir(liste);

            // Open the count, drop its lot line and save it again.
            Ortam.Sonraki(f =>
            {
                if (!(f is fFicheCounting)) return false;
                Ortam.Bul<TabControl>(f, "tabSiparis").SelectedIndex = 1;
                // Row index 1 is the second line, the lot item 102, since item 101 was scanned
                // first.
                Ortam.Bul<DataGrid>(f, "gridMalzeme").CurrentRowIndex = 1;
                Ortam.Cagir(f, "cmdKalemSil_Click", null, EventArgs.Empty);
                Ortam.Cagir(f, "cmdSave_Click", null, EventArgs.Empty);
                return true;
            });
            // Opening runs the handler above, so the lot line is deleted and the count saved again
            // before the assertions.
            Ortam.Cagir(liste, "cmdAc_Click", null, EventArgs.Empty);
            // One count still exists and its only line is item 101; the lot line's Sltrans rows
            // are gone while Serilot keeps one row.
            Assert.Equal(1L, Convert.ToInt64(Yerel("select count(*) from sayim")));
            Assert.Equal(101, Convert.ToInt32(Yerel("select stokID from sayimSub")));
            Assert.Equal(0L, Convert.ToInt64(Yerel("select count(*) from Sltrans")));
            Assert.Equal(1L, Convert.ToInt64(Yerel("select count(*) from Serilot")));

            // With the count as the only row, deleting removes it, its lines and its grid row.
            Ortam.Cagir(liste, "cmdSil_Click", null, EventArgs.Empty);
            Assert.Equal(0L, Convert.ToInt64(Yerel("select count(*) from sayim")));
            Assert.Equal(0L, Convert.ToInt64(Yerel("select count(*) from sayimSub")));
            Assert.Equal(0, ((DataTable)Ortam.Bul<DataGrid>(liste, "gridSelect").DataSource).Rows.Count);
            liste.Close();
        }

        [Fact]
        public void GonderilmisSayim_AcilmazVeTekrarGonderilmez()
        {
            Ortam.Baslat();
            // A count already marked as sent (transfer = 1), inserted straight into the local
            // table.
            Yerel("insert into sayim (tarih, createTarih, aciklama, depoID, transfer) values (@p0, @p0, 'Eski', 1, 1)", DateTime.Now);
            fListCounting liste = new fListCounting();
            liste.Show();
            Application.DoEvents();
            // Only the messages raised by the two clicks below are checked.
            Ortam.Mesajlar.Clear();
            Ortam.Cagir(liste, "cmdAc_Click", null, EventArgs.Empty);
            Ortam.Cagir(liste, "cmdGonder_Click", null, EventArgs.Empty);
            // Opening a sent count is refused with a "değiştirilemez" message and sending it again
            // with a "daha önce gönderildi" message.
            Assert.Contains(Ortam.Mesajlar, m => m.Contains("değiştirilemez"));
            Assert.Contains(Ortam.Mesajlar, m => m.Contains("daha önce gönderildi"));
            liste.Close();
        }

        [Fact]
        public void Sayim_GonderilirSonucuAlinir_EksikFisiGider()
        {
            Ortam.Baslat();
            YerelKartlar();
            // The user settings are set before the results are opened; the e-mail document
            // asserted later carries this address.
            clsGeneral.aktifKullanici.sayimBelgeAktar = true;
            clsGeneral.aktifKullanici.email = "depo@ornek.com";
            using (Sunucu erp = Sunucu.Erp())
            using (Sunucu lobj = Sunucu.LObject())
            {
                ErpStok(erp);
                fListCounting liste = new fListCounting();
                liste.Show();
                Application.DoEvents();
                // Scans give 3 of item 101, 2 of LOT7, 2 of LOT9, 1 of LOT8 (which has no ERP
                // stock) and 3 of item 103 on shelf A1.
                SayimGir(liste, "111", "111", "111", "222:LOT7", "222:LOT7", "222:LOT9", "222:LOT9", "222:LOT8", "333@A1", "333@A1", "333@A1");
                DataTable tablo = (DataTable)Ortam.Bul<DataGrid>(liste, "gridSelect").DataSource;
                // Single() also proves that exactly one count was stored.
                Assert.Equal("Raf 1", tablo.Rows.Cast<DataRow>().Single()["aciklama"]);
                Assert.Equal("Merkez", tablo.Rows[0]["depoAdi"]);
                Assert.Equal("Hayır", tablo.Rows[0]["gonderildi"]);
                int id = Convert.ToInt32(tablo.Rows[0]["id"]);

                // The grid is read again because sending rebinds the list and turns "Hayır" into
                // "Evet".
                Ortam.Cagir(liste, "cmdGonder_Click", null, EventArgs.Empty);
                tablo = (DataTable)Ortam.Bul<DataGrid>(liste, "gridSelect").DataSource;
                Assert.Equal("Evet", tablo.Rows[0]["gonderildi"]);
                Assert.Equal("Raf 1", erp.Sql("select aciklama from AS_LG_001_01_MSAYIM where depoID=1"));
                Assert.Equal(3.0, erp.Sql("select miktar from AS_LG_001_01_MSAYIMLINE where stokID=101"));
                Assert.Equal(2.0, erp.Sql("select amount from AS_LG_001_01_MSAYIMSLTRANS where slcode='LOT7'"));

                // A sent count is sent no more: the list refuses it, and the sender skips it.
                Ortam.Mesajlar.Clear();
                Ortam.Cagir(liste, "cmdGonder_Click", null, EventArgs.Empty);
                Assert.Contains(Ortam.Mesajlar, m => m.Contains("daha önce gönderildi"));
                // The sender is called directly, bypassing the list's check; it returns true, yet
                // the header and line counts stay at 1 and 3, so nothing was written twice.
                Assert.True(clsDatabase.StartSqlConnect());
                Assert.True(clsDatabase.SendSayimToServer(id));
                clsDatabase.StopSqlConnect();
                Assert.Equal(1, erp.Sql("select count(*) from AS_LG_001_01_MSAYIM"));
                Assert.Equal(3, erp.Sql("select count(*) from AS_LG_001_01_MSAYIMLINE"));
                // A line of the same count for item 104, counted on its variant KIR.
                erp.Sql("insert into AS_LG_001_01_MSAYIMLINE (sayimID, stokID, varyantID, miktar, birim, CON1, CON2, USREF, UOMREF) select sayimID, 104, 31, 2, birim, 1, 1, 5, 23 from AS_LG_001_01_MSAYIMLINE where stokID=101");

                // The e-mail and shortage slip buttons are pressed while the results form is open.
                DataTable sonuc = Sonuc(liste, "cmdEmailGonder_Click", "cmdSayimEksikGonder_Click");

                DataRow vida = sonuc.Select("CODE='A1'").Single();
                // Item 101: 5 on hand less 3 counted leaves a shortage of 2.
                Assert.Equal(5m, vida["ONHAND"]);
                Assert.Equal(3m, vida["SAYIM"]);
                Assert.Equal(2m, vida["EKSIK"]);
                DataRow boya = sonuc.Select("CODE='L1' AND SLCODE='LOT7'").Single();
                // LOT7: 2 counted against 1 on hand gives a surplus of 1.
                Assert.Equal(1m, boya["ONHAND"]);
                Assert.Equal(2m, boya["SAYIM"]);
                Assert.Equal(1m, boya["FAZLA"]);
                // The count of a lot on two stock lines fills the first and leaves the second short.
                Assert.Equal(new[] { "2/2/0", "2/0/2" }, sonuc.Select("SLCODE='LOT9'").Select(r => r["ONHAND"] + "/" + r["SAYIM"] + "/" + r["EKSIK"]));
                // A counted lot with no stock line, and a shelf-only item, each come once.
                Assert.Equal("0/1/1", sonuc.Select("SLCODE='LOT8'").Select(r => r["ONHAND"] + "/" + r["SAYIM"] + "/" + r["FAZLA"]).Single());
                // Item 103: 3 counted on shelf A1 match 3 on hand, with neither surplus nor
                // shortage.
                Assert.Equal("3/3/0/0", sonuc.Select("CODE='R1'").Select(r => r["ONHAND"] + "/" + r["SAYIM"] + "/" + r["FAZLA"] + "/" + r["EKSIK"]).Single());
                // An item counted on one variant is compared with that variant's stock only.
                Assert.Equal("KIR/5/2/3", sonuc.Select("CODE='V1'").Select(r => r["VCODE"] + "/" + r["ONHAND"] + "/" + r["SAYIM"] + "/" + r["EKSIK"]).Single());
                Assert.Contains(Ortam.Mesajlar, m => m.Contains("Sayım Eksiği Gönderildi"));
                string[] belgeler = lobj.Belgeler();
                // One document is written per pressed button, the e-mail first and the shortage
                // slip second.
                Assert.Equal(2, belgeler.Length);
                Assert.EndsWith("_sayimEmail.xml", belgeler[0]);
                Assert.EndsWith("_sayimEksikFisi.xml", belgeler[1]);
                string email = System.IO.File.ReadAllText(belgeler[0]);
                Assert.Contains("<Email>depo@ornek.com</Email>", email);
                // The results wait in a tempdb table that the e-mail names.
                string sonucTablo = System.Text.RegularExpressions.Regex.Match(email, "<tablo>(.*)</tablo>").Groups[1].Value;
                // The shortages in that table add up to 2 for item 101, 2 for LOT9 and 3 for KIR,
                // which is 7.
                Assert.Equal(7.0, erp.Sql("select sum(eksik) from " + sonucTablo));
                Assert.Contains("<depoID>1</depoID>", System.IO.File.ReadAllText(belgeler[1]));

                // Only the counted: the lot line against its stock line.
                Ortam.Bul<CheckBox>(liste, "chkSayilan").Checked = true;
                boya = Sonuc(liste).Select("SLCODE='LOT7'").Single();
                Assert.Equal(1m, boya["FAZLA"]);

                // With the object server down, a slip is not reported as sent.
                lobj.Dispose();
                Ortam.Mesajlar.Clear();
                Sonuc(liste, "cmdSayimFazlaGonder_Click");
                Assert.Contains(Ortam.Mesajlar, m => m.Contains("bağlanılamadı"));
                // Only the "bağlanılamadı" message appears; no "Gönderildi" message is raised for
                // the slip.
                Assert.DoesNotContain(Ortam.Mesajlar, m => m.Contains("Gönderildi"));
                liste.Close();
            }
        }
    }
}
