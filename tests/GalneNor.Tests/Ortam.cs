using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using GalneNor.General;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace GalneNor.Tests
{
    /// <summary>
    /// Test helpers: a fresh program folder started through clsGeneral.Baslangic, and a watcher
    /// that answers the message boxes and dialogs the screens open.
    /// </summary>
    public static class Ortam
    {
        public static readonly List<string> Mesajlar = new List<string>();
        private static Timer izleyici;
        private static readonly List<Func<Form, bool>> isleyiciler = new List<Func<Form, bool>>();
        public static DialogResult MesajCevabi = DialogResult.Yes;

        /// <summary>
        /// Starts the program in a new empty folder (or the one given) as Program.Main does.
        /// </summary>
        public static string Baslat(string klasor = null)
        {
            Izle();
            if (clsGeneral.ceConn != null) { clsGeneral.ceConn.Close(); clsGeneral.ceConn = null; }
            klasor = klasor ?? Path.Combine(Path.GetTempPath(), "galnenor-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(klasor);
            clsGeneral.ProgramPath = klasor + Path.DirectorySeparatorChar;
            clsGeneral.Ayarlar = null;
            clsGeneral.aktifKullanici = null;
            clsGeneral.kullanicilar = null;
            // The shelf and lot dialog starts with the last ones chosen; a new start has none.
            GalneNor.Siniflar.clsAraBul.stokYeri = "";
            GalneNor.Siniflar.clsAraBul.lotNo = "";
            Assert.True(clsGeneral.Baslangic());
            return klasor;
        }

        /// <summary>
        /// The next dialog for which isle returns true is handled by it (on the UI thread).
        /// </summary>
        public static void Sonraki(Func<Form, bool> isle)
        {
            Izle();
            isleyiciler.Add(isle);
        }

        private static void Izle()
        {
            if (izleyici != null) return;
            izleyici = new Timer();
            izleyici.Interval = 50;
            izleyici.Tick += delegate
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Reverse().ToList())
                {
                    if (!f.Visible) continue;
                    if (f.GetType().FullName.Contains("MessageBox"))
                    {
                        Mesajlar.Add(string.Join(" ", f.GetType().GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                            .Where(a => a.FieldType == typeof(string)).Select(a => a.GetValue(f))) + " " + f.Text);
                        f.DialogResult = MesajCevabi;
                        continue;
                    }
                    // A handler runs after this tick returns, so the dialogs it opens are
                    // answered by later ticks; one that does not take the form is queued again.
                    foreach (Func<Form, bool> isle in isleyiciler.ToList())
                    {
                        isleyiciler.Remove(isle);
                        Form hedef = f;
                        f.BeginInvoke((MethodInvoker)delegate
                        {
                            try
                            {
                                if (!hedef.Visible || !isle(hedef))
                                    isleyiciler.Add(isle);
                            }
                            catch (Exception ex)
                            {
                                // A failing handler closes its dialog, so the test fails
                                // instead of waiting for ever.
                                Mesajlar.Add("HATA: " + ex);
                                hedef.Close();
                            }
                        });
                    }
                }
            };
            izleyici.Start();
        }

        /// <summary>
        /// Runs SQL on the local database with its values as @p0, @p1…; the first column of the
        /// first row comes back.
        /// </summary>
        public static object Yerel(string sql, params object[] degerler)
        {
            using (System.Data.SqlServerCe.SqlCeCommand cmd = new System.Data.SqlServerCe.SqlCeCommand(sql, clsGeneral.ceConn))
            {
                for (int i = 0; i < degerler.Length; i++)
                    cmd.Parameters.AddWithValue("@p" + i, degerler[i]);
                return cmd.ExecuteScalar();
            }
        }

        /// <summary>
        /// A barcode typed into a fiche screen's search box and looked up with its Bul button.
        /// </summary>
        public static void Okut(Form f, string barkod)
        {
            TextBox ara = Bul<TextBox>(f, "textAra");
            ara.Text = barkod;
            ara.Select(0, 0);
            Cagir(f, "cmdBul_Click", null, EventArgs.Empty);
        }

        /// <summary>
        /// The named control of a form (searched through its children).
        /// </summary>
        public static T Bul<T>(Control ust, string ad) where T : Control
        {
            return (T)ust.Controls.Find(ad, true).First();
        }

        /// <summary>
        /// Calls a private handler of a screen, as a click or key press of the user does.
        /// </summary>
        public static object Cagir(object nesne, string metod, params object[] args)
        {
            var m = nesne.GetType().GetMethod(metod, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public);
            return m.Invoke(nesne, args);
        }
    }
}
