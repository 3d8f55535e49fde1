using System;
using System.Linq;
using System.Windows.Forms;
using GalneNor.Forms;
using GalneNor.General;
using GalneNor.Sistem;
using Xunit;

namespace GalneNor.Tests
{
    public class MenuTests
    {
        /// <summary>
        /// FormMain's static menu reads the active user when the type is first touched, and Mono
        /// may touch it when it compiles a test that names FormMain.ekranMenu: start first.
        /// </summary>
        public MenuTests()
        {
            Ortam.Baslat();
        }

        /// <summary>
        /// Starts the program as Program.Main does, with a fresh main menu (ekranMenu is built
        /// once a process).
        /// </summary>
        private static FormMain Ac(string klasor = null)
        {
            Ortam.Baslat(klasor);
            return Yeni();
        }

        /// <summary>
        /// Kept apart from Ac: FormMain's static menu reads the active user, which the start sets.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static FormMain Yeni()
        {
            // ekranMenu is built once per process, so each start replaces it to get a menu for the
            // user just signed in.
            FormMain.ekranMenu = new clsMenu("Ekran " + clsGeneral.aktifKullanici.aciklama);
            FormMain f = new FormMain();
            f.Show();
            Application.DoEvents();
            return f;
        }

        private static clsMenuItem Bul(clsMenu menu, enumProcess islem)
        {
            foreach (clsMenuItem item in menu.items)
            {
                if (item.subMenu == null && item.processRef == islem) return item;
                // Submenus that lead back to the parent or to the menu itself are skipped.
                // Otherwise the search would loop.
                if (item.subMenu != null && item.subMenu != menu.parent && item.subMenu != menu)
                {
                    clsMenuItem bulunan = Bul(item.subMenu, islem);
                    if (bulunan != null) return bulunan;
                }
            }
            return null;
        }

        [Fact]
        public void Start_BuildsTheMenu_AndWithoutALicenceOnlyRegisterOpens()
        {
            FormMain f = Ac();
            clsMenu menu = FormMain.ekranMenu.items[0].subMenu;
            Assert.Equal(new[] { "Depo", "Üretim", "Satış", "Satınalma", "Diğer İşlemler", "Eşitle", "Ayarlar", "Hakkında", "Çıkış" },
                menu.items.Select(i => i.name).ToArray());
            // Empty items are spacers in the list and are dropped before comparing.
            Assert.Equal(new[] { "Menü", "Kısayol Ekle/Çıkart", "Çıkış" }, Ortam.Bul<ListView>(f, "listMenu").Items.Cast<ListViewItem>().Select(i => i.Text).Where(t => t != "").ToArray());

            Ortam.Cagir(f, "menuAction", FormMain.ekranMenu.items[0]);
            Assert.Equal("Menü", f.Text);
            int acik = Application.OpenForms.Count;
            Ortam.Cagir(f, "menuAction", Bul(menu, enumProcess.sayim));
            // Without a licence, the count entry opens no form.
            Assert.Equal(acik, Application.OpenForms.Count);

            bool kayitAcildi = false;
            Ortam.Sonraki(form =>
            {
                if (!(form is fResultRegister)) return false;
                kayitAcildi = true;
                // Activating with nothing entered must leave the licence at none.
                Ortam.Cagir(form, "cmdAktive_Click", null, EventArgs.Empty);
                form.Close();
                return true;
            });
            Ortam.Cagir(f, "menuAction", Bul(menu, enumProcess.register));
            Assert.True(kayitAcildi);
            Assert.Equal(clsRegister.enumLisansTipi.none, clsGeneral.Register.lisansTipi);

            // Closing asks for confirmation. No keeps the main screen open, and Yes closes it.
            Ortam.MesajCevabi = DialogResult.No;
            f.Close();
            Assert.True(f.Visible);
            Ortam.MesajCevabi = DialogResult.Yes;
            f.Close();
            Assert.False(f.Visible);
        }

        [Fact]
        public void Shortcut_AddedForTheUser_IsOnTheRootMenuAfterARestart()
        {
            FormMain f = Ac();
            string klasor = clsGeneral.ProgramPath;
            using (FormShortCuts k = new FormShortCuts())
            {
                Ortam.Sonraki(form =>
                {
                    if (!(form is FormShortCuts)) return false;
                    TreeView agac = Ortam.Bul<TreeView>(form, "treeMenu");
                    TreeNode depo = agac.Nodes[0].Nodes.Cast<TreeNode>().First(n => n.Text == "Depo");
                    depo.Nodes.Cast<TreeNode>().First(n => n.Text == "Sayım").Checked = true;
                    Ortam.Cagir(form, "cmdKaydet_Click", null, EventArgs.Empty);
                    return true;
                });
                Assert.Equal(DialogResult.OK, k.ShowDialog());
            }
            // The first main screen is disposed before the restart so that only one remains.
            f.Dispose();

            // The restart uses the same program folder, so the saved shortcut is read back. The
            // trailing separator is trimmed because Ac takes the folder without it.
            Ac(klasor.TrimEnd(System.IO.Path.DirectorySeparatorChar));
            Assert.Contains(FormMain.ekranMenu.items, i => i.processRef == enumProcess.sayim && i.subMenu == null);
        }

        [Fact]
        public void CardUpdate_FromTheMainScreen_FillsTheLocalTables()
        {
            FormMain f = Ac();
            using (Sunucu s = Sunucu.Erp())
            {
                KartGuncelleTests.KartlarEkle(s);
                // Set before the update so that a full update runs.
                clsGeneral.GuncelFull = true;
                Ortam.Cagir(f, "Guncelle");
            }
            // Two items and one cash register are expected from the cards KartlarEkle adds.
            Assert.Equal(2, new System.Data.SqlServerCe.SqlCeCommand("select count(*) from stok", clsGeneral.ceConn).ExecuteScalar());
            Assert.Equal(1, new System.Data.SqlServerCe.SqlCeCommand("select count(*) from kasa", clsGeneral.ceConn).ExecuteScalar());
            f.Dispose();
        }
    }
}
