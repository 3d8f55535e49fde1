using System;
using System.Data.SqlServerCe;
using System.Linq;
using System.Windows.Forms;
using GalneNor.Forms;
using GalneNor.General;
using Xunit;

namespace GalneNor.Tests
{
    /// <summary>
    /// The common fiche kit (item lookup, pickers, quantity entry) and the lookups built on it:
    /// price view and item info.
    /// </summary>
    public class KitTests
    {
        private static void Yerel(string sql, params object[] degerler)
        {
            SqlCeCommand cmd = new SqlCeCommand(sql, clsGeneral.ceConn);
            for (int i = 0; i < degerler.Length; i++)
                cmd.Parameters.AddWithValue("@p" + i, degerler[i]);
            cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// An item stored VAT-inclusive at 118 with 18 % VAT, one barcode and a 10 % campaign.
        /// </summary>
        private static void YerelMalzeme()
        {
            Yerel("insert into stok(stokID, stokKod, stokAdi, kdv, fiyat, incvat) values(101, 'M-001', 'Çay 1 kg', 18, 118, 1)");
            Yerel("insert into barkod(stokID, barkod, birim, sira, USREF, UOMREF, CON1, CON2, DIVUNIT, tip, hane) values(101, '8690001000011', 'ADET', 1, 5, 23, 1, 1, 0, 0, 0)");
            Yerel("insert into kampanya(kampanyaID, stokID, katsayi, beginDate, endDate) values(1, 101, 10, @p0, @p1)", DateTime.Now.AddDays(-1), DateTime.Now.AddDays(1));
        }

        private static void Ara(Form f, string kod)
        {
            Ortam.Bul<TextBox>(f, "textAra").Text = kod;
            Ortam.Cagir(f, "textAra_KeyPress", null, new KeyPressEventArgs('\r'));
        }

        [Fact]
        public void PriceView_Offline_ShowsPriceWithAndWithoutVatAndCampaignFromLocalDatabase()
        {
            Ortam.Baslat();
            YerelMalzeme();
            using (fResultPriceView f = new fResultPriceView())
            {
                f.Show();
                Application.DoEvents();
                Ara(f, "8690001000011");
                Assert.Equal("M-001", Ortam.Bul<TextBox>(f, "textKod").Text);
                Assert.Equal("ADET", Ortam.Bul<TextBox>(f, "textBirim").Text);
                Assert.Equal(100.0.ToString("n2"), Ortam.Bul<TextBox>(f, "textFiyat").Text);
                Assert.Equal(118.0.ToString("n2"), Ortam.Bul<TextBox>(f, "textKdvliFiyat").Text);
                Assert.Equal("%10", Ortam.Bul<TextBox>(f, "textKampanya").Text);
                f.Close();
            }
        }

        [Fact]
        public void PriceView_UnknownBarcode_IsReportedAndTheScreenStaysReady()
        {
            Ortam.Baslat();
            YerelMalzeme();
            using (fResultPriceView f = new fResultPriceView())
            {
                f.Show();
                Application.DoEvents();
                Ortam.Mesajlar.Clear();
                Ara(f, "0000000");
                Assert.Contains(Ortam.Mesajlar, m => m.Contains("Malzeme bulunamadı"));
                Assert.Equal("", Ortam.Bul<TextBox>(f, "textKod").Text);
                TextBox ara = Ortam.Bul<TextBox>(f, "textAra");
                Assert.Equal(ara.Text.Length, ara.SelectionLength);
                Ara(f, "M-001");
                Assert.Equal("M-001", Ortam.Bul<TextBox>(f, "textKod").Text);
                f.Close();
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
                    if (d != f) return false;
                    Ortam.Bul<TextBox>(d, "textMiktar").Text = 2.5.ToString();
                    Ortam.Bul<TextBox>(d, "textFiyat").Text = 7.25.ToString();
                    Ortam.Cagir(d, "cmdTamam_Click", null, EventArgs.Empty);
                    return true;
                });
                Assert.Equal(DialogResult.OK, f.ShowDialog());
                Assert.Equal(2.5, f.Amount);
                Assert.Equal(7.25, f.fiyat);
            }
        }

        [Theory]
        [InlineData("abc", (short)1, false, "Sayısal")]
        [InlineData("-1", (short)1, false, "Negatif")]
        [InlineData("0", (short)1, false, "sıfır")]
        [InlineData("1.5", (short)0, false, "bölünemez")]
        public void AmountInput_RefusesWhatItsChecksRefuse(string miktar, short divUnit, bool sifir, string mesaj)
        {
            Ortam.Baslat();
            using (fAmountInput f = new fAmountInput(true, false, divUnit, "Çay 1 kg", "ADET", 3, 0))
            {
                f.zeroAmount = sifir;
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
