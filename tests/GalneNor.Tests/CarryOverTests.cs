/*
 * Drives the carry-over, wastage and consumption fiche screens as a user would, and checks what
 * each save leaves behind. YerelKartlar seeds local depots, a period, a project and three items.
 * Kaydet opens a screen, runs an optional setup step, picks the first depot, scans each code
 * through Ara, presses save and expects DialogResult.OK. Dialogs the screens open are answered by
 * handlers registered with Ortam.Sonraki beforehand. Results are read from the local fiche tables,
 * or from the XML files the object server received.
 */
using System;
using System.IO;
using System.Linq;
using System.Data.SqlServerCe;
using System.Windows.Forms;
using GalneNor.Classes;
using GalneNor.Forms;
using GalneNor.General;
using GalneNor.Siniflar;
using Xunit;

using static GalneNor.Tests.Ortam;

namespace GalneNor.Tests
{
    /// <summary>
    /// Carry-over, wastage and consumption fiches: saved locally, or sent to the object server
    /// when a line carries lot entries.
    /// </summary>
    public class CarryOverTests
    {
        /// <summary>
        /// Two depots, a period, a project and two items: M-001 and M-002 plain, M-003 lot-tracked.
        /// </summary>
        internal static void YerelKartlar()
        {
            Yerel("insert into depo(depoNo, depoAdi) values(1, 'Merkez')");
            Yerel("insert into depo(depoNo, depoAdi) values(2, 'Şube')");
            // The period begins on 2026-01-01. The carry-over test expects its fiche dated one
            // second after that start.
            Yerel("insert into firmaDonem(firma, donem, name, begdate, enddate) values(1, 1, '001 Deneme', @p0, @p1)", new DateTime(2026, 1, 1), new DateTime(2026, 12, 31));
            Yerel("insert into proje(projeID, projeKod, projeAdi) values(9, 'P-9', 'Depo Projesi')");
            // Prices 50 for M-001 and 20 for M-002 give the 120 totals asserted below: two M-001
            // at 50 plus one M-002 at 20.
            Yerel("insert into stok(stokID, stokKod, stokAdi, kdv, fiyat, incvat) values(101, 'M-001', 'Çay 1 kg', 18, 50, 0)");
            Yerel("insert into barkod(stokID, barkod, birim, sira, USREF, UOMREF, CON1, CON2) values(101, '8690001000011', 'ADET', 1, 5, 23, 1, 1)");
            Yerel("insert into stok(stokID, stokKod, stokAdi, kdv, fiyat, incvat) values(102, 'M-002', 'Şeker 5 kg', 8, 20, 0)");
            Yerel("insert into barkod(stokID, barkod, birim, sira, USREF, UOMREF, CON1, CON2) values(102, '8690001000028', 'KOLI', 1, 6, 24, 1, 1)");
            // M-003 alone has TrackType 1. In the lot test it is the line that ends up with lot
            // entries.
            Yerel("insert into stok(stokID, stokKod, stokAdi, kdv, fiyat, incvat, TrackType) values(103, 'M-003', 'Süt 1 lt', 8, 10, 0, 1)");
            Yerel("insert into barkod(stokID, barkod, birim, sira, USREF, UOMREF, CON1, CON2) values(103, '8690001000035', 'ADET', 1, 5, 23, 1, 1)");
        }

        /// <summary>
        /// Scans a code on the lines tab, as the user does.
        /// </summary>
        internal static void Ara(Form f, string kod)
        {
            // Index 1 is the lines tab. DoEvents lets the tab switch be processed before the
            // search box is touched.
            Ortam.Bul<TabControl>(f, "tabSiparis").SelectedIndex = 1;
            Application.DoEvents();
            TextBox ara = Ortam.Bul<TextBox>(f, "textAra");
            // Clearing first makes the next assignment a real change, even when the same code was
            // just scanned. M-001's barcode is scanned twice in a row in several tests.
            ara.Text = "";
            ara.Text = kod;
            // A carriage-return key press is what submits the scan.
            Ortam.Cagir(f, "textAra_KeyPress", null, new KeyPressEventArgs('\r'));
        }

        /// <summary>
        /// Opens a fiche screen as the menu does, picks the first depot, scans the codes and saves.
        /// </summary>
        internal static void Kaydet(fResultBase f, params string[] kodlar)
        {
            Kaydet(f, null, kodlar);
        }

        /// <summary>
        /// As Kaydet, with once run on the screen before the scans.
        /// </summary>
        internal static void Kaydet(fResultBase f, Action<Form> once, params string[] kodlar)
        {
            // The using disposes the screen after the save, so each call needs a fresh form
            // instance.
            using (f)
            {
                f.Show();
                Application.DoEvents();
                if (once != null) once(f);
                // Index 0 is the first depot in the combo; the tests then expect depoID 1.
                Ortam.Bul<ComboBox>(f, "cbDepo").SelectedIndex = 0;
                foreach (string kod in kodlar)
                    Ara(f, kod);
                // Cleared so that messages shown during the save are the only ones left for the
                // caller to check.
                Ortam.Mesajlar.Clear();
                Ortam.Cagir(f, "cmdSave_Click", null, EventArgs.Empty);
                // OK marks a successful save. A refused save leaves None, as
                // Saving_WithNoLines_IsRefused shows.
                Assert.Equal(DialogResult.OK, f.DialogResult);
            }
        }

