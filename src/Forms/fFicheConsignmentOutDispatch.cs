/*
 * Implements a handheld-screen form for entering a consignment outbound dispatch, kept in one
 * ClassConsignmentOutDispatch object (fis) that holds the header fields and the detay line list.
 * The header controls and total labels are data-bound to fis, and the grid shows fis.detay. Item
 * lookups, quantity edits, line and footer discounts and deletions all change fis and then call
 * guncelle, which recalculates totals, rebinds the controls and restores the row selection. Saving
 * writes one header row and one row per line to the local SQL CE database in a single transaction,
 * and closes the form with OK only after the commit succeeds.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using GalneNor.Classes;
using System.ComponentModel;
using GalneNor.Utils;
using GalneNor.Sistem;
using GalneNor.General;
using System.Data.SqlServerCe;
namespace GalneNor.Forms
{
    /// <summary>
    /// A form whose state lives in the fis object, not in the controls; every edit path updates fis
    /// first and then refreshes the screen from it.
    /// </summary>
    public class fFicheConsignmentOut : fResultBase
    {
        private IContainer components;
        private Button cmdCancel;
        private Button cmdSave;
        private TabControl tabSiparis;
        private TabPage tabGenel;
        private Button cmdProjeSec;
        private TextBox textProjeAdi;
        private Label label8;
        private TextBox textProjeKod;
        private Label label9;
        private Label labelCariBakiye;
        private Label label7;
        private TextBox textDoCode;
        private Label label5;
        private Label label4;
        private DateTimePicker dtTarih;
        private ComboBox cbDepo;
        private Label label3;
        private Button cmdCariSelect;
        private TextBox textCariAdi;
        private Label label2;
        private TextBox textCariKod;
        private Label label1;
        private TabPage tabSatir;
        private Button cmdSec;
        private Button cmdBul;
        private TextBox textAra;
        private Button cmdIndirim;
        private Button cmdMiktar;
        private Button cmdKalemSil;
        private DataGrid gridMalzeme;
        private DataGridTableStyle dataGridTableStyle1;
        private DataGridTextBoxColumn kolonKod;
        private DataGridTextBoxColumn kolonAdi;
        private DataGridTextBoxColumn kolonMiktar;
        private DataGridTextBoxColumn kolonBirim;
        private DataGridTextBoxColumn kolonFiyat;
        private DataGridTextBoxColumn kolonTutar;
        private DataGridTextBoxColumn kolonIndYuzde1;
        private DataGridTextBoxColumn kolonIndTutar1;
        private DataGridTextBoxColumn kolonIndYuzde2;
        private DataGridTextBoxColumn kolonIndTutar2;
        private DataGridTextBoxColumn kolonToplam;
        private DataGridTextBoxColumn kolonKdv;
        private DataGridTextBoxColumn kolonKdvTutar;
        private TabPage tabToplam;
        private Label label16;
        private Label labelMiktar;
        private TextBox textAciklama4;
        private TextBox textAciklama3;
        private TextBox textAciklama2;
        private TextBox textAciklama1;
        private Label label6;
        private DataGridTextBoxColumn kolonVaryantKod;
        private DataGridTextBoxColumn kolonVaryantAdi;
        private Button cmdDepoSec;
        private Panel panPrice;
        private Label labelTutar;
        private TextBox textAltIndTutar;
        private TextBox textAltIndYuzde;
        private Label label15;
        private Label label13;
        private Label label14;
        private Label labelIndirim;
        private Label labelKdv;
        private Label labelNET;
        private Label label12;
        private Label label11;
        private Label label10;

        /// <summary>
        /// Holds all data being edited; the bindings, the grid and the save query all read from
        /// this single instance, so replacing it would leave the existing bindings pointing at the
        /// old object.
        /// </summary>
        private ClassConsignmentOutDispatch fis = new ClassConsignmentOutDispatch();

        public fFicheConsignmentOut()

        {
            InitializeComponent();

        }

        /// <summary>
        /// Order matters: the bindings and the warehouse list are set up before the grid is bound,
        /// and guncelle runs only once the grid has a data source, so its row selection has rows to
        /// work with.
        /// </summary>
        private void fFicheConsignmentOut_Load(object sender, EventArgs e)
        {
            binding(true);

            tabSiparis.Dock = DockStyle.None;
            // The tab control is undocked and moved down by 40 or 20 pixels, depending on
            // clsFormUtils.wideScreen.
            tabSiparis.Top = clsFormUtils.wideScreen ? 40 : 20;
            // Passing 0 selects a warehouse only if one has number 0; otherwise the combo starts
            // with no selection, and a save cannot complete until the user picks one.
            DepoDoldur(0);

            // The DataGrid applies a table style only when its MappingName matches the bound
            // list's type name, so the name is read from the runtime type of fis.detay instead of
            // being written as a fixed string.
            gridMalzeme.TableStyles[0].MappingName = fis.detay.GetType().Name;

            gridMalzeme.DataSource = fis.detay;

            guncelle();

            // The same key (form name plus "malzeme") is passed here with false and again with
            // true in the Closing handler, so the two calls work on the same stored entry.
            clsGeneral.KolonGenislik(false, gridMalzeme, this.Name + "malzeme");

            clsFormUtils.SettingsApply(gridMalzeme);

            Cursor.Current = Cursors.Default; // kursörü normale döndür 
            try
            {
                // Only users who are not admins and who have siparisGenelFiyatGoremez set get the
                // reduced view: the totals panel is hidden and every price and discount column is
                // given a width of -1.
                if (!clsGeneral.aktifKullanici.admin && clsGeneral.aktifKullanici.siparisGenelFiyatGoremez == true)
                {
                    panPrice.Visible = !clsGeneral.aktifKullanici.siparisGenelFiyatGoremez;
                    gridMalzeme.TableStyles[0].GridColumnStyles["Price"].Width = -1;
                    gridMalzeme.TableStyles[0].GridColumnStyles["tutar"].Width = -1;
                    gridMalzeme.TableStyles[0].GridColumnStyles["indYuzde1"].Width = -1;
                    gridMalzeme.TableStyles[0].GridColumnStyles["indTutar1"].Width = -1;
                    gridMalzeme.TableStyles[0].GridColumnStyles["indYuzde2"].Width = -1;
                    gridMalzeme.TableStyles[0].GridColumnStyles["indTutar2"].Width = -1;
                    gridMalzeme.TableStyles[0].GridColumnStyles["toplam"].Width = -1;
                    gridMalzeme.TableStyles[0].GridColumnStyles["Vat"].Width = -1;
                    gridMalzeme.TableStyles[0].GridColumnStyles["VatAmnt"].Width = -1;

                }
            }
            catch (Exception ex)
            {
                clsError.Error(this, ex);
            }

        }
        /// <summary>
        /// true attaches all header and total bindings and false removes them. Adding a binding for
        /// a property that is already bound throws in WinForms, so a call with true must follow a
        /// call with false, except the first call during Load.
        /// </summary>
        private void binding(bool islem)
        {
            if (islem)
            {
                textCariKod.DataBindings.Add("Text", fis, "ClientCode", true, DataSourceUpdateMode.OnPropertyChanged);

                textCariAdi.DataBindings.Add("Text", fis, "ClientName", true, DataSourceUpdateMode.OnPropertyChanged);

                // The balance is shown with the "n2" format, for example 1234.5 appears as
                // 1,234.50 under a culture that uses a comma as the group separator.
                labelCariBakiye.DataBindings.Add("Text", fis, "ClientBalance", true, DataSourceUpdateMode.OnPropertyChanged, null, "n2");

                textProjeKod.DataBindings.Add("Text", fis, "ProjectCode", true, DataSourceUpdateMode.OnPropertyChanged);

                textProjeAdi.DataBindings.Add("Text", fis, "ProjectName", true, DataSourceUpdateMode.OnPropertyChanged);

                textDoCode.DataBindings.Add("Text", fis, "DoCode", true, DataSourceUpdateMode.OnPropertyChanged);

                dtTarih.DataBindings.Add("Value", fis, "Dates", true, DataSourceUpdateMode.OnPropertyChanged);

                textAciklama1.DataBindings.Add("Text", fis, "Explanation1", true, DataSourceUpdateMode.OnPropertyChanged);

                textAciklama2.DataBindings.Add("Text", fis, "Explanation2", true, DataSourceUpdateMode.OnPropertyChanged);

                textAciklama3.DataBindings.Add("Text", fis, "Explanation3", true, DataSourceUpdateMode.OnPropertyChanged);

                textAciklama4.DataBindings.Add("Text", fis, "Explanation4", true, DataSourceUpdateMode.OnPropertyChanged);

                // The totals use 0 as the null value, so a null total is shown as 0.00, or as 0
                // for the quantity label, which uses "n0".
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
        /// Refreshes without forcing the last row and without clearing the other selections; used
        /// after edits to an existing line.
        /// </summary>
        private void guncelle()
        {
            guncelle(false, false);
        }

        /// <summary>
        /// yeniKayit moves the selection to the last row, which is where a newly added line sits.
        /// islem clears every row selection first, so a multi-row highlight left by an earlier
        /// action does not remain.
        /// </summary>
        private void guncelle(bool yeniKayit, bool islem)
        {
            int cnt = 0;
            // The current row is read before the bindings are rebuilt, so the same row can be
            // selected again afterwards.
            if (gridMalzeme.CurrentRowIndex > -1) { cnt = gridMalzeme.CurrentRowIndex; }

            if (yeniKayit) { cnt = fis.detay.Count - 1; }
            // The bound controls are detached while TotalCal changes the totals and attached again
            // afterwards, so each control reads the new values when it is rebound.
            binding(false);

            fis.TotalCal();

            binding(true);

            // altIndType 0 means no footer discount, and both boxes are blanked. Otherwise the
            // stored percent is shown as is and the amount with two decimals.
            if (fis.altIndType == 0)
            {
                textAltIndYuzde.Text = "";
                textAltIndTutar.Text = "";
            }
            else
            {
                textAltIndYuzde.Text = fis.altIndYuzde.ToString();
                textAltIndTutar.Text = fis.altIndTutar.ToString("n2");
            }
            if (islem)
            {
                for (int i = 0; i < fis.detay.Count; i++)
                {
                    gridMalzeme.UnSelect(i);
                }
            }
            if (fis.detay.Count > 0)
            {
                if (yeniKayit) { cnt = fis.detay.Count - 1; }

                // The remembered index can now point past the end, for example after the last of
                // three rows is deleted and cnt is still 2 while only two rows remain; in that
                // case the first row is selected.
                if (cnt < fis.detay.Count)
                {
                    gridMalzeme.CurrentRowIndex = cnt;
                    gridMalzeme.Select(cnt);
                }
                else
                {
                    gridMalzeme.CurrentRowIndex = 0;
                    gridMalzeme.Select(0);
                }

            }
        }

        /// <summary>
        /// Returns the campaign percentage (katsayi) for an item on the current date, or 0 when no
        /// campaign matches or the query throws. When several campaigns overlap, only the first row
        /// the reader returns is used.
        /// </summary>
        private int KampanyaBul(int ItemRef)
        {
            int iskonto = 0;

            try
            {
                SqlCeCommand cmd = new SqlCeCommand("select katsayi from Campaings where ItemRef=@stokiD and @Dates between beginDate and endDate", clsGeneral.ceConn);
                cmd.Parameters.AddWithValue("@stokiD", ItemRef);
                // The current clock time is compared with beginDate and endDate, not the dispatch
                // date chosen in dtTarih.
                cmd.Parameters.AddWithValue("@Dates", DateTime.Now);

                SqlCeDataReader reader = cmd.ExecuteReader();
                if (reader.Read())
                {
                    // The column value is cast directly to int, so a value stored as any other
                    // type throws and the result stays 0.
                    iskonto = (int)reader[0];
                }
                reader.Close();
                reader.Dispose();
                cmd.Dispose();
            }
            catch
            {

            }
            return iskonto;
        }
        private void cmdCancel_Click(object sender, EventArgs e)
        {
            // No is the default button, so pressing Enter keeps the form open. Setting
            // DialogResult closes a modal form.
            if (MessageBox.Show("Konsinye çıkış İrsaliyesini işlemeden çıkmak istiyor musunuz?", "Dikkat", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                this.DialogResult = DialogResult.Cancel;
            }
        }

        /// <summary>
        /// Checks run in this order: confirmation, then a prompt if no client is chosen (ClientRef
        /// 0), then a check that there is at least one line. Each check returns before any database
        /// work starts.
        /// </summary>
        private void cmdSave_Click(object sender, EventArgs e)
        {
            SqlCeTransaction trans = null;
            try
            {
                if (MessageBox.Show("Konsinye Çıkış İrsaliyesini kayıt etmek istiyor musunuz?", "Onay", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) != DialogResult.Yes) { return; }
                if (fis.ClientRef == 0)
                {
                    if (MessageBox.Show("Boş cari atılacak ?", "Onay", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes) { return; }
                }
                if (fis.detay.Count < 1)
                {
                    MessageBox.Show("Hiç bir çıkış satırı girilmedi", "Dikkat");
                    return;
                }

                Cursor.Current = Cursors.WaitCursor;

                // Reads the warehouse id from the selected combo item. With nothing selected the
                // cast gives null, the next line throws, and the catch shows the error; the
                // transaction has not yet been started at that point.
                clsCombo cmb = (clsCombo)cbDepo.SelectedItem;
                fis.SourceIndex = cmb.id;
                fis.Credate = DateTime.Now;

                SqlCeCommand cmd = new SqlCeCommand();
                cmd.Connection = clsGeneral.ceConn;
                // The header and all lines share one transaction on the shared connection, so a
                // failure partway leaves no half-written dispatch.
                trans = clsGeneral.ceConn.BeginTransaction();
                cmd.Transaction = trans;
                cmd.CommandText = "INSERT INTO konCikisIrsaliye (cariID, tarih, createTarih, plasiyerID, altIndType, altIndYuzde, altIndTutar, projeID, aciklama1, aciklama2, aciklama3, aciklama4, depoID, belgeNo, toplamTutar) values( @cariiD, @Dates, @Credate, @plasiyeriD, @altindType, @altindYuzde, @altindTutar, @projeiD, @Explanation1, @Explanation2, @Explanation3, @Explanation4, @depoiD, @DoCode, @toplamTutar)";
                cmd.Parameters.AddWithValue("@cariiD", fis.ClientRef);
                cmd.Parameters.AddWithValue("@Dates", fis.Dates);
                cmd.Parameters.AddWithValue("@Credate", fis.Credate);
                // The salesperson comes from the global settings, not from this form.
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

                cmd.Parameters.Clear();
                // @@identity returns the last identity value created on this connection, which is
                // the header row just inserted. That value becomes the foreign key for every line.
                cmd.CommandText = "select cast( @@identity as int)";
                int clientinvoiceID = (int)cmd.ExecuteScalar();

                // Each line refers to the header through that ID. The command is prepared once and
                // only the parameter values change for each line. If any line fails, the header
                // and the lines already inserted are rolled back together.
                cmd.CommandText = "INSERT INTO konCikisIrsaliyeSub ( konCikisIrsaliyeID, stokID, varyantID, USREF, UOMREF, CON1, CON2, miktar, birimFiyat, kdv, indType1, indYuzde1, indTutar1, indType2, indYuzde2, indTutar2, birim) values ( @koncikisirsaliyeiD, @stokiD, @varyantiD, @Usref, @Uomref, @Conv1, @Conv2, @Amount, @Price, @Vat, @indType1, @indYuzde1, @indTutar1, @indType2, @indYuzde2, @indTutar2, @UnitCode)";
                // The header id stays fixed for the whole loop; only the other parameters are
                // reassigned for each line.
                cmd.Parameters.AddWithValue("@konCikisirsaliyeiD", clientinvoiceID);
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
                cmd.Parameters.Add("@UnitCode", SqlDbType.NVarChar, 11);

                // For example, three lines produce three executions of the same INSERT, each with
                // that line's values.
                foreach (ClassConsignmentOutDispatch.clsDetay r in fis.detay)
                {
                    cmd.Parameters["@stokiD"].Value = r.ItemRef;
                    cmd.Parameters["@varyantiD"].Value = r.VariantRef;
                    cmd.Parameters["@Usref"].Value = r.Usref;
                    cmd.Parameters["@Uomref"].Value = r.Uomref;
                    cmd.Parameters["@Conv1"].Value = r.Conv1;
                    cmd.Parameters["@Conv2"].Value = r.Conv2;
                    cmd.Parameters["@Amount"].Value = r.Amount;
                    cmd.Parameters["@Price"].Value = r.Price;
                    cmd.Parameters["@Vat"].Value = r.Vat;
                    cmd.Parameters["@indType1"].Value = r.indType1;
                    cmd.Parameters["@indYuzde1"].Value = r.indYuzde1;
                    cmd.Parameters["@indTutar1"].Value = r.indTutar1;
                    cmd.Parameters["@indType2"].Value = r.indType2;
                    cmd.Parameters["@indYuzde2"].Value = r.indYuzde2;
                    cmd.Parameters["@indTutar2"].Value = r.indTutar2;
                    cmd.Parameters["@UnitCode"].Value = r.UnitCode;
                    cmd.ExecuteNonQuery();
                }

                trans.Commit();
                // The field is cleared right after the commit, so that if anything later in the
                // try block throws, the catch does not try to roll back a transaction that has
                // already been committed.
                trans = null;
                cmd.Dispose();
                Cursor.Current = Cursors.Default;
                DialogResult = DialogResult.OK;

            }
            catch (Exception ex)
            {
                // Any error from the rollback itself is ignored, so the original error message is
                // still shown to the user.
                if (trans != null) { try { trans.Rollback(); } catch { } }
                Cursor.Current = Cursors.Default;
                MessageBox.Show("Hata: " + ex.Message, "Dikkat", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
            }

        }
        /// <summary>
        /// On OK the project id, code and name are written to fis, and the bound text boxes show
        /// the new values.
        /// </summary>
        private void cmdProjeSec_Click(object sender, EventArgs e)
        {
            fResultSelect frm = new fResultSelect(fResultSelect.enumSecimTipi.proje);
            if (frm.ShowDialog() == DialogResult.OK)
            {
                fis.ProjectRef = frm.ID;
                fis.ProjectCode = frm.Kod;
                fis.ProjectName = frm.Adi;
                cbDepo.Focus();
            }
            frm.Dispose();
        }
        /// <summary>
        /// Besides the id, code and name, the balance shown in the picker is copied into fis and
        /// shown through the "n2" binding.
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
        /// Rebuilds the warehouse combo from the depo table in name order and selects the entry
        /// whose number equals id. If the query throws, the list may be left partly filled and no
        /// error is shown.
        /// </summary>
        private void DepoDoldur(int id)
        {
            try
            {
                SqlCeCommand cmd = new SqlCeCommand("select depoNo, depoAdi from depo order by depoAdi", clsGeneral.ceConn);
                SqlCeDataReader reader = cmd.ExecuteReader();
                cbDepo.Items.Clear();
                while (reader.Read())
                {
                    // The display text starts with the number padded to three digits and a space:
                    // number 5 becomes "005 " followed by the name.
                    cbDepo.Items.Add(new clsCombo((int)reader[0], ((int)reader[0]).ToString("000 ") + reader[1].ToString()));
                    if (id == (int)reader[0]) { cbDepo.SelectedIndex = cbDepo.Items.Count - 1; }
                }
                reader.Close();
                reader.Dispose();
                cmd.Dispose();
            }
            catch
            {

            }
        }
        /// <summary>
        /// Adds an item chosen from the stock picker. It follows the same path as a search: pick a
        /// variant if the item needs one, fetch the line data, then either add a new line or
        /// refresh.
        /// </summary>
        private void cmdSec_Click(object sender, EventArgs e)
        {
            fResultSelect frm = new fResultSelect(fResultSelect.enumSecimTipi.stok);
            if (frm.ShowDialog() == DialogResult.OK)
            {
                Cursor.Current = Cursors.WaitCursor;

                ClassConsignmentOutDispatch.clsDetay malzeme = new ClassConsignmentOutDispatch.clsDetay();
                try
                {
                    // The picker returns only the stock id and the variant flag;
                    // clsFormUtils.VaryantSec fills in the chosen variant.
                    Siniflar.clsAraBul bulunan = new Siniflar.clsAraBul();
                    bulunan.stokID = frm.ID;
                    bulunan.varyantli = frm.varyantli;

                    if (bulunan.varyantli && !clsFormUtils.VaryantSec(bulunan)) { throw new ApplicationException("Varyant Seçilmedi"); }

                    if (!clsFormUtils.MalzemeBilgisiAl(bulunan, malzeme, true, true)) { throw new ApplicationException("Malzeme çekilirken hata"); }

                    // MalzemeArttir receives a separate list built from fis.detay, so anything it
                    // adds to that list does not reach fis.detay. When it returns false the
                    // fetched line is appended and selected as the last row; otherwise the grid is
                    // only refreshed.
                    if (!clsFormUtils.MalzemeArttir(bulunan, gridMalzeme, new BindingList<ClassFicheLines>(fis.detay.OfType<ClassFicheLines>().ToList())))
                    {
                        fis.detay.Add(malzeme);
                        guncelle(true, true);
                    }
                    else
                    {
                        guncelle(false, true);
                    }
                }
                catch (Exception ee)
                {
                    Cursor.Current = Cursors.Default;
                    MessageBox.Show(ee.Message, "Dikkat");
                }
                finally
                {
                    Cursor.Current = Cursors.Default;
                }
            }
            // The picker is disposed whether or not a line was added, and focus goes back to the
            // search box so the next code can be typed or scanned.
            frm.Dispose();

            textAra.Focus();
            textAra.SelectAll();
        }

        /// <summary>
        /// Searches for the text in textAra, first as a barcode and then as a stock code, and adds
        /// or refreshes a line the same way as cmdSec. An OK or error sound is played for the
        /// result.
        /// </summary>
        private void cmdBul_Click(object sender, EventArgs e)
        {
            // Each search ends with the whole text selected, so pressing again with everything
            // selected clears the box instead of searching again. An empty box also matches (0
            // equals 0) and is only cleared.
            if (textAra.Text.Length == textAra.SelectionLength) { textAra.Text = ""; return; }

            Cursor.Current = Cursors.WaitCursor;

            try
            {
                Siniflar.clsAraBul bulunan = new Siniflar.clsAraBul();
                // The stock search runs only when the barcode search returns false.
                if (!clsFormUtils.BarkodAra(textAra.Text, bulunan) && !clsFormUtils.StokAra(textAra.Text, bulunan)) { throw new ApplicationException("Malzeme bulunamadı"); }

                if (bulunan.varyantli && !clsFormUtils.VaryantSec(bulunan)) { throw new ApplicationException("Varyant Seçilmedi"); }

                ClassConsignmentOutDispatch.clsDetay malzeme = new ClassConsignmentOutDispatch.clsDetay();
                if (!clsFormUtils.MalzemeBilgisiAl(bulunan, malzeme, true, true)) { throw new ApplicationException("Malzeme çekilirken hata"); }

                if (!clsFormUtils.MalzemeArttir(bulunan, gridMalzeme, new BindingList<ClassFicheLines>(fis.detay.OfType<ClassFicheLines>().ToList())))
                {
                    fis.detay.Add(malzeme);
                    guncelle(true, true);
                }
                else
                {
                    guncelle(false, true);
                }
                Sound.ResourceSound(Properties.Resources.okey, true);

            }
            catch (Exception ee)
            {
                Cursor.Current = Cursors.Default;
                Sound.ResourceSound(Properties.Resources.error, true);
                MessageBox.Show(ee.Message, "Dikkat");
            }
            finally
            {
                Cursor.Current = Cursors.Default;
                textAra.Focus();
                textAra.SelectAll();
            }
        }

        /// <summary>
        /// Fills a line from the Items and Barcodes tables and returns true only when the Barcodes
        /// row is found. If the Items row is missing, the line keeps its defaults but can still
        /// return true, and any exception returns false.
        /// </summary>
        private bool MalzemeBilgisiAl(clsAraBul bulunan, ClassConsignmentOutDispatch.clsDetay malzeme)
        {
            bool sonuc = false;
            try
            {
                SqlCeCommand cmd = new SqlCeCommand("select ItemRef, ItemCode, ItemName, Vat, fiyat, incvat from Items where ItemRef =@stokiD", clsGeneral.ceConn);
                cmd.Parameters.AddWithValue("@stokiD", bulunan.ItemRef);

                SqlCeDataReader reader = cmd.ExecuteReader();

                if (reader.Read())
                {
                    malzeme.ItemRef = (int)reader["ItemRef"];
                    malzeme.ItemCode = reader["ItemCode"].ToString();
                    malzeme.ItemName = reader["ItemName"].ToString();
                    malzeme.Vat = (double)reader["Vat"];
                    malzeme.Price = (double)reader["fiyat"];
                    // When incvat is 1 the stored price includes VAT and is converted to a net
                    // price: a price of 118 with Vat 18 becomes 118 / 1.18 = 100.
                    if ((short)reader["incvat"] == 1)
                    {
                        malzeme.Price = malzeme.Price / (1 + malzeme.Vat / 100);
                    }
                    malzeme.tutar = malzeme.Price * 1;
                }
                reader.Close();
                reader.Dispose();

                // The command is reused: @stokiD is still attached and @Sira is added, so LineNr
                // chooses which barcode row gives the unit and conversion factors.
                cmd.CommandText = "select ItemRef, UnitCode, Usref, Uomref, Conv1, Conv2 from Barcodes where ItemRef =@stokiD and Sira=@Sira";
                cmd.Parameters.AddWithValue("@Sira", bulunan.LineNr);

                reader = cmd.ExecuteReader();

                if (reader.Read())
                {
                    malzeme.UnitCode = reader["UnitCode"].ToString();
                    malzeme.Usref = (int)reader["Usref"];
                    malzeme.Uomref = (int)reader["Uomref"];
                    malzeme.Conv1 = (double)reader["Conv1"];
                    malzeme.Conv2 = (double)reader["Conv2"];

                    malzeme.indType1 = 1;
                    // The campaign percentage becomes the first discount. With tutar 100 and a 10
                    // percent campaign, indTutar1 is 10.00; with no campaign, type and amount are
                    // reset to 0.
                    malzeme.indYuzde1 = KampanyaBul(malzeme.ItemRef);
                    malzeme.indTutar1 = Math.Round(malzeme.tutar * malzeme.indYuzde1 / 100, 2);
                    if (malzeme.indYuzde1 == 0)
                    {
                        malzeme.indType1 = 0;
                        malzeme.indTutar1 = 0;
                    }
                    malzeme.indType2 = 0;
                    malzeme.indYuzde2 = 0;
                    malzeme.indTutar2 = 0;
                    // A new line always starts with quantity 1, which matches tutar being set to
                    // Price * 1 above.
                    malzeme.Amount = 1;
                    sonuc = true;

                }
                reader.Close();
                reader.Dispose();
                cmd.Dispose();

            }
            catch { }
            return sonuc;
        }

        private void textAra_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter in the search box runs the same search as the Bul button, which lets a barcode
            // scanner that ends with a carriage return add lines directly.
            if (e.KeyChar == '\r') //yazıdan sonra enter tuşuna basınca
            {
                cmdBul_Click(sender, e);
            }
        }

        /// <summary>
        /// Copies the current line's two discount levels into the dialog and writes all six values
        /// back only on OK, then recalculates. Exceptions are ignored without a message.
        /// </summary>
        private void cmdIndirim_Click(object sender, EventArgs e)
        {
            try
            {
                if (gridMalzeme.CurrentRowIndex < 0) { return; }

                // The grid row index is used directly as the index into fis.detay, which relies on
                // the grid showing the list in its own order.
                ClassConsignmentOutDispatch.clsDetay malzeme = fis.detay[gridMalzeme.CurrentRowIndex];

                fKalemIndirim frm = new fKalemIndirim(malzeme.ItemName, malzeme.UnitCode, malzeme.tutar);
                frm.indType1 = malzeme.indType1;
                frm.indType2 = malzeme.indType2;
                frm.indYuzde1 = malzeme.indYuzde1;
                frm.indYuzde2 = malzeme.indYuzde2;
                frm.indTutar1 = malzeme.indTutar1;
                frm.indTutar2 = malzeme.indTutar2;

                if (frm.ShowDialog() == DialogResult.OK)
                {
                    malzeme.indType1 = frm.indType1;
                    malzeme.indType2 = frm.indType2;
                    malzeme.indYuzde1 = frm.indYuzde1;
                    malzeme.indYuzde2 = frm.indYuzde2;
                    malzeme.indTutar1 = frm.indTutar1;
                    malzeme.indTutar2 = frm.indTutar2;
                    guncelle();
                }
                frm.Dispose();
            }
            catch { }
        }
        private void cmdMiktar_Click(object sender, EventArgs e)
        {
            try
            {
                if (gridMalzeme.CurrentRowIndex < 0) { return; }

                ClassConsignmentOutDispatch.clsDetay malzeme = fis.detay[gridMalzeme.CurrentRowIndex];
                // Quantity and price cannot be edited for a line that has SL entries.
                if (malzeme.SL.Count > 0)
                {
                    MessageBox.Show("Stok yerli üründe miktar değişimi kapalı", "Dikkat"); return;
                }


                // The dialog receives DivUnit with the current quantity and price and returns
                // both, so this single step can change the unit price as well as the quantity.
                fAmountInput frm = new fAmountInput(true, true, malzeme.DivUnit, malzeme.ItemName, malzeme.UnitCode, malzeme.Amount, malzeme.Price);

                if (frm.ShowDialog() == DialogResult.OK)
                {
                    malzeme.Price = frm.fiyat;
                    malzeme.Amount = frm.Amount;
                    guncelle();
                    textAra.Focus();
                    textAra.SelectAll();
                }

                frm.Dispose();
            }
            catch { }
        }

        /// <summary>
        /// Deletes the current line after a confirmation whose default button is No. guncelle
        /// afterwards recalculates again and moves the selection back into range.
        /// </summary>
        private void cmdKalemSil_Click(object sender, EventArgs e)
        {
            try
            {
                if (gridMalzeme.CurrentRowIndex < 0) { return; }

                string stkAdi = fis.detay[gridMalzeme.CurrentRowIndex].ItemName;
                if (MessageBox.Show(stkAdi + " adlı konsinye çıkış irsaliye satırını silmek istiyor musunuz?", "Onay", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    fis.detay.RemoveAt(gridMalzeme.CurrentRowIndex);
                    fis.TotalCal();

                    textAra.Focus();
                    textAra.SelectAll();

                    guncelle();

                }
            }
            catch { }

        }

        /// <summary>
        /// Each cell change selects the whole row, so the row highlight follows the current cell.
        /// </summary>
        private void gridMalzeme_CurrentCellChanged(object sender, EventArgs e)
        {
            if (gridMalzeme.CurrentRowIndex > -1)
            {
                gridMalzeme.Select(gridMalzeme.CurrentRowIndex);
            }
        }

        /// <summary>
        /// Typing in the amount box switches the footer discount to amount mode (type 2) before the
        /// value is read.
        /// </summary>
        private void textAltIndTutar_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (fis.altIndType != 2) { fis.altIndType = 2; }
        }

        /// <summary>
        /// Acts only in amount mode, so leaving this box after typing in the percent box changes
        /// nothing. A numeric entry is rounded to two decimals (12.347 becomes 12.35). Non-numeric
        /// text sets the amount and percent to 0 but keeps type 2.
        /// </summary>
        private void textAltIndTutar_LostFocus(object sender, EventArgs e)
        {
            if (fis.altIndType != 2) { return; }
            if (clsGeneral.IsNumeric(textAltIndTutar.Text))
            {
                fis.altIndTutar = Math.Round(double.Parse(textAltIndTutar.Text), 2);
            }
            else
            {
                fis.altIndTutar = 0;
                fis.altIndYuzde = 0;

            }
            guncelle();
        }
        /// <summary>
        /// Typing in the percent box switches the footer discount to percent mode (type 1).
        /// </summary>
        private void textAltIndYuzde_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (fis.altIndType != 1) { fis.altIndType = 1; }
        }
        /// <summary>
        /// Acts only in percent mode. The value is stored without rounding. Non-numeric text resets
        /// the type to 0, so guncelle then blanks both boxes.
        /// </summary>
        private void textAltIndYuzde_LostFocus(object sender, EventArgs e)
        {
            if (fis.altIndType != 1) { return; }
            if (clsGeneral.IsNumeric(textAltIndYuzde.Text))
            {
                fis.altIndYuzde = double.Parse(textAltIndYuzde.Text);
            }
            else
            {
                fis.altIndYuzde = 0;
                fis.altIndType = 0;

            }
            guncelle();
        }
        /// <summary>
        /// Moves focus to the first input on the tab just opened: 0 is the header, 1 is the item
        /// search (with its text selected) and 2 is the notes.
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
        /// Runs on every close, whether the form was saved or cancelled.
        /// </summary>
        private void fFicheConsignmentOut_Closing(object sender, CancelEventArgs e)
        {
            clsGeneral.KolonGenislik(true, gridMalzeme, this.Name + "malzeme");
        }

        /// <summary>
        /// The picker's code is parsed as a whole number and passed to clsFormUtils.DepoSec as the
        /// warehouse number to select in cbDepo.
        /// </summary>
        private void cmdDepoSec_Click(object sender, EventArgs e)
        {
            fResultSelect frm1 = new fResultSelect(fResultSelect.enumSecimTipi.depo, true);
            if (frm1.ShowDialog() == DialogResult.OK)
            {
                clsFormUtils.DepoSec(this.cbDepo, Int32.Parse(frm1.Kod));
                cbDepo.Focus();
            }
            frm1.Dispose();
        }

        /// <summary>
        /// Disposes the designer container when the form is disposed explicitly and then passes the
        /// call to the base class.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the three tabs (header, lines, totals), the grid's column styles and their
        /// mapping names, and wires every event handler used by this form. The column mapping names
        /// must match the line properties, and the names used by Load to hide the price columns
        /// must match them too.
        /// </summary>
        private void InitializeComponent()
        {
            cmdCancel = new Button();
            cmdSave = new Button();
            tabSiparis = new TabControl();
            tabGenel = new TabPage();
            cmdDepoSec = new Button();
            cmdProjeSec = new Button();
            textProjeAdi = new TextBox();
            label8 = new Label();
            textProjeKod = new TextBox();
            label9 = new Label();
            labelCariBakiye = new Label();
            label7 = new Label();
            textDoCode = new TextBox();
            label5 = new Label();
            label4 = new Label();
            dtTarih = new DateTimePicker();
            cbDepo = new ComboBox();
            label3 = new Label();
            cmdCariSelect = new Button();
            textCariAdi = new TextBox();
            label2 = new Label();
            textCariKod = new TextBox();
            label1 = new Label();
            tabSatir = new TabPage();
            cmdSec = new Button();
            cmdBul = new Button();
            textAra = new TextBox();
            cmdIndirim = new Button();
            cmdMiktar = new Button();
            cmdKalemSil = new Button();
            gridMalzeme = new DataGrid();
            dataGridTableStyle1 = new DataGridTableStyle();
            kolonKod = new DataGridTextBoxColumn();
            kolonAdi = new DataGridTextBoxColumn();
            kolonVaryantKod = new DataGridTextBoxColumn();
            kolonVaryantAdi = new DataGridTextBoxColumn();
            kolonMiktar = new DataGridTextBoxColumn();
            kolonBirim = new DataGridTextBoxColumn();
            kolonFiyat = new DataGridTextBoxColumn();
            kolonTutar = new DataGridTextBoxColumn();
            kolonIndYuzde1 = new DataGridTextBoxColumn();
            kolonIndTutar1 = new DataGridTextBoxColumn();
            kolonIndYuzde2 = new DataGridTextBoxColumn();
            kolonIndTutar2 = new DataGridTextBoxColumn();
            kolonToplam = new DataGridTextBoxColumn();
            kolonKdv = new DataGridTextBoxColumn();
            kolonKdvTutar = new DataGridTextBoxColumn();
            tabToplam = new TabPage();
            label16 = new Label();
            labelMiktar = new Label();
            textAciklama4 = new TextBox();
            textAciklama3 = new TextBox();
            textAciklama2 = new TextBox();
            textAciklama1 = new TextBox();
            label6 = new Label();
            panPrice = new Panel();
            labelTutar = new Label();
            textAltIndTutar = new TextBox();
            textAltIndYuzde = new TextBox();
            label15 = new Label();
            label13 = new Label();
            label14 = new Label();
            labelIndirim = new Label();
            labelKdv = new Label();
            labelNET = new Label();
            label12 = new Label();
            label11 = new Label();
            label10 = new Label();
            tabSiparis.SuspendLayout();
            tabGenel.SuspendLayout();
            tabSatir.SuspendLayout();
            tabToplam.SuspendLayout();
            panPrice.SuspendLayout();
            this.SuspendLayout();

            cmdCancel.Location = new Point(176, 291);
            cmdCancel.Name = "cmdCancel";
            cmdCancel.Size = new Size(60, 26);
            cmdCancel.TabIndex = 25;
            cmdCancel.Text = "Vazgeç";
            cmdCancel.Click += new EventHandler(cmdCancel_Click);

            cmdSave.Location = new Point(3, 291);
            cmdSave.Name = "cmdSave";
            cmdSave.Size = new Size(57, 26);
            cmdSave.TabIndex = 24;
            cmdSave.Text = "Kaydet";
            cmdSave.Click += new EventHandler(cmdSave_Click);

            tabSiparis.Controls.Add(tabGenel);
            tabSiparis.Controls.Add(tabSatir);
            tabSiparis.Controls.Add(tabToplam);
            tabSiparis.Location = new Point(0, 20);
            tabSiparis.Name = "tabSiparis";
            tabSiparis.SelectedIndex = 0;
            tabSiparis.Size = new Size(240, 265);
            tabSiparis.TabIndex = 23;
            tabSiparis.SelectedIndexChanged += new EventHandler(tabSiparis_SelectedIndexChanged);

            tabGenel.Controls.Add(cmdDepoSec);
            tabGenel.Controls.Add(cmdProjeSec);
            tabGenel.Controls.Add(textProjeAdi);
            tabGenel.Controls.Add(label8);
            tabGenel.Controls.Add(textProjeKod);
            tabGenel.Controls.Add(label9);
            tabGenel.Controls.Add(labelCariBakiye);
            tabGenel.Controls.Add(label7);
            tabGenel.Controls.Add(textDoCode);
            tabGenel.Controls.Add(label5);
            tabGenel.Controls.Add(label4);
            tabGenel.Controls.Add(dtTarih);
            tabGenel.Controls.Add(cbDepo);
            tabGenel.Controls.Add(label3);
            tabGenel.Controls.Add(cmdCariSelect);
            tabGenel.Controls.Add(textCariAdi);
            tabGenel.Controls.Add(label2);
            tabGenel.Controls.Add(textCariKod);
            tabGenel.Controls.Add(label1);
            tabGenel.Location = new Point(4, 25);
            tabGenel.Name = "tabGenel";
            tabGenel.Size = new Size(232, 236);
            tabGenel.Text = "Genel";

            cmdDepoSec.Location = new Point(206, 86);
            cmdDepoSec.Name = "cmdDepoSec";
            cmdDepoSec.Size = new Size(23, 23);
            cmdDepoSec.TabIndex = 40;
            cmdDepoSec.Text = "…";
            cmdDepoSec.Click += new EventHandler(cmdDepoSec_Click);

            cmdProjeSec.Location = new Point(163, 183);
            cmdProjeSec.Name = "cmdProjeSec";
            cmdProjeSec.Size = new Size(66, 23);
            cmdProjeSec.TabIndex = 30;
            cmdProjeSec.Text = "Proje Seç";
            cmdProjeSec.Click += new EventHandler(cmdProjeSec_Click);

            textProjeAdi.Location = new Point(65, 208);
            textProjeAdi.Name = "textProjeAdi";
            textProjeAdi.ReadOnly = true;
            textProjeAdi.Size = new Size(164, 23);
            textProjeAdi.TabIndex = 29;

            label8.Location = new Point(3, 208);
            label8.Name = "label8";
            label8.Size = new Size(84, 20);
            label8.Text = "Proje Adı";

            textProjeKod.Location = new Point(65, 183);
            textProjeKod.Name = "textProjeKod";
            textProjeKod.ReadOnly = true;
            textProjeKod.Size = new Size(92, 23);
            textProjeKod.TabIndex = 28;

            label9.Location = new Point(3, 183);
            label9.Name = "label9";
            label9.Size = new Size(67, 20);
            label9.Text = "Proje Kod";

            labelCariBakiye.Location = new Point(93, 54);
            labelCariBakiye.Name = "labelCariBakiye";
            labelCariBakiye.Size = new Size(136, 20);
            labelCariBakiye.TextAlign = ContentAlignment.TopRight;

            label7.Location = new Point(3, 53);
            label7.Name = "label7";
            label7.Size = new Size(84, 20);
            label7.Text = "Cari Bakiye";

            textDoCode.Location = new Point(65, 145);
            textDoCode.MaxLength = 16;
            textDoCode.Name = "textDoCode";
            textDoCode.Size = new Size(164, 23);
            textDoCode.TabIndex = 12;

            label5.Location = new Point(3, 145);
            label5.Name = "label5";
            label5.Size = new Size(67, 20);
            label5.Text = "Belge No";

            label4.Location = new Point(3, 115);
            label4.Name = "label4";
            label4.Size = new Size(37, 20);
            label4.Text = "Tarih";

            dtTarih.CustomFormat = "dd.MM.yyyy       HH:mm";
            dtTarih.Format = DateTimePickerFormat.Custom;
            dtTarih.Location = new Point(65, 115);
            dtTarih.Name = "dtTarih";
            dtTarih.Size = new Size(164, 24);
            dtTarih.TabIndex = 9;

            cbDepo.Location = new Point(65, 86);
            cbDepo.Name = "cbDepo";
            cbDepo.Size = new Size(135, 23);
            cbDepo.TabIndex = 8;

            label3.Location = new Point(3, 86);
            label3.Name = "label3";
            label3.Size = new Size(53, 20);
            label3.Text = "Depo";

            cmdCariSelect.Location = new Point(172, 3);
            cmdCariSelect.Name = "cmdCariSelect";
            cmdCariSelect.Size = new Size(57, 23);
            cmdCariSelect.TabIndex = 5;
            cmdCariSelect.Text = "Cari Seç";
            cmdCariSelect.Click += new EventHandler(cmdCariSelect_Click);

            textCariAdi.Location = new Point(65, 28);
            textCariAdi.Name = "textCariAdi";
            textCariAdi.ReadOnly = true;
            textCariAdi.Size = new Size(164, 23);
            textCariAdi.TabIndex = 3;

            label2.Location = new Point(3, 28);
            label2.Name = "label2";
            label2.Size = new Size(53, 20);
            label2.Text = "Cari Adı";

            textCariKod.Location = new Point(65, 3);
            textCariKod.Name = "textCariKod";
            textCariKod.ReadOnly = true;
            textCariKod.Size = new Size(100, 23);
            textCariKod.TabIndex = 1;

            label1.Location = new Point(3, 3);
            label1.Name = "label1";
            label1.Size = new Size(56, 20);
            label1.Text = "Cari Kod";

            tabSatir.Controls.Add(cmdSec);
            tabSatir.Controls.Add(cmdBul);
            tabSatir.Controls.Add(textAra);
            tabSatir.Controls.Add(cmdIndirim);
            tabSatir.Controls.Add(cmdMiktar);
            tabSatir.Controls.Add(cmdKalemSil);
            tabSatir.Controls.Add(gridMalzeme);
            tabSatir.Location = new Point(4, 25);
            tabSatir.Name = "tabSatir";
            tabSatir.Size = new Size(232, 236);
            tabSatir.Text = "Malzeme";

            cmdSec.Location = new Point(172, 2);
            cmdSec.Name = "cmdSec";
            cmdSec.Size = new Size(57, 23);
            cmdSec.TabIndex = 2;
            cmdSec.TabStop = false;
            cmdSec.Text = "Seç";
            cmdSec.Click += new EventHandler(cmdSec_Click);

            cmdBul.Location = new Point(120, 2);
            cmdBul.Name = "cmdBul";
            cmdBul.Size = new Size(44, 23);
            cmdBul.TabIndex = 1;
            cmdBul.TabStop = false;
            cmdBul.Text = "Bul";
            cmdBul.Click += new EventHandler(cmdBul_Click);

            textAra.Location = new Point(3, 3);
            textAra.Name = "textAra";
            textAra.Size = new Size(115, 23);
            textAra.TabIndex = 0;
            textAra.KeyPress += new KeyPressEventHandler(textAra_KeyPress);

            cmdIndirim.Location = new Point(172, 207);
            cmdIndirim.Name = "cmdIndirim";
            cmdIndirim.Size = new Size(57, 26);
            cmdIndirim.TabIndex = 6;
            cmdIndirim.TabStop = false;
            cmdIndirim.Text = "İndirim";
            cmdIndirim.Click += new EventHandler(cmdIndirim_Click);

            cmdMiktar.Location = new Point(109, 207);
            cmdMiktar.Name = "cmdMiktar";
            cmdMiktar.Size = new Size(57, 26);
            cmdMiktar.TabIndex = 5;
            cmdMiktar.TabStop = false;
            cmdMiktar.Text = "Miktar";
            cmdMiktar.Click += new EventHandler(cmdMiktar_Click);

            cmdKalemSil.Location = new Point(3, 207);
            cmdKalemSil.Name = "cmdKalemSil";
            cmdKalemSil.Size = new Size(57, 26);
            cmdKalemSil.TabIndex = 4;
            cmdKalemSil.TabStop = false;
            cmdKalemSil.Text = "Sil";
            cmdKalemSil.Click += new EventHandler(cmdKalemSil_Click);

            gridMalzeme.BackgroundColor = Color.FromArgb(128, 128, 128);
            gridMalzeme.Location = new Point(3, 28);
            gridMalzeme.Name = "gridMalzeme";
            gridMalzeme.RowHeadersVisible = false;
            gridMalzeme.Size = new Size(226, 173);
            gridMalzeme.TabIndex = 3;
            gridMalzeme.TableStyles.Add(dataGridTableStyle1);
            gridMalzeme.CurrentCellChanged += new EventHandler(gridMalzeme_CurrentCellChanged);

            dataGridTableStyle1.GridColumnStyles.Add(kolonKod);
            dataGridTableStyle1.GridColumnStyles.Add(kolonAdi);
            dataGridTableStyle1.GridColumnStyles.Add(kolonVaryantKod);
            dataGridTableStyle1.GridColumnStyles.Add(kolonVaryantAdi);
            dataGridTableStyle1.GridColumnStyles.Add(kolonMiktar);
            dataGridTableStyle1.GridColumnStyles.Add(kolonBirim);
            dataGridTableStyle1.GridColumnStyles.Add(kolonFiyat);
            dataGridTableStyle1.GridColumnStyles.Add(kolonTutar);
            dataGridTableStyle1.GridColumnStyles.Add(kolonIndYuzde1);
            dataGridTableStyle1.GridColumnStyles.Add(kolonIndTutar1);
            dataGridTableStyle1.GridColumnStyles.Add(kolonIndYuzde2);
            dataGridTableStyle1.GridColumnStyles.Add(kolonIndTutar2);
            dataGridTableStyle1.GridColumnStyles.Add(kolonToplam);
            dataGridTableStyle1.GridColumnStyles.Add(kolonKdv);
            dataGridTableStyle1.GridColumnStyles.Add(kolonKdvTutar);

            kolonKod.Format = "";
            kolonKod.HeaderText = "Stok Kod";
            kolonKod.MappingName = "ItemCode";
            kolonKod.Width = 80;

            kolonAdi.Format = "";
            kolonAdi.HeaderText = "Stok Adı";
            kolonAdi.MappingName = "ItemName";
            kolonAdi.Width = 180;

            kolonVaryantKod.Format = "";
            kolonVaryantKod.HeaderText = "Varyant Kod";
            kolonVaryantKod.MappingName = "VariantCode";

            kolonVaryantAdi.Format = "";
            kolonVaryantAdi.HeaderText = "Varyant Adı";
            kolonVaryantAdi.MappingName = "VariantName";

            kolonMiktar.Format = "";
            kolonMiktar.HeaderText = "Miktar";
            kolonMiktar.MappingName = "Amount";
            kolonMiktar.Width = 60;

            kolonBirim.Format = "";
            kolonBirim.HeaderText = "Birim";
            kolonBirim.MappingName = "UnitCode";
            kolonBirim.Width = 60;

            kolonFiyat.Format = "";
            kolonFiyat.HeaderText = "Birim Fiyat";
            kolonFiyat.MappingName = "Price";
            kolonFiyat.Width = 70;

            kolonTutar.Format = "n2";
            kolonTutar.HeaderText = "Tutar";
            kolonTutar.MappingName = "tutar";
            kolonTutar.Width = 70;

            kolonIndYuzde1.Format = "";
            kolonIndYuzde1.HeaderText = "İnd.1(%)";
            kolonIndYuzde1.MappingName = "indYuzde1";
            kolonIndYuzde1.Width = 60;

            kolonIndTutar1.Format = "n2";
            kolonIndTutar1.HeaderText = "İnd.1(Tutar)";
            kolonIndTutar1.MappingName = "indTutar1";
            kolonIndTutar1.Width = 70;

            kolonIndYuzde2.Format = "";
            kolonIndYuzde2.HeaderText = "İnd.2(%)";
            kolonIndYuzde2.MappingName = "indYuzde2";
            kolonIndYuzde2.Width = 60;

            kolonIndTutar2.Format = "n2";
            kolonIndTutar2.HeaderText = "İnd.2(Tutar)";
            kolonIndTutar2.MappingName = "indTutar2";
            kolonIndTutar2.Width = 70;

            kolonToplam.Format = "n2";
            kolonToplam.HeaderText = "Toplam";
            kolonToplam.MappingName = "toplam";
            kolonToplam.Width = 70;

            kolonKdv.Format = "";
            kolonKdv.HeaderText = "Kdv(%)";
            kolonKdv.MappingName = "Vat";
            kolonKdv.Width = 60;

            kolonKdvTutar.Format = "n2";
            kolonKdvTutar.HeaderText = "Kdv Tutar";
            kolonKdvTutar.MappingName = "VatAmnt";
            kolonKdvTutar.Width = 70;

            tabToplam.Controls.Add(panPrice);
            tabToplam.Controls.Add(label16);
            tabToplam.Controls.Add(labelMiktar);
            tabToplam.Controls.Add(textAciklama4);
            tabToplam.Controls.Add(textAciklama3);
            tabToplam.Controls.Add(textAciklama2);
            tabToplam.Controls.Add(textAciklama1);
            tabToplam.Controls.Add(label6);
            tabToplam.Location = new Point(4, 25);
            tabToplam.Name = "tabToplam";
            tabToplam.Size = new Size(232, 236);
            tabToplam.Text = "Toplam";

            label16.Location = new Point(3, 92);
            label16.Name = "label16";
            label16.Size = new Size(107, 20);
            label16.Text = "Toplam Miktar";

            labelMiktar.Location = new Point(101, 92);
            labelMiktar.Name = "labelMiktar";
            labelMiktar.Size = new Size(128, 20);
            labelMiktar.Text = "0";
            labelMiktar.TextAlign = ContentAlignment.TopRight;

            textAciklama4.Location = new Point(65, 67);
            textAciklama4.MaxLength = 50;
            textAciklama4.Name = "textAciklama4";
            textAciklama4.Size = new Size(164, 23);
            textAciklama4.TabIndex = 27;

            textAciklama3.Location = new Point(65, 45);
            textAciklama3.MaxLength = 50;
            textAciklama3.Name = "textAciklama3";
            textAciklama3.Size = new Size(164, 23);
            textAciklama3.TabIndex = 25;

            textAciklama2.Location = new Point(65, 23);
            textAciklama2.MaxLength = 50;
            textAciklama2.Name = "textAciklama2";
            textAciklama2.Size = new Size(164, 23);
            textAciklama2.TabIndex = 24;

            textAciklama1.Location = new Point(65, 1);
            textAciklama1.MaxLength = 50;
            textAciklama1.Name = "textAciklama1";
            textAciklama1.Size = new Size(164, 23);
            textAciklama1.TabIndex = 23;

            label6.Location = new Point(3, 1);
            label6.Name = "label6";
            label6.Size = new Size(67, 20);
            label6.Text = "Açıklama";

            panPrice.Controls.Add(labelTutar);
            panPrice.Controls.Add(textAltIndTutar);
            panPrice.Controls.Add(textAltIndYuzde);
            panPrice.Controls.Add(label15);
            panPrice.Controls.Add(label13);
            panPrice.Controls.Add(label14);
            panPrice.Controls.Add(labelIndirim);
            panPrice.Controls.Add(labelKdv);
            panPrice.Controls.Add(labelNET);
            panPrice.Controls.Add(label12);
            panPrice.Controls.Add(label11);
            panPrice.Controls.Add(label10);
            panPrice.Location = new Point(3, 110);
            panPrice.Name = "panPrice";
            panPrice.Size = new Size(229, 127);

            labelTutar.Location = new Point(97, 49);
            labelTutar.Name = "labelTutar";
            labelTutar.Size = new Size(128, 20);
            labelTutar.Text = "0,00";
            labelTutar.TextAlign = ContentAlignment.TopRight;

            textAltIndTutar.Location = new Point(125, 27);
            textAltIndTutar.Name = "textAltIndTutar";
            textAltIndTutar.Size = new Size(100, 23);
            textAltIndTutar.TabIndex = 59;
            textAltIndTutar.KeyPress += new KeyPressEventHandler(textAltIndTutar_KeyPress);
            textAltIndTutar.LostFocus += new EventHandler(textAltIndTutar_LostFocus);

            textAltIndYuzde.Location = new Point(125, 5);
            textAltIndYuzde.Name = "textAltIndYuzde";
            textAltIndYuzde.Size = new Size(100, 23);
            textAltIndYuzde.TabIndex = 58;
            textAltIndYuzde.KeyPress += new KeyPressEventHandler(textAltIndYuzde_KeyPress);
            textAltIndYuzde.LostFocus += new EventHandler(textAltIndYuzde_LostFocus);

            label15.Location = new Point(3, 6);
            label15.Name = "label15";
            label15.Size = new Size(117, 20);
            label15.Text = "Alt İndirim Yüzde";

            label13.Location = new Point(3, 28);
            label13.Name = "label13";
            label13.Size = new Size(107, 20);
            label13.Text = "Alt İndirim Tutar";

            label14.Location = new Point(3, 49);
            label14.Name = "label14";
            label14.Size = new Size(100, 20);
            label14.Text = "Toplam Tutar";

            labelIndirim.Location = new Point(97, 69);
            labelIndirim.Name = "labelIndirim";
            labelIndirim.Size = new Size(128, 20);
            labelIndirim.Text = "0,00";
            labelIndirim.TextAlign = ContentAlignment.TopRight;

            labelKdv.Location = new Point(97, 88);
            labelKdv.Name = "labelKdv";
            labelKdv.Size = new Size(128, 20);
            labelKdv.Text = "0,00";
            labelKdv.TextAlign = ContentAlignment.TopRight;

            labelNET.Font = new Font("Tahoma", 10f, FontStyle.Bold);
            labelNET.Location = new Point(97, 104);
            labelNET.Name = "labelNET";
            labelNET.Size = new Size(128, 20);
            labelNET.Text = "0,00";
            labelNET.TextAlign = ContentAlignment.TopRight;

            label12.Location = new Point(3, 104);
            label12.Name = "label12";
            label12.Size = new Size(100, 20);
            label12.Text = "NET";

            label11.Location = new Point(3, 88);
            label11.Name = "label11";
            label11.Size = new Size(100, 20);
            label11.Text = "Toplam KDV";

            label10.Location = new Point(3, 69);
            label10.Name = "label10";
            label10.Size = new Size(100, 20);
            label10.Text = "Toplam İndirim";

            this.AutoScaleDimensions = new SizeF(96f, 96f);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.ClientSize = new Size(240, 320);
            this.Controls.Add(cmdCancel);
            this.Controls.Add(cmdSave);
            this.Controls.Add(tabSiparis);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "fFicheConsignmentOut";
            this.Text = "Kon. Çıkış İrsaliyesi";
            this.Load += new EventHandler(fFicheConsignmentOut_Load);
            this.Closing += new CancelEventHandler(fFicheConsignmentOut_Closing);
            tabSiparis.ResumeLayout(false);
            tabGenel.ResumeLayout(false);
            tabSatir.ResumeLayout(false);
            tabToplam.ResumeLayout(false);
            panPrice.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
