/*
 * Windows Forms screen that checks the lines of a clsToplamaKontrolFisi document. The constructor
 * loads the document by id, and the Load handler binds its header fields and totals to the
 * controls and its detail list to the grid. Each code typed or scanned into textAra goes through
 * cmdBul_Click, which looks the item up by barcode or stock code and resolves any variant and
 * location/lot choice. It then passes the result to KontrolluMalzemeArttir, which adds it to a
 * matching detail row without going over that row's remaining quantity. After each quantity
 * change, guncelle recalculates the totals and rebinds the header controls while keeping the grid
 * selection. Saving asks the user to confirm, and BilgiGonder then sends the document through
 * clsLogoObject or clsDatabase, depending on isDoShip.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using GalneNor.General;
using GalneNor.Siniflar;
using GalneNor.Controls;
using GalneNor.Utils;
using GalneNor.Properties;

namespace GalneNor.Forms
{
    public class fFicheToplamaKontrol : GalneNor.Forms.fResultBase
    {
        /// <summary>
        /// The document being checked, set once in the constructor; the bindings, the grid, the
        /// scan logic and the send step all read and change this same object.
        /// </summary>
        clsToplamaKontrolFisi fis;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button cmdReConnect;
        private System.Windows.Forms.Button cmdCancel;
        private System.Windows.Forms.Button cmdSave;
        private System.Windows.Forms.TabControl tabSiparis;
        private System.Windows.Forms.TabPage tabGenel;
        private System.Windows.Forms.TextBox textFisNo;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.DateTimePicker dtTarih;
        private System.Windows.Forms.TextBox textDepoAdi;
        private System.Windows.Forms.TextBox textProjeAdi;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox textProjeKod;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox textBelgeNo;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox textCariAdi;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox textCariKod;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TabPage tabSatir;
        private GalneNor.Controls.customInputOption customOption;
        private System.Windows.Forms.DataGrid gridMalzeme;
        private System.Windows.Forms.DataGridTableStyle dataGridTableStyle1;
        private System.Windows.Forms.Button cmdBul;
        private System.Windows.Forms.TextBox textAra;
        private System.Windows.Forms.Button cmdMiktar;
        private System.Windows.Forms.Button cmdKalemSil;
        private System.Windows.Forms.TabPage tabToplam;
        private System.Windows.Forms.TextBox textAciklama4;
        private System.Windows.Forms.TextBox textAciklama3;
        private System.Windows.Forms.TextBox textAciklama2;
        private System.Windows.Forms.TextBox textAciklama1;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.DataGridTextBoxColumn kolonKod;
        private System.Windows.Forms.DataGridTextBoxColumn kolonStokAdi;
        private System.Windows.Forms.DataGridTextBoxColumn kolonVaryantKod;
        private System.Windows.Forms.DataGridTextBoxColumn kolonVaryantAdi;
        /// <summary>
        /// Although its header says "Toplama Miktar", this column is mapped to the sipMiktar
        /// property of each detail row.
        /// </summary>
        private System.Windows.Forms.DataGridTextBoxColumn kolonToplamaMiktari;
        private System.Windows.Forms.DataGridTextBoxColumn kolonKalanMiktar;
        private System.Windows.Forms.DataGridTextBoxColumn kolonMiktar;
        private System.Windows.Forms.DataGridTextBoxColumn kolonBirim;
        private System.Windows.Forms.DataGridTextBoxColumn kolonKontrolMiktari;
        private System.Windows.Forms.Panel panPrice;
        private System.Windows.Forms.Label labelTutar;
        private System.Windows.Forms.TextBox textAltIndTutar;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label labelIndirim;
        private System.Windows.Forms.Label labelKdv;
        private System.Windows.Forms.Label labelNET;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label labelMiktar;
        private System.Windows.Forms.TabPage tabSevk;
        private System.Windows.Forms.TextBox textShipAdrName;
        private System.Windows.Forms.TextBox textShipAdrCode;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.TextBox textShipName;
        private System.Windows.Forms.TextBox textShipCode;
        private System.Windows.Forms.Label label15;

        /// <summary>
        /// InitializeComponent runs before the load so the controls exist, but they are bound to
        /// fis only later in the Load handler.
        /// </summary>
        public fFicheToplamaKontrol(int id)
        {
            InitializeComponent();
            fis = clsToplamaKontrolFisi.Load(id);
        }


        /// <summary>
        /// The order matters: the header is bound first, then the grid's table style is pointed at
        /// the detail list's type name so the designer columns apply, and only then is the
        /// DataSource set. Saved column widths are restored under the key Name + "Malzeme", the
        /// same key the Closing handler saves to.
        /// </summary>
        private void fFicheToplamaKontrol_Load(object sender, EventArgs e)
        {
            tabSiparis.Dock = DockStyle.None;
            // Sets the tab control's top to 40 on a wide screen and to 20 otherwise.
            tabSiparis.Top = clsFormUtils.wideScreen ? 40 : 20;
            
            binding(true);
            gridMalzeme.TableStyles[0].MappingName = fis.detay.GetType().Name;
            gridMalzeme.DataSource = fis.detay;
            guncelle();
            clsGeneral.KolonGenislik(false, gridMalzeme, this.Name + "Malzeme");

            clsFormUtils.SettingsApply(gridMalzeme);
            Cursor.Current = Cursors.Default;

            // Users flagged with siparisGenelFiyatGoremez never see the money totals; the quantity
            // total outside panPrice stays visible.
            panPrice.Visible = !clsGeneral.aktifKullanici.siparisGenelFiyatGoremez;
        }

        /// <summary>
        /// Enter runs the same search as the Bul button, so a scanner that ends each code with
        /// Enter adds items without a tap.
        /// </summary>
        private void textAra_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Enter)
                cmdBul_Click(sender, e);
        }

        /// <summary>
        /// Handles one lookup and adds it to the document. Every failure is raised as an exception
        /// so the single catch below plays the error sound and shows an E#53.1 message.
        /// </summary>
        private void cmdBul_Click(object sender, EventArgs e)
        {            
            // The finally block leaves the whole text selected after each search. Pressing Enter
            // again without typing therefore only clears the box. An empty box (length 0,
            // selection 0) also just clears and returns.
            if (textAra.Text.Length == textAra.SelectionLength)
            {
                textAra.Text = "";
                return;
            }

            Cursor.Current = Cursors.WaitCursor;

            try
            {
                clsAraBul bulunan = new clsAraBul();
                bulunan.depoId = fis.depoID;
                // Barcode lookup is tried first; the stock code search runs only when no barcode
                // matched.
                if (!clsFormUtils.BarkodAra(textAra.Text, bulunan))
                    if (!clsFormUtils.StokAra(textAra.Text, bulunan, true))
                        throw new ApplicationException("Malzeme bulunamadı");


                if (bulunan.varyantli)
                {
                    if (!clsFormUtils.VaryantSec(bulunan))
                        throw new ApplicationException("Varyant Seçilmedi");
                }

                // The looked-up item's details, including its SL entries, are filled into this
                // detached row; it is never added to fis.detay itself.
                clsToplamaFisi.clsDetay malzeme = new clsToplamaFisi.clsDetay();
                if (!clsFormUtils.MalzemeBilgisiAl(bulunan, malzeme, true, false))
                    throw new ApplicationException("Malzeme çekilirken hata");


                // Items with location tracking or a track type of 1 or 2 need a stock-location or
                // serial/lot choice. The dialog is given the current document lines wrapped in a
                // new BindingList of baseFicheDetail.
                if (bulunan.LocTracking == 1 || bulunan.TrackType == 1 || bulunan.TrackType == 2)
                {
                    fItemSerialLotLoc fSLL = new fItemSerialLotLoc(
                        bulunan, malzeme, true, false,
                        27,
                        fis.depoID,
                        fis.depoID,
                        new BindingList<baseFicheDetail>(fis.detay.OfType<baseFicheDetail>().ToList())
                        );

                    // The dialog is disposed on both the cancel and the OK path; cancelling aborts
                    // the scan through the catch.
                    if (fSLL.ShowDialog() != DialogResult.OK)
                    {
                        fSLL.Dispose();
                        throw new ApplicationException("Stok yeri veya Lot No seçilmedi");
                    }
                    fSLL.Dispose();
                }

                bool isMevcut = false;
                bool isFazla = false;
                // A false result is told apart by the flags: isMevcut false means no usable row,
                // and isMevcut with isFazla means the row could not take the amount. The "row
                // full" branch shows a message with the finish sound instead of the error path.
                if (!KontrolluMalzemeArttir(bulunan, malzeme, ref isMevcut, ref isFazla))
                {
                    if (!isMevcut)
                        throw new ApplicationException("Malzeme fiş içerisinde bulunamadı");
                    else
                    {
                        if (isFazla)
                        {
                            Sound.ResourceSound(Resources.finish, true);
                            Cursor.Current = Cursors.Default;
                            MessageBox.Show("Malzeme Satırı doldu", "Dikkat");
                        }
                    }
                }
                else
                    Sound.ResourceSound(Resources.okey, true);

            }
            catch (Exception ex)
            {
                Cursor.Current = Cursors.Default;
                Sound.ResourceSound(Resources.error, true);
                MessageBox.Show("E#53.1: " + ex.Message, "Hata");
            }
            finally
            {
                Cursor.Current = Cursors.Default;
                textAra.Focus();
                textAra.SelectAll();
            }
        }

        /// <summary>
        /// Looks for a document row with the same stock, variant, location code and source SL
        /// reference as the first SL entry of the scanned item. It adds all scanned SL amounts to
        /// the first such row that still has a remaining quantity and returns true only when
        /// something was added. Because SL[0] is read, an item with no SL entries throws; the
        /// exception is caught and shown as E#53.4, and false is returned with isMevcut still
        /// false.
        /// </summary>
        bool KontrolluMalzemeArttir(clsAraBul bulunan, baseFicheDetail malzeme, ref bool isMevcut, ref bool isFazla)
        {
            bool artti = false;
            try
            {
                for (int i = 0; i < fis.detay.Count; i++)
                {
                    if (fis.detay[i].stokID == bulunan.stokID && fis.detay[i].varyantID == bulunan.varyantID && fis.detay[i].locCode == malzeme.SL[0].stokYeri && fis.detay[i].sltransId == malzeme.SL[0].sourceSLRef)
                    {
                        // A matching row with nothing remaining only sets isFazla, and the loop
                        // goes on to later rows. If a later row takes the amount, the method still
                        // returns true and the caller ignores isFazla.
                        if (fis.detay[i].kalanMiktar > 0)
                        {
                            isMevcut = true;
                            double total = 0;
                            foreach (var item in malzeme.SL)
                            {
                                total += item.miktar;
                            }
                            // The whole scan is rejected rather than partly applied. For example,
                            // kalanMiktar 5 with SL amounts 2 and 4 gives a total of 6, so nothing
                            // is added and isFazla is set.
                            if (fis.detay[i].kalanMiktar < total)
                            {
                                artti = false;
                                isFazla = true;
                                break;
                            }

                            foreach (var item in malzeme.SL)
                            {
                                // SL entries with the same line ref, SL ref and location are
                                // merged by adding to their amounts; any other entry is appended.
                                // Either way the row's miktar grows by the same amount, so it
                                // stays equal to the sum added through scans.
                                var result = fis.detay[i].SL.Where(c => c.sourceLineRef == item.sourceLineRef && c.sourceSLRef == item.sourceSLRef && c.stokYeri == item.stokYeri).ToList();
                                if (result.Count > 0)
                                {
                                    result.ForEach(c => c.miktar += item.miktar);
                                    fis.detay[i].miktar += item.miktar;
                                }
                                else
                                {
                                    fis.detay[i].SL.Add(item);
                                    fis.detay[i].miktar += item.miktar;
                                }
                            }

                            // Moves the grid to the changed row before guncelle, which reads
                            // CurrentRowIndex to restore the selection.
                            gridMalzeme.CurrentRowIndex = i;
                            guncelle(true);
                            artti = true;
                            break;
                        }
                        else
                            isFazla = true;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("E#53.4: " + ex.Message, "Hata");
            }
            return artti;
        }

        /// <summary>
        /// Opens the amount dialog for the selected row, prefilled with its current quantity and
        /// unit data. A negative CurrentRowIndex means the grid has no current row, so nothing
        /// happens.
        /// </summary>
        private void cmdMiktar_Click(object sender, EventArgs e)
        {
            try
            {
                if (gridMalzeme.CurrentRowIndex < 0) return;
                clsToplamaKontrolFisi.clsDetay malzeme = fis.detay[gridMalzeme.CurrentRowIndex];

                fAmountInput fMiktar = new fAmountInput(true, false, malzeme.DIVUNIT, malzeme.stokAdi, malzeme.birim, malzeme.miktar, malzeme.birimFiyat);
                fMiktar.zeroAmount = true;
                if (fMiktar.ShowDialog() == DialogResult.OK)
                {
                    // The new amount replaces miktar rather than adding to it, and it must fit
                    // within sipMiktar minus karMiktar. For example, sipMiktar 10 and karMiktar 4
                    // accept 6 but reject 7, because 10 - 4 - 7 = -1.
                    if (malzeme.sipMiktar - malzeme.karMiktar - fMiktar.miktar < 0)
                    {
                        MessageBox.Show("Kalan sipariş miktarından büyük bir değer girdiniz!", "Hata", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                    }
                    else
                    {
                        malzeme.miktar = fMiktar.miktar;
                        guncelle(true);
                    }
                    textAra.Focus();
                    textAra.SelectAll();
                }
                fMiktar.Dispose();
            }
            catch (Exception ex)
            {
                MessageBox.Show("E#53.5: " + ex.Message, "Hata");
            }
        }

        /// <summary>
        /// Three checks run before sending: a Yes to save, at least one entered line
        /// (GirelenBilgiVarmi), and an extra Yes when lines are still unscanned (EksikOkutmaVarmi).
        /// The second prompt defaults to No. The form's DialogResult becomes OK only after a
        /// successful send, so a failed send leaves the form open with the data intact.
        /// </summary>
        private void cmdSave_Click(object sender, EventArgs e)
        {
            try
            {
                if (MessageBox.Show("Toplama kontrol fişini kayıt etmek istiyor musunuz?", "Onay", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) != DialogResult.Yes)
                    return;

                if (!fis.GirelenBilgiVarmi)
                {
                    MessageBox.Show("Hiç bir giriş yapılmadı", "Dikkat");
                    return;
                }

                if (fis.EksikOkutmaVarmi && MessageBox.Show("Toplama kontrol tamamlanmamış.\nDevam edilsin mi?", "Onay", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
                    return;

                if (BilgiGonder())
                {
                    DialogResult = DialogResult.OK;
                    MessageBox.Show("Toplama Kontrol Fişi başarı ile kaydedildi.", "Dikkat");
                    return;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("E#53.6: " + ex.Message, "Hata");
            }
        }

        /// <summary>
        /// Shows a progress dialog and picks the send route: when isDoShip is 0, the document goes
        /// through clsLogoObject as a dispatch note; otherwise it goes through clsDatabase.
        /// Failures are raised as ArgumentException so each branch's single catch reports them and
        /// false is returned. The progress dialog is closed and disposed on every path that
        /// returns.
        /// </summary>
        bool BilgiGonder()
        {
            var durum = false;
            fResultMessage dlg = new fResultMessage("Gönderim", true, 1);
            dlg.Show();
            if (fis.isDoShip == 0)
            {
                try
                {                    
                    dlg.MesajGoster("Lütfen bekleyiniz.\nUzak sunucu bağlantısı yapılıyor...");
                    // A failed connect shows its own message and then throws, so the user sees two
                    // message boxes, the second being E#53.7.
                    if (!clsLogoObject.StartLObjectConnect())
                    {
                        MessageBox.Show("Uzak server a bağlanılamadı!", "Dikkat");
                        throw new ArgumentException("bağlantı hatası", "original");
                    }
                    dlg.MesajGoster("Toplama Kontrol için İrsaliye gönderiliyor...");
                    if (!clsLogoObject.SendOneToplamaKontrolIcinIrsaliyeToServerObject(fis))
                        throw new ArgumentException("Toplama Kontrol İrsaliye hatası", "original");

                    dlg.MesajGoster("");
                    durum = true;
                }
                catch (Exception ex)
                {
                    MessageBox.Show("E#53.7: " + ex.Message, "Hata");
                }
                finally
                {
                    // Runs on success and on failure, so a connection opened before an error is
                    // still stopped; it is only stopped while the client reports Connected.
                    if (clsGeneral.LObjectClient != null && clsGeneral.LObjectClient.Client.Connected)
                    {
                        dlg.MesajGoster("Uzak sunucu bağlantısı kapatılıyor...");
                        clsLogoObject.StopLObjectConnect();
                    }
                }
                dlg.Close();
                dlg.Dispose();
                return durum;
            }
            else
            {
                try
                {
                    dlg.MesajGoster("Lütfen bekleyiniz.\nUzak sunucu bağlantısı yapılıyor...");
                    if (!clsDatabase.StartSqlConnect())
                    {
                        MessageBox.Show("Uzak server a bağlanılamadı!", "Dikkat");
                        throw new ArgumentException("bağlantı hatası", "original");
                    }
                    dlg.MesajGoster("Toplama kontrol fişi gönderiliyor...");
                    if (!clsDatabase.SendToplamaKontrolFisiToServer(fis))
                        throw new ArgumentException("toplama kontrol fisi hatası", "original");

                    // On success the SQL connection is stopped here; the finally below stops it
                    // again whenever clsGeneral.sqlConn is still non-null.
                    if (clsGeneral.sqlConn != null)
                    {
                        dlg.MesajGoster("Uzak sunucu bağlantısı kapatılıyor...");
                        clsDatabase.StopSqlConnect();
                    }
                    dlg.MesajGoster("");
                    durum = true;
                }
                catch (Exception ex)
                {
                    MessageBox.Show("E#53.8: " + ex.Message, "Hata");
                }
                finally
                {
                    // Also covers the error path, so a connection opened before a failed send is
                    // stopped.
                    if (clsGeneral.sqlConn != null)
                    {
                        dlg.MesajGoster("Uzak sunucu bağlantısı kapatılıyor...");
                        clsDatabase.StopSqlConnect();
                    }
                }
                dlg.Close();
                dlg.Dispose();
                return durum;
            }
        }

        /// <summary>
        /// Keeps the whole current row highlighted as the user moves between cells.
        /// </summary>
        private void gridMalzeme_CurrentCellChanged(object sender, EventArgs e)
        {
            if (gridMalzeme.CurrentRowIndex > -1)
                gridMalzeme.Select(gridMalzeme.CurrentRowIndex);
        }

        private void cmdKalemSil_Click(object sender, EventArgs e)
        {
        }

        #region Functions

        /// <summary>
        /// Refresh without changing the grid selection; Load uses this form.
        /// </summary>
        void guncelle()
        {
            guncelle(false);
        }

        /// <summary>
        /// Recalculates the document totals and refreshes every bound header control. The bindings
        /// are cleared before TotalCal and then added again. binding(true) only adds, and WinForms
        /// rejects a second binding to the same control property, so clearing first is required.
        /// With islem set, all rows are unselected and the saved row is reselected; if it no longer
        /// exists, row 0 is used (for example, index 5 with 3 rows selects row 0).
        /// </summary>
        void guncelle(bool islem)
        {
            int index = 0;
            if (gridMalzeme.CurrentRowIndex > -1)
                index = gridMalzeme.CurrentRowIndex;
            binding(false);
            fis.TotalCal();
            binding(true);

            if (islem)
                for (int i = 0; i < fis.detay.Count; i++)
                    gridMalzeme.UnSelect(i);

            if (islem && fis.detay.Count > 0)
            {
                if (index < fis.detay.Count)
                {
                    gridMalzeme.CurrentRowIndex = index;
                    gridMalzeme.Select(index);
                }
                else
                {
                    gridMalzeme.CurrentRowIndex = 0;
                    gridMalzeme.Select(0);
                }
            }
        }

        /// <summary>
        /// Puts focus on the first useful field of the chosen tab: 0 is the header, 1 is the item
        /// grid with the search box selected, and 2 is the notes. Any other tab leaves focus where
        /// it is.
        /// </summary>
        private void tabSiparis_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch (tabSiparis.SelectedIndex)
            {
                case 0:
                    textBelgeNo.Focus();
                    break;
                case 1:
                    textAra.Focus();
                    textAra.SelectAll();
                    break;
                case 2:
                    textAciklama1.Focus();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Saves the user's column widths under the same key that Load read them from.
        /// </summary>
        private void fFicheToplamaKontrol_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            clsGeneral.KolonGenislik(true, gridMalzeme, this.Name + "Malzeme");
        }

        /// <summary>
        /// true adds the 22 bindings between the controls and fis, and false clears them. The two
        /// branches must cover the same controls so that guncelle can alternate them. The money
        /// totals are formatted as "n2" and the quantity total as "n0", with 0 used as the null
        /// value.
        /// </summary>
        private void binding(bool islem)
        {
            if (islem)
            {
                // OnPropertyChanged writes each edit back to fis on every change rather than when
                // focus leaves the control.
                textFisNo.DataBindings.Add("Text", fis, "fisNo", true, DataSourceUpdateMode.OnPropertyChanged);
                textCariKod.DataBindings.Add("Text", fis, "cariKod", true, DataSourceUpdateMode.OnPropertyChanged);
                textCariAdi.DataBindings.Add("Text", fis, "cariAdi", true, DataSourceUpdateMode.OnPropertyChanged);
                textProjeKod.DataBindings.Add("Text", fis, "projeKod", true, DataSourceUpdateMode.OnPropertyChanged);
                textProjeAdi.DataBindings.Add("Text", fis, "projeAdi", true, DataSourceUpdateMode.OnPropertyChanged);
                textShipCode.DataBindings.Add("Text", fis, "ShipCode", true, DataSourceUpdateMode.OnPropertyChanged);
                textShipName.DataBindings.Add("Text", fis, "ShipName", true, DataSourceUpdateMode.OnPropertyChanged);
                textShipAdrCode.DataBindings.Add("Text", fis, "ShipAdrCode", true, DataSourceUpdateMode.OnPropertyChanged);
                textShipAdrName.DataBindings.Add("Text", fis, "ShipAdrName", true, DataSourceUpdateMode.OnPropertyChanged);
                textBelgeNo.DataBindings.Add("Text", fis, "belgeNo", true, DataSourceUpdateMode.OnPropertyChanged);
                dtTarih.DataBindings.Add("Value", fis, "fisTarih", true, DataSourceUpdateMode.OnPropertyChanged);
                textAciklama1.DataBindings.Add("Text", fis, "aciklama1", true, DataSourceUpdateMode.OnPropertyChanged);
                textAciklama2.DataBindings.Add("Text", fis, "aciklama2", true, DataSourceUpdateMode.OnPropertyChanged);
                textAciklama3.DataBindings.Add("Text", fis, "aciklama3", true, DataSourceUpdateMode.OnPropertyChanged);
                textAciklama4.DataBindings.Add("Text", fis, "aciklama4", true, DataSourceUpdateMode.OnPropertyChanged);
                labelTutar.DataBindings.Add("Text", fis, "toplamTutar", true, DataSourceUpdateMode.OnPropertyChanged, 0, "n2");
                labelIndirim.DataBindings.Add("Text", fis, "GenelIndirim", true, DataSourceUpdateMode.OnPropertyChanged, 0, "n2");
                labelKdv.DataBindings.Add("Text", fis, "toplamKdv", true, DataSourceUpdateMode.OnPropertyChanged, 0, "n2");
                labelMiktar.DataBindings.Add("Text", fis, "toplamMiktar", true, DataSourceUpdateMode.OnPropertyChanged, 0, "n0");
                labelNET.DataBindings.Add("Text", fis, "Net", true, DataSourceUpdateMode.OnPropertyChanged, 0, "n2");
                textDepoAdi.DataBindings.Add("Text", fis, "depoAdi", true, DataSourceUpdateMode.OnPropertyChanged);
                textAltIndTutar.DataBindings.Add("Text", fis, "genelIndirimToplami", true, DataSourceUpdateMode.OnPropertyChanged, 0, "n2");
            }
            else
            {
                textFisNo.DataBindings.Clear();
                textCariKod.DataBindings.Clear();
                textCariAdi.DataBindings.Clear();
                textProjeKod.DataBindings.Clear();
                textProjeAdi.DataBindings.Clear();
                textShipCode.DataBindings.Clear();
                textShipName.DataBindings.Clear();
                textShipAdrCode.DataBindings.Clear();
                textShipAdrName.DataBindings.Clear();
                textBelgeNo.DataBindings.Clear();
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
                textDepoAdi.DataBindings.Clear();
                textAltIndTutar.DataBindings.Clear();
            }
        }

        /// <summary>
        /// Any error from reconnecting is shown as E#53.9 instead of propagating out of the click.
        /// </summary>
        private void cmdReConnect_Click(object sender, EventArgs e)
        {
            try
            {
                clsFormUtils.ReConnect();
            }
            catch (Exception ex)
            {
                MessageBox.Show("E#53.9: " + ex.Message, "Hata");
            }
        }

        /// <summary>
        /// The No button is the default, so an accidental Enter does not leave the screen; only Yes
        /// sets DialogResult to Cancel.
        /// </summary>
        private void cmdCancel_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (MessageBox.Show("Toplama kontrol fişinden çıkmak istiyor musunuz?", "Dikkat", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                    DialogResult = DialogResult.Cancel;
            }
            catch (Exception ex)
            {
                MessageBox.Show("E#53.10: " + ex.Message, "Hata");
            }
        }

        #endregion

        /// <summary>
        /// Disposes the designer component container, if any, before the base form's disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Builds the four-tab layout (Genel, Malzeme, Toplam and Sevk) with the Gönder, Vazgeç and
        /// reconnect buttons under it. It wires the Load, Closing, grid, search, tab and button
        /// events handled above. The grid's table style defines the columns mapped by property name
        /// onto the detail rows.
        /// </summary>
        private void InitializeComponent()
        {
            this.cmdReConnect = new System.Windows.Forms.Button();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.cmdSave = new System.Windows.Forms.Button();
            this.tabSiparis = new System.Windows.Forms.TabControl();
            this.tabGenel = new System.Windows.Forms.TabPage();
            this.textFisNo = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.dtTarih = new System.Windows.Forms.DateTimePicker();
            this.textDepoAdi = new System.Windows.Forms.TextBox();
            this.textProjeAdi = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.textProjeKod = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.textBelgeNo = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.textCariAdi = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.textCariKod = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.tabSatir = new System.Windows.Forms.TabPage();
            this.customOption = new GalneNor.Controls.customInputOption();
            this.gridMalzeme = new System.Windows.Forms.DataGrid();
            this.dataGridTableStyle1 = new System.Windows.Forms.DataGridTableStyle();
            this.kolonKod = new System.Windows.Forms.DataGridTextBoxColumn();
            this.kolonStokAdi = new System.Windows.Forms.DataGridTextBoxColumn();
            this.kolonVaryantKod = new System.Windows.Forms.DataGridTextBoxColumn();
            this.kolonVaryantAdi = new System.Windows.Forms.DataGridTextBoxColumn();
            this.kolonToplamaMiktari = new System.Windows.Forms.DataGridTextBoxColumn();
            this.kolonKalanMiktar = new System.Windows.Forms.DataGridTextBoxColumn();
            this.kolonMiktar = new System.Windows.Forms.DataGridTextBoxColumn();
            this.kolonBirim = new System.Windows.Forms.DataGridTextBoxColumn();
            this.cmdBul = new System.Windows.Forms.Button();
            this.textAra = new System.Windows.Forms.TextBox();
            this.cmdMiktar = new System.Windows.Forms.Button();
            this.cmdKalemSil = new System.Windows.Forms.Button();
            this.tabToplam = new System.Windows.Forms.TabPage();
            this.labelMiktar = new System.Windows.Forms.Label();
            this.panPrice = new System.Windows.Forms.Panel();
            this.labelTutar = new System.Windows.Forms.Label();
            this.textAltIndTutar = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.labelIndirim = new System.Windows.Forms.Label();
            this.labelKdv = new System.Windows.Forms.Label();
            this.labelNET = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.textAciklama4 = new System.Windows.Forms.TextBox();
            this.textAciklama3 = new System.Windows.Forms.TextBox();
            this.textAciklama2 = new System.Windows.Forms.TextBox();
            this.textAciklama1 = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.kolonKontrolMiktari = new System.Windows.Forms.DataGridTextBoxColumn();
            this.tabSevk = new System.Windows.Forms.TabPage();
            this.textShipAdrName = new System.Windows.Forms.TextBox();
            this.textShipAdrCode = new System.Windows.Forms.TextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.textShipName = new System.Windows.Forms.TextBox();
            this.textShipCode = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.tabSiparis.SuspendLayout();
            this.tabGenel.SuspendLayout();
            this.tabSatir.SuspendLayout();
            this.tabToplam.SuspendLayout();
            this.panPrice.SuspendLayout();
            this.tabSevk.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmdReConnect
            // 
            this.cmdReConnect.Location = new System.Drawing.Point(67, 291);
            this.cmdReConnect.Name = "cmdReConnect";
            this.cmdReConnect.Size = new System.Drawing.Size(69, 26);
            this.cmdReConnect.TabIndex = 30;
            this.cmdReConnect.Text = "Y.. Bağlan";
            this.cmdReConnect.Click += new System.EventHandler(this.cmdReConnect_Click);
            // 
            // cmdCancel
            // 
            this.cmdCancel.Location = new System.Drawing.Point(177, 291);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(60, 26);
            this.cmdCancel.TabIndex = 29;
            this.cmdCancel.Text = "Vazgeç";
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // cmdSave
            // 
            this.cmdSave.Location = new System.Drawing.Point(4, 291);
            this.cmdSave.Name = "cmdSave";
            this.cmdSave.Size = new System.Drawing.Size(57, 26);
            this.cmdSave.TabIndex = 28;
            this.cmdSave.Text = "Gönder";
            this.cmdSave.Click += new System.EventHandler(this.cmdSave_Click);
            // 
            // tabSiparis
            // 
            this.tabSiparis.Controls.Add(this.tabGenel);
            this.tabSiparis.Controls.Add(this.tabSatir);
            this.tabSiparis.Controls.Add(this.tabToplam);
            this.tabSiparis.Controls.Add(this.tabSevk);
            this.tabSiparis.Location = new System.Drawing.Point(0, 20);
            this.tabSiparis.Name = "tabSiparis";
            this.tabSiparis.SelectedIndex = 0;
            this.tabSiparis.Size = new System.Drawing.Size(240, 265);
            this.tabSiparis.TabIndex = 27;
            this.tabSiparis.SelectedIndexChanged += new System.EventHandler(this.tabSiparis_SelectedIndexChanged);
            // 
            // tabGenel
            // 
            this.tabGenel.Controls.Add(this.textFisNo);
            this.tabGenel.Controls.Add(this.label7);
            this.tabGenel.Controls.Add(this.dtTarih);
            this.tabGenel.Controls.Add(this.textDepoAdi);
            this.tabGenel.Controls.Add(this.textProjeAdi);
            this.tabGenel.Controls.Add(this.label8);
            this.tabGenel.Controls.Add(this.textProjeKod);
            this.tabGenel.Controls.Add(this.label9);
            this.tabGenel.Controls.Add(this.textBelgeNo);
            this.tabGenel.Controls.Add(this.label5);
            this.tabGenel.Controls.Add(this.label4);
            this.tabGenel.Controls.Add(this.label3);
            this.tabGenel.Controls.Add(this.textCariAdi);
            this.tabGenel.Controls.Add(this.label2);
            this.tabGenel.Controls.Add(this.textCariKod);
            this.tabGenel.Controls.Add(this.label1);
            this.tabGenel.Location = new System.Drawing.Point(4, 25);
            this.tabGenel.Name = "tabGenel";
            this.tabGenel.Size = new System.Drawing.Size(232, 236);
            this.tabGenel.Text = "Genel";
            // 
            // textFisNo
            // 
            this.textFisNo.Location = new System.Drawing.Point(65, 3);
            this.textFisNo.Name = "textFisNo";
            this.textFisNo.ReadOnly = true;
            this.textFisNo.Size = new System.Drawing.Size(164, 23);
            this.textFisNo.TabIndex = 65;
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(3, 3);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(56, 20);
            this.label7.Text = "Fiş No";
            // 
            // dtTarih
            // 
            this.dtTarih.CustomFormat = "dd.MM.yyyy       HH:mm";
            this.dtTarih.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtTarih.Location = new System.Drawing.Point(65, 111);
            this.dtTarih.Name = "dtTarih";
            this.dtTarih.Size = new System.Drawing.Size(164, 24);
            this.dtTarih.TabIndex = 56;
            // 
            // textDepoAdi
            // 
            this.textDepoAdi.Location = new System.Drawing.Point(65, 83);
            this.textDepoAdi.Name = "textDepoAdi";
            this.textDepoAdi.ReadOnly = true;
            this.textDepoAdi.Size = new System.Drawing.Size(164, 23);
            this.textDepoAdi.TabIndex = 55;
            // 
            // textProjeAdi
            // 
            this.textProjeAdi.Location = new System.Drawing.Point(65, 208);
            this.textProjeAdi.Name = "textProjeAdi";
            this.textProjeAdi.ReadOnly = true;
            this.textProjeAdi.Size = new System.Drawing.Size(164, 23);
            this.textProjeAdi.TabIndex = 47;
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
            this.textProjeKod.Size = new System.Drawing.Size(164, 23);
            this.textProjeKod.TabIndex = 46;
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(3, 183);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(67, 20);
            this.label9.Text = "Proje Kod";
            // 
            // textBelgeNo
            // 
            this.textBelgeNo.Location = new System.Drawing.Point(65, 145);
            this.textBelgeNo.MaxLength = 16;
            this.textBelgeNo.Name = "textBelgeNo";
            this.textBelgeNo.Size = new System.Drawing.Size(164, 23);
            this.textBelgeNo.TabIndex = 45;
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
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(3, 86);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 20);
            this.label3.Text = "Depo";
            // 
            // textCariAdi
            // 
            this.textCariAdi.Location = new System.Drawing.Point(65, 56);
            this.textCariAdi.Name = "textCariAdi";
            this.textCariAdi.ReadOnly = true;
            this.textCariAdi.Size = new System.Drawing.Size(164, 23);
            this.textCariAdi.TabIndex = 41;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(3, 56);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 20);
            this.label2.Text = "Cari Adı";
            // 
            // textCariKod
            // 
            this.textCariKod.Location = new System.Drawing.Point(65, 31);
            this.textCariKod.Name = "textCariKod";
            this.textCariKod.ReadOnly = true;
            this.textCariKod.Size = new System.Drawing.Size(164, 23);
            this.textCariKod.TabIndex = 40;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(3, 31);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(56, 20);
            this.label1.Text = "Cari Kod";
            // 
            // tabSatir
            // 
            this.tabSatir.Controls.Add(this.customOption);
            this.tabSatir.Controls.Add(this.gridMalzeme);
            this.tabSatir.Controls.Add(this.cmdBul);
            this.tabSatir.Controls.Add(this.textAra);
            this.tabSatir.Controls.Add(this.cmdMiktar);
            this.tabSatir.Controls.Add(this.cmdKalemSil);
            this.tabSatir.Location = new System.Drawing.Point(4, 25);
            this.tabSatir.Name = "tabSatir";
            this.tabSatir.Size = new System.Drawing.Size(232, 236);
            this.tabSatir.Text = "Malzeme";
            // 
            // customOption
            // 
            this.customOption.Location = new System.Drawing.Point(3, 3);
            this.customOption.Name = "customOption";
            this.customOption.Size = new System.Drawing.Size(32, 23);
            this.customOption.TabIndex = 13;
            this.customOption.Text = "customInputOption1";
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
            this.dataGridTableStyle1.GridColumnStyles.Add(this.kolonStokAdi);
            this.dataGridTableStyle1.GridColumnStyles.Add(this.kolonVaryantKod);
            this.dataGridTableStyle1.GridColumnStyles.Add(this.kolonVaryantAdi);
            this.dataGridTableStyle1.GridColumnStyles.Add(this.kolonToplamaMiktari);
            this.dataGridTableStyle1.GridColumnStyles.Add(this.kolonKalanMiktar);
            this.dataGridTableStyle1.GridColumnStyles.Add(this.kolonMiktar);
            this.dataGridTableStyle1.GridColumnStyles.Add(this.kolonBirim);
            // 
            // kolonKod
            // 
            this.kolonKod.Format = "";
            this.kolonKod.HeaderText = "Stok Kod";
            this.kolonKod.MappingName = "stokKod";
            this.kolonKod.Width = 80;
            // 
            // kolonStokAdi
            // 
            this.kolonStokAdi.Format = "";
            this.kolonStokAdi.HeaderText = "Stok Adı";
            this.kolonStokAdi.MappingName = "stokAdi";
            this.kolonStokAdi.Width = 180;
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
            // kolonToplamaMiktari
            // 
            this.kolonToplamaMiktari.Format = "";
            this.kolonToplamaMiktari.HeaderText = "Toplama Miktar";
            this.kolonToplamaMiktari.MappingName = "sipMiktar";
            this.kolonToplamaMiktari.Width = 70;
            // 
            // kolonKalanMiktar
            // 
            this.kolonKalanMiktar.Format = "";
            this.kolonKalanMiktar.HeaderText = "Kalan Miktar";
            this.kolonKalanMiktar.MappingName = "kalanMiktar";
            this.kolonKalanMiktar.Width = 70;
            // 
            // kolonMiktar
            // 
            this.kolonMiktar.Format = "";
            this.kolonMiktar.HeaderText = "Miktar";
            this.kolonMiktar.MappingName = "miktar";
            this.kolonMiktar.Width = 70;
            // 
            // kolonBirim
            // 
            this.kolonBirim.Format = "";
            this.kolonBirim.HeaderText = "Birim";
            this.kolonBirim.MappingName = "birim";
            this.kolonBirim.Width = 60;
            // 
            // cmdBul
            // 
            this.cmdBul.Location = new System.Drawing.Point(157, 3);
            this.cmdBul.Name = "cmdBul";
            this.cmdBul.Size = new System.Drawing.Size(44, 23);
            this.cmdBul.TabIndex = 8;
            this.cmdBul.TabStop = false;
            this.cmdBul.Text = "Bul";
            this.cmdBul.Click += new System.EventHandler(this.cmdBul_Click);
            // 
            // textAra
            // 
            this.textAra.Location = new System.Drawing.Point(36, 3);
            this.textAra.Name = "textAra";
            this.textAra.Size = new System.Drawing.Size(115, 23);
            this.textAra.TabIndex = 7;
            this.textAra.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textAra_KeyPress);
            // 
            // cmdMiktar
            // 
            this.cmdMiktar.Location = new System.Drawing.Point(172, 208);
            this.cmdMiktar.Name = "cmdMiktar";
            this.cmdMiktar.Size = new System.Drawing.Size(57, 26);
            this.cmdMiktar.TabIndex = 12;
            this.cmdMiktar.TabStop = false;
            this.cmdMiktar.Text = "Miktar";
            this.cmdMiktar.Click += new System.EventHandler(this.cmdMiktar_Click);
            // 
            // cmdKalemSil
            // 
            this.cmdKalemSil.Location = new System.Drawing.Point(3, 208);
            this.cmdKalemSil.Name = "cmdKalemSil";
            this.cmdKalemSil.Size = new System.Drawing.Size(57, 26);
            this.cmdKalemSil.TabIndex = 11;
            this.cmdKalemSil.TabStop = false;
            this.cmdKalemSil.Text = "Sil";
            this.cmdKalemSil.Visible = false;
            this.cmdKalemSil.Click += new System.EventHandler(this.cmdKalemSil_Click);
            // 
            // tabToplam
            // 
            this.tabToplam.Controls.Add(this.labelMiktar);
            this.tabToplam.Controls.Add(this.panPrice);
            this.tabToplam.Controls.Add(this.label16);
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
            // labelMiktar
            // 
            this.labelMiktar.Location = new System.Drawing.Point(104, 97);
            this.labelMiktar.Name = "labelMiktar";
            this.labelMiktar.Size = new System.Drawing.Size(120, 20);
            this.labelMiktar.Text = "0";
            this.labelMiktar.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // panPrice
            // 
            this.panPrice.Controls.Add(this.labelTutar);
            this.panPrice.Controls.Add(this.textAltIndTutar);
            this.panPrice.Controls.Add(this.label13);
            this.panPrice.Controls.Add(this.label14);
            this.panPrice.Controls.Add(this.labelIndirim);
            this.panPrice.Controls.Add(this.labelKdv);
            this.panPrice.Controls.Add(this.labelNET);
            this.panPrice.Controls.Add(this.label12);
            this.panPrice.Controls.Add(this.label11);
            this.panPrice.Controls.Add(this.label10);
            this.panPrice.Location = new System.Drawing.Point(3, 121);
            this.panPrice.Name = "panPrice";
            this.panPrice.Size = new System.Drawing.Size(226, 110);
            // 
            // labelTutar
            // 
            this.labelTutar.Location = new System.Drawing.Point(93, 29);
            this.labelTutar.Name = "labelTutar";
            this.labelTutar.Size = new System.Drawing.Size(128, 20);
            this.labelTutar.Text = "0,00";
            this.labelTutar.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // textAltIndTutar
            // 
            this.textAltIndTutar.Location = new System.Drawing.Point(121, 6);
            this.textAltIndTutar.Name = "textAltIndTutar";
            this.textAltIndTutar.ReadOnly = true;
            this.textAltIndTutar.Size = new System.Drawing.Size(100, 23);
            this.textAltIndTutar.TabIndex = 71;
            // 
            // label13
            // 
            this.label13.Location = new System.Drawing.Point(7, 7);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(107, 20);
            this.label13.Text = "Alt İndirim Tutar";
            // 
            // label14
            // 
            this.label14.Location = new System.Drawing.Point(7, 29);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(100, 20);
            this.label14.Text = "Toplam Tutar";
            // 
            // labelIndirim
            // 
            this.labelIndirim.Location = new System.Drawing.Point(93, 49);
            this.labelIndirim.Name = "labelIndirim";
            this.labelIndirim.Size = new System.Drawing.Size(128, 20);
            this.labelIndirim.Text = "0,00";
            this.labelIndirim.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // labelKdv
            // 
            this.labelKdv.Location = new System.Drawing.Point(93, 69);
            this.labelKdv.Name = "labelKdv";
            this.labelKdv.Size = new System.Drawing.Size(128, 20);
            this.labelKdv.Text = "0,00";
            this.labelKdv.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // labelNET
            // 
            this.labelNET.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.labelNET.Location = new System.Drawing.Point(93, 89);
            this.labelNET.Name = "labelNET";
            this.labelNET.Size = new System.Drawing.Size(128, 20);
            this.labelNET.Text = "0,00";
            this.labelNET.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label12
            // 
            this.label12.Location = new System.Drawing.Point(7, 89);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(100, 20);
            this.label12.Text = "NET";
            // 
            // label11
            // 
            this.label11.Location = new System.Drawing.Point(7, 69);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(100, 20);
            this.label11.Text = "Toplam KDV";
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(7, 49);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(100, 20);
            this.label10.Text = "Toplam İndirim";
            // 
            // label16
            // 
            this.label16.Location = new System.Drawing.Point(6, 97);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(107, 20);
            this.label16.Text = "Toplam Miktar";
            // 
            // textAciklama4
            // 
            this.textAciklama4.Location = new System.Drawing.Point(65, 69);
            this.textAciklama4.MaxLength = 50;
            this.textAciklama4.Name = "textAciklama4";
            this.textAciklama4.Size = new System.Drawing.Size(164, 23);
            this.textAciklama4.TabIndex = 32;
            // 
            // textAciklama3
            // 
            this.textAciklama3.Location = new System.Drawing.Point(65, 47);
            this.textAciklama3.MaxLength = 50;
            this.textAciklama3.Name = "textAciklama3";
            this.textAciklama3.Size = new System.Drawing.Size(164, 23);
            this.textAciklama3.TabIndex = 31;
            // 
            // textAciklama2
            // 
            this.textAciklama2.Location = new System.Drawing.Point(65, 25);
            this.textAciklama2.MaxLength = 50;
            this.textAciklama2.Name = "textAciklama2";
            this.textAciklama2.Size = new System.Drawing.Size(164, 23);
            this.textAciklama2.TabIndex = 30;
            // 
            // textAciklama1
            // 
            this.textAciklama1.Location = new System.Drawing.Point(65, 3);
            this.textAciklama1.MaxLength = 50;
            this.textAciklama1.Name = "textAciklama1";
            this.textAciklama1.Size = new System.Drawing.Size(164, 23);
            this.textAciklama1.TabIndex = 29;
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(3, 3);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(67, 20);
            this.label6.Text = "Açıklama";
            // 
            // kolonKontrolMiktari
            // 
            this.kolonKontrolMiktari.Format = "";
            this.kolonKontrolMiktari.HeaderText = "Kontrol Miktarı";
            this.kolonKontrolMiktari.MappingName = "sipMiktar";
            this.kolonKontrolMiktari.Width = 70;
            // 
            // tabSevk
            // 
            this.tabSevk.Controls.Add(this.textShipAdrName);
            this.tabSevk.Controls.Add(this.textShipAdrCode);
            this.tabSevk.Controls.Add(this.label18);
            this.tabSevk.Controls.Add(this.textShipName);
            this.tabSevk.Controls.Add(this.textShipCode);
            this.tabSevk.Controls.Add(this.label15);
            this.tabSevk.Location = new System.Drawing.Point(4, 25);
            this.tabSevk.Name = "tabSevk";
            this.tabSevk.Size = new System.Drawing.Size(232, 236);
            this.tabSevk.Text = "Sevk";
            // 
            // textShipAdrName
            // 
            this.textShipAdrName.Location = new System.Drawing.Point(3, 148);
            this.textShipAdrName.Multiline = true;
            this.textShipAdrName.Name = "textShipAdrName";
            this.textShipAdrName.ReadOnly = true;
            this.textShipAdrName.Size = new System.Drawing.Size(226, 79);
            this.textShipAdrName.TabIndex = 88;
            // 
            // textShipAdrCode
            // 
            this.textShipAdrCode.Location = new System.Drawing.Point(63, 123);
            this.textShipAdrCode.Name = "textShipAdrCode";
            this.textShipAdrCode.ReadOnly = true;
            this.textShipAdrCode.Size = new System.Drawing.Size(166, 23);
            this.textShipAdrCode.TabIndex = 87;
            // 
            // label18
            // 
            this.label18.Location = new System.Drawing.Point(3, 125);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(65, 20);
            this.label18.Text = "S. Adresi";
            // 
            // textShipName
            // 
            this.textShipName.Location = new System.Drawing.Point(3, 34);
            this.textShipName.Multiline = true;
            this.textShipName.Name = "textShipName";
            this.textShipName.ReadOnly = true;
            this.textShipName.Size = new System.Drawing.Size(226, 82);
            this.textShipName.TabIndex = 86;
            // 
            // textShipCode
            // 
            this.textShipCode.Location = new System.Drawing.Point(65, 9);
            this.textShipCode.Name = "textShipCode";
            this.textShipCode.ReadOnly = true;
            this.textShipCode.Size = new System.Drawing.Size(164, 23);
            this.textShipCode.TabIndex = 85;
            // 
            // label15
            // 
            this.label15.Location = new System.Drawing.Point(3, 9);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(56, 20);
            this.label15.Text = "S. Cari";
            // 
            // fFicheToplamaKontrol
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.Controls.Add(this.cmdReConnect);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.cmdSave);
            this.Controls.Add(this.tabSiparis);
            this.Name = "fFicheToplamaKontrol";
            this.Text = "Toplama Kontrol Fişi";
            this.Load += new System.EventHandler(this.fFicheToplamaKontrol_Load);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.fFicheToplamaKontrol_Closing);
            this.tabSiparis.ResumeLayout(false);
            this.tabGenel.ResumeLayout(false);
            this.tabSatir.ResumeLayout(false);
            this.tabToplam.ResumeLayout(false);
            this.panPrice.ResumeLayout(false);
            this.tabSevk.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