        [Fact]
        public void CarryOver_TwoLines_AreSavedLocallyAtThePeriodStart_AndLoadBack()
        {
            Ortam.Baslat();
            YerelKartlar();
            // M-001's barcode is scanned twice and M-002 once by its item code. The second M-001
            // scan raises the first line's quantity to 2 instead of adding a third line.
            Kaydet(new fFichePerion(), "8690001000011", "M-002", "8690001000011");
            Assert.Equal(1L, Convert.ToInt64(Yerel("select count(*) from devirFisi where transfer = 0")));
            clsDevirFisi fis = clsDevirFisi.Load(Convert.ToInt32(Yerel("select max(id) from devirFisi")));
            Assert.Equal(new DateTime(2026, 1, 1, 0, 0, 1), fis.tarih);
            Assert.Equal(1, fis.depoID);
            Assert.Equal(2, fis.detay.Count);
            Assert.Equal("M-001", fis.detay[0].stokKod);
            Assert.Equal(2, fis.detay[0].miktar);
            Assert.Equal("KOLI", fis.detay[1].birim);
            // 120 = 2 × 50 for M-001 + 1 × 20 for M-002.
            Assert.Equal(120, fis.toplamTutar);
        }

        [Fact]
        public void Saving_WithNoLines_IsRefused()
        {
            Ortam.Baslat();
            YerelKartlar();
            foreach (fResultBase f in new fResultBase[] { new fFichePerion(), new fFicheWastage(), new fFicheConsumption() })
            {
                using (f)
                {
                    f.Show();
                    Application.DoEvents();
                    Ortam.Mesajlar.Clear();
                    Ortam.Cagir(f, "cmdSave_Click", null, EventArgs.Empty);
                    // Each screen answers an empty save with the no-items message and keeps
                    // DialogResult at None.
                    Assert.Contains(Ortam.Mesajlar, m => m.StartsWith("Hiç bir malzeme girilmedi"));
                    Assert.Equal(DialogResult.None, f.DialogResult);
                }
            }
            // Summing the three header counts checks that none of the refused saves wrote
            // anything.
            Assert.Equal(0L, Convert.ToInt64(Yerel("select (select count(*) from devirFisi) + (select count(*) from fireFisi) + (select count(*) from sarfFisi)")));
        }

        [Fact]
        public void Consumption_TwoLines_AreSavedLocally_AndLoadBack()
        {
            Ortam.Baslat();
            YerelKartlar();
            Kaydet(new fFicheConsumption(), "8690001000011", "M-002", "8690001000011");
            Assert.Equal(2L, Convert.ToInt64(Yerel("select count(*) from sarfFisiSub s inner join sarfFisi f on f.id = s.sarfFisiID where f.transfer = 0 and f.depoID = 1")));
            clsSarfFisi fis = clsSarfFisi.Load(Convert.ToInt32(Yerel("select max(id) from sarfFisi")));
            Assert.Equal(2, fis.detay.Count);
            Assert.Equal(2, fis.detay[0].miktar);
            Assert.Equal("M-002", fis.detay[1].stokKod);
            Assert.Equal(120, fis.toplamTutar);
        }

        [Fact]
        public void Wastage_TwoLines_AreSavedLocally_AndLoadBack()
        {
            Ortam.Baslat();
            YerelKartlar();
            using (Sunucu erp = Sunucu.Erp())
            {
                // The project picker is answered by listing and taking the first row. If that did
                // not give OK, Cancel is set so the modal dialog still closes.
                Ortam.Sonraki(d =>
                {
                    if (!(d is fResultSelect)) return false;
                    Ortam.Cagir(d, "cmdBul_Click", null, EventArgs.Empty);
                    Ortam.Cagir(d, "cmdSec_Click", null, EventArgs.Empty);
                    if (d.DialogResult != DialogResult.OK) d.DialogResult = DialogResult.Cancel;
                    return true;
                });
                // cmdProjeSec_Click runs before the scans, so the project is set when the fiche is
                // saved. P-9 is the only local project.
                Kaydet(new fFicheWastage(), f => Ortam.Cagir(f, "cmdProjeSec_Click", null, EventArgs.Empty), "8690001000011", "M-002", "8690001000011");
            }
            Assert.Equal(2L, Convert.ToInt64(Yerel("select count(*) from fireFisiSub s inner join fireFisi f on f.id = s.fireFisiID where f.transfer = 0 and f.depoID = 1")));
            ClassWastageFiche fis = ClassWastageFiche.Load(Convert.ToInt32(Yerel("select max(id) from fireFisi")));
            Assert.Equal(2, fis.detay.Count);
            // Wastage lines are read through Amount, ItemCode and UnitCode rather than miktar,
            // stokKod and birim.
            Assert.Equal(2, fis.detay[0].Amount);
            Assert.Equal("M-002", fis.detay[1].ItemCode);
            Assert.Equal("KOLI", fis.detay[1].UnitCode);
            Assert.Equal("P-9", fis.ProjectCode);
            Assert.Equal(120, fis.toplamTutar);
        }

