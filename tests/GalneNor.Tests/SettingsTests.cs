using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using GalneNor.Forms;
using GalneNor.General;
using Xunit;

namespace GalneNor.Tests
{
    public class SettingsTests
    {
        [Fact]
        public void ServerSettings_SaveStoresTheEditedCopy()
        {
            string klasor = Ortam.Baslat();
            Ortam.Mesajlar.Clear();
            object[] gonderimler = null;
            fResultConfigure f1 = new fResultConfigure();
            Ortam.Sonraki(f =>
            {
                if (!(f is fResultConfigure)) return false;
                Ortam.Bul<TextBox>(f, "textTermCode").Text = "T77";
                Ortam.Bul<TabControl>(f, "tabAyarlar").SelectedTab = Ortam.Bul<TabPage>(f, "tabPage6");
                ComboBox cb = Ortam.Bul<ComboBox>(f, "cbGonderimTipi");
                gonderimler = cb.Items.Cast<object>().ToArray();
                cb.Focus();
                cb.SelectedItem = clsAyarlar.enumGonderimTipi.Database;
                Ortam.Bul<Button>(f, "cmdSave").Focus();
                Ortam.Cagir(f, "cmdSave_Click", null, EventArgs.Empty);
                return true;
            });
            Assert.Equal(DialogResult.OK, f1.ShowDialog());
            f1.Dispose();
            Assert.Empty(Ortam.Mesajlar);
            Assert.Equal(new object[] { clsAyarlar.enumGonderimTipi.Database, clsAyarlar.enumGonderimTipi.LogoObject }, gonderimler);

            Ortam.Baslat(klasor);
            Assert.Equal("T77", clsGeneral.Ayarlar.termCode);
            Assert.Equal(clsAyarlar.enumGonderimTipi.Database, clsGeneral.Ayarlar.gonderimTipi);
        }

        [Fact]
        public void ServerSettings_RefusedToANonAdminUser()
        {
            Ortam.Baslat();
            Ortam.Mesajlar.Clear();
            clsGeneral.aktifKullanici = new clsAyarlar.clsKullanici() { adi = "depo", admin = false };
            using (fResultConfigure f = new fResultConfigure())
                Assert.Equal(DialogResult.Cancel, f.ShowDialog());
            Assert.Contains(Ortam.Mesajlar, m => m.Contains("Yetkiniz yok!"));
        }

        [Fact]
        public void ServerSettings_ServiceTestReachesTheObjectServer()
        {
            Ortam.Baslat();
            using (Sunucu s = Sunucu.LObject())
            using (fResultConfigure f = new fResultConfigure())
            {
                Ortam.Mesajlar.Clear();
                f.Show();
                Application.DoEvents();
                Ortam.Cagir(f, "cmdServisTest_Click", null, EventArgs.Empty);
                Assert.Contains(Ortam.Mesajlar, m => m.Contains("Test Başarılı"));
                Assert.Null(clsGeneral.LObjectClient);
            }
        }

        [Fact]
        public void ServerSettings_ResetRecreatesAndCleanCompactsTheLocalDatabase()
        {
            Ortam.Baslat();
            new System.Data.SqlServerCe.SqlCeCommand("insert into depo(depoNo, depoAdi) values(3, 'Yan')", clsGeneral.ceConn).ExecuteNonQuery();
            using (fResultConfigure f = new fResultConfigure())
            {
                Ortam.Mesajlar.Clear();
                f.Show();
                Application.DoEvents();
                Ortam.Cagir(f, "cmdReset_Click", null, EventArgs.Empty);
                Assert.Contains(Ortam.Mesajlar, m => m.Contains("sıfırlandı"));
                Assert.Equal(0, Convert.ToInt32(new System.Data.SqlServerCe.SqlCeCommand("select count(*) from depo", clsGeneral.ceConn).ExecuteScalar()));
                Ortam.Cagir(f, "cmdClean_Click", null, EventArgs.Empty);
                Assert.Contains(Ortam.Mesajlar, m => m.Contains("boş alanlar temizlendi"));
                Assert.Equal(System.Data.ConnectionState.Open, clsGeneral.ceConn.State);
            }
        }

        [Fact]
        public void ServerSettings_DateTimeButtonSetsTheClockOrReportsTheRefusal()
        {
            Ortam.Baslat();
            string bin = Path.Combine(Path.GetTempPath(), "galnenor-date-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(bin);
            File.WriteAllText(Path.Combine(bin, "date"), "#!/bin/sh\necho \"$@\" > \"" + bin + "/args\"\nexit 1\n");
            System.Diagnostics.Process.Start("chmod", "+x \"" + bin + "/date\"").WaitForExit();
            string path = Environment.GetEnvironmentVariable("PATH");
            Environment.SetEnvironmentVariable("PATH", bin + ":" + path);
            try
            {
                using (fResultConfigure f = new fResultConfigure())
                {
                    Ortam.Mesajlar.Clear();
                    f.Show();
                    Application.DoEvents();
                    Ortam.Bul<DateTimePicker>(f, "dtTarih").Value = new DateTime(2030, 5, 3);
                    Ortam.Bul<DateTimePicker>(f, "dtSaat").Value = new DateTime(2000, 1, 1, 14, 20, 9);
                    Ortam.Cagir(f, "cmdTarihSaatGuncelle_Click", null, EventArgs.Empty);
                }
                Assert.Equal("-s 2030-05-03 14:20:09", File.ReadAllText(Path.Combine(bin, "args")).Trim());
                Assert.Contains(Ortam.Mesajlar, m => m.Contains("Sistem saati ayarlanamadı."));
            }
            finally
            {
                Environment.SetEnvironmentVariable("PATH", path);
            }
        }
    }
}
