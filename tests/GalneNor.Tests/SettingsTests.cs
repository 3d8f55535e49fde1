/*
 * Drives the settings screens (server, user, print, on-screen keyboard and company profile) by
 * setting their controls and calling their private click handlers through Ortam.Cagir. Each test
 * then checks the texts collected in Ortam.Mesajlar and the global state held in clsGeneral. Tests
 * that check persistence keep the folder returned by Ortam.Baslat() and later call
 * Ortam.Baslat(klasor) on it, so the asserts after that call read values loaded back rather than
 * the in-memory copy. A modal dialog is driven by a callback that is registered with Ortam.Sonraki
 * before ShowDialog, because ShowDialog blocks until the form closes. Tests that need a network
 * peer start one with Sunucu and dispose it when they finish.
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
    public class SettingsTests
    {
        [Fact]
        public void ServerSettings_SaveStoresTheEditedCopy()
        {
            // The folder is kept for the second Ortam.Baslat call below, which starts again from
            // the same saved settings.
            string klasor = Ortam.Baslat();
            Ortam.Mesajlar.Clear();
            object[] gonderimler = null;
            fResultConfigure f1 = new fResultConfigure();
            // This is registered before ShowDialog because the call blocks. The callback returns
            // false for any form that is not fResultConfigure, so it acts only on this dialog.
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
            // ShowDialog returns OK here only if the save handler that the callback called closed
            // the dialog with that result.
            Assert.Equal(DialogResult.OK, f1.ShowDialog());
            f1.Dispose();
            // A save that succeeds produces no message texts.
            Assert.Empty(Ortam.Mesajlar);
            Assert.Equal(new object[] { clsAyarlar.enumGonderimTipi.Database, clsAyarlar.enumGonderimTipi.LogoObject }, gonderimler);
            Assert.Equal("T77", clsGeneral.Ayarlar.termCode);

            // After the reload, termCode and gonderimTipi must come from the saved settings, which
            // proves the edited values were written.
            Ortam.Baslat(klasor);
            Assert.Equal("T77", clsGeneral.Ayarlar.termCode);
            Assert.Equal(clsAyarlar.enumGonderimTipi.Database, clsGeneral.Ayarlar.gonderimTipi);
        }

        [Fact]
        public void ServerSettings_RefusedToANonAdminUser()
        {
            Ortam.Baslat();
            Ortam.Mesajlar.Clear();
            // The active user is replaced with a non-admin. No Sonraki callback is registered, so
            // the form has to close itself for ShowDialog to return Cancel.
            clsGeneral.aktifKullanici = new clsAyarlar.clsKullanici() { adi = "depo", admin = false };
            using (fResultConfigure f = new fResultConfigure())
                Assert.Equal(DialogResult.Cancel, f.ShowDialog());
            Assert.Contains(Ortam.Mesajlar, m => m.Contains("Yetkiniz yok!"));
        }

        /// <summary>
        /// Three cases run on one form, in order: the correct settings, a wrong password, and a
        /// non-numeric port. Messages are cleared before each case so every assert sees only that
        /// case's result.
        /// </summary>
        [Fact]
        public void ServerSettings_ServerTestConnectsToTheErpAndFailsWithAWrongPassword()
        {
            Ortam.Baslat();
            // Sunucu.Erp() writes the host, port and credentials into clsGeneral.Ayarlar before
            // the form is created, so the form starts from values that reach the server.
            using (Sunucu s = Sunucu.Erp())
            using (fResultConfigure f = new fResultConfigure())
            {
                Ortam.Mesajlar.Clear();
                // Show followed by DoEvents lets the form's load handling run before its handlers
                // are called directly.
                f.Show();
                Application.DoEvents();
                Ortam.Cagir(f, "cmdServerTest_Click", null, EventArgs.Empty);
                Assert.Contains(Ortam.Mesajlar, m => m.Contains("Bağlantı başarılı"));

                Ortam.Mesajlar.Clear();
                Ortam.Bul<TextBox>(f, "textPassword").Text = "yanlis";
                Ortam.Cagir(f, "cmdServerTest_Click", null, EventArgs.Empty);
                Assert.Contains(Ortam.Mesajlar, m => m.Contains("Uzak server a bağlanılamadı!"));

                Ortam.Mesajlar.Clear();
                // A port text that does not parse as a number must give the numeric-port message.
                Ortam.Bul<TextBox>(f, "textServerPort").Text = "port";
                Ortam.Cagir(f, "cmdServerTest_Click", null, EventArgs.Empty);
                Assert.Contains(Ortam.Mesajlar, m => m.Contains("Port numarası sayısal"));
            }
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
                // The service test must not leave a client stored in clsGeneral.LObjectClient.
                Assert.Null(clsGeneral.LObjectClient);
            }
        }

        [Fact]
        public void ServerSettings_ResetRecreatesAndCleanCompactsTheLocalDatabase()
        {
            Ortam.Baslat();
            // A depo row is inserted first, so the zero count after the reset shows that the table
            // was emptied.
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
                // After the compact, the shared local connection must be open again for the code
                // that uses it later.
                Assert.Equal(System.Data.ConnectionState.Open, clsGeneral.ceConn.State);
            }
        }

        [Fact]
        public void ServerSettings_DateTimeButtonSetsTheClockOrReportsTheRefusal()
        {
            Ortam.Baslat();
            // A throwaway folder holds a shell script named date, placed first on PATH so that the
            // form's call to date runs this script. The script writes its arguments to the args
            // file and exits with status 1.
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
                // The date comes from dtTarih (2030-05-03) and the time from dtSaat (14:20:09).
                // The date part of dtSaat, 2000-01-01, does not appear in the arguments.
                Assert.Equal("-s 2030-05-03 14:20:09", File.ReadAllText(Path.Combine(bin, "args")).Trim());
                // The script's exit status of 1 must be reported as a refusal to set the clock.
                Assert.Contains(Ortam.Mesajlar, m => m.Contains("Sistem saati ayarlanamadı."));
            }
            finally
            {
                // PATH is restored even when an assert fails, so later tests are not affected.
                Environment.SetEnvironmentVariable("PATH", path);
            }
        }

        [Fact]
        public void UserSettings_AddedUserBecomesActiveAndIsSavedWithItsShortcuts()
        {
            string klasor = Ortam.Baslat();
            clsGeneral.aktifKullanici.kisayollar.Add(new GalneNor.Sistem.clsMenuItem(GalneNor.Sistem.enumProcess.sayim, "Sayım", 11));
            fResultUserSettings f2 = new fResultUserSettings();
            Ortam.Sonraki(f =>
            {
                if (!(f is fResultUserSettings)) return false;
                Ortam.Cagir(f, "cmdNew_Click", null, EventArgs.Empty);
                Ortam.Bul<TextBox>(f, "textAdi").Text = "ayse";
                Ortam.Bul<TextBox>(f, "textSifre").Text = "1234";
                Ortam.Bul<TextBox>(f, "textAciklama").Text = "Depo Sorumlusu";
                Ortam.Bul<CheckBox>(f, "cbSiparisOnaylama").Checked = true;
                Ortam.Cagir(f, "cmdAktif_Click", null, EventArgs.Empty);
                Ortam.Cagir(f, "cmdSave_Click", null, EventArgs.Empty);
                return true;
            });
            Assert.Equal(DialogResult.OK, f2.ShowDialog());
            f2.Dispose();
            Assert.Equal("ayse", clsGeneral.aktifKullanici.adi);

            Ortam.Baslat(klasor);
            Assert.Equal("ayse", clsGeneral.Ayarlar.aktifKullanici);
            Assert.Equal("Depo Sorumlusu", clsGeneral.aktifKullanici.aciklama);
            Assert.Equal("1234", clsGeneral.aktifKullanici.sifre);
            Assert.True(clsGeneral.aktifKullanici.siparisOnaylama);
            // No admin box is ticked in this test, so the new user must be saved as non-admin.
            Assert.False(clsGeneral.aktifKullanici.admin);
            // Single also asserts that exactly one user is named admin after the reload.
            var admin = clsGeneral.kullanicilar.Single(k => k.adi == "admin");
            Assert.Equal(GalneNor.Sistem.enumProcess.sayim, admin.kisayollar.Single().processRef);
        }

        [Fact]
        public void UserSettings_EmptyUserNameIsRefused()
        {
            Ortam.Baslat();
            using (fResultUserSettings f = new fResultUserSettings())
            {
                Ortam.Mesajlar.Clear();
                f.Show();
                Application.DoEvents();
                Ortam.Cagir(f, "cmdNew_Click", null, EventArgs.Empty);
                // A name made only of spaces counts as empty.
                Ortam.Bul<TextBox>(f, "textAdi").Text = "  ";
                Ortam.Cagir(f, "cmdSave_Click", null, EventArgs.Empty);
                Assert.Contains(Ortam.Mesajlar, m => m.Contains("Kullanıcı adı boş olamaz!"));
                // The count stays at 1, the user present at start, so nothing was added.
                Assert.Equal(1, clsGeneral.kullanicilar.Count);
            }
        }

        [Fact]
        public void PrintSettings_PortAndAdvertLinesAreSaved()
        {
            string klasor = Ortam.Baslat();
            fResultPrintSettings f3 = new fResultPrintSettings();
            Ortam.Sonraki(f =>
            {
                if (!(f is fResultPrintSettings)) return false;
                Ortam.Bul<TextBox>(f, "textPrintPort").Text = "COM3";
                Ortam.Bul<TextBox>(f, "textYaziciReklam").Text = "Teşekkürler\r\nYine bekleriz";
                Ortam.Cagir(f, "cmdSave_Click", null, EventArgs.Empty);
                return true;
            });
            Assert.Equal(DialogResult.OK, f3.ShowDialog());
            f3.Dispose();

            Ortam.Baslat(klasor);
            Assert.Equal("COM3", clsGeneral.Ayarlar.printPort);
            Assert.Equal("Teşekkürler\r\nYine bekleriz", clsGeneral.Ayarlar.yaziciReklam);
            using (fResultPrintSettings f = new fResultPrintSettings())
            {
                f.Show();
                Application.DoEvents();
                // When the form is reopened, the saved text fills the box as two separate Lines.
                Assert.Equal(new[] { "Teşekkürler", "Yine bekleriz" }, Ortam.Bul<TextBox>(f, "textYaziciReklam").Lines);
            }
        }

        [Fact]
        public void KeyboardSettings_AreAppliedToTheKeyboardAndSaved()
        {
            string klasor = Ortam.Baslat();
            FormExKeyboardSettings f4 = new FormExKeyboardSettings();
            Ortam.Sonraki(f =>
            {
                if (!(f is FormExKeyboardSettings)) return false;
                Ortam.Bul<NumericUpDown>(f, "numTop").Value = 150;
                Ortam.Bul<NumericUpDown>(f, "numFontSize").Value = 12;
                Ortam.Bul<CheckBox>(f, "cbBold").Checked = false;
                ComboBox renk = Ortam.Bul<ComboBox>(f, "cbBackColor");
                renk.SelectedItem = renk.Items.Cast<object>().Single(i => i.ToString() == "Black");
                Ortam.Bul<ComboBox>(f, "cbLanguage").SelectedItem = GalneNor.Sistem.customKeyboardVer2.keyboardLanguage.Ingilizce;
                Ortam.Cagir(f, "cmdSave_Click", null, EventArgs.Empty);
                return true;
            });
            Assert.Equal(DialogResult.OK, f4.ShowDialog());
            f4.Dispose();
            // These asserts show that the save applies the values at once to the live
            // clsGeneral.adminKeyboard, not only to the settings.
            Assert.Equal(150, clsGeneral.adminKeyboard.Top);
            Assert.Equal(12f, clsGeneral.adminKeyboard.Font.Size);
            Assert.False(clsGeneral.adminKeyboard.Font.Bold);
            Assert.Equal(System.Drawing.Color.Black.ToArgb(), clsGeneral.adminKeyboard.BackColor.ToArgb());

            Ortam.Baslat(klasor);
            var k = clsGeneral.Ayarlar.exKeyboard;
            Assert.Equal(150, k.top);
            Assert.Equal(12f, k.fontSize);
            Assert.False(k.bold);
            Assert.Equal(System.Drawing.Color.Black.ToArgb(), k.backColor);
            // The foreground colour is not changed in this test and is saved as White.
            Assert.Equal(System.Drawing.Color.White.ToArgb(), k.foreColor);
            Assert.Equal(GalneNor.Sistem.customKeyboardVer2.keyboardLanguage.Ingilizce, k.language);
        }

        [Fact]
        public void CompanySettings_NewProfileIsListedWithItsSettingsFile()
        {
            string klasor = Ortam.Baslat();
            clsGeneral.Ayarlar.termCode = "T5";
            using (FormCompanySettings f = new FormCompanySettings())
            {
                Ortam.Mesajlar.Clear();
                f.Show();
                Application.DoEvents();
                Ortam.Bul<TextBox>(f, "textCompany").Text = "Sube2";
                Ortam.Cagir(f, "cmdAdd_Click", null, EventArgs.Empty);
                // The grid is bound to a BindingList<clsCompany>. The default entry is listed
                // first and the new one after it.
                var liste = (System.ComponentModel.BindingList<clsCompany>)Ortam.Bul<DataGrid>(f, "gridList").DataSource;
                Assert.Equal(new[] { "[Varsayılan]", "Sube2" }, liste.Select(c => c.name));
            }
            Assert.Contains(Ortam.Mesajlar, m => m.Contains("Sube2 ayarları oluşturuldu"));
            Assert.True(File.Exists(Path.Combine(klasor, "CompanySube2.xml")));
            // clsAyarlar.Load is pointed at the new profile's file through clsGeneral.SettingFile.
            clsGeneral.SettingFile = Path.Combine(klasor, "CompanySube2.xml");
            Assert.Equal("T5", clsAyarlar.Load().termCode);
        }

        [Fact]
        public void CompanySettings_TheProfileInUseIsNotDeleted()
        {
            string klasor = Ortam.Baslat();
            using (FormCompanySettings f = new FormCompanySettings())
            {
                Ortam.Mesajlar.Clear();
                f.Show();
                Application.DoEvents();
                // Row 0 is the default profile, which is the one in use.
                Ortam.Bul<DataGrid>(f, "gridList").CurrentRowIndex = 0;
                Ortam.Cagir(f, "cmdErase_Click", null, EventArgs.Empty);
            }
            Assert.Contains(Ortam.Mesajlar, m => m.Contains("Şu an üzerinde çalıştığınız şirket"));
            // The default settings file still exists after the refused delete.
            Assert.True(File.Exists(Path.Combine(klasor, "ayarlar.xml")));
        }
    }
}
