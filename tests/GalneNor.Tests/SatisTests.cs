/*
 * Drives the sales screens end to end against the local database. Kartlar seeds the cards, Doldur
 * opens a form and fills in customer, warehouse and lines, Kaydet presses save, and each test then
 * reads the saved rows back with Yerel, or reads what reached the servers opened with Sunucu.
 * Dialogs that a form opens are answered by handlers queued with Ortam.Sonraki. Each handler is
 * queued before the action that opens its dialog.
 */
using System;
using System.Data.SqlServerCe;
using System.Windows.Forms;
using GalneNor.Forms;
using GalneNor.General;
using Xunit;

using static GalneNor.Tests.Ortam;

namespace GalneNor.Tests
{
    /// <summary>
    /// Sales: the sales dispatch and its return, the sales order and the consignment-out
    /// dispatch, opened as the menu opens them.
    /// </summary>
    public class SatisTests
    {
        /// <summary>
        /// A warehouse, a customer and two items with one barcode each, as the card update leaves
        /// them in the local database.
        /// </summary>
        private static void Kartlar()
        {
            // Mesajlar is emptied here, so the message checks at the end of a test only see
            // messages raised after this point.
            Ortam.Baslat();
            Ortam.Mesajlar.Clear();
            // Warehouse 7 is the only warehouse inserted, which is why Doldur can pick it with
            // index 0.
            Yerel("insert into depo(depoNo, depoAdi) values(@p0, @p1)", 7, "Merkez");
            Yerel("insert into cari(cariID, cariKod, cariAdi) values(@p0, @p1, @p2)", 5, "C005", "Müşteri");
            // The prices 10 and 20 are what every total asserted below is built from.
            Stok(11, "S11", "Elma", 10.0, 0, "B11");
            Stok(12, "S12", "Armut", 20.0, 0, "B12");
        }

        private static void Stok(int id, string kod, string adi, double fiyat, short trackType, string barkod)
        {
            // VAT 18 with incvat 0. trackType comes from the caller: the lot test passes 2, and
            // every other item passes 0.
            Yerel("insert into stok(stokID, stokKod, stokAdi, kdv, fiyat, incvat, TrackType, LocTracking, varyantli) values(@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8)",
                id, kod, adi, 18.0, fiyat, (short)0, trackType, (short)0, (short)0);
            // One barcode per item, unit ADET with CON1 and CON2 both 1.0, so one scan adds one
            // unit. UOMREF is 100 + id, for example 111 for item 11.
            Yerel("insert into barkod(stokID, sira, birim, USREF, UOMREF, CON1, CON2, DIVUNIT, barkod, tip, hane) values(@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9, @p10)",
                id, 1, "ADET", 1, 100 + id, 1.0, 1.0, (short)0, barkod, (short)0, (short)0);
        }

        private static void CariSec(Form f)
        {
            // Queued before the click that opens the selection dialog. It returns false for any
            // other dialog.
            Ortam.Sonraki(d =>
            {
                fResultSelect s = d as fResultSelect;
                if (s == null) return false;
                // These values match customer row 5 inserted in Kartlar.
                s.ID = 5; s.Kod = "C005"; s.Adi = "Müşteri";
                s.DialogResult = DialogResult.OK;
                return true;
            });
            Ortam.Cagir(f, "cmdCariSelect_Click", null, EventArgs.Empty);
        }

        private static void Kaydet(Form f)
        {
            Ortam.Cagir(f, "cmdSave_Click", null, EventArgs.Empty);
        }

