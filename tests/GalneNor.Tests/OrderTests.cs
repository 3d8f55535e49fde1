/*
 * Tests for turning the ERP's open sales and purchase orders into dispatches, and for the purchase
 * dispatch and its return. `Kartlar` seeds the device's local cards and `Siparisler` seeds
 * matching orders in the ERP; the ERP item ids 11 and 12 equal the local stock ids. Forms open
 * their follow-up dialogs modally, so each test queues handlers with `Sonra` before triggering the
 * action that opens them. Results are checked in three places: the exact `Ortam.Mesajlar`
 * sequence, the XML files the object server receives, or the local dispatch tables. Because of
 * these message checks, `Kartlar` must run first.
 */
using System;
using System.Data;
using System.Data.SqlServerCe;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using GalneNor.Forms;
using GalneNor.General;
using GalneNor.Siniflar;
using Xunit;

using static GalneNor.Tests.Ortam;

namespace GalneNor.Tests
{
    /// <summary>
    /// Order-controlled sales and purchase (the ERP's open orders turned into dispatches), and the
    /// purchase dispatch and its return.
    /// </summary>
    public class OrderTests
    {
        /// <summary>
        /// Warehouse 7, supplier 5 and items 11 and 12 (barcodes B11, B12) on the device, as the
        /// card update leaves them; item 13 (B13) is lot-tracked.
        /// </summary>
        private static void Kartlar()
        {
            Ortam.Baslat();
            // Some tests compare the whole message list, so it must start empty after `Baslat`.
            Ortam.Mesajlar.Clear();
            Yerel("insert into depo(depoNo, depoAdi) values(@p0, @p1)", 7, "Merkez");
            Yerel("insert into cari(cariID, cariKod, cariAdi) values(@p0, @p1, @p2)", 5, "C005", "Tedarikçi");
            Stok(11, "S11", "Elma", 10.0, 0, "B11");
            Stok(12, "S12", "Armut", 20.0, 0, "B12");
            // TrackType 2 makes item 13 open the serial/lot dialog when scanned.
            Stok(13, "S13", "Peynir", 30.0, 2, "B13");
        }

        private static void Stok(int id, string kod, string adi, double fiyat, short trackType, string barkod)
        {
            // The short casts give the flag columns the parameter type they are bound with. Every
            // item gets one ADET barcode line, unit reference 6, with conversion 1:1.
            Yerel("insert into stok(stokID, stokKod, stokAdi, kdv, fiyat, incvat, TrackType, LocTracking, varyantli) values(@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8)",
                id, kod, adi, 18.0, fiyat, (short)0, trackType, (short)0, (short)0);
            Yerel("insert into barkod(stokID, varyantID, sira, birim, USREF, UOMREF, CON1, CON2, DIVUNIT, barkod, tip, hane) values(@p0, 0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9, @p10)",
                id, 1, "ADET", 5, 6, 1.0, 1.0, (short)0, barkod, (short)0, (short)0);
        }

