using System;
using System.Data.SqlServerCe;
using System.Linq;
using System.Windows.Forms;
using GalneNor.Forms;
using GalneNor.General;
using Xunit;

namespace GalneNor.Tests
{
    public class CollectionsTests
    {
        private static object Yerel(string sql)
        {
            return new SqlCeCommand(sql, clsGeneral.ceConn).ExecuteScalar();
        }

        [Fact]
        public void WithoutCustomerOrDocuments_SavingIsRefused()
        {
            Ortam.Baslat();
            Ortam.Mesajlar.Clear();
            FormCekSenet senet = new FormCekSenet(2);
            senet.Show();
            Application.DoEvents();
            Assert.Equal("Senet Girişi", senet.Text);
            Ortam.Cagir(senet, "cmdEkle_Click", null, EventArgs.Empty);
            Ortam.Cagir(senet, "cmdSave_Click", null, EventArgs.Empty);
            Ortam.Sonraki(f =>
            {
                fResultSelect sec = f as fResultSelect;
                if (sec == null) return false;
                sec.ID = 7;
                sec.DialogResult = DialogResult.OK;
                return true;
            });
            Ortam.Cagir(senet, "cmdCariSelect_Click", null, EventArgs.Empty);
            Ortam.Cagir(senet, "cmdSave_Click", null, EventArgs.Empty);
            senet.Dispose();

            FormNakitTahsilat nakit = new FormNakitTahsilat();
            nakit.Show();
            Application.DoEvents();
            Ortam.Cagir(nakit, "cmdSave_Click", null, EventArgs.Empty);
            nakit.Dispose();

            Assert.Equal(2, Ortam.Mesajlar.Count(m => m.Contains("Cari seçiniz")));
            Assert.Contains(Ortam.Mesajlar, m => m.Contains("Cani boş  geçilemez !"));
            Assert.Contains(Ortam.Mesajlar, m => m.Contains("Hiç bir belge girilmedi"));
            Assert.Equal(0, Convert.ToInt32(Yerel("select count(*) from cekSenet")) + Convert.ToInt32(Yerel("select count(*) from nakitTahsilat")));
        }
    }
}
