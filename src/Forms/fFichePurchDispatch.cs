/*
 * Edits one stock document held in the fis field: a header (account, depot, date, document number,
 * project, four notes, footer discount) and a list of priced lines, with the iade flag choosing
 * the return variant. Header controls are data-bound to fis, and the grid shows fis.detay
 * directly. Lines come from a barcode or stock-code search in cmdBul_Click, which merges a hit
 * into a matching line through MalzemeArttir, or from a selection list in cmdSec_Click, which
 * always appends. Each edit ends in guncelle, which unbinds, lets fis recompute its totals,
 * rebinds and restores the grid selection. Saving sends the document to the remote server when any
 * line carries SL entries, and otherwise rewrites it into the local SQL CE tables in one
 * transaction.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlServerCe;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GalneNor.General;
using GalneNor.Siniflar;
using GalneNor.Sistem;
using GalneNor.Utils;

namespace GalneNor.Forms
{
    public class fFichePurchDispatch : fResultBase
    {
        private IContainer components = null;
        private TabControl tabSiparis;
        private TabPage tabGenel;
        private Button cmdProjeSec;
        private TextBox textProjeAdi;
        private Label label8;
        private TextBox textProjeKod;
        private Label label9;
        private Label labelCariBakiye;
        private Label label7;
        private TextBox textBelgeNo;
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
        /// <summary>
        /// Rows are bound to fis.detay, so every handler uses CurrentRowIndex directly as an index
        /// into that list; -1 means no row is current.
        /// </summary>
        private DataGrid gridMalzeme;
        private DataGridTableStyle dataGridTableStyle1;
        private TabPage tabToplam;
        private Label label16;
        private Label labelMiktar;
        private TextBox textAciklama4;
        private TextBox textAciklama3;
        private TextBox textAciklama2;
        private TextBox textAciklama1;
        private Label label6;
        private Button cmdCancel;
        private Button cmdSave;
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
        /// The single document the form edits; bindings, grid and handlers all read and write it.
        /// The id constructor replaces this default instance, and Load binds only after either
        /// constructor has run, so the bindings always target the final instance.
        /// </summary>
        private clsAlisIrsaliye fis = new clsAlisIrsaliye();

        /// <summary>
        /// Starts a new, empty document; iade is set before Starting so the title can reflect it.
        /// </summary>
        public fFichePurchDispatch(bool iade)
        {
            this.InitializeComponent();
            this.fis.iade = iade;
            this.Starting();
        }

        /// <summary>
        /// Opens a stored document by id and replaces the default instance; iade then comes from
        /// the loaded data.
        /// </summary>
        public fFichePurchDispatch(int id)
        {
            this.InitializeComponent();
            this.fis = clsAlisIrsaliye.Load(id);
            this.Starting();
        }

        /// <summary>
        /// Only return documents change the title; otherwise the title set in InitializeComponent
        /// stays.
        /// </summary>
        private void Starting()
        {
            if (this.fis.iade)
                this.Text = "Alış İade İrsaliyesi";
        }

        /// <summary>
        /// Binds the header, fills the depot list with the document's depot preselected, attaches
        /// the lines to the grid, then runs guncelle for the first totals and selection. guncelle
        /// clears the bindings before adding them again, so the binding(true) call here does not
        /// leave duplicates.
        /// </summary>
        private void fFichePurchDispatch_Load(object sender, EventArgs e)
        {
            this.binding(true);
            // Undocked so Top can be set by hand: 40 on wide screens, 20 otherwise.
            this.tabSiparis.Dock = DockStyle.None;
            this.tabSiparis.Top = clsFormUtils.wideScreen ? 40 : 20;
            this.DepoDoldur(fis.depoID);
            // The DataGrid applies a table style only when its MappingName equals the bound list's
            // type name, so the name is read from the runtime list type here.
            this.gridMalzeme.TableStyles[0].MappingName = this.fis.detay.GetType().Name;
            this.gridMalzeme.DataSource = this.fis.detay;
            this.guncelle();
            clsGeneral.KolonGenislik(false, this.gridMalzeme, this.Name + "malzeme");
            clsFormUtils.SettingsApply(this.gridMalzeme);
            Cursor.Current = Cursors.Default;
            // Admins return early and keep the price panel as designed; other users lose it when
            // siparisGenelFiyatGoremez is set.
            try
            {
                if (clsGeneral.aktifKullanici.admin)
                    return;
                this.panPrice.Visible = !clsGeneral.aktifKullanici.siparisGenelFiyatGoremez;
            }
            catch (Exception ex)
            {
                clsError.Error(this, ex);
            }
        }

        /// <summary>
        /// Refresh that adds no row and clears no selection.
        /// </summary>
        private void guncelle()
        {
            this.guncelle(false, false);
        }

        /// <summary>
        /// yeniKayit moves the selection to the last line, which is the one just appended; islem
        /// unselects every row first, so only one row stays highlighted. Example: with 3 lines and
        /// row 1 current, a plain call keeps row 1; after a delete leaves 1 line, index 1 is out of
        /// range and the selection falls back to row 0.
        /// </summary>
        private void guncelle(bool yeniKayit, bool islem)
        {
            int currentRowIndex = 0;
            if (this.gridMalzeme.CurrentRowIndex > -1)
                currentRowIndex = this.gridMalzeme.CurrentRowIndex;
            if (yeniKayit)
                currentRowIndex = this.fis.detay.Count - 1;
            // The bindings are dropped before TotalCal and added again after it, so the total
            // labels read the recomputed values when the bindings are created.
            this.binding(false);
            this.fis.TotalCal();
            this.binding(true);
            // altIndType 0 means no footer discount, and both boxes are blanked instead of showing
            // zeros. With type 1 or 2 the percent is shown as stored and the amount with two
            // decimals.
            if (this.fis.altIndType == 0)
            {
                this.textAltIndYuzde.Text = "";
                this.textAltIndTutar.Text = "";
            }
            else
            {
                this.textAltIndYuzde.Text = this.fis.altIndYuzde.ToString();
                this.textAltIndTutar.Text = this.fis.altIndTutar.ToString("n2");
            }
            if (islem)
            {
                for (int index = 0; index < this.fis.detay.Count; ++index)
                    this.gridMalzeme.UnSelect(index);
            }
            // An empty grid has nothing to select.
            if (this.fis.detay.Count <= 0)
                return;
            if (yeniKayit)
                currentRowIndex = this.fis.detay.Count - 1;
            if (currentRowIndex < this.fis.detay.Count)
            {
                this.gridMalzeme.CurrentRowIndex = currentRowIndex;
                this.gridMalzeme.Select(currentRowIndex);
            }
            else
            {
                this.gridMalzeme.CurrentRowIndex = 0;
                this.gridMalzeme.Select(0);
            }
        }

        /// <summary>
        /// Adds (islem true) or removes (false) every header and total binding on fis.
        /// OnPropertyChanged pushes typed text into fis on every change. The total labels show 0
        /// for a null value and format with n2, or n0 for the quantity. A second add on the same
        /// property, with no clear in between, is rejected by the binding collection, so adds and
        /// clears must stay paired as in guncelle.
        /// </summary>
        private void binding(bool islem)
        {
            if (islem)
            {
                this.textCariKod.DataBindings.Add("Text", this.fis, "cariKod", true,
                    DataSourceUpdateMode.OnPropertyChanged);
                this.textCariAdi.DataBindings.Add("Text", this.fis, "cariAdi", true,
                    DataSourceUpdateMode.OnPropertyChanged);
                this.labelCariBakiye.DataBindings.Add("Text", this.fis, "cariBakiye", true,
                    DataSourceUpdateMode.OnPropertyChanged, null, "n2");
                this.textProjeKod.DataBindings.Add("Text", this.fis, "projeKod", true,
                    DataSourceUpdateMode.OnPropertyChanged);
                this.textProjeAdi.DataBindings.Add("Text", this.fis, "projeAdi", true,
                    DataSourceUpdateMode.OnPropertyChanged);
                this.textBelgeNo.DataBindings.Add("Text", this.fis, "belgeNo", true,
                    DataSourceUpdateMode.OnPropertyChanged);
                this.dtTarih.DataBindings.Add("Value", this.fis, "tarih", true, DataSourceUpdateMode.OnPropertyChanged);
                this.textAciklama1.DataBindings.Add("Text", this.fis, "aciklama1", true,
                    DataSourceUpdateMode.OnPropertyChanged);
                this.textAciklama2.DataBindings.Add("Text", this.fis, "aciklama2", true,
                    DataSourceUpdateMode.OnPropertyChanged);
                this.textAciklama3.DataBindings.Add("Text", this.fis, "aciklama3", true,
                    DataSourceUpdateMode.OnPropertyChanged);
                this.textAciklama4.DataBindings.Add("Text", this.fis, "aciklama4", true,
                    DataSourceUpdateMode.OnPropertyChanged);
                this.labelTutar.DataBindings.Add("Text", this.fis, "toplamTutar", true,
                    DataSourceUpdateMode.OnPropertyChanged, 0, "n2");
                this.labelIndirim.DataBindings.Add("Text", this.fis, "GenelIndirim", true,
                    DataSourceUpdateMode.OnPropertyChanged, 0, "n2");
                this.labelKdv.DataBindings.Add("Text", this.fis, "toplamKdv", true,
                    DataSourceUpdateMode.OnPropertyChanged, 0, "n2");
                this.labelMiktar.DataBindings.Add("Text", this.fis, "toplamMiktar", true,
                    DataSourceUpdateMode.OnPropertyChanged, 0, "n0");
                this.labelNET.DataBindings.Add("Text", this.fis, "Net", true,
                    DataSourceUpdateMode.OnPropertyChanged, 0, "n2");
            }
            else
            {
                this.textCariKod.DataBindings.Clear();
                this.textCariAdi.DataBindings.Clear();
                this.labelCariBakiye.DataBindings.Clear();
                this.textProjeKod.DataBindings.Clear();
                this.textProjeAdi.DataBindings.Clear();
                this.textBelgeNo.DataBindings.Clear();
                this.dtTarih.DataBindings.Clear();
                this.textAciklama1.DataBindings.Clear();
                this.textAciklama2.DataBindings.Clear();
                this.textAciklama3.DataBindings.Clear();
                this.textAciklama4.DataBindings.Clear();
                this.labelTutar.DataBindings.Clear();
                this.labelIndirim.DataBindings.Clear();
                this.labelKdv.DataBindings.Clear();
                this.labelMiktar.DataBindings.Clear();
                this.labelNET.DataBindings.Clear();
            }
        }

        /// <summary>
        /// Only Enter starts a search; other keys type normally.
        /// </summary>
        private void textAra_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar != '\r')
                return;
            this.cmdBul_Click(sender, e);
        }

        private void cmdBul_Click(object sender, EventArgs e)
        {
            // The finally block below leaves the whole text selected, so pressing Enter again on
            // an unchanged search clears the box for the next scan. An empty box also lands here,
            // because 0 equals 0.
            if (this.textAra.Text.Length == this.textAra.SelectionLength)
            {
                this.textAra.Text = "";
            }
            else
            {
                Cursor.Current = Cursors.WaitCursor;
                // Each failed step throws an ApplicationException whose message is shown with the
                // error sound. The text is tried as a barcode first and then as a stock code; a
                // product with variants needs one picked; MalzemeBilgisiAl fills the new line.
                try
                {
                    clsAraBul bulunan = new clsAraBul();
                    if (!clsFormUtils.BarkodAra(this.textAra.Text, bulunan) && !clsFormUtils.StokAra(this.textAra.Text, bulunan))
                        throw new ApplicationException("Malzeme bulunamadı");
                    if (bulunan.varyantli && !clsFormUtils.VaryantSec(bulunan))
                        throw new ApplicationException("Varyant Seçilmedi");
                    clsAlisIrsaliye.clsDetay malzeme = new clsAlisIrsaliye.clsDetay();
                    if (!clsFormUtils.MalzemeBilgisiAl(bulunan, (baseFicheDetail)malzeme, false, false))
                        throw new ApplicationException("Malzeme çekilirken hata");
                    // For a return the document's depot goes to the dialog as kaynakDepoId with -2
                    // as depoId; otherwise the depot goes as depoId with -2 as kaynakDepoId. The
                    // dialog also gets !iade and a mode number that differs between the two cases.
                    int kaynakDepoId = -2;
                    int depoId;
                    if (this.fis.iade)
                    {
                        depoId = -2;
                        kaynakDepoId = this.fis.depoID;
                    }
                    else
                    {
                        depoId = this.fis.depoID;
                    }
                    // Location tracking, or track type 1 or 2, needs the dialog that fills
                    // malzeme's SL entries; cancelling it aborts the whole add.
                    if (bulunan.LocTracking == 1 || bulunan.TrackType == 1 || bulunan.TrackType == 2)
                    {
                        using (fItemSerialLotLoc fitemSerialLotLoc = new fItemSerialLotLoc(bulunan, (baseFicheDetail)malzeme, !this.fis.iade, this.fis.iade ? 30 : 16, kaynakDepoId, depoId))
                        {
                            if (fitemSerialLotLoc.ShowDialog() != DialogResult.OK)
                                throw new ApplicationException("Stok yeri veya Lot No seçilmedi");
                        }
                    }
                    // After a merge the new line object is discarded; only an append moves the
                    // selection to the new last row.
                    if (!this.MalzemeArttir(bulunan, malzeme))
                    {
                        this.fis.detay.Add(malzeme);
                        this.guncelle(true, true);
                    }
                    else
                    {
                        this.guncelle(false, true);
                    }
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
                    this.textAra.Focus();
                    this.textAra.SelectAll();
                }
            }
        }

        /// <summary>
        /// Returns true when an existing line with the same stock, variant and unit absorbed the
        /// hit, and false when the caller must append malzeme. Only the first matching line is
        /// changed, because the loop breaks there.
        /// </summary>
        public bool MalzemeArttir(clsAraBul bulunan, baseFicheDetail malzeme)
        {
            bool bulundu = false;
            // With anaBirimeCevir the new line is switched to its base unit, and bulunan.birim
            // too, so the match below compares base units; a hit found in another unit then merges
            // into the base-unit line.
            if (clsGeneral.Ayarlar.anaBirimeCevir)
            {
                malzeme.birim = malzeme.anabirim;
                malzeme.USREF = malzeme.anaUSREF;
                malzeme.UOMREF = malzeme.anaUOMREF;
                bulunan.birim = malzeme.anabirim;
            }
            for (int index = 0; index < this.fis.detay.Count; ++index)
            {
                if (this.fis.detay[index].stokID == bulunan.stokID && this.fis.detay[index].varyantID == bulunan.varyantID && this.fis.detay[index].birim == bulunan.birim)
                {
                    // Each SL entry merges into existing entries with the same source line, source
                    // SL reference and location, or is added as a new entry. The line quantity
                    // rises by the entry's quantity once in either case. Example: a line of 4 plus
                    // a matching entry of 2 raises that entry by 2 and the line to 6.
                    if (malzeme != null && malzeme.SL.Count > 0)
                    {
                        foreach (baseSerialLot item in malzeme.SL)
                        {
                            BindingList<baseSerialLot> sl = this.fis.detay[index].SL;
                            List<baseSerialLot> list = sl.Where(c =>
                            {
                                if (c.sourceLineRef == item.sourceLineRef && c.sourceSLRef == item.sourceSLRef)
                                    return c.stokYeri == item.stokYeri;
                                return false;
                            }).ToList();
                            if (list.Count > 0)
                            {
                                // Every matching entry is raised by item.miktar, but the line
                                // quantity rises only once per item.
                                list.ForEach(c => c.miktar += item.miktar);
                                this.fis.detay[index].miktar += item.miktar;
                            }
                            else
                            {
                                this.fis.detay[index].SL.Add(item);
                                this.fis.detay[index].miktar += item.miktar;
                            }
                        }
                    }
                    else
                    {
                        // Without SL entries the line grows by the searched quantity when
                        // birimliMiktar is set, and by 1 otherwise.
                        this.fis.detay[index].miktar += bulunan.birimliMiktar ? bulunan.miktar : 1.0;
                    }
                    // Makes the merged row current so that guncelle(false, true) keeps it
                    // selected.
                    this.gridMalzeme.CurrentRowIndex = index;
                    bulundu = true;
                    break;
                }
            }
            return bulundu;
        }

        /// <summary>
        /// The first confirmation defaults to Yes. A document with no account (cariID 0) needs a
        /// second confirmation that defaults to No, and a document with no lines is refused. Both
        /// save paths first copy the depot from the combo and stamp createTarih.
        /// </summary>
        private void cmdSave_Click(object sender, EventArgs e)
        {
            SqlCeTransaction tran = null;
            try
            {
                if (MessageBox.Show("Alış " + (this.fis.iade ? "İade " : "") + "İrsaliyesini kayıt etmek istiyor musunuz?", "Onay", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) != DialogResult.Yes || this.fis.cariID == 0 && MessageBox.Show("Boş cari atılacak ?", "Onay", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
                    return;
                if (this.fis.detay.Count < 1)
                {
                    MessageBox.Show("Hiç bir Alış girilmedi", "Dikkat");
                }
                else
                {
                    Cursor.Current = Cursors.WaitCursor;
                    int depoId = ((clsCombo)this.cbDepo.SelectedItem).id;
                    this.fis.depoID = depoId;
                    this.fis.createTarih = DateTime.Now;
                    bool serialLotContains = false;
                    // One line with SL entries sends the whole document to the server instead of
                    // the local tables. The form closes with OK only when BilgiGonder succeeds,
                    // and otherwise stays open for another try.
                    foreach (clsAlisIrsaliye.clsDetay satir in this.fis.detay)
                    {
                        if (satir.SL.Count > 0)
                        {
                            serialLotContains = true;
                            break;
                        }
                    }
                    if (serialLotContains)
                    {
                        if (this.BilgiGonder())
                        {
                            Cursor.Current = Cursors.Default;
                            MessageBox.Show("Alış " + (this.fis.iade ? "İade " : "") + "İrsaliyesi başarı ile kaydedildi.", "Dikkat");
                            this.DialogResult = DialogResult.OK;
                        }
                        Cursor.Current = Cursors.Default;
                    }
                    else
                    {
                        // Local path. All statements share one transaction on the shared
                        // connection.
                        SqlCeCommand sqlCeCommand = new SqlCeCommand();
                        sqlCeCommand.Connection = clsGeneral.ceConn;
                        tran = clsGeneral.ceConn.BeginTransaction();
                        sqlCeCommand.Transaction = tran;
                        // A stored document (alisIrsaliyeID above 0) is deleted, lines first and
                        // then the header, and inserted again, so it gets a new identity value.
                        if (this.fis.alisIrsaliyeID > 0)
                        {
                            sqlCeCommand.Parameters.AddWithValue("@alisIrsaliyeID", this.fis.alisIrsaliyeID);
                            sqlCeCommand.CommandText = "delete from alisIrsaliyeSub where alisIrsaliyeID=@alisIrsaliyeID";
                            sqlCeCommand.ExecuteNonQuery();
                            sqlCeCommand.CommandText = "delete from alisIrsaliye where id=@alisIrsaliyeID";
                            sqlCeCommand.ExecuteNonQuery();
                            // Cleared so @alisIrsaliyeID is not left on the header insert.
                            sqlCeCommand.Parameters.Clear();
                        }
                        sqlCeCommand.CommandText = "INSERT INTO alisIrsaliye (iade, cariID, tarih, createTarih, plasiyerID, altIndType, altIndYuzde, altIndTutar, projeID, aciklama1, aciklama2, aciklama3, aciklama4, depoID, belgeNo, toplamTutar) values( @iade, @cariiD, @tarih, @createTarih, @plasiyeriD, @altindType, @altindYuzde, @altindTutar, @projeiD, @aciklama1, @aciklama2, @aciklama3, @aciklama4, @depoiD, @belgeNo, @toplamTutar)";
                        sqlCeCommand.Parameters.AddWithValue("@iade", this.fis.iade);
                        sqlCeCommand.Parameters.AddWithValue("@cariiD", this.fis.cariID);
                        sqlCeCommand.Parameters.AddWithValue("@tarih", this.fis.tarih);
                        sqlCeCommand.Parameters.AddWithValue("@createTarih", this.fis.createTarih);
                        sqlCeCommand.Parameters.AddWithValue("@plasiyeriD", clsGeneral.Ayarlar.plasiyerID);
                        sqlCeCommand.Parameters.AddWithValue("@altindType", this.fis.altIndType);
                        sqlCeCommand.Parameters.AddWithValue("@altindYuzde", this.fis.altIndYuzde);
                        sqlCeCommand.Parameters.AddWithValue("@altindTutar", this.fis.altIndTutar);
                        sqlCeCommand.Parameters.AddWithValue("@projeiD", this.fis.projeID);
                        sqlCeCommand.Parameters.AddWithValue("@aciklama1", this.fis.aciklama1);
                        sqlCeCommand.Parameters.AddWithValue("@aciklama2", this.fis.aciklama2);
                        sqlCeCommand.Parameters.AddWithValue("@aciklama3", this.fis.aciklama3);
                        sqlCeCommand.Parameters.AddWithValue("@aciklama4", this.fis.aciklama4);
                        sqlCeCommand.Parameters.AddWithValue("@depoiD", this.fis.depoID);
                        sqlCeCommand.Parameters.AddWithValue("@belgeNo", this.fis.belgeNo);
                        sqlCeCommand.Parameters.AddWithValue("@toplamTutar", this.fis.toplamTutar);
                        sqlCeCommand.ExecuteNonQuery();
                        sqlCeCommand.Parameters.Clear();
                        // @@identity returns the id generated by the header insert on this
                        // connection; every line below is keyed to it.
                        sqlCeCommand.CommandText = "select cast( @@identity as int)";
                        int alisIrsaliyeId = (int)sqlCeCommand.ExecuteScalar();
                        sqlCeCommand.CommandText = "INSERT INTO alisIrsaliyeSub ( alisIrsaliyeID, stokID, varyantID, USREF, UOMREF, CON1, CON2, miktar, birimFiyat, kdv, indType1, indYuzde1, indTutar1, indType2, indYuzde2, indTutar2, birim) values ( @alisirsaliyeiD, @stokiD, @varyantiD, @USREF, @UOMREF, @CON1, @CON2, @miktar, @birimFiyat, @kdv, @indType1, @indYuzde1, @indTutar1, @indType2, @indYuzde2, @indTutar2, @birim)";
                        sqlCeCommand.Parameters.AddWithValue("@alisirsaliyeiD", alisIrsaliyeId);
                        // Line parameters are created once with fixed types, and only their values
                        // change per line; @birim takes up to 11 characters.
                        sqlCeCommand.Parameters.Add("@stokiD", SqlDbType.Int);
                        sqlCeCommand.Parameters.Add("@varyantiD", SqlDbType.Int);
                        sqlCeCommand.Parameters.Add("@USREF", SqlDbType.Int);
                        sqlCeCommand.Parameters.Add("@UOMREF", SqlDbType.Int);
                        sqlCeCommand.Parameters.Add("@CON1", SqlDbType.Int);
                        sqlCeCommand.Parameters.Add("@CON2", SqlDbType.Int);
                        sqlCeCommand.Parameters.Add("@miktar", SqlDbType.Float);
                        sqlCeCommand.Parameters.Add("@birimFiyat", SqlDbType.Float);
                        sqlCeCommand.Parameters.Add("@kdv", SqlDbType.Float);
                        sqlCeCommand.Parameters.Add("@indType1", SqlDbType.Int);
                        sqlCeCommand.Parameters.Add("@indYuzde1", SqlDbType.Float);
                        sqlCeCommand.Parameters.Add("@indTutar1", SqlDbType.Float);
                        sqlCeCommand.Parameters.Add("@indType2", SqlDbType.Int);
                        sqlCeCommand.Parameters.Add("@indYuzde2", SqlDbType.Float);
                        sqlCeCommand.Parameters.Add("@indTutar2", SqlDbType.Float);
                        sqlCeCommand.Parameters.Add("@birim", SqlDbType.NVarChar, 11);
                        foreach (clsAlisIrsaliye.clsDetay detay in this.fis.detay)
                        {
                            sqlCeCommand.Parameters["@stokiD"].Value = detay.stokID;
                            sqlCeCommand.Parameters["@varyantiD"].Value = detay.varyantID;
                            sqlCeCommand.Parameters["@USREF"].Value = detay.USREF;
                            sqlCeCommand.Parameters["@UOMREF"].Value = detay.UOMREF;
                            sqlCeCommand.Parameters["@CON1"].Value = detay.CON1;
                            sqlCeCommand.Parameters["@CON2"].Value = detay.CON2;
                            sqlCeCommand.Parameters["@miktar"].Value = detay.miktar;
                            sqlCeCommand.Parameters["@birimFiyat"].Value = detay.birimFiyat;
                            sqlCeCommand.Parameters["@kdv"].Value = detay.kdv;
                            sqlCeCommand.Parameters["@indType1"].Value = detay.indType1;
                            sqlCeCommand.Parameters["@indYuzde1"].Value = detay.indYuzde1;
                            sqlCeCommand.Parameters["@indTutar1"].Value = detay.indTutar1;
                            sqlCeCommand.Parameters["@indType2"].Value = detay.indType2;
                            sqlCeCommand.Parameters["@indYuzde2"].Value = detay.indYuzde2;
                            sqlCeCommand.Parameters["@indTutar2"].Value = detay.indTutar2;
                            sqlCeCommand.Parameters["@birim"].Value = detay.birim;
                            sqlCeCommand.ExecuteNonQuery();
                        }
                        // tran is set to null after the commit, so the catch block cannot roll
                        // back a committed transaction.
                        tran.Commit();
                        tran = null;
                        sqlCeCommand.Dispose();
                        Cursor.Current = Cursors.Default;
                        this.DialogResult = DialogResult.OK;
                    }
                }
            }
            catch (Exception ex)
            {
                // A failure before the commit rolls back the deletes and inserts made so far, and
                // the form stays open showing the error.
                if (tran != null)
                {
                    tran.Rollback();
                }
                Cursor.Current = Cursors.Default;
                MessageBox.Show("Hata: " + ex.Message, "Dikkat", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Shows a progress window, connects, sends fis, and returns true only when both steps
        /// succeed. Every exception is swallowed, so a failure returns false; the only message the
        /// user sees is the one on a failed connect. The finally block closes the connection
        /// whenever the client exists and is still connected, and then the progress window is
        /// closed and disposed.
        /// </summary>
        private bool BilgiGonder()
        {
            bool sonuc = false;
            fResultMessage fresultMessage = new fResultMessage("Gönderim", true, 1);
            fresultMessage.Show();
            try
            {
                fresultMessage.MesajGoster("Lütfen bekleyiniz.\nUzak sunucu bağlantısı yapılıyor...");
                if (!clsLogoObject.StartLObjectConnect())
                {
                    MessageBox.Show("Uzak servera bağlanılamadı!", "Dikkat");
                    throw new ArgumentException("Bağlantı hatası", "original");
                }
                fresultMessage.MesajGoster("Alış " + (this.fis.iade ? "İade " : "") + "İrsaliyesi gönderiliyor...");
                if (!clsLogoObject.SendAlisIrsaliyeToServerObject(this.fis))
                    throw new ArgumentException("Alış " + (this.fis.iade ? "İade " : "") + "İrsaliyesi hatası", "original");
                fresultMessage.MesajGoster("");
                sonuc = true;
            }
            catch
            {
            }
            finally
            {
                if (clsGeneral.LObjectClient != null && clsGeneral.LObjectClient.Client.Connected)
                {
                    fresultMessage.MesajGoster("Uzak sunucu bağlantısı kapatılıyor...");
                    clsLogoObject.StopLObjectConnect();
                }
            }
            fresultMessage.Close();
            fresultMessage.Dispose();
            return sonuc;
        }

        /// <summary>
        /// Adds the picked stock as a new line that is never merged, with birimFiyat set to zero,
        /// and then opens the quantity dialog on it, since guncelle(true, true) made it the current
        /// row. No barcode lookup or SL dialog runs on this path.
        /// </summary>
        private void cmdSec_Click(object sender, EventArgs e)
        {
            fResultSelect fresultSelect = new fResultSelect(fResultSelect.enumSecimTipi.stok);
            if (fresultSelect.ShowDialog() == DialogResult.OK)
            {
                Cursor.Current = Cursors.WaitCursor;
                clsAlisIrsaliye.clsDetay malzeme = new clsAlisIrsaliye.clsDetay();
                try
                {
                    clsAraBul bulunan = new clsAraBul();
                    bulunan.stokID = fresultSelect.ID;
                    bulunan.varyantli = fresultSelect.varyantli;
                    if (bulunan.varyantli && !clsFormUtils.VaryantSec(bulunan))
                        throw new ApplicationException("Varyant Seçilmedi");
                    if (!clsFormUtils.MalzemeBilgisiAl(bulunan, (baseFicheDetail)malzeme, false, false))
                        throw new ApplicationException("Malzeme çekilirken hata");
                    malzeme.birimFiyat = 0.0;
                    this.fis.detay.Add(malzeme);
                    this.guncelle(true, true);
                    Cursor.Current = Cursors.Default;
                    this.cmdMiktar_Click(sender, e);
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
            // The picker is disposed whether or not a line was added; focus returns to the search
            // box for the next scan.
            fresultSelect.Dispose();
            this.textAra.Focus();
            this.textAra.SelectAll();
        }

        /// <summary>
        /// Copies both discount slots of the current line into the dialog, and back on OK; guncelle
        /// then recomputes the totals. Exceptions are ignored.
        /// </summary>
        private void cmdIndirim_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.gridMalzeme.CurrentRowIndex < 0)
                    return;
                clsAlisIrsaliye.clsDetay detay = this.fis.detay[this.gridMalzeme.CurrentRowIndex];
                fKalemIndirim formKalemIndirim = new fKalemIndirim(detay.stokAdi, detay.birim, detay.tutar);
                formKalemIndirim.indType1 = detay.indType1;
                formKalemIndirim.indType2 = detay.indType2;
                formKalemIndirim.indYuzde1 = detay.indYuzde1;
                formKalemIndirim.indYuzde2 = detay.indYuzde2;
                formKalemIndirim.indTutar1 = detay.indTutar1;
                formKalemIndirim.indTutar2 = detay.indTutar2;
                if (formKalemIndirim.ShowDialog() == DialogResult.OK)
                {
                    detay.indType1 = formKalemIndirim.indType1;
                    detay.indType2 = formKalemIndirim.indType2;
                    detay.indYuzde1 = formKalemIndirim.indYuzde1;
                    detay.indYuzde2 = formKalemIndirim.indYuzde2;
                    detay.indTutar1 = formKalemIndirim.indTutar1;
                    detay.indTutar2 = formKalemIndirim.indTutar2;
                    this.guncelle();
                }
                formKalemIndirim.Dispose();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Lines with SL entries are locked because their quantity is the sum of those entries, as
        /// built in MalzemeArttir. Other lines take a new quantity and price from the dialog, which
        /// also gets DIVUNIT, unit and current values.
        /// </summary>
        private void cmdMiktar_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.gridMalzeme.CurrentRowIndex < 0)
                    return;
                clsAlisIrsaliye.clsDetay detay = this.fis.detay[this.gridMalzeme.CurrentRowIndex];
                if (detay.SL.Count > 0)
                {
                    MessageBox.Show("Stok yerli üründe miktar değişimi kapalı", "Dikkat");
                }
                else
                {
                    fAmountInput famountInput = new fAmountInput(true, true, detay.DIVUNIT, detay.stokAdi, detay.birim, detay.miktar, detay.birimFiyat);
                    if (famountInput.ShowDialog() == DialogResult.OK)
                    {
                        detay.birimFiyat = famountInput.fiyat;
                        detay.miktar = famountInput.miktar;
                        this.guncelle();
                    }
                    famountInput.Dispose();
                }
            }
            catch
            {
            }
            finally
            {
                this.textAra.Focus();
                this.textAra.SelectAll();
            }
        }

        /// <summary>
        /// Asks with No as the default, then removes the current row. guncelle then keeps the same
        /// index, or falls back to row 0 when that index is now past the end.
        /// </summary>
        private void cmdKalemSil_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.gridMalzeme.CurrentRowIndex < 0 || MessageBox.Show(this.fis.detay[this.gridMalzeme.CurrentRowIndex].stokAdi + " adlı alış " + (this.fis.iade ? "iade " : "") + "irsaliye satırını silmek istiyor musunuz?", "Onay", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
                    return;
                this.fis.detay.RemoveAt(this.gridMalzeme.CurrentRowIndex);
                this.fis.TotalCal();
                this.guncelle();
            }
            catch
            {
            }
            finally
            {
                this.textAra.Focus();
                this.textAra.SelectAll();
            }
        }

        /// <summary>
        /// Highlights the whole row of the current cell, which is the row the line buttons act on.
        /// </summary>
        private void gridMalzeme_CurrentCellChanged(object sender, EventArgs e)
        {
            if (this.gridMalzeme.CurrentRowIndex <= -1)
                return;
            this.gridMalzeme.Select(this.gridMalzeme.CurrentRowIndex);
        }

        /// <summary>
        /// Typing in the amount box switches the footer discount to type 2; the value is read on
        /// LostFocus.
        /// </summary>
        private void textAltIndTutar_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (this.fis.altIndType == 2)
                return;
            this.fis.altIndType = 2;
        }

        /// <summary>
        /// Acts only while type 2 is active. A number is rounded to two decimals, so 12.3456
        /// becomes 12.35. Non-numeric text zeroes both amount and percent but keeps type 2, so
        /// guncelle shows zeros instead of blanks.
        /// </summary>
        private void textAltIndTutar_LostFocus(object sender, EventArgs e)
        {
            if (this.fis.altIndType != 2)
                return;
            if (clsGeneral.IsNumeric(this.textAltIndTutar.Text))
            {
                this.fis.altIndTutar = Math.Round(double.Parse(this.textAltIndTutar.Text), 2);
            }
            else
            {
                this.fis.altIndTutar = 0.0;
                this.fis.altIndYuzde = 0.0;
            }
            this.guncelle();
        }

        /// <summary>
        /// Typing in the percent box switches the footer discount to type 1.
        /// </summary>
        private void textAltIndYuzde_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (this.fis.altIndType == 1)
                return;
            this.fis.altIndType = 1;
        }

        /// <summary>
        /// A number is stored without rounding. Non-numeric text resets the type to 0, so guncelle
        /// blanks both boxes.
        /// </summary>
        private void textAltIndYuzde_LostFocus(object sender, EventArgs e)
        {
            if (this.fis.altIndType != 1)
                return;
            if (clsGeneral.IsNumeric(this.textAltIndYuzde.Text))
            {
                this.fis.altIndYuzde = double.Parse(this.textAltIndYuzde.Text);
            }
            else
            {
                this.fis.altIndYuzde = 0.0;
                this.fis.altIndType = 0;
            }
            this.guncelle();
        }

        /// <summary>
        /// Focuses the first field of each tab: document number, search box, first note.
        /// </summary>
        private void tabSiparis_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch (this.tabSiparis.SelectedIndex)
            {
                case 0:
                    this.textBelgeNo.Focus();
                    break;
                case 1:
                    this.textAra.Focus();
                    this.textAra.SelectAll();
                    break;
                case 2:
                    this.textAciklama1.Focus();
                    break;
            }
        }

        /// <summary>
        /// Calls the same column helper as Load, with the flag reversed and the same key, so both
        /// places must keep building the key as this.Name + "malzeme".
        /// </summary>
        private void fFichePurchDispatch_Closing(object sender, CancelEventArgs e)
        {
            clsGeneral.KolonGenislik(true, this.gridMalzeme, this.Name + "malzeme");
        }

        /// <summary>
        /// Leaves with Cancel only after a confirmation that defaults to No; nothing is written.
        /// </summary>
        private void cmdCancel_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Alış " + (this.fis.iade ? "iade " : "") + "İrsaliyesini işlemeden çıkmak istiyor musunuz?", "Dikkat", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
                return;
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Copies id, code and name from the picker into fis, then moves focus to the depot combo.
        /// </summary>
        private void cmdProjeSec_Click(object sender, EventArgs e)
        {
            fResultSelect fresultSelect = new fResultSelect(fResultSelect.enumSecimTipi.proje);
            if (fresultSelect.ShowDialog() == DialogResult.OK)
            {
                this.fis.projeID = fresultSelect.ID;
                this.fis.projeKod = fresultSelect.Kod;
                this.fis.projeAdi = fresultSelect.Adi;
                this.cbDepo.Focus();
            }
            fresultSelect.Dispose();
        }

        /// <summary>
        /// Also copies the balance shown in labelCariBakiye. A nonzero cariID skips the
        /// empty-account confirmation on save.
        /// </summary>
        private void cmdCariSelect_Click(object sender, EventArgs e)
        {
            fResultSelect fresultSelect = new fResultSelect(fResultSelect.enumSecimTipi.cari);
            if (fresultSelect.ShowDialog() == DialogResult.OK)
            {
                this.fis.cariID = fresultSelect.ID;
                this.fis.cariKod = fresultSelect.Kod;
                this.fis.cariAdi = fresultSelect.Adi;
                this.fis.cariBakiye = fresultSelect.Bakiye;
                this.cbDepo.Focus();
            }
            fresultSelect.Dispose();
        }

        /// <summary>
        /// The picker's Kod is parsed as the depot number, and int.Parse throws on non-numeric
        /// text; the number and the combo go to clsFormUtils.DepoSec.
        /// </summary>
        private void cmdDepoSec_Click(object sender, EventArgs e)
        {
            fResultSelect fresultSelect = new fResultSelect(fResultSelect.enumSecimTipi.depo, true);
            if (fresultSelect.ShowDialog() == DialogResult.OK)
            {
                clsFormUtils.DepoSec(this.cbDepo, int.Parse(fresultSelect.Kod));
                this.cbDepo.Focus();
            }
            fresultSelect.Dispose();
        }

        /// <summary>
        /// Lists depots by name, each labelled with a three-digit number and the name, for example
        /// "007 Ana" for number 7. Selecting the item whose number equals id raises
        /// cbDepo_SelectedIndexChanged, which writes it back to fis.depoID. If no number matches,
        /// nothing is selected. Errors are ignored and leave the list as far as it got.
        /// </summary>
        private void DepoDoldur(int id)
        {
            try
            {
                SqlCeCommand cmd = new SqlCeCommand("select depoNo, depoAdi from depo order by depoAdi", clsGeneral.ceConn);
                SqlCeDataReader dr = cmd.ExecuteReader();
                this.cbDepo.Items.Clear();
                while (dr.Read())
                {
                    this.cbDepo.Items.Add(new clsCombo((int)dr[0], ((int)dr[0]).ToString("000 ") + dr[1].ToString()));
                    if (id == (int)dr[0])
                        this.cbDepo.SelectedIndex = this.cbDepo.Items.Count - 1;
                }
                dr.Close();
                dr.Dispose();
                cmd.Dispose();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Keeps fis.depoID in step with the combo; an item's id is the depot number, not its
        /// position in the list.
        /// </summary>
        private void cbDepo_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.fis.depoID = ((clsCombo)this.cbDepo.Items[this.cbDepo.SelectedIndex]).id;
        }

        /// <summary>
        /// Disposes designer components, if any, before the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: three tabs (header, lines, totals) above the save and cancel buttons.
        /// Grid columns map to line properties by name, and every event handler above is wired
        /// here.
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
            this.textBelgeNo = new System.Windows.Forms.TextBox();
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
            this.label16 = new System.Windows.Forms.Label();
            this.labelMiktar = new System.Windows.Forms.Label();
            this.textAciklama4 = new System.Windows.Forms.TextBox();
            this.textAciklama3 = new System.Windows.Forms.TextBox();
            this.textAciklama2 = new System.Windows.Forms.TextBox();
            this.textAciklama1 = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.cmdSave = new System.Windows.Forms.Button();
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
            this.tabSiparis.TabIndex = 21;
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
            this.tabGenel.Controls.Add(this.textBelgeNo);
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
            this.cmdDepoSec.TabIndex = 9;
            this.cmdDepoSec.Text = "…";
            this.cmdDepoSec.Click += new System.EventHandler(this.cmdDepoSec_Click);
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
            // textBelgeNo
            // 
            this.textBelgeNo.Location = new System.Drawing.Point(65, 145);
            this.textBelgeNo.MaxLength = 16;
            this.textBelgeNo.Name = "textBelgeNo";
            this.textBelgeNo.Size = new System.Drawing.Size(164, 23);
            this.textBelgeNo.TabIndex = 12;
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
            this.cbDepo.Size = new System.Drawing.Size(135, 23);
            this.cbDepo.TabIndex = 8;
            this.cbDepo.SelectedIndexChanged += new System.EventHandler(this.cbDepo_SelectedIndexChanged);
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
            this.gridMalzeme.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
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
            this.kolonKod.MappingName = "stokKod";
            this.kolonKod.Width = 80;
            // 
            // kolonAdi
            // 
            this.kolonAdi.Format = "";
            this.kolonAdi.HeaderText = "Stok Adı";
            this.kolonAdi.MappingName = "stokAdi";
            this.kolonAdi.Width = 180;
            // 
            // kolonVaryantKod
            // 
            this.kolonVaryantKod.Format = "";
            this.kolonVaryantKod.HeaderText = "Varyant Kod";
            this.kolonVaryantKod.MappingName = "varyantKod";
            // 
            // kolonVaryantAdi
            // 
            this.kolonVaryantAdi.Format = "";
            this.kolonVaryantAdi.HeaderText = "Varyant Adı";
            this.kolonVaryantAdi.MappingName = "varyantAdi";
            // 
            // kolonMiktar
            // 
            this.kolonMiktar.Format = "";
            this.kolonMiktar.HeaderText = "Miktar";
            this.kolonMiktar.MappingName = "miktar";
            this.kolonMiktar.Width = 60;
            // 
            // kolonBirim
            // 
            this.kolonBirim.Format = "";
            this.kolonBirim.HeaderText = "Birim";
            this.kolonBirim.MappingName = "birim";
            this.kolonBirim.Width = 60;
            // 
            // kolonFiyat
            // 
            this.kolonFiyat.Format = "";
            this.kolonFiyat.HeaderText = "Birim Fiyat";
            this.kolonFiyat.MappingName = "birimFiyat";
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
            this.kolonKdv.MappingName = "kdv";
            this.kolonKdv.Width = 60;
            // 
            // kolonKdvTutar
            // 
            this.kolonKdvTutar.Format = "n2";
            this.kolonKdvTutar.HeaderText = "Kdv Tutar";
            this.kolonKdvTutar.MappingName = "kdvTutar";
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
            this.panPrice.Location = new System.Drawing.Point(2, 109);
            this.panPrice.Name = "panPrice";
            this.panPrice.Size = new System.Drawing.Size(230, 131);
            // 
            // labelTutar
            // 
            this.labelTutar.Location = new System.Drawing.Point(99, 49);
            this.labelTutar.Name = "labelTutar";
            this.labelTutar.Size = new System.Drawing.Size(128, 20);
            this.labelTutar.Text = "0,00";
            this.labelTutar.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // textAltIndTutar
            // 
            this.textAltIndTutar.Location = new System.Drawing.Point(127, 25);
            this.textAltIndTutar.Name = "textAltIndTutar";
            this.textAltIndTutar.Size = new System.Drawing.Size(100, 23);
            this.textAltIndTutar.TabIndex = 59;
            this.textAltIndTutar.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textAltIndTutar_KeyPress);
            this.textAltIndTutar.LostFocus += new System.EventHandler(this.textAltIndTutar_LostFocus);
            // 
            // textAltIndYuzde
            // 
            this.textAltIndYuzde.Location = new System.Drawing.Point(127, 3);
            this.textAltIndYuzde.Name = "textAltIndYuzde";
            this.textAltIndYuzde.Size = new System.Drawing.Size(100, 23);
            this.textAltIndYuzde.TabIndex = 58;
            this.textAltIndYuzde.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textAltIndYuzde_KeyPress);
            this.textAltIndYuzde.LostFocus += new System.EventHandler(this.textAltIndYuzde_LostFocus);
            // 
            // label15
            // 
            this.label15.Location = new System.Drawing.Point(3, 6);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(117, 20);
            this.label15.Text = "Alt İndirim Yüzde";
            // 
            // label13
            // 
            this.label13.Location = new System.Drawing.Point(3, 26);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(107, 20);
            this.label13.Text = "Alt İndirim Tutar";
            // 
            // label14
            // 
            this.label14.Location = new System.Drawing.Point(3, 49);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(100, 20);
            this.label14.Text = "Toplam Tutar";
            // 
            // labelIndirim
            // 
            this.labelIndirim.Location = new System.Drawing.Point(99, 69);
            this.labelIndirim.Name = "labelIndirim";
            this.labelIndirim.Size = new System.Drawing.Size(128, 20);
            this.labelIndirim.Text = "0,00";
            this.labelIndirim.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // labelKdv
            // 
            this.labelKdv.Location = new System.Drawing.Point(99, 89);
            this.labelKdv.Name = "labelKdv";
            this.labelKdv.Size = new System.Drawing.Size(128, 20);
            this.labelKdv.Text = "0,00";
            this.labelKdv.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // labelNET
            // 
            this.labelNET.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.labelNET.Location = new System.Drawing.Point(99, 109);
            this.labelNET.Name = "labelNET";
            this.labelNET.Size = new System.Drawing.Size(128, 20);
            this.labelNET.Text = "0,00";
            this.labelNET.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label12
            // 
            this.label12.Location = new System.Drawing.Point(3, 109);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(100, 20);
            this.label12.Text = "NET";
            // 
            // label11
            // 
            this.label11.Location = new System.Drawing.Point(3, 89);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(100, 20);
            this.label11.Text = "Toplam KDV";
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(3, 69);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(100, 20);
            this.label10.Text = "Toplam İndirim";
            // 
            // label16
            // 
            this.label16.Location = new System.Drawing.Point(3, 90);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(107, 20);
            this.label16.Text = "Toplam Miktar";
            // 
            // labelMiktar
            // 
            this.labelMiktar.Location = new System.Drawing.Point(101, 90);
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
            this.cmdCancel.TabIndex = 26;
            this.cmdCancel.Text = "Vazgeç";
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // cmdSave
            // 
            this.cmdSave.Location = new System.Drawing.Point(3, 291);
            this.cmdSave.Name = "cmdSave";
            this.cmdSave.Size = new System.Drawing.Size(57, 26);
            this.cmdSave.TabIndex = 25;
            this.cmdSave.Text = "Kaydet";
            this.cmdSave.Click += new System.EventHandler(this.cmdSave_Click);
            // 
            // fFichePurchDispatch
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.cmdSave);
            this.Controls.Add(this.tabSiparis);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "fFichePurchDispatch";
            this.Text = "Alış İrsaliyesi";
            this.Load += new System.EventHandler(this.fFichePurchDispatch_Load);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.fFichePurchDispatch_Closing);
            this.tabSiparis.ResumeLayout(false);
            this.tabGenel.ResumeLayout(false);
            this.tabSatir.ResumeLayout(false);
            this.tabToplam.ResumeLayout(false);
            this.panPrice.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
