/*
 * Runs the warehouse-transfer and demand-to-transfer screens from start to finish. ERP rows are
 * seeded through Sunucu.Sql and local cards through CarryOverTests.YerelKartlar. Dialogs that open
 * during a step (lot choice, amount input, the slip screen) are answered by callbacks queued with
 * Ortam.Sonraki before the action that opens them. The results are checked in the XML documents
 * written to the object server's folder, read back with clsIletisim.FromXml, together with the
 * texts in Ortam.Mesajlar.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using GalneNor.Forms;
using GalneNor.General;
using GalneNor.Siniflar;
using Xunit;

namespace GalneNor.Tests
{
    /// <summary>
    /// Warehouse transfer and demand-based transfer, both sent to the object server.
    /// </summary>
    public class TransferTests
    {
        /// <summary>
        /// The ERP side of the local cards: M-001 and M-003 in unit ADET, lot L-1 of M-003 in
        /// stock in depot 1.
        /// </summary>
        internal static void ErpKartlar(Sunucu s)
        {
            // Depot 2 is created here. The transfer documents later assert it as the destination
            // depot.
            s.Sql("insert into L_CAPIWHOUSE (FIRMNR, NR, NAME) values (1, 2, N'ŞUBE')");
            s.Sql("insert into LG_001_UNITSETL(LOGICALREF, UNITSETREF, CODE, MAINUNIT, DIVUNIT) values(23, 5, 'ADET', 1, 0)");
            foreach (int stok in new[] { 101, 103 })
            {
                // The code is built from the stock number: 101 gives M-001 and 103 gives M-003.
                // Only 103 gets TRACKTYPE 1.
                s.Sql("insert into LG_001_ITEMS(LOGICALREF, CODE, NAME, TRACKTYPE, LOCTRACKING, UNITSETREF) values(@p0, @p1, @p2, @p3, 0, 5)", stok, "M-00" + (stok - 100), "Malzeme " + stok, stok == 103 ? 1 : 0);
                s.Sql("insert into LG_001_ITMUNITA(ITEMREF, UNITLINEREF, LINENR, CONVFACT1, CONVFACT2) values(@p0, 23, 1, 1, 1)", stok);
            }
            s.Sql("insert into LG_001_01_SERILOTN(LOGICALREF, CODE, NAME, ITEMREF) values(61, 'L-1', 'Lot 1', 103)");
            s.Sql("insert into LG_001_01_SLTRANS(LOGICALREF, ITEMREF, INVENNO, LOCREF, SLREF, STFICHEREF, STTRANSREF, UOMREF, REMAMOUNT, AMOUNT, EXPDATE, UINFO7, CANCELLED, LPRODSTAT, EXIMFCTYPE, STATUS, IOCODE, DATE_) values(501, 103, 1, 0, 61, 71, 81, 23, 5, 5, @p0, 0, 0, 0, 0, 0, 1, @p1)", DateTime.Today.AddMonths(6), DateTime.Today.AddDays(-1));
        }

        /// <summary>
        /// The next serial/lot dialog takes lot L-1 from the stock it lists.
        /// </summary>
        internal static void LotSec()
        {
            // Registered before the step that opens the lot dialog. It types L-1, sends Enter to
            // the lot box, selects the first listed row and confirms.
            Ortam.Sonraki(d =>
            {
                if (!(d is fItemSerialLotLoc)) return false;
                Ortam.Bul<TextBox>(d, "textLotNo").Text = "L-1";
                Ortam.Cagir(d, "textLotNo_KeyPress", null, new KeyPressEventArgs('\r'));
                Ortam.Bul<DataGrid>(d, "gridMalzeme").CurrentRowIndex = 0;
                Ortam.Cagir(d, "cmdTamam_Click", null, EventArgs.Empty);
                return true;
            });
        }

        [Fact]
        public void WhTransfer_TwoItemsOneLotTracked_ArriveAtTheObjectServer()
        {
            Ortam.Baslat();
            CarryOverTests.YerelKartlar();
            using (Sunucu erp = Sunucu.Erp())
            using (Sunucu s = Sunucu.LObject())
            using (fFicheWhTransfer f = new fFicheWhTransfer())
            {
                ErpKartlar(erp);
                f.Show();
                Application.DoEvents();
                Ortam.Bul<ComboBox>(f, "cbCikisDepo").SelectedIndex = 0;
                Ortam.Bul<ComboBox>(f, "cbGirisDepo").SelectedIndex = 1;
                CarryOverTests.Ara(f, "8690001000011");
                CarryOverTests.Ara(f, "M-002");
                // Queued before the next scan, so that the lot dialog that scan opens is answered.
                LotSec();
                CarryOverTests.Ara(f, "8690001000035");

                // Line 1 (M-002) is deleted, line 0 (M-001) gets quantity 4.
                Ortam.Bul<DataGrid>(f, "gridMalzeme").CurrentRowIndex = 1;
                Ortam.Cagir(f, "cmdKalemSil_Click", null, EventArgs.Empty);
                Ortam.Sonraki(d =>
                {
                    if (!(d is fAmountInput)) return false;
                    Ortam.Bul<TextBox>(d, "textMiktar").Text = "4";
                    Ortam.Cagir(d, "cmdTamam_Click", null, EventArgs.Empty);
                    return true;
                });
                Ortam.Bul<DataGrid>(f, "gridMalzeme").CurrentRowIndex = 0;
                Ortam.Cagir(f, "cmdMiktar_Click", null, EventArgs.Empty);
                Ortam.Cagir(f, "cmdSave_Click", null, EventArgs.Empty);
                Assert.Equal(DialogResult.OK, f.DialogResult);

                // Single also asserts that exactly one document was written.
                string belge = s.Belgeler().Single();
                Assert.EndsWith("_AmbarFisi.xml", belge);
                var fis = clsIletisim.FromXml<clsAmbarFisiOnline>(File.ReadAllText(belge));
                Assert.Equal(1, fis.depoID);
                Assert.Equal(2, fis.destDepoID);
                // After the delete, the lines are M-001 with quantity 4 and M-003 with quantity 1.
                Assert.Equal(new[] { 101, 103 }, fis.detay.Select(d => d.stokID).ToArray());
                Assert.Equal(new[] { 4.0, 1.0 }, fis.detay.Select(d => d.miktar).ToArray());
                // The untracked M-001 line carries no serial/lot rows.
                Assert.Empty(fis.detay[0].SL);
                Assert.Equal("L-1", fis.detay[1].SL.Single().SeriLotNo);
                Assert.Equal(501, fis.detay[1].SL.Single().sourceSLRef);
            }
        }

        /// <summary>
        /// Demand slip 11 asks depot 1 for 5 of M-001 (1 met already) and 2 of M-003; slip 12 is
        /// met in full.
        /// </summary>
        private static void ErpTalep(Sunucu s)
        {
            s.Sql("insert into LG_001_01_DEMANDFICHE(LOGICALREF, FICHENO, DOCODE, SPECODE, PROJECTREF, SOURCEINDEX) values(11, 'T-011', 'B-7', '', 0, 2)");
            s.Sql("insert into LG_001_01_DEMANDLINE(DEMANDFICHEREF, ITEMREF, MEETTYPE, LINENO_, AMOUNT, PRICE, MEETAMNT, UOMREF, USREF, SOURCEINDEX) values(11, 101, 2, 1, 5, 50, 1, 23, 5, 1)");
            s.Sql("insert into LG_001_01_DEMANDLINE(DEMANDFICHEREF, ITEMREF, MEETTYPE, LINENO_, AMOUNT, PRICE, MEETAMNT, UOMREF, USREF, SOURCEINDEX) values(11, 103, 2, 2, 2, 10, 0, 23, 5, 1)");
            s.Sql("insert into LG_001_01_DEMANDFICHE(LOGICALREF, FICHENO, DOCODE, SPECODE, PROJECTREF, SOURCEINDEX) values(12, 'T-012', '', '', 0, 2)");
            s.Sql("insert into LG_001_01_DEMANDLINE(DEMANDFICHEREF, ITEMREF, MEETTYPE, LINENO_, AMOUNT, PRICE, MEETAMNT, UOMREF, USREF, SOURCEINDEX) values(12, 101, 2, 1, 3, 50, 3, 23, 5, 1)");
        }

        [Fact]
        public void DemandTransfer_ListedSlipIsMetByScans_AndArrivesAtTheObjectServer()
        {
            Ortam.Baslat();
            CarryOverTests.YerelKartlar();
            using (Sunucu erp = Sunucu.Erp())
            using (Sunucu s = Sunucu.LObject())
            {
                ErpKartlar(erp);
                ErpTalep(erp);
                object[] listelenen = null;
                TalepAc(d =>
                {
                    // The fifth scan is more than the slip still demands and adds nothing.
                    for (int i = 0; i < 5; i++)
                        CarryOverTests.Ara(d, "8690001000011");
                    LotSec();
                    CarryOverTests.Ara(d, "8690001000035");
                    Ortam.Cagir(d, "cmdSave_Click", null, EventArgs.Empty);
                }, l => listelenen = ((System.Data.DataTable)Ortam.Bul<DataGrid>(l, "gridSelect").DataSource).Rows.Cast<System.Data.DataRow>().Select(r => r["FICHENO"]).ToArray());

                Assert.Equal(new object[] { "T-011" }, listelenen);
                // Only 1 of the 2 demanded M-003 is entered, so the slip is reported as not
                // complete.
                Assert.Contains(Ortam.Mesajlar, m => m.StartsWith("Talep tamamlanmamış"));
                string belge = s.Belgeler().Single();
                Assert.EndsWith("_TalepAmbarFisi.xml", belge);
                var fis = clsIletisim.FromXml<clsOnlineTalepFisi>(File.ReadAllText(belge));
                Assert.Equal(11, fis.talepFisiID);
                Assert.Equal(1, fis.cikisDepoID);
                Assert.Equal(2, fis.girisDepoID);
                Assert.Equal(new[] { 4.0, 1.0 }, fis.detay.Select(d => d.miktar).ToArray());
                Assert.Equal("L-1", fis.detay[1].SL.Single().SeriLotNo);
            }
        }

        /// <summary>
        /// Lists the slips, runs listelendi, then opens the first as cmdSevk does; ne runs on the
        /// slip's screen, which is then closed.
        /// </summary>
        private static void TalepAc(Action<Form> ne, Action<Form> listelendi = null)
        {
            // listelendi runs on the list before any slip is opened, so it can read the listing or
            // change the ERP data first.
            using (fListDemand f = new fListDemand())
            {
                f.Show();
                Application.DoEvents();
                if (listelendi != null) listelendi(f);
                bool acildi = false;
                Ortam.Sonraki(d =>
                {
                    if (acildi || !(d is fFicheDemandToWhTransfer)) return false;
                    acildi = true;
                    ne(d);
                    // If ne did not close the slip screen, the result is set to Cancel so that the
                    // dialog closes and cmdSevk_Click returns.
                    if (d.DialogResult == DialogResult.None)
                        d.DialogResult = DialogResult.Cancel;
                    return true;
                });
                // Messages are cleared after listelendi, so the asserts see only what the slip
                // screen produced.
                Ortam.Mesajlar.Clear();
                Ortam.Bul<DataGrid>(f, "gridSelect").CurrentRowIndex = 0;
                Ortam.Cagir(f, "cmdSevk_Click", null, EventArgs.Empty);
                Assert.True(acildi);
            }
        }

        [Fact]
        public void DemandTransfer_MoreThanStillDemanded_AndNothingEntered_AreRefused()
        {
            Ortam.Baslat();
            CarryOverTests.YerelKartlar();
            using (Sunucu erp = Sunucu.Erp())
            using (Sunucu s = Sunucu.LObject())
            {
                ErpKartlar(erp);
                ErpTalep(erp);
                double miktar = -1;
                TalepAc(d =>
                {
                    // Saving before anything is entered must be refused with the nothing-entered
                    // message.
                    Ortam.Cagir(d, "cmdSave_Click", null, EventArgs.Empty);
                    Ortam.Sonraki(a =>
                    {
                        if (!(a is fAmountInput)) return false;
                        // 5 is more than the 4 still demanded on M-001, so the entry is refused
                        // and the line's quantity stays 0.
                        Ortam.Bul<TextBox>(a, "textMiktar").Text = "5";
                        Ortam.Cagir(a, "cmdTamam_Click", null, EventArgs.Empty);
                        return true;
                    });
                    Ortam.Bul<TabControl>(d, "tabSiparis").SelectedIndex = 1;
                    Application.DoEvents();
                    Ortam.Bul<DataGrid>(d, "gridMalzeme").CurrentRowIndex = 0;
                    Ortam.Cagir(d, "cmdMiktar_Click", null, EventArgs.Empty);
                    miktar = ((clsDetay)((System.ComponentModel.BindingList<clsDetay>)Ortam.Bul<DataGrid>(d, "gridMalzeme").DataSource)[0]).miktar;
                });
                Assert.Contains(Ortam.Mesajlar, m => m.StartsWith("Hiç bir giriş yapılmadı"));
                Assert.Contains(Ortam.Mesajlar, m => m.StartsWith("Kalan talep miktarından büyük"));
                Assert.Equal(0, miktar);
                // No document was sent, because neither save was accepted.
                Assert.Empty(s.Belgeler());
            }
        }

        [Fact]
        public void DemandTransfer_SlipMetSinceListed_OpensReadOnly()
        {
            Ortam.Baslat();
            CarryOverTests.YerelKartlar();
            using (Sunucu erp = Sunucu.Erp())
            {
                ErpKartlar(erp);
                ErpTalep(erp);
                bool kaydedilir = true;
                // listelendi marks every demand line as met after the list is built, so the slip
                // listed as open is already met when it is opened. It must then open with cmdSave
                // disabled.
                TalepAc(d => kaydedilir = Ortam.Bul<Button>(d, "cmdSave").Enabled, l => erp.Sql("update LG_001_01_DEMANDLINE set MEETAMNT = AMOUNT"));
                Assert.Contains(Ortam.Mesajlar, m => m.StartsWith("Talep tamamen karşılanmış"));
                Assert.False(kaydedilir);
            }
        }
    }
}