        [Fact]
        public void WithALotLine_EachFicheGoesToTheObjectServer_AndNothingLocally()
        {
            Ortam.Baslat();
            YerelKartlar();
            using (Sunucu erp = Sunucu.Erp())
            using (Sunucu s = Sunucu.LObject())
            {
                TransferTests.ErpKartlar(erp);
                // The lot item is typed by its code. The carry-over brings lot L-1 in; wastage and
                // consumption take it out of the stock that depot 1 holds.
                Ortam.Sonraki(d =>
                {
                    if (!(d is fItemSerialLotLoc)) return false;
                    Ortam.Bul<TextBox>(d, "textLotNo").Text = "L-1";
                    Ortam.Cagir(d, "cmdTamam_Click", null, EventArgs.Empty);
                    return true;
                });
                Kaydet(new fFichePerion(), "8690001000011", "M-003");
                foreach (fResultBase f in new fResultBase[] { new fFicheWastage(), new fFicheConsumption() })
                {
                    TransferTests.LotSec();
                    Kaydet(f, "8690001000011", "M-003");
                }
                string[] belgeler = s.Belgeler();
                // Substring(5) drops the first five characters of each file name, so only the
                // document kind is compared. The expected order matches the order of the saves.
                Assert.Equal(new[] { "DevirFisi", "FireFisi", "SarfFisi" }, belgeler.Select(b => Path.GetFileNameWithoutExtension(b).Substring(5)).ToArray());
                Assert.All(belgeler, b => Assert.Contains("<SeriLotNo>L-1</SeriLotNo>", File.ReadAllText(b)));
                // Line index 1 is the M-003 line, the one that carries a lot entry.
                Assert.Equal(1, clsIletisim.FromXml<clsDevirFisi>(File.ReadAllText(belgeler[0])).detay[1].SL.Count);
                ClassWastageFiche fire = clsIletisim.FromXml<ClassWastageFiche>(File.ReadAllText(belgeler[1]));
                // ItemRef holds the local stokID values: 101 for M-001 and 103 for M-003.
                Assert.Equal(new[] { 101, 103 }, fire.detay.Select(d => d.ItemRef).ToArray());
                Assert.Equal(501, fire.detay[1].SL.Single().sourceSLRef);
                clsSarfFisi sarf = clsIletisim.FromXml<clsSarfFisi>(File.ReadAllText(belgeler[2]));
                Assert.Equal(new[] { 101, 103 }, sarf.detay.Select(d => d.stokID).ToArray());
                Assert.Equal(501, sarf.detay[1].SL.Single().sourceSLRef);
                // Fiches sent through the object server leave no row in any of the three local
                // tables.
                Assert.Equal(0L, Convert.ToInt64(Yerel("select (select count(*) from devirFisi) + (select count(*) from fireFisi) + (select count(*) from sarfFisi)")));
            }
        }

        [Fact]
        public void SendInfo_SendsTheLocallySavedFiches_AndMarksThemSent()
        {
            Ortam.Baslat();
            YerelKartlar();
            // No lot item is scanned here, so all three fiches are saved locally with transfer = 0
            // and wait for the send screen.
            Kaydet(new fFichePerion(), "8690001000011", "M-002");
            Kaydet(new fFicheWastage(), "8690001000011", "M-002");
            Kaydet(new fFicheConsumption(), "8690001000011", "M-002");
            using (Sunucu erp = Sunucu.Erp())
            using (Sunucu s = Sunucu.LObject())
            {
                using (fResultSendInfo f = new fResultSendInfo())
                {
                    f.Show();
                    Ortam.Cagir(f, "cmdGonder_Click", null, EventArgs.Empty);
                    f.Close();
                }
                string[] belgeler = s.Belgeler();
                Assert.Equal(new[] { "DevirFisi", "FireFisi", "SarfFisi" }, belgeler.Select(b => Path.GetFileNameWithoutExtension(b).Substring(5)).ToArray());
                // The wastage file lists M-001 and M-002 by their local ids, in scan order.
                Assert.Equal(new[] { 101, 102 }, clsIletisim.FromXml<ClassWastageFiche>(File.ReadAllText(belgeler[1])).detay.Select(d => d.ItemRef).ToArray());
                // After the send, every saved fiche is marked, leaving no transfer = 0 row in any
                // of the three tables.
                Assert.Equal(0L, Convert.ToInt64(Yerel("select (select count(*) from devirFisi where transfer = 0) + (select count(*) from fireFisi where transfer = 0) + (select count(*) from sarfFisi where transfer = 0)")));
            }
        }
    }
}
