/*
 * UI tests for the shared item lookup, pickers, serial/lot/shelf dialog and quantity input. Most
 * tests seed the ERP through a `Sunucu`, run the card update so the device holds a local copy,
 * then open a form. The tests drive each form by typing into its text boxes and calling its
 * private handlers through `Ortam`. A result is read back from text boxes, grid tables or the
 * form's public fields. `Ortam.Sonraki` queues handlers for the dialogs a form opens later.
 * `Ortam.Mesajlar` collects the message boxes shown, so a refusal is asserted by its text.
 */
using System;
using System.Data;
using System.Data.SqlServerCe;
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
    /// The common fiche kit (item lookup, pickers, serial/lot dialog, quantity entry) and the
    /// lookups built on it: price view and item info.
    /// </summary>
    public class KitTests
    {
        /// <summary>
        /// Item M-001 in the ERP: 118 VAT-inclusive at 18 % VAT, units ADET (barcode
        /// 8690001000011) and KOLI of 12, a 10 % campaign and shelf A-01 of warehouse 0.
        /// </summary>
        private static void ErpMalzeme(Sunucu s, int izleme, int stokYeri)
        {
            // `izleme` is bound to TRACKTYPE and `stokYeri` to LOCTRACKING. Callers pass 0 for a
            // plain card and non-zero values for the tracked cases. The creation date is today, so
            // each test run seeds a freshly created card.
            s.Sql("insert into LG_001_ITEMS(LOGICALREF, CODE, NAME, CARDTYPE, ACTIVE, CANCONFIGURE, TRACKTYPE, LOCTRACKING, VAT, UNITSETREF, STGRPCODE, PRODUCERCODE, SPECODE, CAPIBLOCK_CREADEDDATE, CAPIBLOCK_CREATEDHOUR, CAPIBLOCK_CREATEDMIN, CAPIBLOCK_CREATEDSEC) values(101, 'M-001', N'Çay 1 kg', 1, 0, 0, @p1, @p2, 18, 5, 'GIDA', 'URT-9', 'OK1', @p0, 0, 0, 0)", DateTime.Today, izleme, stokYeri);
            s.Sql("insert into LG_001_UNITSETL(LOGICALREF, UNITSETREF, CODE, MAINUNIT, DIVUNIT) values(23, 5, 'ADET', 1, 0)");
            s.Sql("insert into LG_001_UNITSETL(LOGICALREF, UNITSETREF, CODE, MAINUNIT, DIVUNIT) values(24, 5, 'KOLI', 0, 0)");
            s.Sql("insert into LG_001_ITMUNITA(LOGICALREF, ITEMREF, UNITLINEREF, LINENR, CONVFACT1, CONVFACT2) values(301, 101, 23, 1, 1, 1)");
            // The KOLI line carries CONVFACT2 12, which the item info test reads back as "Çarpan
            // 2" of 12.
            s.Sql("insert into LG_001_ITMUNITA(LOGICALREF, ITEMREF, UNITLINEREF, LINENR, CONVFACT1, CONVFACT2) values(302, 101, 24, 2, 1, 12)");
            s.Sql("insert into LG_001_UNITBARCODE(ITMUNITAREF, ITEMREF, BARCODE, TYP, WBARCODESHIFT, VARIANTREF) values(301, 101, '8690001000011', 0, 0, 0)");
            // The price is valid from ten days before today to ten days after, so it is current on
            // any run day. INCVAT 1 with 118 at 18 % VAT gives 118 / 1.18 = 100 without VAT.
            s.Sql("insert into LG_001_PRCLIST(CARDREF, CODE, BEGDATE, ENDDATE, INCVAT, PRICE, ACTIVE, CAPIBLOCK_CREADEDDATE, CAPIBLOCK_CREATEDHOUR, CAPIBLOCK_CREATEDMIN, CAPIBLOCK_CREATEDSEC) values(101, 'F1', @p0, @p1, 1, 118, 0, @p0, 0, 0, 0)", DateTime.Today.AddDays(-10), DateTime.Today.AddDays(10));
            s.Sql("insert into LG_001_CAMPAIGN(LOGICALREF, BEGDATE, ENDDATE, CARDTYPE, ACTIVE, CAPIBLOCK_CREADEDDATE, CAPIBLOCK_CREATEDHOUR, CAPIBLOCK_CREATEDMIN, CAPIBLOCK_CREATEDSEC) values(7, @p0, @p1, 2, 0, @p0, 0, 0, 0)", DateTime.Today.AddDays(-10), DateTime.Today.AddDays(10));
            s.Sql("insert into LG_001_CMPGNLINE(CAMPCARDREF, LINETYPE, CONDITION, CONDITEMCODE, FORMULA) values(7, 1, 'P1', 'M-001', 'P1*10')");
            // The shelf measures 1 × 2 × 1, giving a volume of 2. The incoming lot test relies on
            // these dimensions.
            s.Sql("insert into LG_001_LOCATION(LOGICALREF, CODE, NAME, INVENNR, WIDTH, LENGTH, HEIGHT) values(41, 'A-01', 'Raf A1', 0, 1, 2, 1)");
            // Ties item 101 to shelf 41. This is the single location row the item info test
            // expects.
            s.Sql("insert into AS_001_ITEMSLOCASSIGN(itemId, locId) values(101, 41)");
        }

        /// <summary>
        /// Types the code into the search box and fires its KeyPress handler with a carriage
        /// return, as the Enter key would, so the search runs.
        /// </summary>
        private static void Ara(Form f, string kod)
        {
            Ortam.Bul<TextBox>(f, "textAra").Text = kod;
            Ortam.Cagir(f, "textAra_KeyPress", null, new KeyPressEventArgs('\r'));
        }

        private static string Yazi(Form f, string ad)
        {
            return Ortam.Bul<TextBox>(f, ad).Text;
        }

        private static DataTable Tablo(Form f, string ad)
        {
            // Casts the grid's binding to DataTable. A grid bound to a list instead fails this
            // cast.
            return (DataTable)Ortam.Bul<DataGrid>(f, ad).DataSource;
        }

        [Fact]
        public void PriceView_AfterCardUpdate_ShowsPriceWithAndWithoutVatAndCampaignRate()
        {
            Ortam.Baslat();
            using (Sunucu s = Sunucu.Erp())
            {
                ErpMalzeme(s, 0, 0);
                // The card update has to follow the seeding, or the device has no copy of the new
                // card to look up.
                KartGuncelleTests.Guncelle();
                using (fResultPriceView f = new fResultPriceView())
                {
                    f.Show();
                    Application.DoEvents();
                    Ara(f, "8690001000011");
                    Assert.Equal("M-001", Yazi(f, "textKod"));
                    Assert.Equal("Çay 1 kg", Yazi(f, "textAdi"));
                    Assert.Equal("ADET", Yazi(f, "textBirim"));
                    // The expected text is built with the current culture's "n2" format, so it
                    // matches whatever separators the form uses on this machine.
                    Assert.Equal(100.0.ToString("n2"), Yazi(f, "textFiyat"));
                    Assert.Equal(118.0.ToString("n2"), Yazi(f, "textKdvliFiyat"));
                    // The campaign line's formula P1*10 is expected to show as a 10 % rate.
                    Assert.Equal("%10", Yazi(f, "textKampanya"));
                    f.Close();
                }
            }
        }

        [Fact]
        public void PriceView_UnknownBarcode_IsReportedAndTheScreenStaysReady()
        {
            Ortam.Baslat();
            // Here the local tables are seeded directly, without the ERP. `incvat` 0 with price
            // 100 and VAT 18 gives 118 with VAT (checked below).
            Yerel("insert into stok(stokID, stokKod, stokAdi, kdv, fiyat, incvat) values(101, 'M-001', 'Çay 1 kg', 18, 100, 0)");
            Yerel("insert into barkod(stokID, barkod, birim, sira, USREF, UOMREF, CON1, CON2) values(101, '8690001000011', 'ADET', 1, 5, 23, 1, 1)");
            using (fResultPriceView f = new fResultPriceView())
            {
                f.Show();
                Application.DoEvents();
                Ortam.Mesajlar.Clear();
                Ara(f, "0000000");
                Assert.Contains(Ortam.Mesajlar, m => m.Contains("Malzeme bulunamadı"));
                Assert.Equal("", Yazi(f, "textKod"));
                TextBox ara = Ortam.Bul<TextBox>(f, "textAra");
                // After a miss the whole search text stays selected, so the next scan replaces it
                // instead of appending to it.
                Assert.Equal(ara.Text.Length, ara.SelectionLength);
                // A lookup by item code works on the same screen after the failed barcode search.
                Ara(f, "M-001");
                Assert.Equal(118.0.ToString("n2"), Yazi(f, "textKdvliFiyat"));
                f.Close();
            }
        }

        [Fact]
        public void ItemLookup_ReadsTheErpOnlyWhenTheSystemIsOnline()
        {
            Ortam.Baslat();
            using (Sunucu s = Sunucu.Erp())
            {
                ErpMalzeme(s, 0, 0);
                KartGuncelleTests.Guncelle();
                // A second label for the same unit, printed after the card update.
                s.Sql("insert into LG_001_UNITBARCODE(ITMUNITAREF, ITEMREF, BARCODE, TYP, WBARCODESHIFT, VARIANTREF) values(301, 101, '8690001000035', 0, 0, 0)");
                using (fResultPriceView f = new fResultPriceView())
                {
                    f.Show();
                    Application.DoEvents();
                    Ortam.Mesajlar.Clear();
                    // This barcode was added after the card update, so the lookup fails while the
                    // system is not yet marked online.
                    Ara(f, "8690001000035");
                    Assert.Contains(Ortam.Mesajlar, m => m.Contains("Malzeme bulunamadı"));

                    // Once online, the same lookup goes to the ERP and finds the barcode there.
                    clsGeneral.Ayarlar.systemOnline = true;
                    Ara(f, "8690001000035");
                    Assert.Equal("M-001", Yazi(f, "textKod"));
                    Assert.Equal("ADET", Yazi(f, "textBirim"));
                    f.Close();
                }
            }
        }

        [Fact]
        public void ItemInfo_ShowsTheCardUnitsAndShelvesFromTheErp()
        {
            Ortam.Baslat();
            using (Sunucu s = Sunucu.Erp())
            {
                // Shelf tracking is switched on so that the shelf grid is filled.
                ErpMalzeme(s, 0, 1);
                KartGuncelleTests.Guncelle();
                using (fItemInfo f = new fItemInfo())
                {
                    f.Show();
                    Application.DoEvents();
                    Ara(f, "8690001000011");
                    Assert.Equal("M-001", Yazi(f, "textCode"));
                    Assert.Equal("URT-9", Yazi(f, "textProducerCode"));
                    Assert.Equal("OK1", Yazi(f, "textSpecode1"));
                    DataTable birimler = Tablo(f, "dgUnits");
                    Assert.Equal(new[] { "ADET", "KOLI" }, birimler.Rows.Cast<DataRow>().Select(r => r["Birim"].ToString()).OrderBy(b => b));
                    Assert.Equal(12.0, birimler.Rows.Cast<DataRow>().Single(r => r["Birim"].ToString() == "KOLI")["Çarpan 2"]);
                    DataRow raf = Tablo(f, "dgLocation").Rows.Cast<DataRow>().Single();
                    Assert.Equal("A-01", raf["CODE"]);
                    // NAME is expected as MERKEZ, not the shelf's own name "Raf A1".
                    Assert.Equal("MERKEZ", raf["NAME"]);
                    f.Close();
                }
            }
        }

        [Fact]
        public void Picker_ListsAndFiltersCustomers()
        {
            Ortam.Baslat();
            Yerel("insert into cari(cariID, cariKod, cariAdi, cariBakiye, islemBakiye) values(1, '120.01', 'Ahmet Market', 100, 5)");
            Yerel("insert into cari(cariID, cariKod, cariAdi) values(2, '120.02', 'Birlik Gıda')");
            using (Sunucu s = Sunucu.Erp())
            using (fResultSelect f = new fResultSelect(fResultSelect.enumSecimTipi.cari))
            {
                f.Show();
                Application.DoEvents();
                // Without a search text, cmdBul lists both customers.
                Ortam.Cagir(f, "cmdBul_Click", null, EventArgs.Empty);
                Assert.Equal(2, Tablo(f, "gridSelect").Rows.Count);
                Ara(f, "120.02");
                Assert.Equal("Birlik Gıda", Tablo(f, "gridSelect").Rows.Cast<DataRow>().Single()["cariAdi"]);
                // After cmdKod_Click, the lowercase text "market" matches the name "Ahmet Market".
                Ortam.Cagir(f, "cmdKod_Click", null, EventArgs.Empty);
                Ara(f, "market");
                Assert.Single(Tablo(f, "gridSelect").Rows.Cast<DataRow>());
                Ortam.Cagir(f, "cmdSec_Click", null, EventArgs.Empty);
                Assert.Equal(DialogResult.OK, f.DialogResult);
                Assert.Equal(1, f.ID);
                Assert.Equal("120.01", f.Kod);
                // 105 is the customer's `cariBakiye` 100 plus `islemBakiye` 5.
                Assert.Equal(105.0, f.Bakiye);
                f.Close();
            }
        }

        [Fact]
        public void Picker_ListsTheWarehouseShelvesFromTheErp()
        {
            Ortam.Baslat();
            using (Sunucu s = Sunucu.Erp())
            {
                s.Sql("insert into LG_001_LOCATION(LOGICALREF, CODE, NAME, INVENNR) values(41, 'A-01', 'Raf A1', 0)");
                // Shelf 42 sits in warehouse 1, so the picker opened for warehouse 0 never lists
                // it.
                s.Sql("insert into LG_001_LOCATION(LOGICALREF, CODE, NAME, INVENNR) values(42, 'A-02', 'Raf A2', 1)");
                using (fResultSelect f = new fResultSelect(fResultSelect.enumSecimTipi.raf, 0))
                {
                    f.Show();
                    Application.DoEvents();
                    // An empty search lists this warehouse's shelves too.
                    Ara(f, "");
                    Assert.Single(Tablo(f, "gridSelect").Rows.Cast<DataRow>());
                    // "A-" matches both shelf codes, but the warehouse filter still leaves only
                    // A-01.
                    Ara(f, "A-");
                    Assert.Single(Tablo(f, "gridSelect").Rows.Cast<DataRow>());
                    Ortam.Cagir(f, "cmdSec_Click", null, EventArgs.Empty);
                    Assert.Equal(DialogResult.OK, f.DialogResult);
                    Assert.Equal(41, f.ID);
                    Assert.Equal("A-01", f.Kod);
                    Assert.Equal("Raf A1", f.Adi);
                    f.Close();
                }
            }
        }

        [Fact]
        public void ItemLookup_SharedBarcodeAndVariants_AreChosenInThePicker()
        {
            Ortam.Baslat();
            Yerel("insert into stok(stokID, stokKod, stokAdi, kdv, fiyat, incvat, varyantli) values(101, 'M-001', 'Tişört', 18, 100, 0, 1)");
            Yerel("insert into stok(stokID, stokKod, stokAdi, kdv, fiyat, incvat) values(102, 'M-002', 'Kazak', 18, 50, 0)");
            Yerel("insert into barkod(stokID, barkod, birim, sira, USREF, UOMREF, CON1, CON2) values(101, '111', 'ADET', 1, 5, 23, 1, 1)");
            // Both items share barcode 111, so the lookup has to ask which item is meant.
            Yerel("insert into barkod(stokID, barkod, birim, sira, USREF, UOMREF, CON1, CON2) values(102, '111', 'ADET', 1, 5, 23, 1, 1)");
            Yerel("insert into varyant(varyantID, varyantKod, varyantAdi, stokID) values(9, 'KIR', 'Kırmızı', 101)");
            Yerel("insert into varyant(varyantID, varyantKod, varyantAdi, stokID) values(10, 'MAV', 'Mavi', 101)");
            using (Sunucu s = Sunucu.Erp())
            using (fResultPriceView f = new fResultPriceView())
            {
                int malzemeler = 0, varyantlar = 0;
                // Each handler returns false for dialogs it does not own, leaving them to the next
                // handler. The first picker's row is taken as it stands, which yields M-001.
                Ortam.Sonraki(d =>
                {
                    if (d.Name != "fResultSelect" || ((fResultBase)d).Text != "Malzeme Seçimi") return false;
                    malzemeler = Tablo(d, "gridSelect").Rows.Count;
                    Ortam.Cagir(d, "cmdSec_Click", null, EventArgs.Empty);
                    return true;
                });
                Ortam.Sonraki(d =>
                {
                    if (d.Name != "fResultSelect" || ((fResultBase)d).Text != "Varyant Seçimi") return false;
                    varyantlar = Tablo(d, "gridSelect").Rows.Count;
                    // Selecting row 1 picks the second variant, which the name check below shows
                    // is "Mavi".
                    Ortam.Bul<DataGrid>(d, "gridSelect").CurrentRowIndex = 1;
                    Ortam.Cagir(d, "cmdSec_Click", null, EventArgs.Empty);
                    return true;
                });
                f.Show();
                Application.DoEvents();
                Ara(f, "111");
                Assert.Equal(2, malzemeler);
                Assert.Equal(2, varyantlar);
                Assert.Equal("M-001", Yazi(f, "textKod"));
                // The displayed name is the item name followed by the chosen variant's name.
                Assert.Equal("Tişört Mavi", Yazi(f, "textAdi"));
                f.Close();
            }
        }

        [Fact]
        public void SerialLotLocation_OutgoingLineTakesALotInStockFromTheErp()
        {
            Ortam.Baslat();
            using (Sunucu s = Sunucu.Erp())
            {
                ErpMalzeme(s, 1, 1);
                s.Sql("insert into LG_001_01_SERILOTN(LOGICALREF, CODE, NAME, ITEMREF) values(61, 'L-77', 'Lot 77', 101)");
                // The lot has a remaining amount of 5 on shelf 41. The transaction is dated
                // yesterday and expires six months ahead. Its SLTRANS id 501 and STTRANSREF 81
                // come back as the source references.
                s.Sql("insert into LG_001_01_SLTRANS(LOGICALREF, ITEMREF, INVENNO, LOCREF, SLREF, STFICHEREF, STTRANSREF, UOMREF, REMAMOUNT, AMOUNT, EXPDATE, UINFO7, CANCELLED, LPRODSTAT, EXIMFCTYPE, STATUS, IOCODE, DATE_) values(501, 101, 0, 41, 61, 71, 81, 23, 5, 5, @p0, 0, 0, 0, 0, 0, 1, @p1)", DateTime.Today.AddMonths(6), DateTime.Today.AddDays(-1));
                KartGuncelleTests.Guncelle();

                // As a sales dispatch line for warehouse 0 does it.
                clsAraBul bulunan = new clsAraBul();
                Assert.True(clsFormUtils.BarkodAra("8690001000011", bulunan));
                baseFicheDetail malzeme = new baseFicheDetail();
                Assert.True(clsFormUtils.MalzemeBilgisiAl(bulunan, malzeme, true, true));
                // `false` marks the line as outgoing, unlike the `true` in the incoming test
                // below.
                using (fItemSerialLotLoc f = new fItemSerialLotLoc(bulunan, malzeme, false, 14, 0, -2))
                {
                    f.Show();
                    Application.DoEvents();
                    Ortam.Bul<TextBox>(f, "textStokYeri").Text = "A-01";
                    Ortam.Cagir(f, "textStokYeri_KeyPress", null, new KeyPressEventArgs('\r'));
                    Ortam.Bul<TextBox>(f, "textLotNo").Text = "L-77";
                    Ortam.Cagir(f, "textLotNo_KeyPress", null, new KeyPressEventArgs('\r'));
                    DataRow stok = Tablo(f, "gridMalzeme").Rows.Cast<DataRow>().Single();
                    // ITEMAMOUNT shows the lot's REMAMOUNT of 5 on this shelf.
                    Assert.Equal(5.0, stok["ITEMAMOUNT"]);

                    // More than the lot holds is refused.
                    Ortam.Sonraki(d =>
                    {
                        if (!(d is fAmountInput)) return false;
                        Ortam.Bul<TextBox>(d, "textMiktar").Text = "9";
                        Ortam.Cagir(d, "cmdTamam_Click", null, EventArgs.Empty);
                        return true;
                    });
                    // cmdGirisAdet opens the amount input. The queued handler enters 9, which is
                    // more than the 5 in stock.
                    Ortam.Cagir(f, "cmdGirisAdet_Click", null, EventArgs.Empty);
                    Ortam.Mesajlar.Clear();
                    Ortam.Cagir(f, "cmdTamam_Click", null, EventArgs.Empty);
                    Assert.Contains(Ortam.Mesajlar, m => m.Contains("fazla Miktar"));
                    // The refused amount adds no serial/lot line to the fiche detail.
                    Assert.Empty(malzeme.SL);

                    Ortam.Sonraki(d =>
                    {
                        if (!(d is fAmountInput)) return false;
                        Ortam.Bul<TextBox>(d, "textMiktar").Text = "2";
                        Ortam.Cagir(d, "cmdTamam_Click", null, EventArgs.Empty);
                        return true;
                    });
                    // An amount of 2 fits within the lot's 5, so this time the dialog closes with
                    // OK.
                    Ortam.Cagir(f, "cmdGirisAdet_Click", null, EventArgs.Empty);
                    Ortam.Cagir(f, "cmdTamam_Click", null, EventArgs.Empty);
                    Assert.Equal(DialogResult.OK, f.DialogResult);
                    baseSerialLot satir = malzeme.SL.Single();
                    Assert.Equal("L-77", satir.SeriLotNo);
                    Assert.Equal("A-01", satir.stokYeri);
                    // `sourceSLRef` is the SLTRANS record (501) and `sourceLineRef` its STTRANSREF
                    // (81).
                    Assert.Equal(501, satir.sourceSLRef);
                    Assert.Equal(81, satir.sourceLineRef);
                    Assert.Equal(2.0, satir.miktar);
                    f.Close();
                }
            }
        }

        [Fact]
        public void SerialLotLocation_IncomingLotLineShowsTheShelfsFreeRoom()
        {
            Ortam.Baslat();
            using (Sunucu s = Sunucu.Erp())
            {
                ErpMalzeme(s, 1, 1);
                // Gives the ADET unit a volume of 0.5.
                s.Sql("update LG_001_ITMUNITA set VOLUME_=0.5 where LOGICALREF=301");
                // Two lots already on the 2 m³ shelf, each taking 0.5 m³.
                foreach (int lot in new[] { 61, 62 })
                {
                    s.Sql("insert into LG_001_01_SERILOTN(LOGICALREF, CODE, NAME, ITEMREF) values(@p0, @p1, @p1, 101)", lot, "L-" + lot);
                    // The record ids become 501 and 502 (440 + lot). UINFO7 0.5 and an amount of 1
                    // are set for each lot.
                    s.Sql("insert into LG_001_01_SLTRANS(LOGICALREF, ITEMREF, INVENNO, LOCREF, SLREF, STFICHEREF, STTRANSREF, UOMREF, REMAMOUNT, AMOUNT, EXPDATE, UINFO7, CANCELLED, LPRODSTAT, EXIMFCTYPE, STATUS, IOCODE, DATE_) values(@p0, 101, 0, 41, @p1, 71, 81, 23, 1, 1, @p2, 0.5, 0, 0, 0, 0, 1, @p2)", 440 + lot, lot, DateTime.Today.AddDays(-1));
                }
                KartGuncelleTests.Guncelle();

                // As a purchase dispatch line for warehouse 0 does it.
                clsAraBul bulunan = new clsAraBul();
                Assert.True(clsFormUtils.BarkodAra("8690001000011", bulunan));
                baseFicheDetail malzeme = new baseFicheDetail();
                Assert.True(clsFormUtils.MalzemeBilgisiAl(bulunan, malzeme, true, true));
                using (fItemSerialLotLoc f = new fItemSerialLotLoc(bulunan, malzeme, true, 16, 0, 0))
                {
                    f.Show();
                    Application.DoEvents();
                    DataRow raf = Tablo(f, "dgRafDurumu").Rows.Cast<DataRow>().Single();
                    Assert.Equal("A-01", raf["LOCCODE"]);
                    // LOADAMOUNT is expected to read 2.0 for shelf A-01 with the two lots present.
                    Assert.Equal(2.0, Convert.ToDouble(raf["LOADAMOUNT"]));
                    f.Close();
                }
            }
        }

        [Fact]
        public void AmountInput_ReturnsWhatWasEntered()
        {
            Ortam.Baslat();
            using (fAmountInput f = new fAmountInput(true, true, 1, "Çay 1 kg", "KG", 1, 5))
            {
                Ortam.Sonraki(d =>
                {
                    // The handler only acts on this form instance, which `ShowDialog` below opens
                    // modally.
                    if (d != f) return false;
                    // `ToString` writes the current culture's decimal separator, not a fixed one.
                    Ortam.Bul<TextBox>(d, "textMiktar").Text = 2.5.ToString();
                    Ortam.Bul<TextBox>(d, "textFiyat").Text = 7.25.ToString();
                    Ortam.Cagir(d, "cmdTamam_Click", null, EventArgs.Empty);
                    return true;
                });
                Assert.Equal(DialogResult.OK, f.ShowDialog());
                // `Amount` and `fiyat` hold what was typed once OK is pressed.
                Assert.Equal(2.5, f.Amount);
                Assert.Equal(7.25, f.fiyat);
            }
        }

        [Theory]
        [InlineData("abc", (short)1, "Sayısal")]
        [InlineData("-1", (short)1, "Negatif")]
        [InlineData("0", (short)1, "sıfır")]
        [InlineData("1.5", (short)0, "bölünemez")]
        public void AmountInput_RefusesWhatItsChecksRefuse(string miktar, short divUnit, string mesaj)
        {
            Ortam.Baslat();
            // The sixth argument, 3, is the starting amount; refused input must leave it
            // unchanged.
            using (fAmountInput f = new fAmountInput(true, false, divUnit, "Çay 1 kg", "ADET", 3, 0))
            {
                f.Show();
                Application.DoEvents();
                Ortam.Mesajlar.Clear();
                Ortam.Bul<TextBox>(f, "textMiktar").Text = miktar;
                Ortam.Cagir(f, "cmdTamam_Click", null, EventArgs.Empty);
                Assert.Contains(Ortam.Mesajlar, m => m.Contains(mesaj));
                Assert.NotEqual(DialogResult.OK, f.DialogResult);
                Assert.Equal(3, f.Amount);
                f.Close();
            }
        }
    }
}