        /// <summary>
        /// Opens the screen as the menu does, picks the customer (when given) and warehouse 7 and
        /// scans the barcodes on the lines tab.
        /// </summary>
        private static void Doldur(Form f, bool cari, params string[] barkodlar)
        {
            // Show followed by DoEvents lets the form's load handling run before its controls are
            // touched.
            f.Show();
            Application.DoEvents();
            if (cari)
                CariSec(f);
            Ortam.Bul<ComboBox>(f, "cbDepo").SelectedIndex = 0;
            // Index 1 is the lines tab, where the barcodes are scanned.
            Ortam.Bul<TabControl>(f, "tabSiparis").SelectedIndex = 1;
            Application.DoEvents();
            foreach (string b in barkodlar)
                Okut(f, b);
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void SalesDispatch_TwoItemsForACustomer_IsSavedLocallyWithLinesAndTotals(bool iade)
        {
            Kartlar();
            using (FormSatisIrsaliye f = new FormSatisIrsaliye(iade))
            {
                // B12 scanned twice gives one line with quantity 2, so there are two lines and the
                // gross is 10 + 2 × 20 = 50.
                Doldur(f, true, "B11", "B12", "B12");
                // A 10 % discount typed on the totals page, through the box's own events.
                TextBox yuzde = Ortam.Bul<TextBox>(f, "textAltIndYuzde");
                // The key press is raised before the text is set and LostFocus after it, so the
                // value goes through the box's own handlers as typing would.
                Ortam.Cagir(yuzde, "OnKeyPress", new KeyPressEventArgs('1'));
                yuzde.Text = "10";
                Ortam.Cagir(yuzde, "OnLostFocus", EventArgs.Empty);
                Kaydet(f);
                Assert.Equal(DialogResult.OK, f.DialogResult);
            }
            // The percentage is stored as 10.
            Assert.Equal(10.0, (double)Yerel("select altIndYuzde from satisIrsaliye"));
            Assert.Equal(iade, (bool)Yerel("select iade from satisIrsaliye where transfer=0 and cariID=5 and depoID=7"));
            // toplamTutar stays 50 even though 10 % is off the footer, so this column holds the
            // total before the footer discount.
            Assert.Equal(50.0, (double)Yerel("select toplamTutar from satisIrsaliye"));
            Assert.Equal(2.0, (double)Yerel("select miktar from satisIrsaliyeSub where stokID=12"));
            Assert.Equal(2, Convert.ToInt32(Yerel("select count(*) from satisIrsaliyeSub")));
        }

        [Fact]
        public void SalesDispatch_WithALotTrackedLine_GoesToTheObjectServer()
        {
            Kartlar();
            // The third item is lot-tracked (TrackType 2). Scanning it brings up the lot dialog
            // answered below.
            Stok(13, "S13", "Peynir", 30.0, 2, "B13");
            using (Sunucu erp = Sunucu.Erp())
            using (Sunucu s = Sunucu.LObject())
            using (FormSatisIrsaliye f = new FormSatisIrsaliye(false))
            {
                // The lot dialog (the kit's, reading the ERP's stock lines) answers with lot L-7.
                Ortam.Sonraki(d =>
                {
                    fItemSerialLotLoc l = d as fItemSerialLotLoc;
                    if (l == null) return false;
                    l.malzeme.SL.Add(new Siniflar.baseSerialLot { SeriLotNo = "L-7", miktar = 1 });
                    l.DialogResult = DialogResult.OK;
                    return true;
                });
                Doldur(f, true, "B11", "B13");
                Kaydet(f);
                Assert.Equal(DialogResult.OK, f.DialogResult);
                // With a lot-tracked line, the dispatch is written as a single XML document for
                // the object server.
                string[] belgeler = s.Belgeler();
                Assert.Single(belgeler);
                Assert.EndsWith("_SatisIrsaliye.xml", belgeler[0]);
                string xml = System.IO.File.ReadAllText(belgeler[0]);
                Assert.Contains("<SeriLotNo>L-7</SeriLotNo>", xml);
                Assert.Contains("<cariID>5</cariID>", xml);
            }
            // Nothing is stored locally in this case, as the count of zero shows.
            Assert.Equal(0, Convert.ToInt32(Yerel("select count(*) from satisIrsaliye")));
        }

        [Fact]
        public void SalesOrder_WithADiscountedLine_IsSavedAndSentToTheErp()
        {
            Kartlar();
            using (FormSiparis f = new FormSiparis())
            {
                // Gross 10 + 20 = 30. The second line is the current one when the discount is
                // applied.
                Doldur(f, true, "B11", "B12");
                // 10 % off the current line (the second), in the kit's discount dialog.
                Ortam.Sonraki(d =>
                {
                    fKalemIndirim k = d as fKalemIndirim;
                    if (k == null) return false;
                    // Type index 1 is stored as indType1 = 1, with the 10 going into indYuzde1.
                    Ortam.Bul<ComboBox>(k, "comboTip1").SelectedIndex = 1;
                    Ortam.Bul<TextBox>(k, "textDeger1").Text = "10";
                    Ortam.Cagir(k, "cmdTamam_Click", null, EventArgs.Empty);
                    return true;
                });
                Ortam.Cagir(f, "cmdIndirim_Click", null, EventArgs.Empty);
                Kaydet(f);
                Assert.Equal(DialogResult.OK, f.DialogResult);
            }
            // The line discount leaves toplamTutar at the gross of 30.
            Assert.Equal(30.0, (double)Yerel("select toplamTutar from siparis where transfer=0 and cariID=5 and depoID=7"));
            Assert.Equal(10.0, (double)Yerel("select indYuzde1 from siparisSub where stokID=12 and indType1=1"));
            Assert.Equal(2, Convert.ToInt32(Yerel("select count(*) from siparisSub")));

            // A footer discount of 3 on it, and after it a copy for warehouse 8 with none.
            Yerel("update siparis set altIndType=2, altIndTutar=3");
            // The copy takes warehouse 8 and does not copy the footer discount columns, so it has
            // no discount of its own.
            Yerel("insert into siparis (tarih, createTarih, cariID, plasiyerID, belgeNo, depoID, projeID, toplamTutar) select tarih, createTarih, cariID, plasiyerID, belgeNo, 8, projeID, toplamTutar from siparis");
            // The copied lines point at siparisID 2, on the expectation that the copy received id
            // 2. Their line discounts are zeroed.
            Yerel("insert into siparisSub (siparisID, stokID, miktar, birimFiyat, kdv, indType1, indYuzde1, indTutar1, indType2, indYuzde2, indTutar2, birim, CON1, CON2, USREF, UOMREF) " +
                "select 2, stokID, miktar, birimFiyat, kdv, 0, 0, 0, 0, 0, 0, birim, CON1, CON2, USREF, UOMREF from siparisSub");

            // Send info: the order goes to ORFICHE/ORFLINE, its discount as a line of its own.
            using (Sunucu s = Sunucu.Erp())
            {
                // The connection is opened before sending.
                Assert.True(clsDatabase.StartSqlConnect());
                Assert.True(clsDatabase.SendSiparisToServer());
                // SOURCEINDEX carries the warehouse: 7 is the original order with ADDDISCOUNTS 3,
                // and 8 is the copy with 0.
                Assert.Equal(3.0, Convert.ToDouble(s.Sql("select ADDDISCOUNTS from LG_001_01_ORFICHE where SOURCEINDEX=7")));
                Assert.Equal(0.0, Convert.ToDouble(s.Sql("select ADDDISCOUNTS from LG_001_01_ORFICHE where SOURCEINDEX=8")));
                // Gross total 30 with TRCODE 1 for customer 5.
                Assert.Equal(30.0, Convert.ToDouble(s.Sql("select GROSSTOTAL from LG_001_01_ORFICHE where TRCODE=1 and CLIENTREF=5 and SOURCEINDEX=7")));
                Assert.Equal(2, Convert.ToInt32(s.Sql("select count(*) from LG_001_01_ORFLINE where LINETYPE=0 and SOURCEINDEX=7")));
                // The LINETYPE 2 row holds the line discount: 10 % of 20 = 2.
                Assert.Equal(2.0, Convert.ToDouble(s.Sql("select TOTAL from LG_001_01_ORFLINE where LINETYPE=2 and SOURCEINDEX=7")));
            }
            // After sending, the local order is flagged as transferred.
            Assert.True((bool)Yerel("select transfer from siparis"));
        }

        [Fact]
        public void ConsignmentOutDispatch_IsSavedLocallyWithItsLines()
        {
            Kartlar();
            using (fFicheConsignmentOut f = new fFicheConsignmentOut())
            {
                // B11 scanned twice gives one line with quantity 2, so there are two lines and the
                // total is 2 × 10 + 20 = 40.
                Doldur(f, true, "B11", "B12", "B11");
                Kaydet(f);
                Assert.Equal(DialogResult.OK, f.DialogResult);
            }
            Assert.Equal(40.0, (double)Yerel("select toplamTutar from konCikisIrsaliye where transfer=0 and cariID=5 and depoID=7"));
            Assert.Equal(2.0, (double)Yerel("select s.miktar from konCikisIrsaliyeSub s join konCikisIrsaliye k on k.id=s.konCikisIrsaliyeID where s.stokID=11 and s.birim=@p0", "ADET"));
            Assert.Equal(2, Convert.ToInt32(Yerel("select count(*) from konCikisIrsaliyeSub")));
        }

        [Theory]
        [InlineData(0, "Hiç bir satış girilmedi")]
        [InlineData(1, "Hiç bir satış girilmedi")]
        [InlineData(2, "Hiç bir çıkış satırı girilmedi")]
        public void Saving_WithoutLines_IsRefused_AndWithoutACustomerAsksFirst(int ekran, string mesaj)
        {
            Kartlar();
            // ekran 0 opens the sales dispatch, 1 the sales order, and 2 the consignment-out
            // dispatch.
            using (Form f = ekran == 0 ? new FormSatisIrsaliye(false) : ekran == 1 ? (Form)new FormSiparis() : new fFicheConsignmentOut())
            {
                // No customer is picked and no barcodes are scanned.
                Doldur(f, false);
                Kaydet(f);
                Assert.NotEqual(DialogResult.OK, f.DialogResult);
            }
            // The empty-customer question is raised first. The refusal message for missing lines
            // follows it.
            Assert.Contains(Ortam.Mesajlar, m => m.Contains("Boş cari atılacak ?"));
            Assert.Contains(Ortam.Mesajlar, m => m.Contains(mesaj));
            // None of the three header tables gains a row.
            Assert.Equal(0, Convert.ToInt32(Yerel("select count(*) from satisIrsaliye")) + Convert.ToInt32(Yerel("select count(*) from siparis")) + Convert.ToInt32(Yerel("select count(*) from konCikisIrsaliye")));
        }
    }
}
