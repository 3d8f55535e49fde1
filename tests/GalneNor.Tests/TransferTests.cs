using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using GalneNor.Forms;
using GalneNor.General;
using Xunit;

namespace GalneNor.Tests
{
    /// <summary>
    /// Warehouse transfer and demand-based transfer, both sent to the object server.
    /// </summary>
    public class TransferTests
    {
        [Fact]
        public void WhTransfer_TwoItems_ArriveAtTheObjectServer()
        {
            Ortam.Baslat();
            CarryOverTests.YerelKartlar();
            using (Sunucu s = Sunucu.LObject())
            using (fFicheWhTransfer f = new fFicheWhTransfer())
            {
                f.Show();
                Application.DoEvents();
                Ortam.Bul<ComboBox>(f, "cbCikisDepo").SelectedIndex = 0;
                Ortam.Bul<ComboBox>(f, "cbGirisDepo").SelectedIndex = 1;
                CarryOverTests.Ara(f, "8690001000011");
                CarryOverTests.Ara(f, "M-002");
                CarryOverTests.Ara(f, "8690001000011");
                Ortam.Sonraki(d =>
                {
                    if (!(d is fAmountInput)) return false;
                    Ortam.Bul<TextBox>(d, "textMiktar").Text = "5";
                    Ortam.Cagir(d, "cmdTamam_Click", null, EventArgs.Empty);
                    return true;
                });
                Ortam.Bul<DataGrid>(f, "gridMalzeme").CurrentRowIndex = 1;
                Ortam.Cagir(f, "cmdMiktar_Click", null, EventArgs.Empty);
                Ortam.Cagir(f, "cmdSave_Click", null, EventArgs.Empty);
                Assert.Equal(DialogResult.OK, f.DialogResult);
                var fis = clsIletisim.FromXml<Siniflar.clsAmbarFisiOnline>(File.ReadAllText(s.Belgeler().Single()));
                Assert.Equal(1, fis.depoID);
                Assert.Equal(2, fis.destDepoID);
                Assert.Equal(new[] { 101, 102 }, fis.detay.Select(d => d.stokID).ToArray());
                Assert.Equal(new[] { 2.0, 5.0 }, fis.detay.Select(d => d.miktar).ToArray());
            }
        }
    }
}
