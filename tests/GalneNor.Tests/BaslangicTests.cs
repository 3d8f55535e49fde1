/*
 * Tests start the program through Ortam in a folder and check what the start creates and reads
 * back. The first test starts, writes a depo row and a setting, starts again on the same folder
 * and expects both back. It then adds a second profile, answers the profile dialog through
 * Ortam.Sonraki, and expects the new profile's own settings and empty database. The second test
 * shows a message form and checks its clock, battery indicator, title and the shared admin
 * keyboard.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using GalneNor.Forms;
using GalneNor.General;
using Xunit;

namespace GalneNor.Tests
{
    public class BaslangicTests
    {
        [Fact]
        public void Baslangic_CreatesDatabaseAndSettings_AndASecondStartReadsThemBack()
        {
            // Baslat with no argument returns the folder it used. A fresh start is expected to
            // leave db.sdf and ayarlar.xml there and to log in as admin with no licence.
            string klasor = Ortam.Baslat();
            Assert.True(File.Exists(Path.Combine(klasor, "db.sdf")));
            Assert.True(File.Exists(Path.Combine(klasor, "ayarlar.xml")));
            Assert.Equal("admin", clsGeneral.aktifKullanici.adi);
            Assert.Equal(clsRegister.enumLisansTipi.none, clsGeneral.Register.lisansTipi);

            var cmd = new System.Data.SqlServerCe.SqlCeCommand("insert into depo(depoNo, depoAdi) values(@no, @adi)", clsGeneral.ceConn);
            cmd.Parameters.AddWithValue("@no", 7);
            cmd.Parameters.AddWithValue("@adi", "Merkez");
            cmd.ExecuteNonQuery();
            clsGeneral.Ayarlar.termCode = "T42";
            clsGeneral.Ayarlar.Save();
            string surum = clsGeneral.Ayarlar.DBVersion;

            // Starting again on the same folder must read back the saved terminal code, the DB
            // version and the row inserted above through @no and @adi.
            Ortam.Baslat(klasor);
            Assert.Equal("T42", clsGeneral.Ayarlar.termCode);
            Assert.Equal(surum, clsGeneral.Ayarlar.DBVersion);
            var oku = new System.Data.SqlServerCe.SqlCeCommand("select depoAdi from depo where depoNo=7", clsGeneral.ceConn);
            Assert.Equal("Merkez", oku.ExecuteScalar());
            Assert.NotNull(clsGeneral.Register);
            Assert.NotNull(clsGeneral.LastControl);

            // With a second profile, the start asks which to open and works on the one chosen.
            Assert.True(new clsCompany("Sube").Save(false));
            // The handler returns false for any dialog other than fResultCompany. On that dialog
            // it expects the default profile first and "Sube" second, so index 1 picks "Sube".
            Ortam.Sonraki(d =>
            {
                if (!(d is fResultCompany)) return false;
                var liste = Ortam.Bul<ListBox>(d, "listCompany");
                Assert.Equal(new[] { "[Varsayılan]", "Sube" }, liste.Items.Cast<clsCompany>().Select(c => c.name));
                liste.SelectedIndex = 1;
                Ortam.Bul<Button>(d, "cmdTamam").PerformClick();
                return true;
            });
            Ortam.Baslat(klasor);
            // After "Sube" is chosen, settings come from CompanySube.xml and data from
            // CompanySube.sdf. The default profile's "T42" and its depo row are therefore not
            // seen, so the count is 0.
            Assert.Equal(Path.Combine(klasor, "CompanySube.xml"), clsGeneral.SettingFile);
            Assert.True(File.Exists(Path.Combine(klasor, "CompanySube.sdf")));
            Assert.NotEqual("T42", clsGeneral.Ayarlar.termCode);
            Assert.Equal(0L, Convert.ToInt64(Ortam.Yerel("select count(*) from depo")));
        }

        [Fact]
        public void ScreenBase_ShowsClockAndIndicators()
        {
            Ortam.Baslat();
            using (fResultMessage f = new fResultMessage("Deneme", true, 2))
            {
                f.Show();
                Application.DoEvents();
                var saat = Ortam.Bul<GalneNor.Sistem.CustomTime>(f, "labelTime");
                // Only the hour digits are compared, so a minute turning over between showing the
                // form and reading the label does not matter.
                Assert.Equal(DateTime.Now.ToString("HH:mm").Substring(0, 2), saat.Text.Substring(0, 2));
                Assert.True(Ortam.Bul<GalneNor.Sistem.customBattery>(f, "pbBattery2").Value > 0);
                // The shared adminKeyboard is expected to belong to the shown form and to be
                // released when that form closes.
                Assert.Same(f, clsGeneral.adminKeyboard.Parent);
                f.MesajGoster("Adım bir");
                // The form was made with "Deneme" and 2, and after the first message the title is
                // expected to read "Deneme 1/2".
                Assert.Equal("Deneme 1/2", f.Text);
                f.Close();
                Assert.Null(clsGeneral.adminKeyboard.Parent);
            }
        }
    }
}