        /// <summary>
        /// In the ERP: sales order S-1 (id 501, TRCODE 1) and purchase order A-1 (id 502, TRCODE 2),
        /// both shippable (STATUS 4) from warehouse 0, each with 3 of item 11 (1 already shipped) and
        /// 1 of item 12.
        /// </summary>
        private static void Siparisler(Sunucu erp)
        {
            // Each order's NETTOTAL 50 is its line totals 30 + 20. The item 11 lines have 3
            // ordered and 1 shipped, so 2 stay open; item 12 has 1 open.
            erp.Sql(@"insert into LG_001_CLCARD(LOGICALREF, CODE, DEFINITION_) values(401, 'C1', 'Cari Bir');
insert into LG_001_UNITSETL(LOGICALREF, UNITSETREF, CODE, MAINUNIT, DIVUNIT) values(6, 5, 'ADET', 1, 0);
insert into LG_001_ITEMS(LOGICALREF, CODE, NAME, TRACKTYPE, LOCTRACKING, UNITSETREF) values(11, 'S11', 'Elma', 0, 0, 5);
insert into LG_001_ITEMS(LOGICALREF, CODE, NAME, TRACKTYPE, LOCTRACKING, UNITSETREF) values(12, 'S12', 'Armut', 0, 0, 5);
insert into LG_001_01_ORFICHE(LOGICALREF, TRCODE, STATUS, FICHENO, DOCODE, DATE_, CLIENTREF, RECVREF, SHIPINFOREF, PROJECTREF, SOURCEINDEX, NETTOTAL) values(501, 1, 4, 'S-1', 'B-1', '2026-01-02', 401, 0, 0, 0, 0, 50);
insert into LG_001_01_ORFICHE(LOGICALREF, TRCODE, STATUS, FICHENO, DOCODE, DATE_, CLIENTREF, RECVREF, SHIPINFOREF, PROJECTREF, SOURCEINDEX, NETTOTAL) values(502, 2, 4, 'A-1', 'B-2', '2026-01-03', 401, 0, 0, 0, 0, 50);
insert into LG_001_01_ORFLINE(LOGICALREF, ORDFICHEREF, STOCKREF, VARIANTREF, LINETYPE, CALCTYPE, GLOBTRANS, LINENO_, AMOUNT, PRICE, TOTAL, SHIPPEDAMOUNT, DISCPER, VAT, UOMREF, USREF, CLOSED) values(601, 501, 11, 0, 0, 0, 0, 1, 3, 10, 30, 1, 0, 18, 6, 5, 0);
insert into LG_001_01_ORFLINE(LOGICALREF, ORDFICHEREF, STOCKREF, VARIANTREF, LINETYPE, CALCTYPE, GLOBTRANS, LINENO_, AMOUNT, PRICE, TOTAL, SHIPPEDAMOUNT, DISCPER, VAT, UOMREF, USREF, CLOSED) values(602, 501, 12, 0, 0, 0, 0, 2, 1, 20, 20, 0, 0, 18, 6, 5, 0);
insert into LG_001_01_ORFLINE(LOGICALREF, ORDFICHEREF, STOCKREF, VARIANTREF, LINETYPE, CALCTYPE, GLOBTRANS, LINENO_, AMOUNT, PRICE, TOTAL, SHIPPEDAMOUNT, DISCPER, VAT, UOMREF, USREF, CLOSED) values(603, 502, 11, 0, 0, 0, 0, 1, 3, 10, 30, 1, 0, 18, 6, 5, 0);
insert into LG_001_01_ORFLINE(LOGICALREF, ORDFICHEREF, STOCKREF, VARIANTREF, LINETYPE, CALCTYPE, GLOBTRANS, LINENO_, AMOUNT, PRICE, TOTAL, SHIPPEDAMOUNT, DISCPER, VAT, UOMREF, USREF, CLOSED) values(604, 502, 12, 0, 0, 0, 0, 2, 1, 20, 20, 0, 0, 18, 6, 5, 0);");
        }

        /// <summary>
        /// The next dialog of type T is handled by isle; a dialog isle leaves open is cancelled, so
        /// a failing step can't hang the test.
        /// </summary>
        private static void Sonra<T>(Action<T> isle) where T : Form
        {
            Ortam.Sonraki(f =>
            {
                if (!(f is T)) return false;
                // An exception thrown by a step is recorded as a message, so a later check on
                // `Mesajlar` can see it, and the dialog still gets closed.
                try { isle((T)f); }
                catch (Exception ex) { Ortam.Mesajlar.Add(ex.ToString()); }
                // Only a modal dialog still at None is cancelled; `ShowDialog` then returns and
                // the calling form carries on.
                if (f.Modal && f.DialogResult == DialogResult.None) f.DialogResult = DialogResult.Cancel;
                return true;
            });
        }

        private static object Cagir(FormOnlineAlisSiparis liste, string metod)
        {
            // Invokes the private event handler with a null sender. Looking it up on the base type
            // lets this also work for `fListSalesOrder` instances.
            return typeof(FormOnlineAlisSiparis).GetMethod(metod, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(liste, new object[] { null, EventArgs.Empty });
        }

        private static string[] Liste(Form liste)
        {
            return ((DataTable)Ortam.Bul<DataGrid>(liste, "gridSelect").DataSource).Rows.Cast<DataRow>().Select(r => r["FICHENO"].ToString()).ToArray();
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void OpenOrder_ShowsInItsList_IsMetByScans_AndArrivesAtTheObjectServer(bool satis)
        {
            Kartlar();
            using (Sunucu erp = Sunucu.Erp())
            using (Sunucu lobj = Sunucu.LObject())
            {
                Siparisler(erp);
                using (FormOnlineAlisSiparis liste = satis ? new fListSalesOrder() : new FormOnlineAlisSiparis())
                {
                    liste.Show();
                    Application.DoEvents();
                    // Each list shows only its own kind of order: S-1 for sales and A-1 for
                    // purchase.
                    Assert.Equal(new[] { satis ? "S-1" : "A-1" }, Liste(liste));
                    Sonra<FormSiparisToSatis>(f =>
                    {
                        Ortam.Bul<TabControl>(f, "tabSiparis").SelectedIndex = 1;
                        Application.DoEvents();
                        // Two scans of B11 meet its 2 open; one scan of B12 meets its 1.
                        Okut(f, "B11"); Okut(f, "B11"); Okut(f, "B12");
                        // With the send type database nothing is sent, so the form stays open.
                        clsGeneral.Ayarlar.gonderimTipi = clsAyarlar.enumGonderimTipi.Database;
                        Ortam.Cagir(f, "cmdSave_Click", null, EventArgs.Empty);
                        Assert.Equal(DialogResult.None, f.DialogResult);
                        clsGeneral.Ayarlar.gonderimTipi = clsAyarlar.enumGonderimTipi.LogoObject;
                        Ortam.Cagir(f, "cmdSave_Click", null, EventArgs.Empty);
                    });
                    // The handler queued above takes over the order form this opens.
                    Cagir(liste, "cmdAlisaCevir_Click");
                }
                string onay = (satis ? "Satışı" : "Alışı") + " kayıt etmek istiyor musunuz?   Onay";
                // Each save asks for confirmation first. The database send type then gives the
                // warning, and the second save asks again.
                Assert.Equal(new[] { onay, "Bu belge veri tabanı ile gönderilemez!   Dikkat", onay }, Ortam.Mesajlar);
                string[] belgeler = lobj.Belgeler();
                Assert.Single(belgeler);
                Assert.EndsWith(satis ? "_SiparisSatis.xml" : "_SiparisAlis.xml", belgeler[0]);
                string xml = File.ReadAllText(belgeler[0]);
                Assert.Contains(satis ? "<siparisID>501</siparisID>" : "<siparisID>502</siparisID>", xml);
                Assert.Contains("<siparisLineID>" + (satis ? 601 : 603) + "</siparisLineID>", xml);
                Assert.Contains("<miktar>2</miktar>", xml);
                Assert.Contains("<cariID>401</cariID>", xml);
                // 40 is 2 × 10 for item 11 plus 1 × 20 for item 12.
                Assert.Contains("<toplamTutar>40</toplamTutar>", xml);
            }
        }

        [Fact]
        public void QuantityAboveTheOpenAmount_IsRefused_ByScanAndByEntry()
        {
            Kartlar();
            using (Sunucu erp = Sunucu.Erp())
            {
                Siparisler(erp);
                // This form is built directly rather than from the list, so the SQL connection is
                // opened here first.
                Assert.True(clsDatabase.StartSqlConnect());
                using (FormSiparisToSatis f = new FormSiparisToSatis(501, true, false))
                {
                    f.Show();
                    Ortam.Bul<TabControl>(f, "tabSiparis").SelectedIndex = 1;
                    Application.DoEvents();
                    Okut(f, "B12"); Okut(f, "B12");
                    // The second B12 scan exceeds its single open unit and reports that the line
                    // is full.
                    Assert.Contains(Ortam.Mesajlar, m => m.Contains("Malzeme Satırı doldu"));

                    // 3 ordered, 1 shipped: 2 are open, so 3 is refused and the line keeps 0.
                    Ortam.Bul<DataGrid>(f, "gridMalzeme").CurrentRowIndex = 0;
                    Sonra<fAmountInput>(d =>
                    {
                        Ortam.Bul<TextBox>(d, "textMiktar").Text = "3";
                        Ortam.Cagir(d, "cmdTamam_Click", null, EventArgs.Empty);
                    });
                    Ortam.Cagir(f, "cmdMiktar_Click", null, EventArgs.Empty);
                    Assert.Contains(Ortam.Mesajlar, m => m.Contains("Kalan sipariş miktarından büyük"));
                    clsOnlineSiparis fis = (clsOnlineSiparis)typeof(FormSiparisToSatis).GetField("fis", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(f);
                    Assert.Equal(new[] { 0.0, 1.0 }, fis.detay.Select(d => d.miktar));
                }
            }
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void PurchaseOrder_NotShippable_IsRefused_AndApprovalWritesItsStatusToTheErp(bool fiyatGoremez)
        {
            Kartlar();
            clsGeneral.aktifKullanici.siparisGenelFiyatGoremez = fiyatGoremez;
            using (Sunucu erp = Sunucu.Erp())
            {
                Siparisler(erp);
                // STATUS 1 makes the purchase order not shippable, and it is reset to nothing
                // shipped.
                erp.Sql("update LG_001_01_ORFICHE set STATUS=1 where LOGICALREF=502; update LG_001_01_ORFLINE set SHIPPEDAMOUNT=0 where ORDFICHEREF=502");
                using (FormOnlineAlisSiparis liste = new FormOnlineAlisSiparis())
                {
                    liste.Show();
                    Application.DoEvents();
                    Cagir(liste, "cmdAlisaCevir_Click");
                    Assert.Contains(Ortam.Mesajlar, m => m.Contains("Sipariş Sevkedilebilir değil!"));

                    Sonra<fResultOrderOkey>(d =>
                    {
                        Assert.Equal("C1", Ortam.Bul<TextBox>(d, "textCariKod").Text);
                        // A user barred from seeing prices sees 0.00 instead of the order's
                        // NETTOTAL of 50.
                        Assert.Equal((fiyatGoremez ? 0.0 : 50.0).ToString("n2"), Ortam.Bul<TextBox>(d, "textTutar").Text);
                        Ortam.Bul<RadioButton>(d, "rbSevkedilebilir").Checked = true;
                        Ortam.Cagir(d, "cmdTamam_Click", null, EventArgs.Empty);
                    });
                    Cagir(liste, "cmdOnayla_Click");
                }
                // Approving with "shippable" chosen writes STATUS 4 back to the order in the ERP.
                Assert.Equal(4, Convert.ToInt32(erp.Sql("select STATUS from LG_001_01_ORFICHE where LOGICALREF=502")));
            }
            Assert.DoesNotContain(Ortam.Mesajlar, m => m.Contains("Exception"));
        }
        /// <summary>
        /// Opens the purchase dispatch as the menu does, picks supplier 5 and warehouse 7 and scans
        /// the barcodes on the lines tab.
        /// </summary>
        private static fFichePurchDispatch Alis(bool iade, params string[] barkodlar)
        {
            fFichePurchDispatch f = new fFichePurchDispatch(iade);
            f.Show();
            Application.DoEvents();
            // Queued before cmdCariSelect_Click so the picker returns supplier 5 without any row
            // being chosen.
            Sonra<fResultSelect>(d =>
            {
                d.ID = 5; d.Kod = "C005"; d.Adi = "Tedarikçi";
                d.DialogResult = DialogResult.OK;
            });
            Ortam.Cagir(f, "cmdCariSelect_Click", null, EventArgs.Empty);
            // Warehouse 7 is the only local `depo` row, so index 0 selects it.
            Ortam.Bul<ComboBox>(f, "cbDepo").SelectedIndex = 0;
            Ortam.Bul<TabControl>(f, "tabSiparis").SelectedIndex = 1;
            Application.DoEvents();
            foreach (string b in barkodlar)
                Okut(f, b);
            return f;
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void PurchaseDispatch_TwoItems_IsSavedLocallyWithLinesTotalsAndIade(bool iade)
        {
            Kartlar();
            // The two B12 scans merge into one line with an amount of 2.
            using (fFichePurchDispatch f = Alis(iade, "B11", "B12", "B12"))
            {
                Assert.Equal(iade ? "Alış İade İrsaliyesi" : "Alış İrsaliyesi", f.Text);
                // Scanned purchase lines come without a price; the first line gets 3 at 12.
                Ortam.Bul<DataGrid>(f, "gridMalzeme").CurrentRowIndex = 0;
                Sonra<fAmountInput>(d =>
                {
                    Ortam.Bul<TextBox>(d, "textMiktar").Text = "3";
                    Ortam.Bul<TextBox>(d, "textFiyat").Text = "12";
                    Ortam.Cagir(d, "cmdTamam_Click", null, EventArgs.Empty);
                });
                Ortam.Cagir(f, "cmdMiktar_Click", null, EventArgs.Empty);
                Ortam.Cagir(f, "cmdSave_Click", null, EventArgs.Empty);
                Assert.Equal(DialogResult.OK, f.DialogResult);
            }
            Assert.Equal(iade, (bool)Yerel("select iade from alisIrsaliye where transfer=0 and cariID=5 and depoID=7"));
            // 36 is 3 × 12; the B12 line was scanned without a price and adds nothing.
            Assert.Equal(36.0, (double)Yerel("select toplamTutar from alisIrsaliye"));
            Assert.Equal(3.0, (double)Yerel("select miktar from alisIrsaliyeSub where stokID=11 and birimFiyat=12"));
            Assert.Equal(2.0, (double)Yerel("select miktar from alisIrsaliyeSub where stokID=12"));
            Assert.Equal(2, Convert.ToInt32(Yerel("select count(*) from alisIrsaliyeSub")));
        }

        [Fact]
        public void PurchaseDispatch_WithALotLine_WhenTheObjectServerIsDown_ReportsTheFailureAndKeepsTheFiche_ThenArrives()
        {
            Kartlar();
            using (Sunucu erp = Sunucu.Erp())
            {
                // Queued before the lot-tracked B13 is scanned. It adds lot L-7 with an amount of
                // 1 and closes the dialog with OK.
                Sonra<fItemSerialLotLoc>(l =>
                {
                    l.malzeme.SL.Add(new baseSerialLot { SeriLotNo = "L-7", miktar = 1 });
                    l.DialogResult = DialogResult.OK;
                });
                using (fFichePurchDispatch f = Alis(false, "B11", "B13"))
                {
                    // The object server is started and disposed at once, so the save below finds
                    // it down.
                    Sunucu.LObject().Dispose();
                    Ortam.Cagir(f, "cmdSave_Click", null, EventArgs.Empty);
                    Assert.NotEqual(DialogResult.OK, f.DialogResult);
                    Assert.Contains(Ortam.Mesajlar, m => m.Contains("bağlanılamadı"));
                    Assert.DoesNotContain(Ortam.Mesajlar, m => m.Contains("başarı ile kaydedildi"));
                    // This grid is bound to a list rather than a DataTable, so it is read through
                    // IList. Both lines survive the failed save.
                    Assert.Equal(2, ((System.Collections.IList)Ortam.Bul<DataGrid>(f, "gridMalzeme").DataSource).Count);

                    using (Sunucu lobj = Sunucu.LObject())
                    {
                        Ortam.Cagir(f, "cmdSave_Click", null, EventArgs.Empty);
                        Assert.Equal(DialogResult.OK, f.DialogResult);
                        string[] belgeler = lobj.Belgeler();
                        Assert.Single(belgeler);
                        Assert.EndsWith("_AlisIrsaliye.xml", belgeler[0]);
                        string xml = File.ReadAllText(belgeler[0]);
                        Assert.Contains("<SeriLotNo>L-7</SeriLotNo>", xml);
                        Assert.Contains("<cariID>5</cariID>", xml);
                    }
                }
            }
            Assert.Contains(Ortam.Mesajlar, m => m.Contains("Alış İrsaliyesi başarı ile kaydedildi."));
            // After the successful send, no purchase dispatch is left in the local table.
            Assert.Equal(0, Convert.ToInt32(Yerel("select count(*) from alisIrsaliye")));
        }
    }
}
