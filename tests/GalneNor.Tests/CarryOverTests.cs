using System;
using System.Data.SqlServerCe;
using System.Windows.Forms;
using GalneNor.Forms;
using GalneNor.General;
using GalneNor.Siniflar;
using Xunit;

namespace GalneNor.Tests
{
    /// <summary>
    /// Carry-over, wastage and consumption fiches: saved locally, or sent to the object server
    /// when a line carries lot entries.
    /// </summary>
    public class CarryOverTests
    {
        internal static void Yerel(string sql, params object[] degerler)
        {
            SqlCeCommand cmd = new SqlCeCommand(sql, clsGeneral.ceConn);
            for (int i = 0; i < degerler.Length; i++)
                cmd.Parameters.AddWithValue("@p" + i, degerler[i]);
            cmd.ExecuteNonQuery();
        }

        internal static object Oku(string sql)
        {
            return new SqlCeCommand(sql, clsGeneral.ceConn).ExecuteScalar();
        }

        /// <summary>
        /// Two depots, a period, a project and two items: M-001 and M-002 plain, M-003 lot-tracked.
        /// </summary>
        internal static void YerelKartlar()
        {
            Yerel("insert into depo(depoNo, depoAdi) values(1, 'Merkez')");
            Yerel("insert into depo(depoNo, depoAdi) values(2, 'Şube')");
            Yerel("insert into firmaDonem(firma, donem, name, begdate, enddate) values(1, 1, '001 Deneme', @p0, @p1)", new DateTime(2026, 1, 1), new DateTime(2026, 12, 31));
            Yerel("insert into proje(projeID, projeKod, projeAdi) values(9, 'P-9', 'Depo Projesi')");
            Yerel("insert into stok(stokID, stokKod, stokAdi, kdv, fiyat, incvat) values(101, 'M-001', 'Çay 1 kg', 18, 50, 0)");
            Yerel("insert into barkod(stokID, barkod, birim, sira, USREF, UOMREF, CON1, CON2) values(101, '8690001000011', 'ADET', 1, 5, 23, 1, 1)");
            Yerel("insert into stok(stokID, stokKod, stokAdi, kdv, fiyat, incvat) values(102, 'M-002', 'Şeker 5 kg', 8, 20, 0)");
            Yerel("insert into barkod(stokID, barkod, birim, sira, USREF, UOMREF, CON1, CON2) values(102, '8690001000028', 'KOLI', 1, 6, 24, 1, 1)");
            Yerel("insert into stok(stokID, stokKod, stokAdi, kdv, fiyat, incvat, TrackType) values(103, 'M-003', 'Süt 1 lt', 8, 10, 0, 1)");
            Yerel("insert into barkod(stokID, barkod, birim, sira, USREF, UOMREF, CON1, CON2) values(103, '8690001000035', 'ADET', 1, 5, 23, 1, 1)");
        }

        /// <summary>
        /// Scans a code on the lines tab, as the user does.
        /// </summary>
        internal static void Ara(Form f, string kod)
        {
            Ortam.Bul<TabControl>(f, "tabSiparis").SelectedIndex = 1;
            Application.DoEvents();
            Ortam.Bul<TextBox>(f, "textAra").Text = kod;
            Ortam.Cagir(f, "textAra_KeyPress", null, new KeyPressEventArgs('\r'));
        }

        [Fact]
        public void CarryOver_TwoLines_AreSavedLocallyAtThePeriodStart_AndLoadBack()
        {
            Ortam.Baslat();
            YerelKartlar();
            using (fFichePerion f = new fFichePerion())
            {
                f.Show();
                Application.DoEvents();
                Ortam.Bul<ComboBox>(f, "cbDepo").SelectedIndex = 0;
                Ortam.Mesajlar.Clear();
                Ara(f, "8690001000011");
                Ara(f, "M-002");
                Ara(f, "8690001000011");
                Ortam.Cagir(f, "cmdSave_Click", null, EventArgs.Empty);
                Assert.Equal(new[] { "Devir Fişini kayıt etmek istiyor musunuz?   Onay" }, Ortam.Mesajlar.ToArray());
                Assert.Equal(DialogResult.OK, f.DialogResult);
            }
            Assert.Equal(1L, Convert.ToInt64(Oku("select count(*) from devirFisi where transfer = 0")));
            int id = Convert.ToInt32(Oku("select max(id) from devirFisi"));
            clsDevirFisi fis = clsDevirFisi.Load(id);
            Assert.Equal(new DateTime(2026, 1, 1, 0, 0, 1), fis.tarih);
            Assert.Equal(1, fis.depoID);
            Assert.Equal(2, fis.detay.Count);
            Assert.Equal("M-001", fis.detay[0].stokKod);
            Assert.Equal(2, fis.detay[0].miktar);
            Assert.Equal(50, fis.detay[0].birimFiyat);
            Assert.Equal("KOLI", fis.detay[1].birim);
            Assert.Equal(1, fis.detay[1].miktar);
            Assert.Equal(120, fis.toplamTutar);
        }
    }
}
