/*
 * A sales-order entry form that collects header data, item lines and footer discounts into one
 * ClassOrder and saves it to the local SQL CE database. Header controls and total labels are
 * data-bound to the order object, and the grid shows its detay list. guncelle recalculates totals
 * with TotalCal and then rebinds so the labels show the new values. Lines come from a barcode or
 * stock-code search or from a stock selection dialog, and they can be edited in place through
 * discount and quantity dialogs. Saving inserts the header into siparis, reads its identity, then
 * inserts every line into siparisSub inside one transaction.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlServerCe;
using System.Drawing;
using System.ComponentModel;
using GalneNor.General;
using GalneNor.Utils;

namespace GalneNor.Forms
{
    /// <summary>
    /// Order-entry screen built on fResultBase; it returns DialogResult.OK only after a committed
    /// save and Cancel only after the user confirms leaving.
    /// </summary>
    public class FormSiparis : fResultBase
    {
        /// <summary>
        /// Designer container; InitializeComponent never assigns it, so Dispose only releases it
        /// when something else has set it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TabControl tabSiparis;
        private System.Windows.Forms.TabPage tabGenel;
        private System.Windows.Forms.TabPage tabSatir;
        private System.Windows.Forms.Button cmdCancel;
        private System.Windows.Forms.Button cmdSave;
        private System.Windows.Forms.TabPage tabToplam;
        private System.Windows.Forms.Button cmdCariSelect;
        private System.Windows.Forms.TextBox textCariAdi;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox textCariKod;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cbDepo;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.DateTimePicker dtTarih;
        private System.Windows.Forms.TextBox textDoCode;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.DataGrid gridMalzeme;
        private System.Windows.Forms.Button cmdIndirim;
        private System.Windows.Forms.Button cmdMiktar;
        private System.Windows.Forms.Button cmdKalemSil;
        private System.Windows.Forms.Button cmdSec;
        private System.Windows.Forms.Button cmdBul;
        private System.Windows.Forms.TextBox textAra;
        private System.Windows.Forms.Label labelCariBakiye;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Button cmdProjeSec;
        private System.Windows.Forms.TextBox textProjeAdi;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox textProjeKod;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox textAciklama4;
        private System.Windows.Forms.TextBox textAciklama3;
        private System.Windows.Forms.TextBox textAciklama2;
        private System.Windows.Forms.TextBox textAciklama1;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label labelMiktar;
        private System.Windows.Forms.DataGridTextBoxColumn kolonKod;
        private System.Windows.Forms.DataGridTextBoxColumn kolonAdi;
        private System.Windows.Forms.DataGridTextBoxColumn kolonMiktar;
        private System.Windows.Forms.DataGridTextBoxColumn kolonBirim;
        private System.Windows.Forms.DataGridTextBoxColumn kolonFiyat;
        private System.Windows.Forms.DataGridTextBoxColumn kolonTutar;
        private System.Windows.Forms.DataGridTextBoxColumn kolonIndYuzde1;
        private System.Windows.Forms.DataGridTextBoxColumn kolonIndTutar1;
        private System.Windows.Forms.DataGridTextBoxColumn kolonIndYuzde2;
        private System.Windows.Forms.DataGridTextBoxColumn kolonIndTutar2;
        private System.Windows.Forms.DataGridTextBoxColumn kolonToplam;
        private System.Windows.Forms.DataGridTextBoxColumn kolonKdv;
        private System.Windows.Forms.DataGridTextBoxColumn kolonKdvTutar;
        private System.Windows.Forms.DataGridTableStyle dataGridTableStyle1;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.DataGridTextBoxColumn kolonVaryantKod;
        private System.Windows.Forms.DataGridTextBoxColumn kolonVaryantAdi;
        private System.Windows.Forms.Button cmdDepoSec;
        /// <summary>
        /// Holds the footer discount boxes and the total labels; FormSiparis_Load hides it for
        /// non-admin users whose siparisGenelFiyatGoremez flag is set.
        /// </summary>
        private System.Windows.Forms.Panel panPrice;
        private System.Windows.Forms.Label labelTutar;
        private System.Windows.Forms.TextBox textAltIndTutar;
        private System.Windows.Forms.TextBox textAltIndYuzde;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label labelIndirim;
        private System.Windows.Forms.Label labelKdv;
        private System.Windows.Forms.Label labelNET;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label10;

        /// <summary>
        /// The one order edited by this form: bindings, the grid, totals, the footer discount
        /// handlers and cmdSave_Click all read and write this instance.
        /// </summary>
        Classes.ClassOrder fis = new Classes.ClassOrder();

        public FormSiparis()
        {
            InitializeComponent();
        }

        private void FormSiparis_Load(object sender, EventArgs e)
        {
            // Bindings are attached before guncelle runs, because guncelle clears and re-adds them
            // and expects them to exist.
            binding(true);
            tabSiparis.Dock = DockStyle.None;
            tabSiparis.Top = clsFormUtils.wideScreen ? 40 : 20;
            DepoDoldur(0);
            // The DataGrid applies a table style only when its MappingName equals the type name of
            // the bound list, so the name is set before DataSource is assigned, letting the
            // designer columns take effect.
            gridMalzeme.TableStyles[0].MappingName = fis.detay.GetType().Name;

            gridMalzeme.DataSource = fis.detay;
            guncelle();
            // Restores the column widths stored under this form's name plus "malzeme";
            // FormSiparis_Closing stores them under the same key.
            clsGeneral.KolonGenislik(false, gridMalzeme, this.Name + "malzeme");
            clsFormUtils.SettingsApply(gridMalzeme);
            Cursor.Current = Cursors.Default;

            try
            {
                // Admins always see the price panel; other users see it unless their profile
                // forbids viewing order prices.
                if (!clsGeneral.aktifKullanici.admin)
                {
                    panPrice.Visible = !clsGeneral.aktifKullanici.siparisGenelFiyatGoremez;
                }
            }
            catch (Exception ex)
            {
                Sistem.clsError.Error(this, ex);
            }
        }

        /// <summary>
        /// islem true attaches one binding per header control and total label; false removes them
        /// all. guncelle calls the false branch before the true one, so each control keeps a single
        /// binding, and re-adding makes the labels read the freshly computed totals. Labels use
        /// "n2" (amounts) or "n0" (quantity) and show 0 for a null value; the balance label has no
        /// null value set.
        /// </summary>
        private void binding(bool islem)
        {
            if (islem)
            {
                textCariKod.DataBindings.Add("Text", fis, "ClientCode", true, DataSourceUpdateMode.OnPropertyChanged);
                textCariAdi.DataBindings.Add("Text", fis, "ClientName", true, DataSourceUpdateMode.OnPropertyChanged);
                labelCariBakiye.DataBindings.Add("Text", fis, "ClientBalance", true, DataSourceUpdateMode.OnPropertyChanged, null, "n2");
                textProjeKod.DataBindings.Add("Text", fis, "ProjectCode", true, DataSourceUpdateMode.OnPropertyChanged);
                textProjeAdi.DataBindings.Add("Text", fis, "ProjectName", true, DataSourceUpdateMode.OnPropertyChanged);
                textDoCode.DataBindings.Add("Text", fis, "DoCode", true, DataSourceUpdateMode.OnPropertyChanged);
                dtTarih.DataBindings.Add("Value", fis, "Dates", true, DataSourceUpdateMode.OnPropertyChanged);
                textAciklama1.DataBindings.Add("Text", fis, "Explanation1", true, DataSourceUpdateMode.OnPropertyChanged);
                textAciklama2.DataBindings.Add("Text", fis, "Explanation2", true, DataSourceUpdateMode.OnPropertyChanged);
                textAciklama3.DataBindings.Add("Text", fis, "Explanation3", true, DataSourceUpdateMode.OnPropertyChanged);
                textAciklama4.DataBindings.Add("Text", fis, "Explanation4", true, DataSourceUpdateMode.OnPropertyChanged);
                labelTutar.DataBindings.Add("Text", fis, "toplamTutar", true, DataSourceUpdateMode.OnPropertyChanged, 0, "n2");
                labelIndirim.DataBindings.Add("Text", fis, "GenelIndirim", true, DataSourceUpdateMode.OnPropertyChanged, 0, "n2");
                labelKdv.DataBindings.Add("Text", fis, "toplamKdv", true, DataSourceUpdateMode.OnPropertyChanged, 0, "n2");
                labelMiktar.DataBindings.Add("Text", fis, "toplamMiktar", true, DataSourceUpdateMode.OnPropertyChanged, 0, "n0");
                labelNET.DataBindings.Add("Text", fis, "Net", true, DataSourceUpdateMode.OnPropertyChanged, 0, "n2");
            }
            else
            {                
                textCariKod.DataBindings.Clear();
                textCariAdi.DataBindings.Clear();
                labelCariBakiye.DataBindings.Clear();
                textProjeKod.DataBindings.Clear();
                textProjeAdi.DataBindings.Clear();
                textDoCode.DataBindings.Clear();
                dtTarih.DataBindings.Clear();
                textAciklama1.DataBindings.Clear();
                textAciklama2.DataBindings.Clear();
                textAciklama3.DataBindings.Clear();
                textAciklama4.DataBindings.Clear();
                labelTutar.DataBindings.Clear();
                labelIndirim.DataBindings.Clear();
                labelKdv.DataBindings.Clear();
                labelMiktar.DataBindings.Clear();
                labelNET.DataBindings.Clear();
            }
        }

        /// <summary>
        /// Refresh without jumping to the last row and without clearing row selections.
        /// </summary>
        private void guncelle()
        {
            guncelle(false, false);
        }

        /// <summary>
        /// Recomputes totals, rebinds, refreshes the footer discount boxes and puts the grid cursor
        /// back. yeniKayit moves to the last row so a newly appended line is selected; islem first
        /// unselects every row. If the remembered row is past the end, for example it was 2 and
        /// only 2 lines remain after a deletion, row 0 is selected instead.
        /// </summary>
        private void guncelle(bool yeniKayit, bool islem)
        {
            int ind = 0;
            // The current row is read before rebinding so the cursor can be restored afterwards.
            if (gridMalzeme.CurrentRowIndex > -1) ind = gridMalzeme.CurrentRowIndex;
            if (yeniKayit) ind = fis.detay.Count - 1;
            binding(false);
            // TotalCal runs while the bindings are removed; re-adding them afterwards pushes the
            // new totals into the labels.
            fis.TotalCal();
            binding(true);

            // alt indirimler
            if (fis.altIndType == 0)
            {
                // altIndType 0 means no footer discount, so both boxes are emptied. Type 1
                // (percentage) and type 2 (amount), set by the KeyPress handlers, both show the
                // stored percentage as plain text and the amount with "n2".
                textAltIndYuzde.Text = "";
                textAltIndTutar.Text = "";

            }else
            {
                textAltIndYuzde.Text = fis.altIndYuzde.ToString();
                textAltIndTutar.Text = fis.altIndTutar.ToString("n2");
            }

            // varsa seçimleri temzile
            if (islem)
            {
                // Clears any earlier multi-row selection so only the row chosen below stays
                // highlighted.
                for (int i = 0; i < fis.detay.Count; i++)
                {
                    gridMalzeme.UnSelect(i);
                }
            }

            // With no lines there is no row to select; setting CurrentRowIndex on an empty grid is
            // skipped.
            if(fis.detay.Count > 0)
            {
                if (yeniKayit) ind = fis.detay.Count - 1;
                if (ind < fis.detay.Count)
                {
                    gridMalzeme.CurrentRowIndex = ind;
                    gridMalzeme.Select(ind);
                }
                else
                {
                    gridMalzeme.CurrentRowIndex = 0;
                    gridMalzeme.Select(0);
                }
            }
        }

        private void cmdCancel_Click(object sender, EventArgs e)
        {
            // The default button is No, so an accidental Enter keeps the form open; answering No
            // leaves DialogResult unchanged.
            if (MessageBox.Show("Siparişi işlemeden çıkmak istiyor musunuz?", "Dikkat", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                this.DialogResult = DialogResult.Cancel;
            }
        }

        /// <summary>
        /// Saves the order only after the checks below pass. The header insert, the identity read
        /// and all line inserts share one transaction on clsGeneral.ceConn, so either everything is
        /// committed or, on any exception, everything is rolled back and the form stays open
        /// showing the error text.
        /// </summary>
        private void cmdSave_Click(object sender, EventArgs e)
        {
            SqlCeTransaction tr = null;

            try
            {
                if (MessageBox.Show("Siparişi kayıt etmek istiyor musunuz?", "Onay", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) != DialogResult.Yes) return;
                // ClientRef 0 means no client was picked; saving then needs a second confirmation
                // whose default is No.
                if (fis.ClientRef == 0 && MessageBox.Show("Boş cari atılacak ?", "Onay", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes) return;
                // An order needs at least one line; with zero lines nothing is written.
                if (fis.detay.Count < 1)
                {
                    MessageBox.Show("Hiç bir satış girilmedi", "Dikkat");
                    return;
                }

                Cursor.Current = Cursors.WaitCursor;
                // The warehouse comes from the combo at save time rather than through a binding.
                // If no item is selected, item is null, the next line throws, and the catch shows
                // the message before any transaction has been started.
                clsCombo item = (clsCombo)cbDepo.SelectedItem;
                fis.SourceIndex = item.id;
                // Creation time is stamped at save, separately from the user-chosen order date in
                // Dates.
                fis.Credate = DateTime.Now;

                SqlCeCommand cmd = new SqlCeCommand();
                cmd.Connection = clsGeneral.ceConn;
                tr = clsGeneral.ceConn.BeginTransaction();
                cmd.Transaction = tr;
                cmd.CommandText = "INSERT INTO siparis (cariID, tarih, createTarih, plasiyerID, altIndType, altIndYuzde, altIndTutar, projeID, aciklama1, aciklama2, aciklama3, aciklama4, depoID, belgeNo, toplamTutar) " +
                "values( @cariiD, @Dates, @Credate, @plasiyeriD, @altindType, @altindYuzde, @altindTutar, @projeiD, @Explanation1, @Explanation2, @Explanation3, @Explanation4, @depoiD, @DoCode, @toplamTutar)";

                cmd.Parameters.AddWithValue("@cariiD", fis.ClientRef);
                cmd.Parameters.AddWithValue("@Dates", fis.Dates);
                cmd.Parameters.AddWithValue("@Credate", fis.Credate);
                // The salesperson id is taken from the application settings, not from the order.
                cmd.Parameters.AddWithValue("@plasiyeriD", clsGeneral.Ayarlar.plasiyerID);
                cmd.Parameters.AddWithValue("@altindType", fis.altIndType);
                cmd.Parameters.AddWithValue("@altindYuzde", fis.altIndYuzde);
                cmd.Parameters.AddWithValue("@altindTutar", fis.altIndTutar);
                cmd.Parameters.AddWithValue("@projeiD", fis.ProjectRef);
                cmd.Parameters.AddWithValue("@Explanation1", fis.Explanation1);
                cmd.Parameters.AddWithValue("@Explanation2", fis.Explanation2);
                cmd.Parameters.AddWithValue("@Explanation3", fis.Explanation3);
                cmd.Parameters.AddWithValue("@Explanation4", fis.Explanation4);
                cmd.Parameters.AddWithValue("@depoiD", fis.SourceIndex);
                cmd.Parameters.AddWithValue("@DoCode", fis.DoCode);
                cmd.Parameters.AddWithValue("@toplamTutar", fis.toplamTutar);
                cmd.ExecuteNonQuery();
                // Parameters are cleared so the identity query and the line insert below do not
                // carry the header's parameters.
                cmd.Parameters.Clear();

                // @@identity on the same connection and transaction returns the key of the header
                // row just inserted; the cast makes ExecuteScalar return a boxed Int32, which the
                // (int) unboxing needs.
                cmd.CommandText = "select cast( @@identity as int)";
                int subeKod = (int)cmd.ExecuteScalar();

                cmd.CommandText = "INSERT INTO siparisSub ( siparisID, stokID, varyantID, USREF, UOMREF, CON1, CON2, miktar, birimFiyat, kdv, "
                + "indType1, indYuzde1, indTutar1, indType2, indYuzde2, indTutar2, birim) values ( @siparisiD, @stokiD, @varyantiD, @Usref, @Uomref, "
                + "@Conv1, @Conv2, @Amount, @Price, @Vat, @indType1, @indYuzde1, @indTutar1, @indType2, @indYuzde2, @indTutar2, @UnitCode)";

                // Every line gets the same header key; the other parameters are declared once with
                // fixed types and only their values change per line.
                cmd.Parameters.AddWithValue("@siparisiD", subeKod);
                cmd.Parameters.Add("@stokiD", SqlDbType.Int);
                cmd.Parameters.Add("@varyantiD", SqlDbType.Int);
                cmd.Parameters.Add("@Usref", SqlDbType.Int);
                cmd.Parameters.Add("@Uomref", SqlDbType.Int);
                cmd.Parameters.Add("@Conv1", SqlDbType.Int);
                cmd.Parameters.Add("@Conv2", SqlDbType.Int);
                cmd.Parameters.Add("@Amount", SqlDbType.Float);
                cmd.Parameters.Add("@Price", SqlDbType.Float);
                cmd.Parameters.Add("@Vat", SqlDbType.Float);
                cmd.Parameters.Add("@indType1", SqlDbType.Int);
                cmd.Parameters.Add("@indYuzde1", SqlDbType.Float);
                cmd.Parameters.Add("@indTutar1", SqlDbType.Float);
                cmd.Parameters.Add("@indType2", SqlDbType.Int);
                cmd.Parameters.Add("@indYuzde2", SqlDbType.Float);
                cmd.Parameters.Add("@indTutar2", SqlDbType.Float);
                // The unit code parameter is declared as NVarChar with a size of 11.
                cmd.Parameters.Add("@UnitCode", SqlDbType.NVarChar, 11);

                // Each line is one insert; a failure partway through jumps to the catch below,
                // where the transaction is rolled back so the header and earlier lines are not kept.
                foreach (var detail in fis.detay)
                {
                    cmd.Parameters["@stokiD"].Value = detail.ItemRef;
                    cmd.Parameters["@varyantiD"].Value = detail.VariantRef;
                    cmd.Parameters["@Usref"].Value = detail.Usref;
                    cmd.Parameters["@Uomref"].Value = detail.Uomref;
                    cmd.Parameters["@Conv1"].Value = detail.Conv1;
                    cmd.Parameters["@Conv2"].Value = detail.Conv2;
                    cmd.Parameters["@Amount"].Value = detail.Amount;
                    cmd.Parameters["@Price"].Value = detail.Price;
                    cmd.Parameters["@Vat"].Value = detail.Vat;
                    cmd.Parameters["@indType1"].Value = detail.indType1;
                    cmd.Parameters["@indYuzde1"].Value = detail.indYuzde1;
                    cmd.Parameters["@indTutar1"].Value = detail.indTutar1;
                    cmd.Parameters["@indType2"].Value = detail.indType2;
                    cmd.Parameters["@indYuzde2"].Value = detail.indYuzde2;
                    cmd.Parameters["@indTutar2"].Value = detail.indTutar2;
                    cmd.Parameters["@UnitCode"].Value = detail.UnitCode;

                    cmd.ExecuteNonQuery();
                }

                // tr is cleared right after Commit so the catch below does not try to roll back a
                // committed transaction if a later statement throws.
                tr.Commit();
                tr = null;
                cmd.Dispose();
                Cursor.Current = Cursors.Default;
                // Setting DialogResult to OK closes this modal form and tells the caller the order
                // was stored.
                this.DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                // Rollback only happens once a transaction has been started; failures before
                // BeginTransaction have nothing to undo.
                if (tr != null) tr.Rollback();
                Cursor.Current = Cursors.Default;
                MessageBox.Show("Hata: " + ex.Message, "Dikkat", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
            }

        }

        /// <summary>
        /// Copies the chosen client's id, code, name and balance into the order, then moves focus
        /// to the warehouse combo. The dialog is disposed whether or not a client was chosen.
        /// </summary>
        private void cmdCariSelect_Click(object sender, EventArgs e)
        {
            fResultSelect frm = new fResultSelect(fResultSelect.enumSecimTipi.cari);
            if (frm.ShowDialog() == DialogResult.OK)
            {
                fis.ClientRef = frm.ID;
                fis.ClientCode = frm.Kod;
                fis.ClientName = frm.Adi;
                fis.ClientBalance = frm.Bakiye;
                cbDepo.Focus();
            }
            frm.Dispose();
        }

        /// <summary>
        /// Fills the warehouse combo from the depo table ordered by name; each item keeps depoNo as
        /// its id and shows it zero-padded before the name, e.g. 7 and "Merkez" become "007
        /// Merkez". The item whose number equals id becomes selected; with id 0 nothing is selected
        /// unless a warehouse numbered 0 exists. Any database error is swallowed, leaving the combo
        /// with whatever was added before the failure.
        /// </summary>
        private void DepoDoldur(int id)
        {
            try
            {
                SqlCeCommand cmd = new SqlCeCommand("select depoNo, depoAdi from depo order by depoAdi", clsGeneral.ceConn);
                SqlCeDataReader dr = cmd.ExecuteReader();
                cbDepo.Items.Clear();
                while (dr.Read())
                {
                    cbDepo.Items.Add(new clsCombo((int)dr[0], ((int)dr[0]).ToString("000 ") + dr[1].ToString()));
                    if (id == (int)dr[0])
                    {
                        cbDepo.SelectedIndex = cbDepo.Items.Count - 1;
                    }
                }
                dr.Close();
                dr.Dispose();
                cmd.Dispose();
            }
            catch { };

        }

        /// <summary>
        /// Looks up the text in the search box and adds or increases a line. When the whole text is
        /// selected, which is the state the finally block leaves after every search, pressing Bul
        /// clears the box instead of searching; an empty box also takes this path because 0 equals
        /// 0.
        /// </summary>
        private void cmdBul_Click(object sender, EventArgs e)
        {

            if (textAra.Text.Length == textAra.SelectionLength)
            {
                textAra.Text = "";
                return;
            }
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                Siniflar.clsAraBul adr = new Siniflar.clsAraBul();
                // Barcode lookup runs first; stock-code lookup runs only when the barcode lookup
                // fails, and the item is rejected only when both fail.
                if (clsFormUtils.BarkodAra(textAra.Text, adr) == false && clsFormUtils.StokAra(textAra.Text, adr) == false) throw new ApplicationException("Malzeme bulunamadı");

                // Items with variants need a variant chosen; cancelling that choice aborts the
                // addition with a message.
                if (adr.varyantli && clsFormUtils.VaryantSec(adr) == false) throw new ApplicationException("Varyant Seçilmedi");
                Classes.ClassOrder.clsDetay detay = new Classes.ClassOrder.clsDetay();
                // Loads the item's data into a new line object; it is appended only if no existing
                // line is increased below.
                if (clsFormUtils.MalzemeBilgisiAl(adr,detay,true,true) == false) throw new ApplicationException("Malzeme çekilirken hata");

                // detaya malzeme ekle
                BindingList<Classes.ClassFicheLines> fisDetay = new BindingList<Classes.ClassFicheLines>(fis.detay.OfType<Classes.ClassFicheLines>().ToList());
                // MalzemeArttir gets a new list holding the same line objects filtered to
                // ClassFicheLines. When it returns false the new line is appended and selected as
                // the last row; when it returns true nothing is appended and the grid is only
                // refreshed.
                if (clsFormUtils.MalzemeArttir(adr, gridMalzeme, fisDetay) == false)
                {
                    fis.detay.Add(detay);
                    guncelle(true, true);
                }
                else
                {
                    guncelle(false, true);
                }
                // Success sound; failures play the error sound in the catch instead.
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
                // Focus and select-all let the next typed or scanned code replace the old text,
                // and make the next Bul press clear the box.
                Cursor.Current = Cursors.Default;
                textAra.Focus();
                textAra.SelectAll();
            }
        }

        private void textAra_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter (character 13) in the search box runs the same search as the Bul button.
            if (e.KeyChar == (char)13) cmdBul_Click(sender, e);
        }

        /// <summary>
        /// Copies the chosen project's id, code and name into the order; nothing changes when the
        /// dialog is cancelled.
        /// </summary>
        private void cmdProjeSec_Click(object sender, EventArgs e)
        {
            fResultSelect frm = new fResultSelect(fResultSelect.enumSecimTipi.proje);
            if (frm.ShowDialog() == DialogResult.OK)
            {
                fis.ProjectRef                  = frm.ID;
                fis.ProjectCode                 = frm.Kod;
                fis.ProjectName                 = frm.Adi;
                cbDepo.Focus(); // proje seçme seçilince depo focus'u ele alsın
            }
            frm.Dispose();
        }

        /// <summary>
        /// Same add-or-increase flow as cmdBul_Click, except the stock id and variant flag come
        /// from a selection dialog, so no barcode or code lookup runs and no sound is played. Focus
        /// returns to the search box even when the dialog is cancelled.
        /// </summary>
        private void cmdSec_Click(object sender, EventArgs e)
        {

            // stok seç
            fResultSelect frm = new fResultSelect(fResultSelect.enumSecimTipi.stok);
            if (frm.ShowDialog() == DialogResult.OK)
            {
                Cursor.Current = Cursors.WaitCursor;
                Siniflar.clsAraBul adr = new Siniflar.clsAraBul();
                Classes.ClassOrder.clsDetay detay = new Classes.ClassOrder.clsDetay();
                try
                {
                    adr.stokID = frm.ID;
                    adr.varyantli = frm.varyantli;
                    if (adr.varyantli && clsFormUtils.VaryantSec(adr) == false) throw new ApplicationException("Varyant Seçilmedi");
                    if (clsFormUtils.MalzemeBilgisiAl(adr, detay, true, true) == false) throw new ApplicationException("Malzeme çekilirken hata");

                    // detaya malzeme ekle
                    BindingList<Classes.ClassFicheLines> fisDetay = new BindingList<Classes.ClassFicheLines>(fis.detay.OfType<Classes.ClassFicheLines>().ToList());
                    if (clsFormUtils.MalzemeArttir(adr, gridMalzeme, fisDetay) == false)
                    {
                        fis.detay.Add(detay);
                        guncelle(true, true);
                    }
                    else
                    {
                        guncelle(false, true);
                    }

                }
                catch (Exception ex)
                {
                    Cursor.Current = Cursors.Default;
                    MessageBox.Show(ex.Message, "Dikkat");
                }
                finally
                {
                    Cursor.Current = Cursors.Default;
                }

            }
            frm.Dispose();
            textAra.Focus();
            textAra.SelectAll();
        }

        /// <summary>
        /// Keeps the row under the grid cursor highlighted whenever the current cell moves.
        /// </summary>
        private void gridMalzeme_CurrentCellChanged(object sender, EventArgs e)
        {
            if (gridMalzeme.CurrentRowIndex > -1) gridMalzeme.Select(gridMalzeme.CurrentRowIndex);
        }

        /// <summary>
        /// Returns the katsayi of the first Campaings row for the item whose beginDate to endDate
        /// range contains the current time; returns 0 when no row matches or the query fails.
        /// </summary>
        private int KampanyaBul(int ItemRef)
        {
            int res = 0;
            try
            {
                SqlCeCommand cmd = new SqlCeCommand("select katsayi from Campaings where ItemRef=@stokiD and @Dates between beginDate and endDate", clsGeneral.ceConn);
                cmd.Parameters.AddWithValue("@stokiD", ItemRef);
                cmd.Parameters.AddWithValue("@Dates", DateTime.Now);
                SqlCeDataReader dr = cmd.ExecuteReader();
                if (dr.Read())
                {
                    res = (int)dr[0];
                }
                dr.Close();
                dr.Dispose();
                cmd.Dispose();
            }
            catch
            {
            }
            return res;
        }

        /// <summary>
        /// Deletes the current line after a confirmation naming its item. With no current row
        /// nothing happens, and any exception is swallowed without a message.
        /// </summary>
        private void cmdKalemSil_Click(object sender, EventArgs e)
        {
            try
            {
                if (gridMalzeme.CurrentRowIndex < 0) return;
                string adi = fis.detay[gridMalzeme.CurrentRowIndex].ItemName;
                if (MessageBox.Show(adi + " adlı sipariş satırını silmek istiyor musunuz?", "Onay", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    // The line is removed from fis.detay by the grid's row index, so grid rows and
                    // list positions must stay in the same order.
                    fis.detay.RemoveAt(gridMalzeme.CurrentRowIndex);
                    fis.TotalCal();
                    textAra.Focus();
                    textAra.SelectAll();
                    guncelle();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Opens the two-stage line discount dialog preloaded with the current line's type,
        /// percentage and amount for each stage, and writes all six values back only on OK. The
        /// line object is edited in place, and guncelle then recomputes totals.
        /// </summary>
        private void cmdIndirim_Click(object sender, EventArgs e)
        {
            try
            {
                if (gridMalzeme.CurrentRowIndex < 0) return;
                Classes.ClassOrder.clsDetay siparisDetay = fis.detay[gridMalzeme.CurrentRowIndex];
                fKalemIndirim frm = new fKalemIndirim(siparisDetay.ItemName, siparisDetay.UnitCode, siparisDetay.tutar);
                frm.indType1 = siparisDetay.indType1;
                frm.indType2 = siparisDetay.indType2;
                frm.indYuzde1 = siparisDetay.indYuzde1;
                frm.indYuzde2 = siparisDetay.indYuzde2;
                frm.indTutar1 = siparisDetay.indTutar1;
                frm.indTutar2 = siparisDetay.indTutar2;
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    siparisDetay.indType1 = frm.indType1;
                    siparisDetay.indType2 = frm.indType2;
                    siparisDetay.indYuzde1 = frm.indYuzde1;
                    siparisDetay.indYuzde2 = frm.indYuzde2;
                    siparisDetay.indTutar1 = frm.indTutar1;
                    siparisDetay.indTutar2 = frm.indTutar2;
                    guncelle();
                }
                frm.Dispose();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Edits the current line's quantity and unit price through fAmountInput, passing DivUnit,
        /// name, unit code, current amount and price; only on OK are price and amount written back,
        /// followed by a recalculation.
        /// </summary>
        private void cmdMiktar_Click(object sender, EventArgs e)
        {
            try
            {
                if (gridMalzeme.CurrentRowIndex < 0) return;
                Classes.ClassOrder.clsDetay siparisDetay = fis.detay[gridMalzeme.CurrentRowIndex];
                fAmountInput frm = new fAmountInput(true, true, siparisDetay.DivUnit, siparisDetay.ItemName, siparisDetay.UnitCode, siparisDetay.Amount, siparisDetay.Price);
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    siparisDetay.Price = frm.fiyat;
                    siparisDetay.Amount = frm.Amount;
                    guncelle();
                    textAra.Focus();
                    textAra.SelectAll();
                }
                frm.Dispose();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Moves focus to the first useful field of the chosen tab: document number, search box or
        /// first note.
        /// </summary>
        private void tabSiparis_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch (tabSiparis.SelectedIndex)
            {
                case 0:
                    textDoCode.Focus();
                    break;
                case 1:
                    textAra.Focus();
                    textAra.SelectAll();
                    break;
                case 2:
                    textAciklama1.Focus();
                    break;
            }
        }

        /// <summary>
        /// Any key typed in the percentage box makes percentage (type 1) the active footer
        /// discount; the amount box does the same for type 2. Only the last typed box is applied
        /// when focus leaves it.
        /// </summary>
        private void textAltIndYuzde_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (fis.altIndType != 1)
            {
                fis.altIndType = 1;
            }
        }

        private void textAltIndTutar_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (fis.altIndType != 2)
            {
                fis.altIndType = 2;
            }
        }

        private void textAltIndYuzde_LostFocus(object sender, EventArgs e)
        {
            // Leaving the box applies it only when percentage is the active type. A numeric text
            // is stored as the percentage; any other text resets both the percentage and the type
            // to 0, so guncelle then empties both boxes.
            if (fis.altIndType != 1) return;
            if (clsGeneral.IsNumeric(textAltIndYuzde.Text))
            {
                fis.altIndYuzde = Double.Parse(textAltIndYuzde.Text);
            } else
            {
                fis.altIndYuzde = 0;
                fis.altIndType = 0;
            }
            guncelle();
        }

        private void textAltIndTutar_LostFocus(object sender, EventArgs e)
        {
            // Leaving the box applies it only when amount is the active type. The parsed value is
            // rounded to 2 decimals, e.g. 150.567 becomes 150.57. Non-numeric text zeroes both
            // amount and percentage but keeps type 2, so guncelle shows 0 and 0,00 rather than
            // empty boxes.
            if (fis.altIndType != 2) return;
            if (clsGeneral.IsNumeric(textAltIndTutar.Text))
            {
                fis.altIndTutar = Math.Round(Double.Parse(textAltIndTutar.Text),2);
            } else
            {
                fis.altIndTutar = 0;
                fis.altIndYuzde = 0;
            }
            guncelle();
        }

        private void textAra_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Stores the grid's column widths under the same key that FormSiparis_Load restores them
        /// from.
        /// </summary>
        private void FormSiparis_Closing(object sender, CancelEventArgs e)
        {
            clsGeneral.KolonGenislik(true, gridMalzeme, this.Name + "malzeme");
        }

        private void cmdDepoSec_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Opens the warehouse selection dialog and selects the combo item for the chosen
        /// warehouse; the dialog's Kod is parsed as an integer warehouse number.
        /// </summary>
        private void cmdDepoSec_Click_1(object sender, EventArgs e)
        {
            fResultSelect frm = new fResultSelect(fResultSelect.enumSecimTipi.depo, true);
            if (frm.ShowDialog() == DialogResult.OK)
            {
                clsFormUtils.DepoSec(cbDepo, Int32.Parse(frm.Kod));
                cbDepo.Focus();
            }
            frm.Dispose();

        }

        /// <summary>
        /// Releases the designer container when disposing, then lets the base form clean up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the three tabs, the Save and Cancel buttons and the 240x320 layout, and wires
        /// every event handler. The grid columns find their values through MappingName on each line
        /// object's properties (ItemCode, Amount, tutar, toplam, VatAmnt and so on), so renaming
        /// one of those properties blanks its column.
        /// </summary>
        private void InitializeComponent()
        {
            this.tabSiparis = new System.Windows.Forms.TabControl();
            this.tabGenel = new System.Windows.Forms.TabPage();
            this.cmdDepoSec = new System.Windows.Forms.Button();
            this.cmdProjeSec = new System.Windows.Forms.Button();
            this.textProjeAdi = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.textProjeKod = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.labelCariBakiye = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.textDoCode = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.dtTarih = new System.Windows.Forms.DateTimePicker();
            this.cbDepo = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.cmdCariSelect = new System.Windows.Forms.Button();
            this.textCariAdi = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.textCariKod = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.tabSatir = new System.Windows.Forms.TabPage();
            this.cmdSec = new System.Windows.Forms.Button();
            this.cmdBul = new System.Windows.Forms.Button();
            this.textAra = new System.Windows.Forms.TextBox();
            this.cmdIndirim = new System.Windows.Forms.Button();
            this.cmdMiktar = new System.Windows.Forms.Button();
            this.cmdKalemSil = new System.Windows.Forms.Button();
            this.gridMalzeme = new System.Windows.Forms.DataGrid();
            this.dataGridTableStyle1 = new System.Windows.Forms.DataGridTableStyle();
            this.kolonKod = new System.Windows.Forms.DataGridTextBoxColumn();
            this.kolonAdi = new System.Windows.Forms.DataGridTextBoxColumn();
            this.kolonVaryantKod = new System.Windows.Forms.DataGridTextBoxColumn();
            this.kolonVaryantAdi = new System.Windows.Forms.DataGridTextBoxColumn();
            this.kolonMiktar = new System.Windows.Forms.DataGridTextBoxColumn();
            this.kolonBirim = new System.Windows.Forms.DataGridTextBoxColumn();
            this.kolonFiyat = new System.Windows.Forms.DataGridTextBoxColumn();
            this.kolonTutar = new System.Windows.Forms.DataGridTextBoxColumn();
            this.kolonIndYuzde1 = new System.Windows.Forms.DataGridTextBoxColumn();
            this.kolonIndTutar1 = new System.Windows.Forms.DataGridTextBoxColumn();
            this.kolonIndYuzde2 = new System.Windows.Forms.DataGridTextBoxColumn();
            this.kolonIndTutar2 = new System.Windows.Forms.DataGridTextBoxColumn();
            this.kolonToplam = new System.Windows.Forms.DataGridTextBoxColumn();
            this.kolonKdv = new System.Windows.Forms.DataGridTextBoxColumn();
            this.kolonKdvTutar = new System.Windows.Forms.DataGridTextBoxColumn();
            this.tabToplam = new System.Windows.Forms.TabPage();
            this.label16 = new System.Windows.Forms.Label();
            this.labelMiktar = new System.Windows.Forms.Label();
            this.textAciklama4 = new System.Windows.Forms.TextBox();
            this.textAciklama3 = new System.Windows.Forms.TextBox();
            this.textAciklama2 = new System.Windows.Forms.TextBox();
            this.textAciklama1 = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.cmdSave = new System.Windows.Forms.Button();
            this.panPrice = new System.Windows.Forms.Panel();
            this.labelTutar = new System.Windows.Forms.Label();
            this.textAltIndTutar = new System.Windows.Forms.TextBox();
            this.textAltIndYuzde = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.labelIndirim = new System.Windows.Forms.Label();
            this.labelKdv = new System.Windows.Forms.Label();
            this.labelNET = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.tabSiparis.SuspendLayout();
            this.tabGenel.SuspendLayout();
            this.tabSatir.SuspendLayout();
            this.tabToplam.SuspendLayout();
            this.panPrice.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabSiparis
            // 
            this.tabSiparis.Controls.Add(this.tabGenel);
            this.tabSiparis.Controls.Add(this.tabSatir);
            this.tabSiparis.Controls.Add(this.tabToplam);
            this.tabSiparis.Location = new System.Drawing.Point(0, 20);
            this.tabSiparis.Name = "tabSiparis";
            this.tabSiparis.SelectedIndex = 0;
            this.tabSiparis.Size = new System.Drawing.Size(240, 265);
            this.tabSiparis.TabIndex = 6;
            this.tabSiparis.SelectedIndexChanged += new System.EventHandler(this.tabSiparis_SelectedIndexChanged);
            // 
            // tabGenel
            // 
            this.tabGenel.Controls.Add(this.cmdDepoSec);
            this.tabGenel.Controls.Add(this.cmdProjeSec);
            this.tabGenel.Controls.Add(this.textProjeAdi);
            this.tabGenel.Controls.Add(this.label8);
            this.tabGenel.Controls.Add(this.textProjeKod);
            this.tabGenel.Controls.Add(this.label9);
            this.tabGenel.Controls.Add(this.labelCariBakiye);
            this.tabGenel.Controls.Add(this.label7);
            this.tabGenel.Controls.Add(this.textDoCode);
            this.tabGenel.Controls.Add(this.label5);
            this.tabGenel.Controls.Add(this.label4);
            this.tabGenel.Controls.Add(this.dtTarih);
            this.tabGenel.Controls.Add(this.cbDepo);
            this.tabGenel.Controls.Add(this.label3);
            this.tabGenel.Controls.Add(this.cmdCariSelect);
            this.tabGenel.Controls.Add(this.textCariAdi);
            this.tabGenel.Controls.Add(this.label2);
            this.tabGenel.Controls.Add(this.textCariKod);
            this.tabGenel.Controls.Add(this.label1);
            this.tabGenel.Location = new System.Drawing.Point(4, 25);
            this.tabGenel.Name = "tabGenel";
            this.tabGenel.Size = new System.Drawing.Size(232, 236);
            this.tabGenel.Text = "Genel";
            // 
            // cmdDepoSec
            // 
            this.cmdDepoSec.Location = new System.Drawing.Point(206, 86);
            this.cmdDepoSec.Name = "cmdDepoSec";
            this.cmdDepoSec.Size = new System.Drawing.Size(23, 23);
            this.cmdDepoSec.TabIndex = 46;
            this.cmdDepoSec.Text = "…";
            this.cmdDepoSec.Click += new System.EventHandler(this.cmdDepoSec_Click_1);
            // 
            // cmdProjeSec
            // 
            this.cmdProjeSec.Location = new System.Drawing.Point(163, 183);
            this.cmdProjeSec.Name = "cmdProjeSec";
            this.cmdProjeSec.Size = new System.Drawing.Size(66, 23);
            this.cmdProjeSec.TabIndex = 30;
            this.cmdProjeSec.Text = "Proje Seç";
            this.cmdProjeSec.Click += new System.EventHandler(this.cmdProjeSec_Click);
            // 
            // textProjeAdi
            // 
            this.textProjeAdi.Location = new System.Drawing.Point(65, 208);
            this.textProjeAdi.Name = "textProjeAdi";
            this.textProjeAdi.ReadOnly = true;
            this.textProjeAdi.Size = new System.Drawing.Size(164, 23);
            this.textProjeAdi.TabIndex = 29;
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(3, 208);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(84, 20);
            this.label8.Text = "Proje Adı";
            // 
            // textProjeKod
            // 
            this.textProjeKod.Location = new System.Drawing.Point(65, 183);
            this.textProjeKod.Name = "textProjeKod";
            this.textProjeKod.ReadOnly = true;
            this.textProjeKod.Size = new System.Drawing.Size(92, 23);
            this.textProjeKod.TabIndex = 28;
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(3, 183);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(67, 20);
            this.label9.Text = "Proje Kod";
            // 
            // labelCariBakiye
            // 
            this.labelCariBakiye.Location = new System.Drawing.Point(93, 54);
            this.labelCariBakiye.Name = "labelCariBakiye";
            this.labelCariBakiye.Size = new System.Drawing.Size(136, 20);
            this.labelCariBakiye.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(3, 53);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(84, 20);
            this.label7.Text = "Cari Bakiye";
            // 
            // textDoCode
            // 
            this.textDoCode.Location = new System.Drawing.Point(65, 145);
            this.textDoCode.MaxLength = 16;
            this.textDoCode.Name = "textDoCode";
            this.textDoCode.Size = new System.Drawing.Size(164, 23);
            this.textDoCode.TabIndex = 12;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(3, 145);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(67, 20);
            this.label5.Text = "Belge No";
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(3, 115);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(37, 20);
            this.label4.Text = "Tarih";
            // 
            // dtTarih
            // 
            this.dtTarih.CustomFormat = "dd.MM.yyyy       HH:mm";
            this.dtTarih.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtTarih.Location = new System.Drawing.Point(65, 115);
            this.dtTarih.Name = "dtTarih";
            this.dtTarih.Size = new System.Drawing.Size(164, 24);
            this.dtTarih.TabIndex = 9;
            // 
            // cbDepo
            // 
            this.cbDepo.Location = new System.Drawing.Point(65, 86);
            this.cbDepo.Name = "cbDepo";
            this.cbDepo.Size = new System.Drawing.Size(143, 23);
            this.cbDepo.TabIndex = 8;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(3, 86);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 20);
            this.label3.Text = "Depo";
            // 
            // cmdCariSelect
            // 
            this.cmdCariSelect.Location = new System.Drawing.Point(172, 3);
            this.cmdCariSelect.Name = "cmdCariSelect";
            this.cmdCariSelect.Size = new System.Drawing.Size(57, 23);
            this.cmdCariSelect.TabIndex = 5;
            this.cmdCariSelect.Text = "Cari Seç";
            this.cmdCariSelect.Click += new System.EventHandler(this.cmdCariSelect_Click);
            // 
            // textCariAdi
            // 
            this.textCariAdi.Location = new System.Drawing.Point(65, 28);
            this.textCariAdi.Name = "textCariAdi";
            this.textCariAdi.ReadOnly = true;
            this.textCariAdi.Size = new System.Drawing.Size(164, 23);
            this.textCariAdi.TabIndex = 3;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(3, 28);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 20);
            this.label2.Text = "Cari Adı";
            // 
            // textCariKod
            // 
            this.textCariKod.Location = new System.Drawing.Point(65, 3);
            this.textCariKod.Name = "textCariKod";
            this.textCariKod.ReadOnly = true;
            this.textCariKod.Size = new System.Drawing.Size(100, 23);
            this.textCariKod.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(3, 3);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(56, 20);
            this.label1.Text = "Cari Kod";
            // 
            // tabSatir
            // 
            this.tabSatir.Controls.Add(this.cmdSec);
            this.tabSatir.Controls.Add(this.cmdBul);
            this.tabSatir.Controls.Add(this.textAra);
            this.tabSatir.Controls.Add(this.cmdIndirim);
            this.tabSatir.Controls.Add(this.cmdMiktar);
            this.tabSatir.Controls.Add(this.cmdKalemSil);
            this.tabSatir.Controls.Add(this.gridMalzeme);
            this.tabSatir.Location = new System.Drawing.Point(4, 25);
            this.tabSatir.Name = "tabSatir";
            this.tabSatir.Size = new System.Drawing.Size(232, 236);
            this.tabSatir.Text = "Malzeme";
            // 
            // cmdSec
            // 
            this.cmdSec.Location = new System.Drawing.Point(172, 2);
            this.cmdSec.Name = "cmdSec";
            this.cmdSec.Size = new System.Drawing.Size(57, 23);
            this.cmdSec.TabIndex = 2;
            this.cmdSec.TabStop = false;
            this.cmdSec.Text = "Seç";
            this.cmdSec.Click += new System.EventHandler(this.cmdSec_Click);
            // 
            // cmdBul
            // 
            this.cmdBul.Location = new System.Drawing.Point(120, 2);
            this.cmdBul.Name = "cmdBul";
            this.cmdBul.Size = new System.Drawing.Size(44, 23);
            this.cmdBul.TabIndex = 1;
            this.cmdBul.TabStop = false;
            this.cmdBul.Text = "Bul";
            this.cmdBul.Click += new System.EventHandler(this.cmdBul_Click);
            // 
            // textAra
            // 
            this.textAra.Location = new System.Drawing.Point(3, 3);
            this.textAra.Name = "textAra";
            this.textAra.Size = new System.Drawing.Size(115, 23);
            this.textAra.TabIndex = 0;
            this.textAra.TextChanged += new System.EventHandler(this.textAra_TextChanged);
            this.textAra.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textAra_KeyPress);
            // 
            // cmdIndirim
            // 
            this.cmdIndirim.Location = new System.Drawing.Point(172, 207);
            this.cmdIndirim.Name = "cmdIndirim";
            this.cmdIndirim.Size = new System.Drawing.Size(57, 26);
            this.cmdIndirim.TabIndex = 6;
            this.cmdIndirim.TabStop = false;
            this.cmdIndirim.Text = "İndirim";
            this.cmdIndirim.Click += new System.EventHandler(this.cmdIndirim_Click);
            // 
            // cmdMiktar
            // 
            this.cmdMiktar.Location = new System.Drawing.Point(109, 207);
            this.cmdMiktar.Name = "cmdMiktar";
            this.cmdMiktar.Size = new System.Drawing.Size(57, 26);
            this.cmdMiktar.TabIndex = 5;
            this.cmdMiktar.TabStop = false;
            this.cmdMiktar.Text = "Miktar";
            this.cmdMiktar.Click += new System.EventHandler(this.cmdMiktar_Click);
            // 
            // cmdKalemSil
            // 
            this.cmdKalemSil.Location = new System.Drawing.Point(3, 207);
            this.cmdKalemSil.Name = "cmdKalemSil";
            this.cmdKalemSil.Size = new System.Drawing.Size(57, 26);
            this.cmdKalemSil.TabIndex = 4;
            this.cmdKalemSil.TabStop = false;
            this.cmdKalemSil.Text = "Sil";
            this.cmdKalemSil.Click += new System.EventHandler(this.cmdKalemSil_Click);
            // 
            // gridMalzeme
            // 
            this.gridMalzeme.BackgroundColor = System.Drawing.Color.FromArgb(128, 128, 128);
            this.gridMalzeme.Location = new System.Drawing.Point(3, 28);
            this.gridMalzeme.Name = "gridMalzeme";
            this.gridMalzeme.RowHeadersVisible = false;
            this.gridMalzeme.Size = new System.Drawing.Size(226, 173);
            this.gridMalzeme.TabIndex = 3;
            this.gridMalzeme.TableStyles.Add(this.dataGridTableStyle1);
            this.gridMalzeme.CurrentCellChanged += new System.EventHandler(this.gridMalzeme_CurrentCellChanged);
            // 
            // dataGridTableStyle1
            // 
            this.dataGridTableStyle1.GridColumnStyles.Add(this.kolonKod);
            this.dataGridTableStyle1.GridColumnStyles.Add(this.kolonAdi);
            this.dataGridTableStyle1.GridColumnStyles.Add(this.kolonVaryantKod);
            this.dataGridTableStyle1.GridColumnStyles.Add(this.kolonVaryantAdi);
            this.dataGridTableStyle1.GridColumnStyles.Add(this.kolonMiktar);
            this.dataGridTableStyle1.GridColumnStyles.Add(this.kolonBirim);
            this.dataGridTableStyle1.GridColumnStyles.Add(this.kolonFiyat);
            this.dataGridTableStyle1.GridColumnStyles.Add(this.kolonTutar);
            this.dataGridTableStyle1.GridColumnStyles.Add(this.kolonIndYuzde1);
            this.dataGridTableStyle1.GridColumnStyles.Add(this.kolonIndTutar1);
            this.dataGridTableStyle1.GridColumnStyles.Add(this.kolonIndYuzde2);
            this.dataGridTableStyle1.GridColumnStyles.Add(this.kolonIndTutar2);
            this.dataGridTableStyle1.GridColumnStyles.Add(this.kolonToplam);
            this.dataGridTableStyle1.GridColumnStyles.Add(this.kolonKdv);
            this.dataGridTableStyle1.GridColumnStyles.Add(this.kolonKdvTutar);
            // 
            // kolonKod
            // 
            this.kolonKod.Format = "";
            this.kolonKod.HeaderText = "Stok Kod";
            this.kolonKod.MappingName = "ItemCode";
            this.kolonKod.Width = 80;
            // 
            // kolonAdi
            // 
            this.kolonAdi.Format = "";
            this.kolonAdi.HeaderText = "Stok Adı";
            this.kolonAdi.MappingName = "ItemName";
            this.kolonAdi.Width = 180;
            // 
            // kolonVaryantKod
            // 
            this.kolonVaryantKod.Format = "";
            this.kolonVaryantKod.HeaderText = "Varyant Kod";
            this.kolonVaryantKod.MappingName = "VariantCode";
            // 
            // kolonVaryantAdi
            // 
            this.kolonVaryantAdi.Format = "";
            this.kolonVaryantAdi.HeaderText = "Varyant Adı";
            this.kolonVaryantAdi.MappingName = "VariantName";
            // 
            // kolonMiktar
            // 
            this.kolonMiktar.Format = "";
            this.kolonMiktar.HeaderText = "Miktar";
            this.kolonMiktar.MappingName = "Amount";
            this.kolonMiktar.Width = 60;
            // 
            // kolonBirim
            // 
            this.kolonBirim.Format = "";
            this.kolonBirim.HeaderText = "Birim";
            this.kolonBirim.MappingName = "UnitCode";
            this.kolonBirim.Width = 60;
            // 
            // kolonFiyat
            // 
            this.kolonFiyat.Format = "";
            this.kolonFiyat.HeaderText = "Birim Fiyat";
            this.kolonFiyat.MappingName = "Price";
            this.kolonFiyat.Width = 70;
            // 
            // kolonTutar
            // 
            this.kolonTutar.Format = "n2";
            this.kolonTutar.HeaderText = "Tutar";
            this.kolonTutar.MappingName = "tutar";
            this.kolonTutar.Width = 70;
            // 
            // kolonIndYuzde1
            // 
            this.kolonIndYuzde1.Format = "";
            this.kolonIndYuzde1.HeaderText = "İnd.1(%)";
            this.kolonIndYuzde1.MappingName = "indYuzde1";
            this.kolonIndYuzde1.Width = 60;
            // 
            // kolonIndTutar1
            // 
            this.kolonIndTutar1.Format = "n2";
            this.kolonIndTutar1.HeaderText = "İnd.1(Tutar)";
            this.kolonIndTutar1.MappingName = "indTutar1";
            this.kolonIndTutar1.Width = 70;
            // 
            // kolonIndYuzde2
            // 
            this.kolonIndYuzde2.Format = "";
            this.kolonIndYuzde2.HeaderText = "İnd.2(%)";
            this.kolonIndYuzde2.MappingName = "indYuzde2";
            this.kolonIndYuzde2.Width = 60;
            // 
            // kolonIndTutar2
            // 
            this.kolonIndTutar2.Format = "n2";
            this.kolonIndTutar2.HeaderText = "İnd.2(Tutar)";
            this.kolonIndTutar2.MappingName = "indTutar2";
            this.kolonIndTutar2.Width = 70;
            // 
            // kolonToplam
            // 
            this.kolonToplam.Format = "n2";
            this.kolonToplam.HeaderText = "Toplam";
            this.kolonToplam.MappingName = "toplam";
            this.kolonToplam.Width = 70;
            // 
            // kolonKdv
            // 
            this.kolonKdv.Format = "";
            this.kolonKdv.HeaderText = "Kdv(%)";
            this.kolonKdv.MappingName = "Vat";
            this.kolonKdv.Width = 60;
            // 
            // kolonKdvTutar
            // 
            this.kolonKdvTutar.Format = "n2";
            this.kolonKdvTutar.HeaderText = "Kdv Tutar";
            this.kolonKdvTutar.MappingName = "VatAmnt";
            this.kolonKdvTutar.Width = 70;
            // 
            // tabToplam
            // 
            this.tabToplam.Controls.Add(this.panPrice);
            this.tabToplam.Controls.Add(this.label16);
            this.tabToplam.Controls.Add(this.labelMiktar);
            this.tabToplam.Controls.Add(this.textAciklama4);
            this.tabToplam.Controls.Add(this.textAciklama3);
            this.tabToplam.Controls.Add(this.textAciklama2);
            this.tabToplam.Controls.Add(this.textAciklama1);
            this.tabToplam.Controls.Add(this.label6);
            this.tabToplam.Location = new System.Drawing.Point(4, 25);
            this.tabToplam.Name = "tabToplam";
            this.tabToplam.Size = new System.Drawing.Size(232, 236);
            this.tabToplam.Text = "Toplam";
            // 
            // label16
            // 
            this.label16.Location = new System.Drawing.Point(3, 87);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(107, 20);
            this.label16.Text = "Toplam Miktar";
            // 
            // labelMiktar
            // 
            this.labelMiktar.Location = new System.Drawing.Point(101, 87);
            this.labelMiktar.Name = "labelMiktar";
            this.labelMiktar.Size = new System.Drawing.Size(128, 20);
            this.labelMiktar.Text = "0";
            this.labelMiktar.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // textAciklama4
            // 
            this.textAciklama4.Location = new System.Drawing.Point(65, 67);
            this.textAciklama4.MaxLength = 50;
            this.textAciklama4.Name = "textAciklama4";
            this.textAciklama4.Size = new System.Drawing.Size(164, 23);
            this.textAciklama4.TabIndex = 27;
            // 
            // textAciklama3
            // 
            this.textAciklama3.Location = new System.Drawing.Point(65, 45);
            this.textAciklama3.MaxLength = 50;
            this.textAciklama3.Name = "textAciklama3";
            this.textAciklama3.Size = new System.Drawing.Size(164, 23);
            this.textAciklama3.TabIndex = 25;
            // 
            // textAciklama2
            // 
            this.textAciklama2.Location = new System.Drawing.Point(65, 23);
            this.textAciklama2.MaxLength = 50;
            this.textAciklama2.Name = "textAciklama2";
            this.textAciklama2.Size = new System.Drawing.Size(164, 23);
            this.textAciklama2.TabIndex = 24;
            // 
            // textAciklama1
            // 
            this.textAciklama1.Location = new System.Drawing.Point(65, 1);
            this.textAciklama1.MaxLength = 50;
            this.textAciklama1.Name = "textAciklama1";
            this.textAciklama1.Size = new System.Drawing.Size(164, 23);
            this.textAciklama1.TabIndex = 23;
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(3, 1);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(67, 20);
            this.label6.Text = "Açıklama";
            // 
            // cmdCancel
            // 
            this.cmdCancel.Location = new System.Drawing.Point(176, 291);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(60, 26);
            this.cmdCancel.TabIndex = 9;
            this.cmdCancel.Text = "Vazgeç";
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // cmdSave
            // 
            this.cmdSave.Location = new System.Drawing.Point(3, 291);
            this.cmdSave.Name = "cmdSave";
            this.cmdSave.Size = new System.Drawing.Size(57, 26);
            this.cmdSave.TabIndex = 7;
            this.cmdSave.Text = "Kaydet";
            this.cmdSave.Click += new System.EventHandler(this.cmdSave_Click);
            // 
            // panPrice
            // 
            this.panPrice.Controls.Add(this.labelTutar);
            this.panPrice.Controls.Add(this.textAltIndTutar);
            this.panPrice.Controls.Add(this.textAltIndYuzde);
            this.panPrice.Controls.Add(this.label15);
            this.panPrice.Controls.Add(this.label13);
            this.panPrice.Controls.Add(this.label14);
            this.panPrice.Controls.Add(this.labelIndirim);
            this.panPrice.Controls.Add(this.labelKdv);
            this.panPrice.Controls.Add(this.labelNET);
            this.panPrice.Controls.Add(this.label12);
            this.panPrice.Controls.Add(this.label11);
            this.panPrice.Controls.Add(this.label10);
            this.panPrice.Location = new System.Drawing.Point(0, 104);
            this.panPrice.Name = "panPrice";
            this.panPrice.Size = new System.Drawing.Size(229, 129);
            // 
            // labelTutar
            // 
            this.labelTutar.Location = new System.Drawing.Point(99, 50);
            this.labelTutar.Name = "labelTutar";
            this.labelTutar.Size = new System.Drawing.Size(128, 20);
            this.labelTutar.Text = "0,00";
            this.labelTutar.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // textAltIndTutar
            // 
            this.textAltIndTutar.Location = new System.Drawing.Point(127, 27);
            this.textAltIndTutar.Name = "textAltIndTutar";
            this.textAltIndTutar.Size = new System.Drawing.Size(100, 23);
            this.textAltIndTutar.TabIndex = 59;
            this.textAltIndTutar.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textAltIndTutar_KeyPress);
            this.textAltIndTutar.LostFocus += new System.EventHandler(this.textAltIndTutar_LostFocus);
            // 
            // textAltIndYuzde
            // 
            this.textAltIndYuzde.Location = new System.Drawing.Point(127, 5);
            this.textAltIndYuzde.Name = "textAltIndYuzde";
            this.textAltIndYuzde.Size = new System.Drawing.Size(100, 23);
            this.textAltIndYuzde.TabIndex = 58;
            this.textAltIndYuzde.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textAltIndYuzde_KeyPress);
            this.textAltIndYuzde.LostFocus += new System.EventHandler(this.textAltIndYuzde_LostFocus);
            // 
            // label15
            // 
            this.label15.Location = new System.Drawing.Point(3, 8);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(117, 20);
            this.label15.Text = "Alt İndirim Yüzde";
            // 
            // label13
            // 
            this.label13.Location = new System.Drawing.Point(3, 28);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(107, 20);
            this.label13.Text = "Alt İndirim Tutar";
            // 
            // label14
            // 
            this.label14.Location = new System.Drawing.Point(3, 50);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(100, 20);
            this.label14.Text = "Toplam Tutar";
            // 
            // labelIndirim
            // 
            this.labelIndirim.Location = new System.Drawing.Point(99, 70);
            this.labelIndirim.Name = "labelIndirim";
            this.labelIndirim.Size = new System.Drawing.Size(128, 20);
            this.labelIndirim.Text = "0,00";
            this.labelIndirim.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // labelKdv
            // 
            this.labelKdv.Location = new System.Drawing.Point(99, 90);
            this.labelKdv.Name = "labelKdv";
            this.labelKdv.Size = new System.Drawing.Size(128, 20);
            this.labelKdv.Text = "0,00";
            this.labelKdv.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // labelNET
            // 
            this.labelNET.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.labelNET.Location = new System.Drawing.Point(99, 110);
            this.labelNET.Name = "labelNET";
            this.labelNET.Size = new System.Drawing.Size(128, 20);
            this.labelNET.Text = "0,00";
            this.labelNET.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label12
            // 
            this.label12.Location = new System.Drawing.Point(3, 110);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(100, 20);
            this.label12.Text = "NET";
            // 
            // label11
            // 
            this.label11.Location = new System.Drawing.Point(3, 90);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(100, 20);
            this.label11.Text = "Toplam KDV";
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(3, 70);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(100, 20);
            this.label10.Text = "Toplam İndirim";
            // 
            // FormSiparis
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.cmdSave);
            this.Controls.Add(this.tabSiparis);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FormSiparis";
            this.Text = "Sipariş";
            this.Load += new System.EventHandler(this.FormSiparis_Load);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.FormSiparis_Closing);
            this.tabSiparis.ResumeLayout(false);
            this.tabGenel.ResumeLayout(false);
            this.tabSatir.ResumeLayout(false);
            this.tabToplam.ResumeLayout(false);
            this.panPrice.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
