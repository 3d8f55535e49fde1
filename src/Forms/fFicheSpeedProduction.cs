/*
 * Runs a handheld screen for a quick production slip held in one ClassQuickProduction object, fis.
 * The first tab binds the produced item, date and note to controls. The second lists scanned input
 * lines in a DataGrid bound to fis.detay, with a running total. Both tabs look items up through
 * MalzemeBul, which throws on failure so each caller can show a warning and play the error sound.
 * After code changes values in fis, the bindings are cleared and added again so the controls
 * reread them. Kaydet asks for confirmation and requires a produced item; BilgiGonder then
 * connects, sends fis and disconnects.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using GalneNor.General;
using GalneNor.Siniflar;
using GalneNor.Utils;

namespace GalneNor.Forms
{
    /// <summary>
    /// Hızlı Üretim Fişi: the item produced with its quantity, and the inputs used, scanned as
    /// lines. Kaydet sends the slip to the object server.
    /// </summary>
    public partial class fFicheSpeedProduction : fResultBase
    {
        /// <summary>
        /// The single slip this form edits; every binding, the grid source and the upload all refer
        /// to this instance.
        /// </summary>
        private Classes.ClassQuickProduction fis = new Classes.ClassQuickProduction();

        public fFicheSpeedProduction()
        {
            InitializeComponent();
        }

        private void fFicheSpeedProduction_Load(object sender, EventArgs e)
        {
            tabUretim.Dock = DockStyle.None;
            // Leaves 40 pixels above the tabs on a wide screen and 20 otherwise.
            tabUretim.Top = clsFormUtils.wideScreen ? 40 : 20;
            // The source warehouse comes from the stored settings, converted from ambarNo.
            fis.SourceIndex = Convert.ToInt32(clsGeneral.Ayarlar.ambarNo);

            binding(true);
            // A DataGrid applies a table style only when its MappingName matches the bound list's
            // type name, so the kolon column setup depends on this line.
            gridMalzeme.TableStyles[0].MappingName = fis.detay.GetType().Name;
            gridMalzeme.DataSource = fis.detay;
            // Load and Closing both call KolonGenislik with the same key, Name + "Malzeme", and
            // differ only in the first argument.
            clsGeneral.KolonGenislik(false, gridMalzeme, Name + "Malzeme");
            Cursor.Current = Cursors.Default;
        }

        private void binding(bool islem)
        {
            if (islem)
            {
                // Item fields use DataSourceUpdateMode.Never, so typing in these boxes never
                // writes back to the produced item; only lookups and the amount dialog change it.
                textUretilecekKod.DataBindings.Add("Text", fis.uretilecekMalzeme, "ItemCode", true, DataSourceUpdateMode.Never);
                textUretilecekAdi.DataBindings.Add("Text", fis.uretilecekMalzeme, "ItemName", true, DataSourceUpdateMode.Never);
                textUretilecekMiktar.DataBindings.Add("Text", fis.uretilecekMalzeme, "Amount", true, DataSourceUpdateMode.Never, 0, "n2");
                // Date and note write back to fis as the control's property changes.
                dtTarih.DataBindings.Add("Value", fis, "Dates", true, DataSourceUpdateMode.OnPropertyChanged);
                textAciklama1.DataBindings.Add("Text", fis, "Explanation1", true, DataSourceUpdateMode.OnPropertyChanged);
                labelMiktar.DataBindings.Add("Text", fis, "toplamMiktar", true, DataSourceUpdateMode.OnPropertyChanged, 0, "n2");
            }
            else
            {
                // Adding a binding to a property that is already bound throws, so callers always
                // clear with false before rebinding with true.
                textUretilecekKod.DataBindings.Clear();
                textUretilecekAdi.DataBindings.Clear();
                textUretilecekMiktar.DataBindings.Clear();
                dtTarih.DataBindings.Clear();
                textAciklama1.DataBindings.Clear();
                labelMiktar.DataBindings.Clear();
            }
        }

        /// <summary>
        /// Looks the text up as the other fiche screens do (barcode, then stock code) and fills
        /// satir with the item.
        /// </summary>
        private clsAraBul MalzemeBul(string ara, Classes.ClassFicheLines satir)
        {
            clsAraBul bulunan = new clsAraBul();
            // Tries BarkodAra first and falls back to StokAra only when it returns false. A miss
            // on both throws.
            if (!clsFormUtils.BarkodAra(ara, bulunan))
                if (!clsFormUtils.StokAra(ara, bulunan, true))
                    throw new ApplicationException("Malzeme bulunamadı");
            // A variant item needs a variant chosen, and cancelling the choice aborts the lookup.
            if (bulunan.varyantli)
                if (!clsFormUtils.VaryantSec(bulunan))
                    throw new ApplicationException("Varyant Seçilmedi");
            if (!clsFormUtils.MalzemeBilgisiAl(bulunan, satir, true, false))
                throw new ApplicationException("Malzeme çekilirken hata");
            return bulunan;
        }

        private void textUretilecekKod_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter (char 13) acts like pressing Bul.
            if (e.KeyChar == (char)13) cmdUretilecekBul_Click(sender, e);
        }

        /// <summary>
        /// Üretilecek malzeme seçimi
        /// </summary>
        private void cmdUretilecekBul_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                // The found item is copied into fis.uretilecekMalzeme itself, and the returned
                // clsAraBul is not used.
                MalzemeBul(textUretilecekKod.Text, fis.uretilecekMalzeme);
                Sound.ResourceSound(Properties.Resources.okey, true);
            }
            catch (Exception ex)
            {
                Cursor.Current = Cursors.Default;
                Sound.ResourceSound(Properties.Resources.error, true);
                MessageBox.Show(ex.Message, "Dikkat");
            }
            finally
            {
                Cursor.Current = Cursors.Default;
                // This rebinding runs in finally, so the fields are refreshed after a failed
                // lookup as well.
                binding(false);
                binding(true);
            }
        }

        private void cmdUretilecekMiktar_Click(object sender, EventArgs e)
        {
            // An ItemRef of 0 is treated as no produced item; cmdSave_Click checks the same
            // condition.
            if (fis.uretilecekMalzeme.ItemRef == 0) return;
            fAmountInput girdi = new fAmountInput(true, false, fis.uretilecekMalzeme.DivUnit, fis.uretilecekMalzeme.ItemName, fis.uretilecekMalzeme.UnitCode, fis.uretilecekMalzeme.Amount, fis.uretilecekMalzeme.Price);
            if (girdi.ShowDialog() == DialogResult.OK)
            {
                // Only the amount is taken from the dialog, and controls show it after the rebind.
                fis.uretilecekMalzeme.Amount = girdi.miktar;
                binding(false);
                binding(true);
            }
            girdi.Dispose();
        }

        private void textAra_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)13) cmdBul_Click(sender, e);
        }

        /// <summary>
        /// Kullanılan malzeme okutma: a scan of an item already on the slip adds to its line.
        /// </summary>
        private void cmdBul_Click(object sender, EventArgs e)
        {
            // After each scan the finally block selects all the text. Pressing Enter again on that
            // untouched text clears the box instead of searching it again. Empty text also
            // matches, with 0 equal to 0, so an empty search never runs.
            if (textAra.Text.Length == textAra.SelectionLength) { textAra.Text = ""; return; }

            Cursor.Current = Cursors.WaitCursor;
            try
            {
                Classes.ClassQuickProduction.clsDetay malzeme = new Classes.ClassQuickProduction.clsDetay();
                clsAraBul bulunan = MalzemeBul(textAra.Text, malzeme);
                // MalzemeArttir gets a new BindingList built from fis.detay, with each line taken
                // as ClassFicheLines. A false result appends the newly filled line and makes it
                // the grid's current row.
                if (!clsFormUtils.MalzemeArttir(bulunan, gridMalzeme, new BindingList<Classes.ClassFicheLines>(fis.detay.OfType<Classes.ClassFicheLines>().ToList())))
                {
                    fis.detay.Add(malzeme);
                    gridMalzeme.CurrentRowIndex = fis.detay.Count - 1;
                }
                // Recalculates the total after both the appended and the existing-line cases.
                guncelle();
                Sound.ResourceSound(Properties.Resources.okey, true);
            }
            catch (Exception ex)
            {
                Cursor.Current = Cursors.Default;
                Sound.ResourceSound(Properties.Resources.error, true);
                MessageBox.Show(ex.Message, "Dikkat");
            }
            finally
            {
                Cursor.Current = Cursors.Default;
                textAra.Focus();
                textAra.SelectAll();
            }
        }

        private void cmdMiktar_Click(object sender, EventArgs e)
        {
            // The index is -1 when the grid has no current row, for example when it is empty.
            if (gridMalzeme.CurrentRowIndex < 0) return;
            // The grid row index is used directly as an index into fis.detay, which the grid is
            // bound to.
            Classes.ClassQuickProduction.clsDetay malzeme = fis.detay[gridMalzeme.CurrentRowIndex];
            fAmountInput girdi = new fAmountInput(true, false, malzeme.DivUnit, malzeme.ItemName, malzeme.UnitCode, malzeme.Amount, malzeme.Price);
            if (girdi.ShowDialog() == DialogResult.OK)
            {
                malzeme.Amount = girdi.miktar;
                guncelle();
            }
            girdi.Dispose();
            textAra.Focus();
            textAra.SelectAll();
        }

        /// <summary>
        /// Rakamları günceller
        /// </summary>
        private void guncelle()
        {
            // Rebinding after TotalCal makes labelMiktar show the new toplamMiktar.
            binding(false);
            fis.TotalCal();
            binding(true);
        }

        private void cmdSave_Click(object sender, EventArgs e)
        {
            try
            {
                // Any answer but Yes leaves the form open with nothing sent.
                if (MessageBox.Show("Hızlı üretim fişini kayıt etmek istiyor musunuz?", "Onay", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) != DialogResult.Yes) return;
                if (fis.uretilecekMalzeme.ItemRef == 0) { MessageBox.Show("Üretilecek malzeme seçilmedi", "Dikkat"); return; }

                // Setting DialogResult to OK ends the form's modal display. On failure,
                // BilgiGonder has already shown its own message and the form stays open.
                if (BilgiGonder()) { DialogResult = DialogResult.OK; MessageBox.Show("Hızlı Üretim fişi başarı ile kaydedildi.", "Dikkat"); }
            }
            catch (Exception ex) { MessageBox.Show("E#55.1: " + ex.Message, "Hata"); }
        }

        /// <summary>
        /// Bilgileri Gönderme
        /// </summary>
        private bool BilgiGonder()
        {
            bool ret = false;
            // A progress window stays open while the connection and the upload run, and is closed
            // after the finally block.
            fResultMessage iMessage = new fResultMessage("Gönderim", true, 1);
            iMessage.Show();
            try
            {
                iMessage.MesajGoster("Lütfen bekleyiniz.\nUzak sunucu bağlantısı yapılıyor...");
                // A failed connect shows one message and then throws. The catch below shows a
                // second message, and ret stays false.
                if (!clsLogoObject.StartLObjectConnect()) { MessageBox.Show("Uzak server a bağlanılamadı!", "Dikkat"); throw new ArgumentException("bağlantı hatası", "original"); }
                iMessage.MesajGoster("Hızlı üretim fişi gönderiliyor...");
                // ret becomes true only when the connection and the upload both succeed.
                if (!clsLogoObject.SendHizliUretimToServerObject(fis)) throw new ArgumentException("Hızlı üretim hatası", "original");
                iMessage.MesajGoster("");
                ret = true;
            }
            catch (Exception ex) { MessageBox.Show("E#55.2: " + ex.Message, "Hata"); }
            finally { if (clsGeneral.LObjectClient != null && clsGeneral.LObjectClient.Client.Connected) { iMessage.MesajGoster("Uzak sunucu bağlantısı kapatılıyor..."); clsLogoObject.StopLObjectConnect(); } }
            iMessage.Close();
            iMessage.Dispose();
            return ret;
        }

        private void gridMalzeme_CurrentCellChanged(object sender, EventArgs e)
        {
            // Selects the whole row of the current cell so it is visibly highlighted.
            if (gridMalzeme.CurrentRowIndex > -1) gridMalzeme.Select(gridMalzeme.CurrentRowIndex);
        }

        private void cmdCancel_Click(object sender, EventArgs e)
        {
            // Defaults to No, so an accidental Enter keeps the slip open.
            if (MessageBox.Show("Hızlı üretim fişinden çıkmak istiyor musunuz?", "Dikkat", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes) DialogResult = DialogResult.Cancel;
        }

        private void fFicheSpeedProduction_Closing(object sender, CancelEventArgs e)
        {
            clsGeneral.KolonGenislik(true, gridMalzeme, Name + "Malzeme");
        }
    }
}
