/*
 * Shows the result of a stock count in a grid and sends it on as a count e-mail or as
 * count-surplus or count-shortage slips. On load, sayimSonucuGetirEski opens the shared SQL
 * connection and builds the 22-column table of sonucTablosuOlustur. It fills that table either
 * from the counted lines alone (sayilanlariGetir, when the sayilan flag is set) or by matching
 * counted quantities against open stock lines and on-hand totals for the warehouse and date held
 * in belge. Each row carries on-hand, counted, surplus (FAZLA) and shortage (EKSIK), and a count
 * shared by several stock lines is spread by the per-item loop or by sonuclariEkle. All three send
 * buttons copy the bound grid into a new tempdb table through SayimTabloGonder, then pass the
 * resulting clsSayimEmail to BilgiGonder, which uses clsLogoObject to reach the remote server. The
 * grid must therefore be filled before any send, since SayimTabloGonder reads its cells by column
 * position.
 */
namespace GalneNor.Forms
{
    using GalneNor.General;
    using GalneNor.Siniflar;
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Data.SqlClient;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;

    /// <summary>
    /// Derives from fResultBase. Both constructor arguments are stored before the Load event, which
    /// is where all the data is read.
    /// </summary>
    public class fReportCounting : fResultBase
    {
        /// <summary>
        /// Count document that supplies the warehouse id (depoID), the cut-off date (tarih), the
        /// raw SQL filter fragment sayimlar and the price-code prefixes. Every query in this form
        /// reads it, and so does the e-mail object.
        /// </summary>
        private clsSayimSonuclandir belge;
        private Button cmdClose;
        private Button cmdEmailGonder;
        private Button cmdSayimEksikGonder;
        private Button cmdSayimFazlaGonder;
        /// <summary>
        /// Designer container. It stays null unless components are added to it, and Dispose checks
        /// for that.
        /// </summary>
        private IContainer components = null;
        /// <summary>
        /// Bound at the end of loading to the result DataTable. SayimTabloGonder reads this
        /// DataSource back and reads its cells by row and column index.
        /// </summary>
        private DataGrid gridSayimSonucu;
        /// <summary>
        /// Holds the 22 column styles. Their order must match the DataTable columns so that the
        /// grid indices used when sending are correct.
        /// </summary>
        private DataGridTableStyle dataGridTableStyle1;
        private DataGridTextBoxColumn kolonBirim;
        private DataGridTextBoxColumn kolonCode;
        private DataGridTextBoxColumn kolonEksik;
        private DataGridTextBoxColumn kolonExpdate;
        private DataGridTextBoxColumn kolonFazla;
        private DataGridTextBoxColumn kolonFiyat;
        private DataGridTextBoxColumn kolonID;
        private DataGridTextBoxColumn kolonLoc;
        private DataGridTextBoxColumn kolonLoccardcode;
        private DataGridTextBoxColumn kolonLoctracking;
        private DataGridTextBoxColumn kolonName;
        private DataGridTextBoxColumn kolonOnhand;
        private DataGridTextBoxColumn kolonSayim;
        private DataGridTextBoxColumn kolonSeriLot;
        private DataGridTextBoxColumn kolonSlcardcode;
        private DataGridTextBoxColumn kolonSltransref;
        private DataGridTextBoxColumn kolonStlineref;
        private DataGridTextBoxColumn kolonTracktype;
        private DataGridTextBoxColumn kolonType;
        private DataGridTextBoxColumn kolonVaryantAdi;
        private DataGridTextBoxColumn kolonVaryantKod;
        private DataGridTextBoxColumn kolonVID;
        private DataGridTextBoxColumn dataGridTextBoxColumn1;
        private DataGridTextBoxColumn dataGridTextBoxColumn2;
        /// <summary>
        /// When true, only what was counted is listed, through sayilanlariGetir. When false, stock
        /// that was not counted is also listed with SAYIM 0, so its whole on-hand shows as
        /// shortage.
        /// </summary>
        private bool sayilan;

        /// <summary>
        /// InitializeComponent runs first so the controls exist. The stored belge and sayilan are
        /// only read later, by the Load handler and the buttons.
        /// </summary>
        public fReportCounting(clsSayimSonuclandir belge, bool sayilan)
        {
            this.InitializeComponent();
            this.belge = belge;
            this.sayilan = sayilan;
        }

        /// <summary>
        /// Setting DialogResult is all the close button does; for a form shown modally this ends
        /// the dialog with Cancel.
        /// </summary>
        private void cmdClose_Click(object sender, EventArgs e)
        {
            base.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Plain e-mail send. It builds the temp table and the e-mail object and sends them as
        /// sayimEmail. Unlike the slip buttons it asks for no permission or confirmation and does
        /// not set depoID on the object.
        /// </summary>
        private void cmdEmailGonder_Click(object sender, EventArgs e)
        {
            // A null result means SayimTabloGonder has already shown its own error, so nothing is
            // sent.
            clsSayimEmail email = this.SayimTabloGonder();
            if (email != null)
            {
                // The return value is ignored here, so this button shows no success message.
                this.BilgiGonder(email, clsIletisim.enumType.sayimEmail);
            }
        }

        /// <summary>
        /// Shortage slip. The permission check runs first and short-circuits, so a user without the
        /// right never sees the prompt. The prompt defaults to No (Button2), so pressing Enter
        /// cancels.
        /// </summary>
        private void cmdSayimEksikGonder_Click(object sender, EventArgs e)
        {
            if (this.sayimBelgeAktarYetki() && (MessageBox.Show("Sayım Eksiği fişi göndermek istiyor musunuz?", "Onay", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes))
            {
                clsSayimEmail email = this.SayimTabloGonder();
                if (email != null)
                {
                    // The slip types carry the warehouse id, which is set only after the temp
                    // table exists.
                    email.depoID = this.belge.depoID;
                    // The success message appears only when BilgiGonder returns true. On failure
                    // this handler adds no message of its own.
                    if (this.BilgiGonder(email, clsIletisim.enumType.sayimEksikFisi))
                    {
                        MessageBox.Show("Sayım Eksiği Gönderildi", "Bilgi");
                    }
                }
            }
        }

        /// <summary>
        /// Surplus slip. It follows the same flow as the shortage button and differs only in the
        /// prompt text, the message and the sayimFazlaFisi type.
        /// </summary>
        private void cmdSayimFazlaGonder_Click(object sender, EventArgs e)
        {
            if (this.sayimBelgeAktarYetki() && (MessageBox.Show("Sayım Fazlası fişi göndermek istiyor musunuz?", "Onay", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes))
            {
                clsSayimEmail email = this.SayimTabloGonder();
                if (email != null)
                {
                    // Same warehouse id as for the shortage slip, taken from the count document.
                    email.depoID = this.belge.depoID;
                    if (this.BilgiGonder(email, clsIletisim.enumType.sayimFazlaFisi))
                    {
                        MessageBox.Show("Sayım Fazlası Gönderildi", "Bilgi");
                    }
                }
            }
        }

        /// <summary>
        /// Sends a prepared clsSayimEmail of the given type to the remote server and returns
        /// whether both the connection and the send succeeded. A progress window stays open while
        /// it works. The two ArgumentExceptions only serve to jump into the empty catch, so any
        /// failure, thrown or reported by a false return, leaves basarili false. The finally block
        /// stops the remote connection only when clsGeneral.LObjectClient exists and its Client
        /// reports Connected, so a connect that never succeeded is not stopped.
        /// </summary>
        private bool BilgiGonder(clsSayimEmail sayimEmail, clsIletisim.enumType tip)
        {
            // Stays false unless every step before the catch completes.
            bool basarili = false;
            // The progress form is shown modelessly so this method can keep running and update its
            // text between steps.
            fResultMessage message = new fResultMessage("Gönderim", true, 1);
            message.Show();
            try
            {
                message.MesajGoster("Lütfen bekleyiniz.\nUzak Sunucu bağlantısı yapılıyor...");
                // If StartLObjectConnect returns false, a warning is shown and an exception is
                // thrown to reach the shared cleanup without attempting the send.
                if (!clsLogoObject.StartLObjectConnect())
                {
                    MessageBox.Show("Uzak Server'a bağlanılamadı!", "Dikkat");
                    throw new ArgumentException("Bağlantı hatası", "original");
                }
                message.MesajGoster("Sayım Email gönderiliyor...");
                // SendSayimEmailToServerObject reports failure by returning false, which is turned
                // into an exception in the same way as the connect failure.
                if (!clsLogoObject.SendSayimEmailToServerObject(sayimEmail, tip))
                {
                    throw new ArgumentException("sayım Email hatası", "original");
                }
                // Clears the progress text before success is recorded.
                message.MesajGoster("");
                basarili = true;
            }
            catch
            {
            }
            finally
            {
                // The connection state is checked here rather than assumed, because the finally
                // block also runs after a failed connect.
                if ((clsGeneral.LObjectClient != null) && clsGeneral.LObjectClient.Client.Connected)
                {
                    message.MesajGoster("Uzak sunucu bağlantısı kapatılıyor...");
                    clsLogoObject.StopLObjectConnect();
                }
            }
            // The progress window is closed and disposed after the finally block. Because the
            // catch swallows every exception, control always reaches this point, so the window
            // closes on both success and failure.
            message.Close();
            message.Dispose();
            return basarili;
        }

        /// <summary>
        /// Loading fills the grid through sayimSonucuGetirEski. The send buttons depend on this
        /// call having bound a DataTable to the grid.
        /// </summary>
        private void fReportCounting_Load(object sender, EventArgs e)
        {
            this.sayimSonucuGetirEski();
        }

        /// <summary>
        /// Highlights the whole current row whenever the current cell moves.
        /// </summary>
        private void gridSayimSonucu_CurrentCellChanged(object sender, EventArgs e)
        {
            // CurrentRowIndex is -1 when the grid has no current row, for example when the table
            // is empty, and Select is then skipped.
            if (this.gridSayimSonucu.CurrentRowIndex > -1)
            {
                this.gridSayimSonucu.Select(this.gridSayimSonucu.CurrentRowIndex);
            }
        }

        /// <summary>
        /// Disposes the designer container, if any, before the base form's own cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the 240x320 borderless layout: the result grid under a 20-pixel top margin, the
        /// two slip buttons above the e-mail and close buttons. The table style adds 22 column
        /// styles in the same order as the columns of sonucTablosuOlustur. SayimTabloGonder reads
        /// cells by these positions; for example index 0x11, which is 17, is EXPDATE. Adding,
        /// removing or reordering a style therefore shifts every index used there. Columns with
        /// Width 0 (ids, types, tracking flags, expiry, line references, card codes) stay hidden
        /// but still hold values, and FIYAT is shown with the n2 format.
        /// </summary>
        private void InitializeComponent()
        {
            this.gridSayimSonucu = new DataGrid();
            this.dataGridTableStyle1 = new DataGridTableStyle();
            this.kolonID = new DataGridTextBoxColumn();
            this.kolonType = new DataGridTextBoxColumn();
            this.kolonTracktype = new DataGridTextBoxColumn();
            this.kolonLoctracking = new DataGridTextBoxColumn();
            this.kolonCode = new DataGridTextBoxColumn();
            this.kolonName = new DataGridTextBoxColumn();
            this.kolonVID = new DataGridTextBoxColumn();
            this.kolonVaryantKod = new DataGridTextBoxColumn();
            this.kolonVaryantAdi = new DataGridTextBoxColumn();
            this.kolonSeriLot = new DataGridTextBoxColumn();
            this.kolonLoc = new DataGridTextBoxColumn();
            this.kolonFiyat = new DataGridTextBoxColumn();
            this.kolonOnhand = new DataGridTextBoxColumn();
            this.kolonSayim = new DataGridTextBoxColumn();
            this.kolonFazla = new DataGridTextBoxColumn();
            this.kolonEksik = new DataGridTextBoxColumn();
            this.kolonBirim = new DataGridTextBoxColumn();
            this.kolonExpdate = new DataGridTextBoxColumn();
            this.kolonStlineref = new DataGridTextBoxColumn();
            this.kolonSltransref = new DataGridTextBoxColumn();
            this.cmdEmailGonder = new Button();
            this.cmdClose = new Button();
            this.cmdSayimFazlaGonder = new Button();
            this.cmdSayimEksikGonder = new Button();
            this.kolonSlcardcode = new DataGridTextBoxColumn();
            this.kolonLoccardcode = new DataGridTextBoxColumn();
            this.dataGridTextBoxColumn1 = new DataGridTextBoxColumn();
            this.dataGridTextBoxColumn2 = new DataGridTextBoxColumn();
            base.SuspendLayout();
            this.gridSayimSonucu.BackgroundColor = Color.FromArgb(0x80, 0x80, 0x80);
            this.gridSayimSonucu.Location = new Point(0, 20);
            this.gridSayimSonucu.Name = "gridSayimSonucu";
            this.gridSayimSonucu.RowHeadersVisible = false;
            this.gridSayimSonucu.Size = new Size(240, 0xe0);
            this.gridSayimSonucu.TabIndex = 6;
            this.gridSayimSonucu.TableStyles.Add(this.dataGridTableStyle1);
            this.gridSayimSonucu.CurrentCellChanged += new EventHandler(this.gridSayimSonucu_CurrentCellChanged);
            this.dataGridTableStyle1.GridColumnStyles.Add(this.kolonID);
            this.dataGridTableStyle1.GridColumnStyles.Add(this.kolonType);
            this.dataGridTableStyle1.GridColumnStyles.Add(this.kolonTracktype);
            this.dataGridTableStyle1.GridColumnStyles.Add(this.kolonLoctracking);
            this.dataGridTableStyle1.GridColumnStyles.Add(this.kolonCode);
            this.dataGridTableStyle1.GridColumnStyles.Add(this.kolonName);
            this.dataGridTableStyle1.GridColumnStyles.Add(this.kolonVID);
            this.dataGridTableStyle1.GridColumnStyles.Add(this.kolonVaryantKod);
            this.dataGridTableStyle1.GridColumnStyles.Add(this.kolonVaryantAdi);
            this.dataGridTableStyle1.GridColumnStyles.Add(this.kolonSeriLot);
            this.dataGridTableStyle1.GridColumnStyles.Add(this.kolonLoc);
            this.dataGridTableStyle1.GridColumnStyles.Add(this.kolonFiyat);
            this.dataGridTableStyle1.GridColumnStyles.Add(this.kolonOnhand);
            this.dataGridTableStyle1.GridColumnStyles.Add(this.kolonSayim);
            this.dataGridTableStyle1.GridColumnStyles.Add(this.kolonFazla);
            this.dataGridTableStyle1.GridColumnStyles.Add(this.kolonEksik);
            this.dataGridTableStyle1.GridColumnStyles.Add(this.kolonBirim);
            this.dataGridTableStyle1.GridColumnStyles.Add(this.kolonExpdate);
            this.dataGridTableStyle1.GridColumnStyles.Add(this.kolonStlineref);
            this.dataGridTableStyle1.GridColumnStyles.Add(this.kolonSltransref);
            this.dataGridTableStyle1.GridColumnStyles.Add(this.kolonSlcardcode);
            this.dataGridTableStyle1.GridColumnStyles.Add(this.kolonLoccardcode);
            this.kolonID.Format = "";
            this.kolonID.MappingName = "LOGICALREF";
            this.kolonID.Width = 0;
            this.kolonType.Format = "";
            this.kolonType.MappingName = "CARDTYPE";
            this.kolonType.Width = 0;
            this.kolonTracktype.Format = "";
            this.kolonTracktype.HeaderText = "Izleme";
            this.kolonTracktype.MappingName = "TRACKTYPE";
            this.kolonTracktype.Width = 0;
            this.kolonLoctracking.Format = "";
            this.kolonLoctracking.HeaderText = "Stok Yeri";
            this.kolonLoctracking.MappingName = "LOCTRACKING";
            this.kolonLoctracking.Width = 0;
            this.kolonCode.Format = "";
            this.kolonCode.HeaderText = "Stok Kod";
            this.kolonCode.MappingName = "CODE";
            this.kolonName.Format = "";
            this.kolonName.HeaderText = "Stok Adı";
            this.kolonName.MappingName = "NAME";
            this.kolonVID.Format = "";
            this.kolonVID.MappingName = "VREF";
            this.kolonVID.Width = 0;
            this.kolonVaryantKod.Format = "";
            this.kolonVaryantKod.HeaderText = "Varyant Kod";
            this.kolonVaryantKod.MappingName = "VCODE";
            this.kolonVaryantAdi.Format = "";
            this.kolonVaryantAdi.HeaderText = "Varyant Adı";
            this.kolonVaryantAdi.MappingName = "VNAME";
            this.kolonSeriLot.Format = "";
            this.kolonSeriLot.HeaderText = "Seri Lot";
            this.kolonSeriLot.MappingName = "SLCODE";
            this.kolonLoc.Format = "";
            this.kolonLoc.HeaderText = "S.Yeri";
            this.kolonLoc.MappingName = "LOCCODE";
            this.kolonFiyat.Format = "n2";
            this.kolonFiyat.HeaderText = "Fiyat";
            this.kolonFiyat.MappingName = "FIYAT";
            this.kolonOnhand.Format = "";
            this.kolonOnhand.HeaderText = "Mevcut";
            this.kolonOnhand.MappingName = "ONHAND";
            this.kolonSayim.Format = "";
            this.kolonSayim.HeaderText = "Sayım";
            this.kolonSayim.MappingName = "SAYIM";
            this.kolonFazla.Format = "";
            this.kolonFazla.HeaderText = "Fazla";
            this.kolonFazla.MappingName = "FAZLA";
            this.kolonEksik.Format = "";
            this.kolonEksik.HeaderText = "Eksik";
            this.kolonEksik.MappingName = "EKSIK";
            this.kolonBirim.Format = "";
            this.kolonBirim.HeaderText = "Birim";
            this.kolonBirim.MappingName = "BIRIM";
            this.kolonExpdate.Format = "";
            this.kolonExpdate.HeaderText = "SK Tarih";
            this.kolonExpdate.MappingName = "EXPDATE";
            this.kolonExpdate.Width = 0;
            this.kolonStlineref.Format = "";
            this.kolonStlineref.HeaderText = "STLINEREF";
            this.kolonStlineref.MappingName = "STLINEREF";
            this.kolonStlineref.Width = 0;
            this.kolonSltransref.Format = "";
            this.kolonSltransref.HeaderText = "Sttransref";
            this.kolonSltransref.MappingName = "SLTRANSREF";
            this.kolonSltransref.Width = 0;
            this.cmdEmailGonder.Location = new Point(3, 0x123);
            this.cmdEmailGonder.Name = "cmdEmailGonder";
            this.cmdEmailGonder.Size = new Size(0x63, 0x1a);
            this.cmdEmailGonder.TabIndex = 40;
            this.cmdEmailGonder.Text = "E-Mail Gönder";
            this.cmdEmailGonder.Click += new EventHandler(this.cmdEmailGonder_Click);
            this.cmdClose.Location = new Point(0xbb, 0x123);
            this.cmdClose.Name = "cmdClose";
            this.cmdClose.Size = new Size(50, 0x1a);
            this.cmdClose.TabIndex = 0x29;
            this.cmdClose.Text = "Kapat";
            this.cmdClose.Click += new EventHandler(this.cmdClose_Click);
            this.cmdSayimFazlaGonder.Location = new Point(3, 0x103);
            this.cmdSayimFazlaGonder.Name = "cmdSayimFazlaGonder";
            this.cmdSayimFazlaGonder.Size = new Size(110, 0x1a);
            this.cmdSayimFazlaGonder.TabIndex = 0x2a;
            this.cmdSayimFazlaGonder.Text = "Sayım Fazla Fişi";
            this.cmdSayimFazlaGonder.Click += new EventHandler(this.cmdSayimFazlaGonder_Click);
            this.cmdSayimEksikGonder.Location = new Point(0x7f, 0x103);
            this.cmdSayimEksikGonder.Name = "cmdSayimEksikGonder";
            this.cmdSayimEksikGonder.Size = new Size(110, 0x1a);
            this.cmdSayimEksikGonder.TabIndex = 0x2e;
            this.cmdSayimEksikGonder.Text = "Sayım Eksik Fişi";
            this.cmdSayimEksikGonder.Click += new EventHandler(this.cmdSayimEksikGonder_Click);
            this.kolonSlcardcode.Format = "";
            this.kolonSlcardcode.HeaderText = "SLCARDCODE";
            this.kolonSlcardcode.MappingName = "SLCARDCODE";
            this.kolonSlcardcode.Width = 0;
            this.kolonLoccardcode.Format = "";
            this.kolonLoccardcode.HeaderText = "LOCCARDCODE";
            this.kolonLoccardcode.MappingName = "LOCCARDCODE";
            this.kolonLoccardcode.Width = 0;
            this.dataGridTextBoxColumn1.Format = "";
            this.dataGridTextBoxColumn1.HeaderText = "SLCARDCODE";
            this.dataGridTextBoxColumn1.MappingName = "SLCARDCODE";
            this.dataGridTextBoxColumn1.Width = 0;
            this.dataGridTextBoxColumn2.Format = "";
            this.dataGridTextBoxColumn2.HeaderText = "LOCCARDCODE";
            this.dataGridTextBoxColumn2.MappingName = "LOCCARDCODE";
            this.dataGridTextBoxColumn2.Width = 0;
            base.AutoScaleDimensions = new SizeF(96f, 96f);
            base.AutoScaleMode = AutoScaleMode.Dpi;
            base.ClientSize = new Size(240, 320);
            base.Controls.Add(this.cmdSayimEksikGonder);
            base.Controls.Add(this.cmdSayimFazlaGonder);
            base.Controls.Add(this.cmdClose);
            base.Controls.Add(this.cmdEmailGonder);
            base.Controls.Add(this.gridSayimSonucu);
            base.FormBorderStyle = FormBorderStyle.None;
            base.Name = "fReportCounting";
            this.Text = "Sayım Sonucu";
            base.Load += new EventHandler(this.fReportCounting_Load);
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Defines the 22 result columns shared by every fill path. Every positional Rows.Add in
        /// this form passes values in exactly this order, so a new column has to be added at the
        /// same position in each of those arrays, in the table style and in the grid indices of
        /// SayimTabloGonder. The quantity columns are decimal while the fill code passes doubles;
        /// the DataTable converts these to the column type on add, and SayimTabloGonder relies on
        /// getting decimals back when it unboxes the cells.
        /// </summary>
        private DataTable sonucTablosuOlustur()
        {
            DataTable dataTable = new DataTable();
            // LOGICALREF is the item reference, filled from the count line's stokID or from the
            // stock line's ITEMREF depending on the path.
            dataTable.Columns.Add("LOGICALREF", typeof(int));
            dataTable.Columns.Add("CARDTYPE", typeof(short));
            dataTable.Columns.Add("TRACKTYPE", typeof(short));
            dataTable.Columns.Add("LOCTRACKING", typeof(short));
            dataTable.Columns.Add("CODE", typeof(string));
            dataTable.Columns.Add("NAME", typeof(string));
            dataTable.Columns.Add("VREF", typeof(int));
            dataTable.Columns.Add("VCODE", typeof(string));
            dataTable.Columns.Add("VNAME", typeof(string));
            dataTable.Columns.Add("SLCODE", typeof(string));
            dataTable.Columns.Add("LOCCODE", typeof(string));
            // FIYAT starts at 0 on every path, because the queries and sonuclariEkle put 0 here.
            // Only sayimSonucuGetir fills it afterwards from the price list.
            dataTable.Columns.Add("FIYAT", typeof(decimal));
            dataTable.Columns.Add("ONHAND", typeof(decimal));
            dataTable.Columns.Add("SAYIM", typeof(decimal));
            // FAZLA and EKSIK are never both positive: each add site puts the difference in one of
            // them and 0 in the other.
            dataTable.Columns.Add("FAZLA", typeof(decimal));
            dataTable.Columns.Add("EKSIK", typeof(decimal));
            dataTable.Columns.Add("BIRIM", typeof(string));
            dataTable.Columns.Add("EXPDATE", typeof(DateTime));
            // STLINEREF and SLTRANSREF hold SLTRANS.STTRANSREF and SLTRANS.LOGICALREF of the
            // matched stock line. Rows that have no stock line store 0.
            dataTable.Columns.Add("STLINEREF", typeof(int));
            dataTable.Columns.Add("SLTRANSREF", typeof(int));
            // SLCARDCODE and LOCCARDCODE are filled by sonuclariEkle and the per-item paths. The
            // rows of sayilanlariGetir pass only 20 values, so these two columns stay unset there,
            // which SayimTabloGonder tolerates by reading them with ToString.
            dataTable.Columns.Add("SLCARDCODE", typeof(string));
            dataTable.Columns.Add("LOCCARDCODE", typeof(string));
            return dataTable;
        }

        /// <summary>
        /// Fills dataTable in counted-only mode. The first query sums the counted amounts of the
        /// count documents selected by belge.sayimlar, grouped by item, variant, lot code, location
        /// code, unit, expiry and line references. Each summed row is then compared with stock.
        /// Tracked items (TRACKTYPE not 0 or LOCTRACKING 1) are compared with the open SLTRANS
        /// lines for the same lot and/or location; untracked items are compared with on-hand
        /// totals. command2 and command3 are reused on the connection the caller has already
        /// opened.
        /// </summary>
        private void sayilanlariGetir(DataTable dataTable, SqlCommand command2, SqlCommand command3, string viewDonem)
        {
            // belge.sayimlar is inserted as raw text after WHERE (1=1) and directly before GROUP
            // BY with no space added, so it must be empty or a condition fragment that starts with
            // AND or OR and ends in white space. The AS_ and item table names are built from the
            // period and firm prefixes in clsGeneral.Ayarlar.
            string cmdText = "SELECT L.stokID LOGICALREF, I.CARDTYPE, I.TRACKTYPE, I.LOCTRACKING, I.CODE, I.NAME, L.varyantID VREF, T.slcode SLCODE, ISNULL(T.loccode,'')LOCCODE, L.USREF, L.UOMREF, L.birim BIRIM, SUM(T.amount) SAYIM, expDate EXPDATE, stlineref STLINEREF, sltransref SLTRANSREF FROM AS_" + clsGeneral.Ayarlar.LogoTamDonem + "MSAYIMSLTRANS T WITH(NOLOCK) LEFT JOIN AS_" + clsGeneral.Ayarlar.LogoTamDonem + "MSAYIMLINE L WITH(NOLOCK) ON L.id=T.sayimlineid LEFT JOIN AS_" + clsGeneral.Ayarlar.LogoTamDonem + "MSAYIM Y WITH(NOLOCK) ON Y.id=L.sayimID LEFT JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "ITEMS I WITH(NOLOCK) ON I.LOGICALREF=L.stokID WHERE (1=1) " + this.belge.sayimlar + "GROUP BY L.stokID, I.CARDTYPE, I.TRACKTYPE, I.LOCTRACKING, I.CODE, I.NAME, L.varyantID, T.slcode, T.loccode, L.USREF, L.UOMREF, L.birim, T.expDate, T.stlineref, T.sltransref";
            command2.CommandText = cmdText;
            SqlDataAdapter sayimAdapter = new SqlDataAdapter(command2);
            DataTable sayimTable = new DataTable();
            // Fill leaves the connection in the state it found it, which here is open, so the
            // following queries can reuse it.
            sayimAdapter.Fill(sayimTable);
            // Each summed count row is handled separately and can add several result rows, one,
            // or, on the untracked path, none.
            foreach (DataRow sayimRow in sayimTable.Rows)
            {
                // The two tracking flags decide between matching stock line by stock line and
                // comparing with on-hand totals.
                int izlemeTipi = Convert.ToInt32(sayimRow["TRACKTYPE"]);
                int yerIzleme = Convert.ToInt32(sayimRow["LOCTRACKING"]);
                if ((izlemeTipi != 0) || (yerIzleme == 1))
                {
                    // Open stock lines of the warehouse up to the document date for this item,
                    // narrowed to the counted lot code and/or location code only when the matching
                    // flag is set. The item reference is concatenated into the text, while the
                    // codes go through parameters.
                    cmdText = "SELECT I.LOGICALREF, I.CARDTYPE, I.TRACKTYPE, I.LOCTRACKING, I.CODE, I.NAME, ISNULL(V.LOGICALREF,0) VREF, ISNULL(V.CODE,'') VCODE, ISNULL(V.NAME,'') VNAME, S.CODE SLCODE, ISNULL(L.CODE,'') LOCCODE, T.REMAMOUNT ONHAND, CAST(0.0 as float) FIYAT, T.STTRANSREF STLINEREF, T.LOGICALREF SLTRANSREF FROM " + clsGeneral.Ayarlar.LogoTamDonem + "SLTRANS T WITH(NOLOCK) LEFT JOIN " + clsGeneral.Ayarlar.LogoTamDonem + "SERILOTN S WITH(NOLOCK) ON S.LOGICALREF=T.SLREF LEFT JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "LOCATION L WITH(NOLOCK) ON L.LOGICALREF=T.LOCREF LEFT JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "ITEMS I WITH(NOLOCK) ON I.LOGICALREF=T.ITEMREF LEFT JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "VARIANT V WITH(NOLOCK) ON I.LOGICALREF=V.ITEMREF WHERE (T.CANCELLED=0) AND (T.LPRODSTAT=0) AND (T.EXIMFCTYPE IN (0,4,7)) AND (T.STATUS=0) AND (T.REMAMOUNT>0) AND (T.IOCODE IN(1,2)) AND (T.DATE_<=" + clsDatabase.sStartDate(this.belge.tarih) + ") AND (T.INVENNO IN(" + this.belge.depoID.ToString() + ")) AND I.LOGICALREF=" + sayimRow["LOGICALREF"].ToString() + ((izlemeTipi != 0) ? " AND S.CODE=@slcode " : "") + ((yerIzleme == 1) ? " AND L.CODE=@loccode " : "");
                    command3.CommandText = cmdText;
                    // command3 is reused for every counted row, so the previous row's parameters
                    // are removed first. Otherwise a second @slcode would be added next to the old
                    // one.
                    command3.Parameters.Clear();
                    if (izlemeTipi != 0)
                    {
                        // Bound under the same condition that put @slcode into the text, which
                        // keeps the text and the parameters in step. The same holds for @loccode
                        // below.
                        command3.Parameters.Add("@slcode", SqlDbType.VarChar).Value = sayimRow["SLCODE"].ToString();
                    }
                    if (yerIzleme == 1)
                    {
                        command3.Parameters.Add("@loccode", SqlDbType.VarChar).Value = sayimRow["LOCCODE"].ToString();
                    }
                    SqlDataAdapter stokAdapter = new SqlDataAdapter(command3);
                    DataTable stokTable = new DataTable();
                    stokAdapter.Fill(stokTable);
                    // With matching stock lines, one result row is written per line. Each row
                    // carries the full counted amount, so each difference is measured against that
                    // line alone rather than spread.
                    if (stokTable.Rows.Count > 0)
                    {
                        foreach (DataRow stokRow in stokTable.Rows)
                        {
                            // FAZLA is counted minus on-hand when the count is higher, and EKSIK
                            // is the reverse. For example, on-hand 8 and counted 5 give FAZLA 0
                            // and EKSIK 3. Price and the line references come from the stock
                            // query, and the variant id comes from the counted row.
                            dataTable.Rows.Add(new object[] { Convert.ToInt32(sayimRow["LOGICALREF"]), Convert.ToInt16(sayimRow["CARDTYPE"]), Convert.ToInt16(sayimRow["TRACKTYPE"]), Convert.ToInt16(sayimRow["LOCTRACKING"]), sayimRow["CODE"].ToString(), sayimRow["NAME"].ToString(), Convert.ToInt32(sayimRow["VREF"]), stokRow["VCODE"].ToString(), stokRow["VNAME"].ToString(), sayimRow["SLCODE"].ToString(), sayimRow["LOCCODE"].ToString(), Convert.ToDouble(stokRow["FIYAT"]), Convert.ToDouble(stokRow["ONHAND"]), Convert.ToDouble(sayimRow["SAYIM"]), (Convert.ToDouble(stokRow["ONHAND"]) < Convert.ToDouble(sayimRow["SAYIM"])) ? (Convert.ToDouble(sayimRow["SAYIM"]) - Convert.ToDouble(stokRow["ONHAND"])) : ((double)0), (Convert.ToDouble(stokRow["ONHAND"]) > Convert.ToDouble(sayimRow["SAYIM"])) ? (Convert.ToDouble(stokRow["ONHAND"]) - Convert.ToDouble(sayimRow["SAYIM"])) : ((double)0), sayimRow["BIRIM"].ToString(), Convert.ToDateTime(sayimRow["EXPDATE"].ToString()), Convert.ToInt32(stokRow["STLINEREF"]), Convert.ToInt32(stokRow["SLTRANSREF"]) });
                        }
                    }
                    else
                    {
                        // No open stock line matched, so on-hand is 0 and the whole count becomes
                        // surplus: counted 4 gives FAZLA 4 and EKSIK 0. The line references come
                        // from the counted row, and the variant code and name stay empty.
                        dataTable.Rows.Add(new object[] { Convert.ToInt32(sayimRow["LOGICALREF"]), Convert.ToInt16(sayimRow["CARDTYPE"]), Convert.ToInt16(sayimRow["TRACKTYPE"]), Convert.ToInt16(sayimRow["LOCTRACKING"]), sayimRow["CODE"].ToString(), sayimRow["NAME"].ToString(), Convert.ToInt32(sayimRow["VREF"]), "", "", sayimRow["SLCODE"].ToString(), sayimRow["LOCCODE"].ToString(), Convert.ToDouble(0), Convert.ToDouble(0), Convert.ToDouble(sayimRow["SAYIM"]), (Convert.ToDouble(0) < Convert.ToDouble(sayimRow["SAYIM"])) ? (Convert.ToDouble(sayimRow["SAYIM"]) - Convert.ToDouble(0)) : ((double)0), (Convert.ToDouble(0) > Convert.ToDouble(sayimRow["SAYIM"])) ? (Convert.ToDouble(0) - Convert.ToDouble(sayimRow["SAYIM"])) : ((double)0), sayimRow["BIRIM"].ToString(), Convert.ToDateTime(sayimRow["EXPDATE"].ToString()), Convert.ToInt32(sayimRow["STLINEREF"]), Convert.ToInt32(sayimRow["SLTRANSREF"]) });
                    }
                }
                else
                {
                    // The counted item's on-hand, on its counted variant when it has one.
                    cmdText = "SELECT I.LOGICALREF, I.CARDTYPE, I.TRACKTYPE, I.LOCTRACKING, I.CODE, I.NAME, ISNULL(V.LOGICALREF,0) VREF, ISNULL(V.CODE,'') VCODE, ISNULL(V.NAME,'') VNAME, CAST(0.0 as float) FIYAT, (CASE WHEN V.LOGICALREF IS NULL THEN (SELECT ISNULL(SUM(S.ONHAND),0) FROM " + viewDonem + "STINVTOT S WITH(NOLOCK)  WHERE (S.INVENNO=" + this.belge.depoID.ToString() + ") AND DATE_<=" + clsDatabase.sStartDate(this.belge.tarih) + " AND (S.STOCKREF=I.LOGICALREF)) ELSE (SELECT ISNULL(SUM(SV.ONHAND),0) FROM " + viewDonem + "VRNTINVTOT SV WITH(NOLOCK)  WHERE (SV.INVENNO=" + this.belge.depoID.ToString() + ") AND DATE_<=" + clsDatabase.sStartDate(this.belge.tarih) + " AND (SV.STOCKREF=I.LOGICALREF) AND (SV.VARIANTREF=V.LOGICALREF)) END) ONHAND, 0 STLINEREF, 0 SLTRANSREF FROM " + clsGeneral.Ayarlar.LogoTamFirma + "ITEMS I WITH(NOLOCK) LEFT JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "VARIANT V WITH(NOLOCK) ON I.LOGICALREF=V.ITEMREF AND V.LOGICALREF=" + sayimRow["VREF"].ToString() + "  WHERE I.CARDTYPE<>22 AND I.TRACKTYPE=0 AND I.LOCTRACKING=0 AND I.LOGICALREF=" + sayimRow["LOGICALREF"].ToString();
                    command3.CommandText = cmdText;
                    // Parameters left over from a tracked row would otherwise stay attached to
                    // this query, which uses none.
                    command3.Parameters.Clear();
                    SqlDataAdapter stokAdapter = new SqlDataAdapter(command3);
                    DataTable stokTable = new DataTable();
                    stokAdapter.Fill(stokTable);
                    // The item filter on card type and the tracking flags can return no row, in
                    // which case the counted row adds nothing. A returned row is compared with the
                    // summed on-hand in the same way as on the tracked path.
                    foreach (DataRow stokRow in stokTable.Rows)
                    {
                        dataTable.Rows.Add(new object[] { Convert.ToInt32(sayimRow["LOGICALREF"]), Convert.ToInt16(sayimRow["CARDTYPE"]), Convert.ToInt16(sayimRow["TRACKTYPE"]), Convert.ToInt16(sayimRow["LOCTRACKING"]), sayimRow["CODE"].ToString(), sayimRow["NAME"].ToString(), Convert.ToInt32(sayimRow["VREF"]), stokRow["VCODE"].ToString(), stokRow["VNAME"].ToString(), sayimRow["SLCODE"].ToString(), sayimRow["LOCCODE"].ToString(), Convert.ToDouble(stokRow["FIYAT"]), Convert.ToDouble(stokRow["ONHAND"]), Convert.ToDouble(sayimRow["SAYIM"]), (Convert.ToDouble(stokRow["ONHAND"]) < Convert.ToDouble(sayimRow["SAYIM"])) ? (Convert.ToDouble(sayimRow["SAYIM"]) - Convert.ToDouble(stokRow["ONHAND"])) : ((double)0), (Convert.ToDouble(stokRow["ONHAND"]) > Convert.ToDouble(sayimRow["SAYIM"])) ? (Convert.ToDouble(stokRow["ONHAND"]) - Convert.ToDouble(sayimRow["SAYIM"])) : ((double)0), sayimRow["BIRIM"].ToString(), Convert.ToDateTime(sayimRow["EXPDATE"].ToString()), Convert.ToInt32(stokRow["STLINEREF"]), Convert.ToInt32(stokRow["SLTRANSREF"]) });
                    }
                }
            }
        }

        /// <summary>
        /// Copies kaynakTable into dataTable and spreads one counted quantity over consecutive rows
        /// that share code, variant code, unit, lot code, location code and expiry, so the source
        /// must be ordered to keep such rows together. When a row repeats the previous key, the row
        /// added last is revised first. It keeps its shortage when on-hand exceeded the count, or
        /// is reduced to count exactly its own on-hand when the count was larger. The current row
        /// then gets what is left over, floored at 0. satirRefleriOku decides whether the line
        /// references are copied or set to 0.
        /// </summary>
        private void sonuclariEkle(DataTable dataTable, DataTable kaynakTable, bool satirRefleriOku)
        {
            // Count left over for a repeated row: the previous count minus the previous on-hand.
            double kalanSayim = 0.0;
            double oncekiMevcut = 0.0;
            string oncekiCode = string.Empty;
            string oncekiVCode = string.Empty;
            string oncekiBirim = string.Empty;
            string oncekiSlCode = string.Empty;
            string oncekiLocCode = string.Empty;
            DateTime? oncekiExpDate = new DateTime?(Convert.ToDateTime("1980-01-01"));
            int satirSayisi = 0;
            double sonMevcut = 0.0;
            double sonSayim = 0.0;
            foreach (DataRow kaynakRow in kaynakTable.Rows)
            {
                satirSayisi++;
                int logicalRef = Convert.ToInt32(kaynakRow["LOGICALREF"]);
                short cardType = Convert.ToInt16(kaynakRow["CARDTYPE"]);
                short trackType = Convert.ToInt16(kaynakRow["TRACKTYPE"]);
                short locTracking = Convert.ToInt16(kaynakRow["LOCTRACKING"]);
                string code = kaynakRow["CODE"].ToString();
                string name = kaynakRow["NAME"].ToString();
                int vRef = Convert.ToInt32(kaynakRow["VREF"]);
                string vCode = kaynakRow["VCODE"].ToString();
                string vName = kaynakRow["VNAME"].ToString();
                string slCode = kaynakRow["SLCODE"].ToString();
                string locCode = kaynakRow["LOCCODE"].ToString();
                // The price is not read from the source; every row written here carries 0.
                double fiyat = 0.0;
                double onhand = Convert.ToDouble(kaynakRow["ONHAND"]);
                double sayim = Convert.ToDouble(kaynakRow["SAYIM"]);
                double fazla;
                double eksik;
                string birim = kaynakRow["BIRIM"].ToString();
                // The expiry is parsed from its text form. A DBNull value gives an empty string,
                // which Convert.ToDateTime rejects with an exception that ends the whole call.
                DateTime? expDate = new DateTime?(Convert.ToDateTime(kaynakRow["EXPDATE"].ToString()));
                // The line references are read only when the caller says the source has them.
                // sayimSonucuGetirEski passes true, and sayimSonucuGetir passes false and gets 0.
                int stLineRef = satirRefleriOku ? Convert.ToInt32(kaynakRow["STLINEREF"]) : 0;
                int slTransRef = satirRefleriOku ? Convert.ToInt32(kaynakRow["SLTRANSREF"]) : 0;
                // The card-code columns copy the lot and location codes rather than reading the
                // source's SLCARDCODE and LOCCARDCODE.
                string slCardCode = slCode;
                string locCardCode = locCode;
                // Equality of the nullable expiries is lifted, so two dates must be equal for the
                // key to match.
                if ((oncekiCode == code) && (oncekiVCode == vCode) && (oncekiBirim == birim) && (oncekiSlCode == slCode) && (oncekiLocCode == locCode) && (oncekiExpDate == expDate))
                {
                    if (satirSayisi > 0)
                    {
                        // The row added last belongs to the previous key, so it is the one
                        // revised.
                        DataRow sonSatir = dataTable.Rows[dataTable.Rows.Count - 1];
                        sonMevcut = Convert.ToDouble(sonSatir["ONHAND"]);
                        sonSayim = Convert.ToDouble(sonSatir["SAYIM"]);
                        // Example: two lines of one lot with on-hand 5 and 3, both carrying a
                        // count of 7. The first was added as counted 7 with FAZLA 2. On the second
                        // line, 5 < 7 reduces the first to counted 5 with no difference,
                        // kalanSayim becomes 7 - 5 = 2, and the second shows counted 2 with EKSIK
                        // 1.
                        if (sonMevcut > sonSayim)
                        {
                            sonSatir["FAZLA"] = 0;
                            sonSatir["EKSIK"] = sonMevcut - sonSayim;
                        }
                        else if (sonMevcut < sonSayim)
                        {
                            // The surplus moves on to the current row, so the previous row is set
                            // to count exactly its on-hand.
                            sonSatir["SAYIM"] = sonMevcut;
                            sonSatir["FAZLA"] = 0;
                            sonSatir["EKSIK"] = 0;
                        }
                    }
                    // oncekiMevcut is the on-hand of the row just revised. If a third line with
                    // on-hand 4 follows the example, sonSayim is 2 and oncekiMevcut is 3, so
                    // kalanSayim is 0 and that line shows counted 0 with EKSIK 4.
                    kalanSayim = (sonSayim > oncekiMevcut) ? (sonSayim - oncekiMevcut) : ((double)0);
                    fazla = (onhand > kalanSayim) ? 0.0 : ((onhand - kalanSayim) * -1.0);
                    eksik = (onhand > kalanSayim) ? (onhand - kalanSayim) : ((double)0);
                    // The count stored for the row is the leftover, and the next repeated row
                    // reads this value back as sonSayim.
                    sayim = kalanSayim;
                }
                else
                {
                    // New key: plain difference, with FAZLA when the count is higher and EKSIK
                    // when on-hand is higher. For example, on-hand 2 and count 6 give FAZLA 4.
                    fazla = (onhand > sayim) ? 0.0 : (sayim - onhand);
                    eksik = (onhand > sayim) ? (onhand - sayim) : ((double)0);
                }
                // 22 values in the order of sonucTablosuOlustur.
                dataTable.Rows.Add(new object[] { logicalRef, cardType, trackType, locTracking, code, name, vRef, vCode, vName, slCode, locCode, fiyat, onhand, sayim, fazla, eksik, birim, expDate, stLineRef, slTransRef, slCardCode, locCardCode });
                oncekiCode = code;
                oncekiVCode = vCode;
                oncekiBirim = birim;
                oncekiSlCode = slCode;
                oncekiLocCode = locCode;
                oncekiExpDate = expDate;
                // Only on-hand is remembered. The count carried forward is read again from the row
                // just added, which may already be a reduced leftover.
                oncekiMevcut = onhand;
            }
        }

        /// <summary>
        /// Fills the grid at load. After opening the shared connection it picks the on-hand source
        /// prefix, then either delegates to sayilanlariGetir or builds the full result in two
        /// stages. The first stage lists the counted items and matches each against its stock
        /// lines. The second runs one UNION ALL query for uncounted stock and unmatched counts
        /// through sonuclariEkle. Each stage has its own catch that shows an error code with
        /// hataYeri and carries on, so a failure in one item or stage can leave a partial grid. The
        /// grid is bound and the connection stopped after the stages, and the cursor is reset in
        /// every case.
        /// </summary>
        private void sayimSonucuGetirEski()
        {
            // hataYeri names the item and stage in progress so that error messages can point at
            // the failing row.
            string hataYeri = "";
            int kayitSayac = 0;
            try
            {
                if (!clsDatabase.StartSqlConnect())
                {
                    MessageBox.Show("Bağlantı sağlamadı !", "Dikkat");
                    return;
                }
                Cursor.Current = Cursors.WaitCursor;
                string viewDonem = clsGeneral.Ayarlar.ViewTamDonem;
                // When firmaVersiyon() is below 21800, the on-hand totals are read through the
                // LogoTamDonem prefix instead of ViewTamDonem.
                if (clsDatabase.firmaVersiyon() < 21800)
                {
                    viewDonem = clsGeneral.Ayarlar.LogoTamDonem;
                }
                DataTable dataTable = this.sonucTablosuOlustur();
                SqlCommand command2 = new SqlCommand();
                SqlCommand command3 = new SqlCommand();
                // StartSqlConnect succeeded above, but the connection state is checked again
                // before the commands are bound to it.
                if (clsGeneral.sqlConn.State != ConnectionState.Open)
                {
                    MessageBox.Show("Uzak sunucu bağlantısı kurulamadı!");
                    return;
                }
                // Both commands share clsGeneral.sqlConn. command3 runs the item list, and
                // command2 runs the per-item and union queries.
                command2.Connection = clsGeneral.sqlConn;
                command3.Connection = clsGeneral.sqlConn;
                string cmdText;
                if (this.sayilan)
                {
                    this.sayilanlariGetir(dataTable, command2, command3, viewDonem);
                }
                else
                {
                    // Lists each counted item and variant with its summed count (SUM of L.miktar)
                    // and, as ONHAND, the warehouse on-hand up to the document date: from STINVTOT
                    // without a variant, from VRNTINVTOT with one. Ordering by TRACKTYPE,
                    // LOCTRACKING puts the rows with both flags 0 first.
                    cmdText = "SELECT L.stokID LOGICALREF, I.CARDTYPE, I.CODE, I.NAME, L.varyantID VREF, ISNULL(V.CODE,'') VCODE, ISNULL(V.NAME,'') VNAME, I.TRACKTYPE, I.LOCTRACKING, L.USREF, L.UOMREF, L.birim BIRIM, U.DIVUNIT, SUM(L.miktar) SAYIM,    (CASE        WHEN V.LOGICALREF IS NULL THEN (SELECT ISNULL(SUM(S.ONHAND),0) FROM " + viewDonem + "STINVTOT S WITH(NOLOCK)  WHERE (S.INVENNO=" + this.belge.depoID.ToString() + ") AND DATE_<=" + clsDatabase.sStartDate(this.belge.tarih) + " AND (S.STOCKREF=I.LOGICALREF))        ELSE (SELECT ISNULL(SUM(SV.ONHAND),0) FROM " + viewDonem + "VRNTINVTOT SV WITH(NOLOCK)  WHERE (SV.INVENNO=" + this.belge.depoID.ToString() + ") AND DATE_<=" + clsDatabase.sStartDate(this.belge.tarih) + " AND (SV.STOCKREF=I.LOGICALREF) AND (SV.VARIANTREF=V.LOGICALREF)) END)    ONHAND, 0 FIYAT, CONVERT(DATE,GETDATE()) EXPDATE FROM AS_" + clsGeneral.Ayarlar.LogoTamDonem + "MSAYIMLINE L WITH(NOLOCK) LEFT JOIN AS_" + clsGeneral.Ayarlar.LogoTamDonem + "MSAYIM Y WITH(NOLOCK) ON Y.id=L.sayimID LEFT JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "ITEMS I WITH(NOLOCK) ON I.LOGICALREF=L.stokID LEFT JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "VARIANT V WITH(NOLOCK) ON I.LOGICALREF=V.ITEMREF AND V.LOGICALREF=L.varyantID LEFT JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "UNITSETL U WITH(NOLOCK) ON U.LOGICALREF=L.UOMREF WHERE (1=1) " + this.belge.sayimlar + "GROUP BY L.stokID, I.LOGICALREF, V.LOGICALREF, V.CODE, V.NAME, I.CARDTYPE, I.TRACKTYPE, I.LOCTRACKING, I.CODE, I.NAME, L.varyantID, L.USREF, L.UOMREF, L.birim, U.DIVUNIT ORDER BY TRACKTYPE, LOCTRACKING, I.CODE";
                    try
                    {
                        hataYeri = "";
                        command3.CommandText = cmdText;
                        SqlDataAdapter sayimAdapter = new SqlDataAdapter(command3);
                        DataTable sayimTable = new DataTable();
                        sayimTable.Clear();
                        sayimAdapter.Fill(sayimTable);
                        foreach (DataRow sayimRow in sayimTable.Rows)
                        {
                            // Items with both tracking flags 0 need no line matching. They get one
                            // row with empty lot and location codes, references 0 and the plain
                            // difference: on-hand 10 and counted 12 give FAZLA 2. The (short)
                            // casts require the flags to arrive as smallint values.
                            if ((((short)sayimRow["TRACKTYPE"]) == 0) && (((short)sayimRow["LOCTRACKING"]) == 0))
                            {
                                try
                                {
                                    // Item, on-hand and count are captured before the add so that
                                    // a conversion failure names them in the message.
                                    hataYeri = "S.Ü.1. - Itemref : " + sayimRow["LOGICALREF"].ToString() + " / Mevcut:" + sayimRow["ONHAND"].ToString() + " / Sayim:" + sayimRow["SAYIM"].ToString();
                                    dataTable.Rows.Add(new object[] { Convert.ToInt32(sayimRow["LOGICALREF"]), Convert.ToInt16(sayimRow["CARDTYPE"]), Convert.ToInt16(sayimRow["TRACKTYPE"]), Convert.ToInt16(sayimRow["LOCTRACKING"]), sayimRow["CODE"].ToString(), sayimRow["NAME"].ToString(), Convert.ToInt32(sayimRow["VREF"]), sayimRow["VCODE"].ToString(), sayimRow["VNAME"].ToString(), "", "", Convert.ToDouble(sayimRow["FIYAT"]), Convert.ToDouble(sayimRow["ONHAND"]), Convert.ToDouble(sayimRow["SAYIM"]), (Convert.ToDouble(sayimRow["ONHAND"]) < Convert.ToDouble(sayimRow["SAYIM"])) ? (Convert.ToDouble(sayimRow["SAYIM"]) - Convert.ToDouble(sayimRow["ONHAND"])) : ((double)0), (Convert.ToDouble(sayimRow["ONHAND"]) > Convert.ToDouble(sayimRow["SAYIM"])) ? (Convert.ToDouble(sayimRow["ONHAND"]) - Convert.ToDouble(sayimRow["SAYIM"])) : ((double)0), sayimRow["BIRIM"].ToString(), Convert.ToDateTime(sayimRow["EXPDATE"].ToString()), 0, 0, "", "" });
                                }
                                catch (Exception exception)
                                {
                                    // A failure on one such item is shown and the loop continues
                                    // with the next counted item.
                                    MessageBox.Show(hataYeri + " / Err.Sayim.11 : " + exception.Message.ToString());
                                }
                                // Skips the per-line query for items without tracking.
                                continue;
                            }
                            // For a tracked item, A lists its open SLTRANS lines in the warehouse
                            // up to the date, with the main-unit code as BIRIM. B sums the counted
                            // amounts per lot, location and unit, and per expiry too when
                            // isExpDate is set. The LEFT JOIN gives each stock line the count of
                            // its lot and location or 0, so several lines of one lot all carry the
                            // same total, which the loop below spreads.
                            cmdText = "SELECT      A.LOGICALREF, A.CARDTYPE, A.TRACKTYPE, A.LOCTRACKING, A.CODE, A.NAME, A.VREF, A.VCODE,       A.VNAME, A.SLCODE, A.LOCCODE, A.USREF, A.UOMREF, A.ONHAND, ISNULL(B.SAYIM,0)SAYIM,      A.BIRIM,      A.FIYAT, A.EXPDATE,       A.STLINEREF, A.SLTRANSREF, ''SLCARDCODE, ''LOCCARDCODE  FROM   (      SELECT           T.ITEMREF LOGICALREF, I.CARDTYPE, I.TRACKTYPE, I.LOCTRACKING, I.CODE, I.NAME, ISNULL(V.LOGICALREF,0) VREF, ISNULL(V.CODE,'') VCODE,           ISNULL(V.NAME,'') VNAME, ISNULL(S.CODE,'') SLCODE, ISNULL(L.CODE,'') LOCCODE, I.UNITSETREF USREF, T.UOMREF,          Z.CODE BIRIM,          T.REMAMOUNT ONHAND, CAST(0.0 as float) FIYAT,           T.STTRANSREF STLINEREF, T.LOGICALREF SLTRANSREF, T.EXPDATE      FROM  " + clsGeneral.Ayarlar.LogoTamDonem + "SLTRANS T WITH(NOLOCK)           LEFT JOIN " + clsGeneral.Ayarlar.LogoTamDonem + "SERILOTN S WITH(NOLOCK) ON S.LOGICALREF=T.SLREF           LEFT JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "LOCATION L WITH(NOLOCK) ON L.LOGICALREF=T.LOCREF           LEFT JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "ITEMS I WITH(NOLOCK) ON I.LOGICALREF=T.ITEMREF           LEFT JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "VARIANT V WITH(NOLOCK) ON I.LOGICALREF=V.ITEMREF           LEFT JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "UNITSETL U WITH(NOLOCK) ON U.LOGICALREF=T.UOMREF          LEFT JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "UNITSETL Z WITH(NOLOCK) ON Z.UNITSETREF=U.UNITSETREF AND Z.MAINUNIT=1      WHERE           I.LOGICALREF=" + sayimRow["LOGICALREF"].ToString() + "         AND (T.CANCELLED=0) AND (T.LPRODSTAT=0) AND (T.EXIMFCTYPE IN (0,4,7)) AND (T.STATUS=0) AND (T.REMAMOUNT>0) AND (T.IOCODE IN(1,2))           AND (T.DATE_<=" + clsDatabase.sStartDate(this.belge.tarih) + ") AND (T.INVENNO IN(" + this.belge.depoID.ToString() + "))           AND T.ITEMREF IN           (              SELECT L.stokID               FROM                   AS_" + clsGeneral.Ayarlar.LogoTamDonem + "MSAYIMSLTRANS T                   LEFT JOIN AS_" + clsGeneral.Ayarlar.LogoTamDonem + "MSAYIMLINE L ON L.id=T.sayimlineid                   LEFT JOIN AS_" + clsGeneral.Ayarlar.LogoTamDonem + "MSAYIM Y ON Y.id=L.sayimID                   LEFT JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "ITEMS I ON I.LOGICALREF=L.stokID              WHERE                   (I.TRACKTYPE IN (1,2,3) OR I.LOCTRACKING=1) " + this.belge.sayimlar + "         )  ) A  LEFT JOIN  (\tSELECT L.stokID LOGICALREF, T.slcode SLCODE, ISNULL(T.loccode,'')LOCCODE, L.UOMREF UOMREF, SUM(T.amount) SAYIM " + (clsGeneral.Ayarlar.isExpDate ? ", T.EXPDATE " : "") + " FROM       AS_" + clsGeneral.Ayarlar.LogoTamDonem + "MSAYIMSLTRANS T       LEFT JOIN AS_" + clsGeneral.Ayarlar.LogoTamDonem + "MSAYIMLINE L ON L.id=T.sayimlineid       LEFT JOIN AS_" + clsGeneral.Ayarlar.LogoTamDonem + "MSAYIM Y ON Y.id=L.sayimID       LEFT JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "ITEMS I ON I.LOGICALREF=L.stokID  WHERE       (I.TRACKTYPE IN (1,2,3) OR I.LOCTRACKING=1) " + this.belge.sayimlar + " GROUP BY L.stokID, L.varyantID, T.slcode, T.loccode, L.USREF, L.UOMREF,  Y.depoID " + (clsGeneral.Ayarlar.isExpDate ? ", T.EXPDATE " : "") + " ) B ON B.LOGICALREF=A.LOGICALREF AND B.SLCODE=A.SLCODE AND B.LOCCODE=A.LOCCODE AND B.UOMREF=A.UOMREF  ORDER BY CODE, SLCODE";
                            try
                            {
                                command2.CommandText = cmdText;
                                SqlDataAdapter seriAdapter = new SqlDataAdapter(command2);
                                DataTable seriTable = new DataTable();
                                seriAdapter.Fill(seriTable);
                                double mevcut = 0.0;
                                double sayilanMiktar = 0.0;
                                // kalanSayim holds the group's count still to be distributed. It
                                // is taken once from the group's first row.
                                double kalanSayim = 0.0;
                                double fazlaMiktar = 0.0;
                                double eksikMiktar = 0.0;
                                // grupSira is the position of the current line within its group
                                // and is reset for every group.
                                int grupSatirSayisi = 0;
                                int grupSira = 0;
                                DataTable grupTable = new DataTable();
                                // CopyToDataTable throws on an empty sequence, so grouping is
                                // attempted only when stock lines were found. Otherwise the
                                // counted amounts are listed with on-hand 0.
                                if (seriTable.Rows.Count > 0)
                                {
                                    try
                                    {
                                        hataYeri = "";
                                        // Keeps one representative row per combination of item,
                                        // lot code, location code and variant code; its values
                                        // drive the Select below.
                                        grupTable = (from r in seriTable.AsEnumerable()
                                                     group r by new { LOGICALREF = r["LOGICALREF"], SLCODE = r["SLCODE"], LOCCODE = r["LOCCODE"], VCODE = r["VCODE"] } into g
                                                     select g.OrderBy<DataRow, object>(s => s["LOGICALREF"]).First<DataRow>()).CopyToDataTable<DataRow>();
                                        foreach (DataRow grupRow in grupTable.Rows)
                                        {
                                            hataYeri = "S.Ü.2. - Itemref : " + grupRow["LOGICALREF"].ToString();
                                            // Selects again all lines of the group from seriTable.
                                            // filtreDegeri doubles any quotes so the codes fit
                                            // inside the filter's string literals.
                                            DataRow[] rowArray = seriTable.Select(string.Format("LOGICALREF= {0} AND SLCODE='{1}' AND LOCCODE='{2}' AND VCODE='{3}'", new object[] { Convert.ToInt32(grupRow["LOGICALREF"]), this.filtreDegeri(grupRow["SLCODE"].ToString()), this.filtreDegeri(grupRow["LOCCODE"].ToString()), this.filtreDegeri(grupRow["VCODE"].ToString()) }));
                                            // A group of one line takes the single-line branch;
                                            // larger groups spread the count.
                                            grupSatirSayisi = rowArray.Count<DataRow>();
                                            grupSira = 0;
                                            kalanSayim = Convert.ToDouble(rowArray[0]["SAYIM"]);
                                            foreach (DataRow seriRow in rowArray)
                                            {
                                                mevcut = Convert.ToDouble(seriRow["ONHAND"]);
                                                sayilanMiktar = Convert.ToDouble(seriRow["SAYIM"]);
                                                // Several lines share one count, which is handed out
                                                // in seriTable order. For example, on-hand 4, 3, 2
                                                // with a count of 8 gives counted 4 (leaving 4),
                                                // then 3 (leaving 1), then 1 on the last line with
                                                // EKSIK 1. A count of 10 gives 4, 3 and then 3 with
                                                // FAZLA 1.
                                                if (grupSatirSayisi > 1)
                                                {
                                                    grupSira++;
                                                    // The last line of a group takes whatever remains,
                                                    // so any surplus lands only on that line.
                                                    if (grupSatirSayisi <= grupSira)
                                                    {
                                                        if (mevcut > kalanSayim)
                                                        {
                                                            // kalanSayim can be negative after an earlier line
                                                            // took more than was left, so it is floored at 0
                                                            // before being used as count and in the shortage.
                                                            sayilanMiktar = (kalanSayim > 0.0) ? kalanSayim : 0.0;
                                                            fazlaMiktar = 0.0;
                                                            eksikMiktar = mevcut - ((kalanSayim > 0.0) ? kalanSayim : 0.0);
                                                        }
                                                        else if (mevcut < kalanSayim)
                                                        {
                                                            sayilanMiktar = kalanSayim;
                                                            fazlaMiktar = kalanSayim - mevcut;
                                                            eksikMiktar = 0.0;
                                                        }
                                                        else
                                                        {
                                                            sayilanMiktar = kalanSayim;
                                                            fazlaMiktar = 0.0;
                                                            eksikMiktar = 0.0;
                                                        }
                                                        // The group's count is used up once the last line is
                                                        // written.
                                                        kalanSayim = 0.0;
                                                    }
                                                    else
                                                    {
                                                        // Middle lines never get a surplus: they are counted
                                                        // up to their own on-hand at most.
                                                        if (mevcut > kalanSayim)
                                                        {
                                                            sayilanMiktar = (kalanSayim > 0.0) ? kalanSayim : 0.0;
                                                            fazlaMiktar = 0.0;
                                                            eksikMiktar = mevcut - ((kalanSayim > 0.0) ? kalanSayim : 0.0);
                                                        }
                                                        else if (mevcut < kalanSayim)
                                                        {
                                                            // A middle line whose on-hand is below the remaining
                                                            // count is counted in full with no difference, and
                                                            // the rest moves on.
                                                            sayilanMiktar = mevcut;
                                                            fazlaMiktar = 0.0;
                                                            eksikMiktar = 0.0;
                                                        }
                                                        else
                                                        {
                                                            sayilanMiktar = kalanSayim;
                                                            fazlaMiktar = 0.0;
                                                            eksikMiktar = 0.0;
                                                        }
                                                        // The full on-hand is subtracted even when the line
                                                        // was short, which can push kalanSayim below 0;
                                                        // later lines then see no count left.
                                                        kalanSayim -= mevcut;
                                                    }
                                                }
                                                else
                                                {
                                                    // A single line takes the whole count. In the equal
                                                    // case sayilanMiktar keeps the row's own SAYIM.
                                                    if (mevcut > kalanSayim)
                                                    {
                                                        sayilanMiktar = kalanSayim;
                                                        fazlaMiktar = 0.0;
                                                        eksikMiktar = mevcut - kalanSayim;
                                                    }
                                                    else if (mevcut < kalanSayim)
                                                    {
                                                        sayilanMiktar = kalanSayim;
                                                        fazlaMiktar = kalanSayim - mevcut;
                                                        eksikMiktar = 0.0;
                                                    }
                                                    else
                                                    {
                                                        fazlaMiktar = 0.0;
                                                        eksikMiktar = 0.0;
                                                    }
                                                    // Clears the leftover so that nothing carries into
                                                    // the next group.
                                                    kalanSayim = 0.0;
                                                }
                                                // Writes the line with the computed count, FAZLA and
                                                // EKSIK. The card codes come back from the query as
                                                // empty strings.
                                                dataTable.Rows.Add(new object[] { Convert.ToInt32(seriRow["LOGICALREF"]), Convert.ToInt16(seriRow["CARDTYPE"]), Convert.ToInt16(seriRow["TRACKTYPE"]), Convert.ToInt16(seriRow["LOCTRACKING"]), seriRow["CODE"].ToString(), seriRow["NAME"].ToString(), Convert.ToInt32(seriRow["VREF"]), seriRow["VCODE"].ToString(), seriRow["VNAME"].ToString(), seriRow["SLCODE"].ToString(), seriRow["LOCCODE"].ToString(), Convert.ToDouble(seriRow["FIYAT"]), Convert.ToDouble(seriRow["ONHAND"]), sayilanMiktar, fazlaMiktar, eksikMiktar, seriRow["BIRIM"].ToString(), Convert.ToDateTime(seriRow["EXPDATE"].ToString()), Convert.ToInt32(seriRow["STLINEREF"]), Convert.ToInt32(seriRow["SLTRANSREF"]), seriRow["SLCARDCODE"].ToString(), seriRow["LOCCARDCODE"].ToString() });
                                            }
                                        }
                                    }
                                    catch (Exception exception)
                                    {
                                        // The catch wraps the whole grouping loop, so an error
                                        // here skips this item's remaining groups and moves on to
                                        // the next item.
                                        MessageBox.Show(hataYeri + " / Err.Sayim.21 : " + exception.Message.ToString());
                                    }
                                }
                                else
                                {
                                    // The tracked item has no open stock line, so its counted lots
                                    // and locations are listed with ONHAND 0 and every counted
                                    // amount becomes surplus.
                                    cmdText = "SELECT L.stokID LOGICALREF, T.slcode SLCODE, ISNULL(T.loccode,'')LOCCODE, L.UOMREF UOMREF,  0 ONHAND, SUM(T.amount) SAYIM, T.expDate EXPDATE  FROM       AS_" + clsGeneral.Ayarlar.LogoTamDonem + "MSAYIMSLTRANS T       LEFT JOIN AS_" + clsGeneral.Ayarlar.LogoTamDonem + "MSAYIMLINE L ON L.id=T.sayimlineid       LEFT JOIN AS_" + clsGeneral.Ayarlar.LogoTamDonem + "MSAYIM Y ON Y.id=L.sayimID       LEFT JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "ITEMS I ON I.LOGICALREF=L.stokID  WHERE       (L.stokID=" + sayimRow["LOGICALREF"].ToString() + ") " + this.belge.sayimlar + " GROUP BY L.stokID, L.varyantID, T.slcode, T.loccode, L.USREF, L.UOMREF, L.birim,      T.stlineref, T.sltransref, Y.depoID , T.expDate ";
                                    hataYeri = "";
                                    try
                                    {
                                        command2.CommandText = cmdText;
                                        SqlDataAdapter miktarAdapter = new SqlDataAdapter(command2);
                                        seriTable = new DataTable();
                                        seriTable.Clear();
                                        miktarAdapter.Fill(seriTable);
                                    }
                                    catch (Exception exception)
                                    {
                                        // If this fill fails, the loop below only sees the rows
                                        // loaded before the error, and the new table may be empty.
                                        MessageBox.Show("Err.Sayim.Sql.03 : " + exception.Message.ToString());
                                    }
                                    // Item fields come from the listing row; lot, location, count
                                    // and expiry come from the summed count row. For example,
                                    // counted 6 against on-hand 0 gives FAZLA 6.
                                    foreach (DataRow miktarRow in seriTable.Rows)
                                    {
                                        try
                                        {
                                            int logicalRef = Convert.ToInt32(sayimRow["LOGICALREF"]);
                                            int cardType = Convert.ToInt16(sayimRow["CARDTYPE"]);
                                            int trackType = Convert.ToInt16(sayimRow["TRACKTYPE"]);
                                            int locTracking = Convert.ToInt16(sayimRow["LOCTRACKING"]);
                                            string code = sayimRow["CODE"].ToString();
                                            string name = sayimRow["NAME"].ToString();
                                            int vRef = Convert.ToInt32(sayimRow["VREF"]);
                                            string vCode = sayimRow["VCODE"].ToString();
                                            string vName = sayimRow["VNAME"].ToString();
                                            string slCode = miktarRow["SLCODE"].ToString();
                                            string locCode = miktarRow["LOCCODE"].ToString();
                                            double fiyat = 0.0;
                                            double onhand = Convert.ToDouble(miktarRow["ONHAND"]);
                                            double sayim = Convert.ToDouble(miktarRow["SAYIM"]);
                                            double fazla = (onhand < sayim) ? (sayim - onhand) : ((double)0);
                                            double eksik = (onhand > sayim) ? (onhand - sayim) : ((double)0);
                                            string birim = sayimRow["BIRIM"].ToString();
                                            DateTime? expDate = new DateTime?(Convert.ToDateTime(miktarRow["EXPDATE"].ToString()));
                                            // The card codes repeat the lot and location codes,
                                            // and the references are 0 because no stock line
                                            // exists.
                                            dataTable.Rows.Add(new object[] { logicalRef, cardType, trackType, locTracking, code, name, vRef, vCode, vName, slCode, locCode, fiyat, onhand, sayim, fazla, eksik, birim, expDate, 0, 0, slCode, locCode });
                                        }
                                        catch (Exception exception)
                                        {
                                            // A failing row is reported and the loop goes on with
                                            // the next counted lot or location.
                                            MessageBox.Show(hataYeri + " / Err.Sayim.31 : " + exception.Message.ToString());
                                        }
                                    }
                                }
                            }
                            catch (Exception exception)
                            {
                                // Covers the per-item query and the group handling; the item loop
                                // then continues with the next counted item.
                                MessageBox.Show(hataYeri + " / Err.Sayim.Sql.02 : " + exception.Message.ToString());
                            }
                        }
                    }
                    catch (Exception exception)
                    {
                        // Failure of the item list itself. The union query below still runs.
                        MessageBox.Show("Err.Sayim.Sql.01 : " + exception.Message.ToString());
                    }
                    // The three UNION ALL parts are these. Part 1 is open tracked stock lines for
                    // items with nothing counted in this warehouse. Part 2 is untracked items with
                    // positive on-hand and nothing counted. Part 3 is counted lots or locations
                    // with no matching stock line, so they get on-hand 0, for items that have open
                    // stock lines (the per-item query lists the others). All three are passed
                    // through sonuclariEkle to spread any repeated counts.
                    cmdText = "SELECT * FROM (     (         SELECT             T.ITEMREF LOGICALREF, I.CARDTYPE, I.TRACKTYPE, I.LOCTRACKING, I.CODE, I.NAME,             ISNULL(V.LOGICALREF,0) VREF, ISNULL(V.CODE,'') VCODE, ISNULL(V.NAME,'') VNAME,             ISNULL(S.CODE,'') SLCODE, ISNULL(L.CODE,'') LOCCODE,             I.UNITSETREF USREF, T.UOMREF, Z.CODE BIRIM, T.REMAMOUNT ONHAND, 0 SAYIM,             CAST(0.0 as float) FIYAT, T.EXPDATE,             T.STTRANSREF STLINEREF, T.LOGICALREF SLTRANSREF, ISNULL(S.CODE,'')SLCARDCODE, ISNULL(L.CODE,'')LOCCARDCODE         FROM             " + clsGeneral.Ayarlar.LogoTamDonem + "SLTRANS T WITH(NOLOCK)             LEFT JOIN " + clsGeneral.Ayarlar.LogoTamDonem + "SERILOTN S WITH(NOLOCK) ON S.LOGICALREF=T.SLREF             LEFT JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "LOCATION L WITH(NOLOCK) ON L.LOGICALREF=T.LOCREF             LEFT JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "ITEMS I WITH(NOLOCK) ON I.LOGICALREF=T.ITEMREF             LEFT JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "VARIANT V WITH(NOLOCK) ON I.LOGICALREF=V.ITEMREF             LEFT JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "UNITSETL U WITH(NOLOCK) ON U.LOGICALREF=T.UOMREF             LEFT JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "UNITSETL Z WITH(NOLOCK) ON Z.UNITSETREF=U.UNITSETREF AND Z.MAINUNIT=1         WHERE             (T.CANCELLED=0) AND (T.LPRODSTAT=0) AND (T.EXIMFCTYPE IN (0,4,7)) AND (T.STATUS=0) AND (T.REMAMOUNT>0)             AND (T.IOCODE IN(1,2))             AND (T.DATE_<=" + clsDatabase.sStartDate(this.belge.tarih) + ")            AND (T.INVENNO IN(" + this.belge.depoID.ToString() + "))             AND T.ITEMREF NOT IN             (                 SELECT                     I.LOGICALREF                     FROM AS_" + clsGeneral.Ayarlar.LogoTamDonem + "MSAYIMSLTRANS T                     LEFT JOIN AS_" + clsGeneral.Ayarlar.LogoTamDonem + "MSAYIMLINE L ON L.id=T.sayimlineid                     LEFT JOIN AS_" + clsGeneral.Ayarlar.LogoTamDonem + "MSAYIM Y ON Y.id=L.sayimID                     LEFT JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "ITEMS I ON I.LOGICALREF=L.stokID                     LEFT JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "VARIANT V WITH(NOLOCK) ON I.LOGICALREF=V.ITEMREF                     LEFT JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "UNITSETL U ON U.LOGICALREF=T.unitlineref                     WHERE (1=1) " + this.belge.sayimlar + " AND (Y.depoID IN(" + this.belge.depoID.ToString() + "))             )     )     UNION ALL     (         SELECT * FROM         (             SELECT                 I.LOGICALREF, I.CARDTYPE, I.TRACKTYPE, I.LOCTRACKING, I.CODE, I.NAME,                 ISNULL(V.LOGICALREF,0) VREF, ISNULL(V.CODE,'') VCODE, ISNULL(V.NAME,'') VNAME,                 ''SLCODE, ''LOCCODE, I.UNITSETREF USREF, U.LOGICALREF UOMREF, U.CODE BIRIM,                 (CASE WHEN V.LOGICALREF IS NULL THEN (SELECT ISNULL(SUM(S.ONHAND),0) FROM " + viewDonem + "STINVTOT S WITH(NOLOCK)                         WHERE (S.INVENNO IN(" + this.belge.depoID.ToString() + ")) AND (DATE_<=" + clsDatabase.sStartDate(this.belge.tarih) + ") AND (S.STOCKREF=I.LOGICALREF))                       ELSE (SELECT ISNULL(SUM(SV.ONHAND),0) FROM " + viewDonem + "VRNTINVTOT SV WITH(NOLOCK)                         WHERE (SV.INVENNO IN(" + this.belge.depoID.ToString() + ")) AND (DATE_<=" + clsDatabase.sStartDate(this.belge.tarih) + ") AND (SV.STOCKREF=I.LOGICALREF)                         AND (SV.VARIANTREF=V.LOGICALREF)) END)                 ONHAND, 0 SAYIM,                 0 FIYAT,                  CONVERT(DATE,GETDATE()) EXPDATE,                 0 STLINEREF, 0 SLTRANSREF, ''SLCARDCODE, ''LOCCARDCODE             FROM                 " + clsGeneral.Ayarlar.LogoTamFirma + "ITEMS I WITH(NOLOCK)                 LEFT JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "VARIANT V WITH(NOLOCK) ON I.LOGICALREF=V.ITEMREF                 LEFT JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "UNITSETL U ON U.UNITSETREF=I.UNITSETREF AND U.MAINUNIT=1             WHERE I.CARDTYPE<>22 AND I.TRACKTYPE=0 AND I.LOCTRACKING=0 AND                 I.LOGICALREF NOT IN                 (                     SELECT                         I.LOGICALREF                         FROM AS_" + clsGeneral.Ayarlar.LogoTamDonem + "MSAYIMLINE L                         LEFT JOIN AS_" + clsGeneral.Ayarlar.LogoTamDonem + "MSAYIM Y ON Y.id=L.sayimID                         LEFT JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "ITEMS I ON I.LOGICALREF=L.stokID                         LEFT JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "VARIANT V WITH(NOLOCK) ON I.LOGICALREF=V.ITEMREF                         LEFT JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "UNITSETL U ON U.LOGICALREF=L.UOMREF                         WHERE (1=1) " + this.belge.sayimlar + " AND (Y.depoID IN(" + this.belge.depoID.ToString() + "))                 )         ) X WHERE ONHAND>0     )     UNION ALL     (        SELECT             P.LOGICALREF, P.CARDTYPE, P.TRACKTYPE, P.LOCTRACKING, P.CODE, P.NAME,             P.VREF, P.VCODE, P.VNAME,             P.SLCODE, P.LOCCODE,             P.USREF, P.UOMREF, P.BIRIM, 0 ONHAND, P.SAYIM,             CAST(0.0 as float) FIYAT, P.EXPDATE,             P.STLINEREF, P.SLTRANSREF, ISNULL(P.CODE,'')SLCARDCODE, ISNULL(P.LOCCODE,'')LOCCARDCODE             FROM             (                 SELECT                     I.LOGICALREF, I.CARDTYPE, I.TRACKTYPE, I.LOCTRACKING, I.CODE, I.NAME,                     ISNULL(V.LOGICALREF,0) VREF, ISNULL(V.CODE,'') VCODE, ISNULL(V.NAME,'') VNAME,                     T.slcode SLCODE, T.loccode LOCCODE,                     U.UNITSETREF USREF, U.LOGICALREF UOMREF, U.CODE BIRIM, T.amount SAYIM,                     CAST(0.0 as float) FIYAT,                     0 STLINEREF, 0 SLTRANSREF,                     T.expDate EXPDATE                     FROM AS_" + clsGeneral.Ayarlar.LogoTamDonem + "MSAYIMSLTRANS T                     LEFT JOIN AS_" + clsGeneral.Ayarlar.LogoTamDonem + "MSAYIMLINE L ON L.id=T.sayimlineid                     LEFT JOIN AS_" + clsGeneral.Ayarlar.LogoTamDonem + "MSAYIM Y ON Y.id=L.sayimID                     LEFT JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "ITEMS I ON I.LOGICALREF=L.stokID                     LEFT JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "VARIANT V WITH(NOLOCK) ON I.LOGICALREF=V.ITEMREF                     LEFT JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "UNITSETL U ON U.LOGICALREF=T.unitlineref                     WHERE (1=1) " + this.belge.sayimlar + " and (Y.depoID IN(" + this.belge.depoID.ToString() + "))             ) P             LEFT JOIN             (                 SELECT                     T.ITEMREF LOGICALREF, I.CARDTYPE, I.TRACKTYPE, I.LOCTRACKING, I.CODE, I.NAME,                     ISNULL(V.LOGICALREF,0) VREF, ISNULL(V.CODE,'') VCODE, ISNULL(V.NAME,'') VNAME,                     ISNULL(S.CODE,'') SLCODE, ISNULL(L.CODE,'') LOCCODE,                     I.UNITSETREF USREF, T.UOMREF, Z.CODE BIRIM, T.REMAMOUNT ONHAND,                     CAST(0.0 as float) FIYAT,                     T.STTRANSREF STLINEREF, T.LOGICALREF SLTRANSREF,                     T.EXPDATE                 FROM                     " + clsGeneral.Ayarlar.LogoTamDonem + "SLTRANS T WITH(NOLOCK)                     LEFT JOIN " + clsGeneral.Ayarlar.LogoTamDonem + "SERILOTN S WITH(NOLOCK) ON S.LOGICALREF=T.SLREF                     LEFT JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "LOCATION L WITH(NOLOCK) ON L.LOGICALREF=T.LOCREF                     LEFT JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "ITEMS I WITH(NOLOCK) ON I.LOGICALREF=T.ITEMREF                     LEFT JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "VARIANT V WITH(NOLOCK) ON I.LOGICALREF=V.ITEMREF                     LEFT JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "UNITSETL U WITH(NOLOCK) ON U.LOGICALREF=T.UOMREF                     LEFT JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "UNITSETL Z WITH(NOLOCK) ON Z.UNITSETREF=U.UNITSETREF AND Z.MAINUNIT=1                 WHERE                     (T.CANCELLED=0) AND (T.LPRODSTAT=0) AND (T.EXIMFCTYPE IN (0,4,7)) AND (T.STATUS=0) AND (T.REMAMOUNT>0)                     AND (T.IOCODE IN(1,2))                     AND (T.DATE_<=" + clsDatabase.sStartDate(this.belge.tarih) + ")                     AND (T.INVENNO IN(" + this.belge.depoID.ToString() + "))             ) R ON R.CODE=P.CODE AND R.VCODE=P.VCODE AND R.SLCODE=P.SLCODE AND R.LOCCODE=P.LOCCODE             WHERE R.LOGICALREF IS NULL             AND P.LOGICALREF IN             (                 SELECT                     T.ITEMREF                     FROM " + clsGeneral.Ayarlar.LogoTamDonem + "SLTRANS T WITH(NOLOCK)                     WHERE (T.CANCELLED=0) AND (T.LPRODSTAT=0) AND (T.EXIMFCTYPE IN (0,4,7)) AND (T.STATUS=0) AND (T.REMAMOUNT>0)                     AND (T.IOCODE IN(1,2))                     AND (T.DATE_<=" + clsDatabase.sStartDate(this.belge.tarih) + ")                     AND (T.INVENNO IN(" + this.belge.depoID.ToString() + "))             )     ) ) MM ORDER BY CODE, SLCODE";
                    // The union rows go through sonuclariEkle, which needs them ordered by CODE,
                    // SLCODE as the query requests.
                    try
                    {
                        command2.CommandText = cmdText;
                        SqlDataAdapter sonucAdapter = new SqlDataAdapter(command2);
                        DataTable sonucTable = new DataTable();
                        sonucAdapter.Fill(sonucTable);
                        // The row count is stored first so that an error inside sonuclariEkle can
                        // report how many rows came back.
                        kayitSayac = sonucTable.Rows.Count;
                        // true, because these rows carry stock-line references that must be kept.
                        this.sonuclariEkle(dataTable, sonucTable, true);
                    }
                    catch (Exception exception)
                    {
                        MessageBox.Show("Say:" + kayitSayac.ToString() + " - Err.Sayim.Sql.04 : " + exception.Message.ToString());
                    }
                }
                // Binding here makes this table the DataSource that SayimTabloGonder later reads.
                this.gridSayimSonucu.DataSource = dataTable;
                clsDatabase.StopSqlConnect();
            }
            catch (Exception exception)
            {
                // Errors not caught by a stage end here; when they occur before the binding above,
                // the grid stays unbound.
                MessageBox.Show(hataYeri + " / Err.Sayim.101:" + exception.Message, "Dikkat");
            }
            finally
            {
                // Resets the wait cursor on every path, including the early returns.
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Builds the same result table in a set-based way and then prices it. For the full result,
        /// a first UNION ALL query lists counted tracked items against their stock lines plus
        /// counted items whose on-hand is 0. A second lists uncounted stock. Both go through
        /// sonuclariEkle without line references. After the fill each row's FIYAT is looked up in
        /// the price list by card type. The sayilan path, the view-prefix choice and the connection
        /// handling are the same as in sayimSonucuGetirEski.
        /// </summary>
        private void sayimSonucuGetir()
        {
            string hataYeri = "";
            try
            {
                if (!clsDatabase.StartSqlConnect())
                {
                    MessageBox.Show("Bağlantı sağlamadı !", "Dikkat");
                    return;
                }
                Cursor.Current = Cursors.WaitCursor;
                string viewDonem = clsGeneral.Ayarlar.ViewTamDonem;
                if (clsDatabase.firmaVersiyon() < 21800)
                {
                    viewDonem = clsGeneral.Ayarlar.LogoTamDonem;
                }
                // A separate command is used for the price lookup so that its parameters do not
                // mix with the fill commands.
                SqlCommand fiyatCommand = new SqlCommand();
                fiyatCommand.Connection = clsGeneral.sqlConn;
                DataTable dataTable = this.sonucTablosuOlustur();
                SqlCommand command2 = new SqlCommand();
                SqlCommand command3 = new SqlCommand();
                if (clsGeneral.sqlConn.State != ConnectionState.Open)
                {
                    MessageBox.Show("Uzak sunucu bağlantısı kurulamadı!");
                    return;
                }
                command2.Connection = clsGeneral.sqlConn;
                command3.Connection = clsGeneral.sqlConn;
                string cmdText;
                if (this.sayilan)
                {
                    this.sayilanlariGetir(dataTable, command2, command3, viewDonem);
                }
                else
                {
                    string code = "";
                    // The first part takes the stock lines of counted tracked items whose summed
                    // on-hand is above 0, joined to the counted amount of their lot, location and
                    // unit. The second part takes the counted amounts of items whose on-hand is 0,
                    // listed with ONHAND 0 so that the count becomes surplus.
                    cmdText = "SELECT * FROM (    (        SELECT             A.LOGICALREF, A.CARDTYPE, A.TRACKTYPE, A.LOCTRACKING, A.CODE, A.NAME, A.VREF, A.VCODE, A.VNAME,             A.SLCODE, A.LOCCODE, A.USREF, A.UOMREF, A.ONHAND, ISNULL(B.SAYIM,0)SAYIM, A.BIRIM,             A.FIYAT, A.EXPDATE, A.STLINEREF, A.SLTRANSREF, ''SLCARDCODE, ''LOCCARDCODE         FROM         (             SELECT T.ITEMREF LOGICALREF, I.CARDTYPE, I.TRACKTYPE, I.LOCTRACKING, I.CODE, I.NAME,                 ISNULL(V.LOGICALREF,0) VREF, ISNULL(V.CODE,'') VCODE, ISNULL(V.NAME,'') VNAME,                 ISNULL(S.CODE,'') SLCODE, ISNULL(L.CODE,'') LOCCODE, I.UNITSETREF USREF, T.UOMREF,                 Z.CODE BIRIM, T.REMAMOUNT ONHAND, CAST(0.0 as float) FIYAT,                 T.STTRANSREF STLINEREF, T.LOGICALREF SLTRANSREF, T.EXPDATE             FROM                 " + clsGeneral.Ayarlar.LogoTamDonem + "SLTRANS T WITH(NOLOCK)                 LEFT JOIN " + clsGeneral.Ayarlar.LogoTamDonem + "SERILOTN S WITH(NOLOCK) ON S.LOGICALREF=T.SLREF                 LEFT JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "LOCATION L WITH(NOLOCK) ON L.LOGICALREF=T.LOCREF                 LEFT JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "ITEMS I WITH(NOLOCK) ON I.LOGICALREF=T.ITEMREF                 LEFT JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "VARIANT V WITH(NOLOCK) ON I.LOGICALREF=V.ITEMREF                 LEFT JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "UNITSETL U WITH(NOLOCK) ON U.LOGICALREF=T.UOMREF                 LEFT JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "UNITSETL Z WITH(NOLOCK) ON Z.UNITSETREF=U.UNITSETREF AND Z.MAINUNIT=1             WHERE                 I.LOGICALREF IN                 (                     SELECT stokID FROM                     (                         SELECT \t                        L.stokID, \t                        (CASE WHEN V.LOGICALREF IS NULL \t\t                        THEN \t\t                        ( \t\t\t                        SELECT ISNULL(SUM(S.ONHAND),0) FROM " + viewDonem + "STINVTOT S WITH(NOLOCK) \t\t\t                        WHERE (S.INVENNO IN(" + this.belge.depoID.ToString() + ")) AND DATE_<=" + clsDatabase.sStartDate(this.belge.tarih) + " AND (S.STOCKREF=I.LOGICALREF) \t\t                        ) \t\t                        ELSE \t\t                        ( \t\t\t                        SELECT ISNULL(SUM(SV.ONHAND),0) FROM " + viewDonem + "VRNTINVTOT SV WITH(NOLOCK) \t\t\t                        WHERE (SV.INVENNO IN(" + this.belge.depoID.ToString() + ")) AND DATE_<=" + clsDatabase.sStartDate(this.belge.tarih) + " AND (SV.STOCKREF=I.LOGICALREF) AND (SV.VARIANTREF=V.LOGICALREF) \t\t                        ) \t                        END) ONHAND                         FROM \t                        AS_" + clsGeneral.Ayarlar.LogoTamDonem + "MSAYIMLINE L WITH(NOLOCK) \t                        LEFT JOIN AS_" + clsGeneral.Ayarlar.LogoTamDonem + "MSAYIM Y WITH(NOLOCK) ON Y.id=L.sayimID \t                        LEFT JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "ITEMS I WITH(NOLOCK) ON I.LOGICALREF=L.stokID \t                        LEFT JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "VARIANT V WITH(NOLOCK) ON I.LOGICALREF=V.ITEMREF \t                        LEFT JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "UNITSETL U WITH(NOLOCK) ON U.LOGICALREF=L.UOMREF                         WHERE \t                        (1=1) " + this.belge.sayimlar + "                        GROUP BY \t                        L.stokID, I.LOGICALREF, V.LOGICALREF                     ) XX WHERE ONHAND>0                 )                 AND (T.CANCELLED=0) AND (T.LPRODSTAT=0) AND (T.EXIMFCTYPE IN (0,4,7)) AND (T.STATUS=0) AND (T.REMAMOUNT>0) AND (T.IOCODE IN(1,2))                 AND (T.DATE_<=" + clsDatabase.sStartDate(this.belge.tarih) + ") AND (T.INVENNO=" + this.belge.depoID.ToString() + ")                 AND S.ITEMREF IN                 (                     SELECT L.stokID                     FROM AS_" + clsGeneral.Ayarlar.LogoTamDonem + "MSAYIMSLTRANS T WITH(NOLOCK)                     LEFT JOIN AS_" + clsGeneral.Ayarlar.LogoTamDonem + "MSAYIMLINE L WITH(NOLOCK) ON L.id=T.sayimlineid                     LEFT JOIN AS_" + clsGeneral.Ayarlar.LogoTamDonem + "MSAYIM Y WITH(NOLOCK) ON Y.id=L.sayimID                     LEFT JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "ITEMS I WITH(NOLOCK) ON I.LOGICALREF=L.stokID                     WHERE (I.TRACKTYPE IN (1,2,3) OR I.LOCTRACKING=1)                     " + this.belge.sayimlar + "                )         ) A         LEFT JOIN         (             SELECT L.stokID LOGICALREF, T.slcode SLCODE, ISNULL(T.loccode,'')LOCCODE, L.UOMREF UOMREF, SUM(T.amount) SAYIM             FROM             AS_" + clsGeneral.Ayarlar.LogoTamDonem + "MSAYIMSLTRANS T WITH(NOLOCK)             LEFT JOIN AS_" + clsGeneral.Ayarlar.LogoTamDonem + "MSAYIMLINE L WITH(NOLOCK) ON L.id=T.sayimlineid             LEFT JOIN AS_" + clsGeneral.Ayarlar.LogoTamDonem + "MSAYIM Y WITH(NOLOCK) ON Y.id=L.sayimID             LEFT JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "ITEMS I WITH(NOLOCK) ON I.LOGICALREF=L.stokID             WHERE             (I.TRACKTYPE IN (1,2,3) OR I.LOCTRACKING=1) " + this.belge.sayimlar + "            GROUP BY L.stokID, L.varyantID, T.slcode, T.loccode, L.USREF, L.UOMREF, Y.depoID         ) B ON B.LOGICALREF=A.LOGICALREF AND B.SLCODE=A.SLCODE AND B.LOCCODE=A.LOCCODE AND B.UOMREF=A.UOMREF     )     UNION ALL     (         SELECT             L.stokID LOGICALREF, I.CARDTYPE, I.TRACKTYPE, I.LOCTRACKING, I.CODE, I.NAME,  ISNULL(V.LOGICALREF,0) VREF, ISNULL(V.CODE,'') VCODE, ISNULL(V.NAME,'') VNAME,             ISNULL(T.slcode,'')SLCODE, ISNULL(T.loccode,'')LOCCODE, L.USREF, L.UOMREF UOMREF, 0 ONHAND, SUM(T.amount) SAYIM, L.birim BIRIM, 0 FIYAT, T.expDate EXPDATE,             0 STLINEREF, 0 SLTRANSREF, ''SLCARDCODE, ''LOCCARDCODE         FROM             AS_" + clsGeneral.Ayarlar.LogoTamDonem + "MSAYIMSLTRANS T WITH(NOLOCK)             LEFT JOIN AS_" + clsGeneral.Ayarlar.LogoTamDonem + "MSAYIMLINE L WITH(NOLOCK) ON L.id=T.sayimlineid             LEFT JOIN AS_" + clsGeneral.Ayarlar.LogoTamDonem + "MSAYIM Y WITH(NOLOCK) ON Y.id=L.sayimID             LEFT JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "ITEMS I WITH(NOLOCK) ON I.LOGICALREF=L.stokID             LEFT JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "VARIANT V WITH(NOLOCK) ON I.LOGICALREF=V.ITEMREF         WHERE             (                 L.stokID IN                 (                     SELECT LOGICALREF FROM                     (                         SELECT \t                        L.stokID LOGICALREF, \t                        (CASE WHEN V.LOGICALREF IS NULL THEN (SELECT ISNULL(SUM(S.ONHAND),0) FROM " + viewDonem + "STINVTOT S WITH(NOLOCK)                                    WHERE (S.INVENNO IN(" + this.belge.depoID.ToString() + ")) AND DATE_<=" + clsDatabase.sStartDate(this.belge.tarih) + " AND (S.STOCKREF=I.LOGICALREF))                                ELSE (SELECT ISNULL(SUM(SV.ONHAND),0) FROM " + viewDonem + "VRNTINVTOT SV WITH(NOLOCK)                                    WHERE (SV.INVENNO IN(" + this.belge.depoID.ToString() + ")) AND DATE_<=" + clsDatabase.sStartDate(this.belge.tarih) + " AND (SV.STOCKREF=I.LOGICALREF) AND (SV.VARIANTREF=V.LOGICALREF)) END) \t                        ONHAND                         FROM \t                        AS_" + clsGeneral.Ayarlar.LogoTamDonem + "MSAYIMLINE L WITH(NOLOCK) \t                        LEFT JOIN AS_" + clsGeneral.Ayarlar.LogoTamDonem + "MSAYIM Y WITH(NOLOCK) ON Y.id=L.sayimID \t                        LEFT JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "ITEMS I WITH(NOLOCK) ON I.LOGICALREF=L.stokID \t                        LEFT JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "VARIANT V WITH(NOLOCK) ON I.LOGICALREF=V.ITEMREF \t                        WHERE (1=1) " + this.belge.sayimlar + "                    ) XX WHERE ONHAND=0                 )             )             " + this.belge.sayimlar + "        GROUP BY L.stokID, I.CARDTYPE, I.TRACKTYPE, I.LOCTRACKING, I.CODE, I.NAME,             V.LOGICALREF, V.CODE, V.NAME,             L.varyantID, T.slcode, T.loccode, L.USREF, L.UOMREF, L.birim,             T.stlineref, T.sltransref, Y.depoID             , T.expDate     ) ) MMM ORDER BY CODE, SLCODE";
                    try
                    {
                        command2.CommandText = cmdText;
                        SqlDataAdapter sonucAdapter = new SqlDataAdapter(command2);
                        DataTable sonucTable = new DataTable();
                        sonucAdapter.Fill(sonucTable);
                        // false: the line references of these rows are replaced by 0.
                        this.sonuclariEkle(dataTable, sonucTable, false);
                    }
                    catch (Exception exception)
                    {
                        // sonKod gives the code of the last row added so far, showing where the
                        // fill stopped.
                        code = this.sonKod(dataTable);
                        MessageBox.Show("Code:" + code + " / Err.Sayim.21 : " + exception.Message.ToString());
                    }
                    // Uncounted items: those without tracking and with non-zero on-hand in their
                    // main unit, plus the open stock lines of uncounted items. All have SAYIM 0,
                    // so their on-hand becomes shortage.
                    cmdText = "SELECT * FROM (     (         SELECT * FROM         (             SELECT I.LOGICALREF, I.CARDTYPE, I.TRACKTYPE, I.LOCTRACKING, I.CODE, I.NAME, ISNULL(V.LOGICALREF,0) VREF, ISNULL(V.CODE,'') VCODE,             ISNULL(V.NAME,'') VNAME, ''SLCODE, ''LOCCODE, I.UNITSETREF USREF, M.UNITLINEREF UOMREF,             (CASE WHEN V.LOGICALREF IS NULL THEN (SELECT ISNULL(SUM(S.ONHAND),0) FROM " + viewDonem + "STINVTOT S WITH(NOLOCK)  WHERE (S.INVENNO IN(" + this.belge.depoID.ToString() + ")) AND DATE_<=" + clsDatabase.sStartDate(this.belge.tarih) + " AND (S.STOCKREF=I.LOGICALREF))                ELSE (SELECT ISNULL(SUM(SV.ONHAND),0) FROM " + viewDonem + "VRNTINVTOT SV WITH(NOLOCK)  WHERE (SV.INVENNO IN(" + this.belge.depoID.ToString() + ")) AND DATE_<=" + clsDatabase.sStartDate(this.belge.tarih) + " AND (SV.STOCKREF=I.LOGICALREF) AND (SV.VARIANTREF=V.LOGICALREF)) END)             ONHAND, 0 SAYIM, U.CODE BIRIM, 0 FIYAT,             CONVERT(DATE,GETDATE()) EXPDATE, 0 STLINEREF, 0 SLTRANSREF, ''SLCARDCODE, ''LOCCARDCODE             FROM             " + clsGeneral.Ayarlar.LogoTamFirma + "ITEMS I WITH(NOLOCK)             LEFT JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "VARIANT V WITH(NOLOCK) ON I.LOGICALREF=V.ITEMREF             LEFT JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "ITMUNITA M WITH(NOLOCK) ON M.ITEMREF=I.LOGICALREF             LEFT JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "UNITSETL U WITH(NOLOCK) ON U.LOGICALREF=M.UNITLINEREF             WHERE I.CARDTYPE<>22 AND U.MAINUNIT=1             AND I.TRACKTYPE=0 AND I.LOCTRACKING=0             AND I.LOGICALREF NOT IN             (SELECT L.stokID                 FROM AS_" + clsGeneral.Ayarlar.LogoTamDonem + "MSAYIMLINE L WITH(NOLOCK)                 LEFT JOIN AS_" + clsGeneral.Ayarlar.LogoTamDonem + "MSAYIM Y WITH(NOLOCK) ON Y.id=L.sayimID                 LEFT JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "ITEMS I WITH(NOLOCK) ON I.LOGICALREF=L.stokID                 WHERE (1=1) " + this.belge.sayimlar + "            )         ) X WHERE ONHAND<>0     )     UNION ALL     (         SELECT             A.LOGICALREF, A.CARDTYPE, A.TRACKTYPE, A.LOCTRACKING, A.CODE, A.NAME, A.VREF, A.VCODE,             A.VNAME, A.SLCODE, A.LOCCODE, A.USREF, A.UOMREF, A.ONHAND, 0 SAYIM, A.BIRIM,             A.FIYAT, A.EXPDATE, A.STLINEREF, A.SLTRANSREF, ''SLCARDCODE, ''LOCCARDCODE         FROM         (             SELECT                 T.ITEMREF LOGICALREF, I.CARDTYPE, I.TRACKTYPE, I.LOCTRACKING, I.CODE, I.NAME,                 ISNULL(V.LOGICALREF,0) VREF, ISNULL(V.CODE,'') VCODE, ISNULL(V.NAME,'') VNAME,                 ISNULL(S.CODE,'') SLCODE, ISNULL(L.CODE,'') LOCCODE, I.UNITSETREF USREF, T.UOMREF, U.CODE BIRIM,                 T.REMAMOUNT ONHAND, CAST(0.0 as float) FIYAT, T.STTRANSREF STLINEREF, T.LOGICALREF SLTRANSREF, T.EXPDATE             FROM " + clsGeneral.Ayarlar.LogoTamDonem + "SLTRANS T WITH(NOLOCK)                 LEFT JOIN " + clsGeneral.Ayarlar.LogoTamDonem + "SERILOTN S WITH(NOLOCK) ON S.LOGICALREF=T.SLREF                 LEFT JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "LOCATION L WITH(NOLOCK) ON L.LOGICALREF=T.LOCREF                 LEFT JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "ITEMS I WITH(NOLOCK) ON I.LOGICALREF=T.ITEMREF                 LEFT JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "VARIANT V WITH(NOLOCK) ON I.LOGICALREF=V.ITEMREF                 LEFT JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "UNITSETL U WITH(NOLOCK) ON U.LOGICALREF=T.UOMREF                 LEFT JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "UNITSETL Z WITH(NOLOCK) ON Z.UNITSETREF=U.UNITSETREF AND Z.MAINUNIT=1             WHERE             (I.LOGICALREF                 IN (                     SELECT LOGICALREF FROM                     (                        SELECT I.LOGICALREF,                         (CASE \t                        WHEN V.LOGICALREF IS NULL THEN (SELECT ISNULL(SUM(S.ONHAND),0) FROM " + viewDonem + "STINVTOT S WITH(NOLOCK) \t\t                        WHERE (S.INVENNO IN(" + this.belge.depoID.ToString() + ")) AND DATE_<=" + clsDatabase.sStartDate(this.belge.tarih) + " AND (S.STOCKREF=I.LOGICALREF)) \t                        ELSE (SELECT ISNULL(SUM(SV.ONHAND),0) FROM " + viewDonem + "VRNTINVTOT SV WITH(NOLOCK) \t\t                        WHERE (SV.INVENNO IN(" + this.belge.depoID.ToString() + ")) AND DATE_<=" + clsDatabase.sStartDate(this.belge.tarih) + " AND (SV.STOCKREF=I.LOGICALREF) \t\t                        AND (SV.VARIANTREF=V.LOGICALREF)) END)                         ONHAND                         FROM                         " + clsGeneral.Ayarlar.LogoTamFirma + "ITEMS I WITH(NOLOCK)                         LEFT JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "VARIANT V WITH(NOLOCK) ON I.LOGICALREF=V.ITEMREF                         LEFT JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "ITMUNITA M WITH(NOLOCK) ON M.ITEMREF=I.LOGICALREF                         LEFT JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "UNITSETL U WITH(NOLOCK) ON U.LOGICALREF=M.UNITLINEREF                         WHERE I.CARDTYPE<>22 AND U.MAINUNIT=1                         AND I.LOGICALREF NOT IN                         (SELECT L.stokID \t                        FROM AS_" + clsGeneral.Ayarlar.LogoTamDonem + "MSAYIMLINE L WITH(NOLOCK) \t                        LEFT JOIN AS_" + clsGeneral.Ayarlar.LogoTamDonem + "MSAYIM Y WITH(NOLOCK) ON Y.id=L.sayimID \t                        LEFT JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "ITEMS I WITH(NOLOCK) ON I.LOGICALREF=L.stokID \t                        WHERE (1=1) \t                        " + this.belge.sayimlar + "                        )                     ) X WHERE ONHAND<>0                 )             )             AND (T.CANCELLED=0) AND (T.LPRODSTAT=0) AND (T.EXIMFCTYPE IN (0,4,7)) AND (T.STATUS=0) AND (T.REMAMOUNT>0) AND (T.IOCODE IN(1,2))             AND (T.DATE_<=" + clsDatabase.sStartDate(this.belge.tarih) + ") AND (T.INVENNO IN(" + this.belge.depoID.ToString() + "))         ) A     ) ) XXX ORDER BY CODE, SLCODE";
                    try
                    {
                        command2.CommandText = cmdText;
                        SqlDataAdapter sonucAdapter = new SqlDataAdapter(command2);
                        DataTable sonucTable = new DataTable();
                        sonucAdapter.Fill(sonucTable);
                        this.sonuclariEkle(dataTable, sonucTable, false);
                    }
                    catch (Exception exception)
                    {
                        code = this.sonKod(dataTable);
                        MessageBox.Show("Code:" + code + " / Err.Sayim.21 : " + exception.Message.ToString());
                    }
                }
                short kartTipi = 0;
                string fiyatKodu = "";
                // Reads the first price row with ACTIVE=0 and PTYPE=2 for the item, valid on the
                // document date, whose code starts with the prefix for its card type. INCVAT 1
                // prices are divided out of VAT: 118 with VAT 18 gives 118 / 1.18 = 100.
                cmdText = "SELECT top 1 fiyat=(case P.INCVAT when 1 then isnull((P.PRICE/(1.0+I.VAT/100.0)),0.0) else isnull(P.PRICE,0.0) end) FROM " + clsGeneral.Ayarlar.LogoTamFirma + "PRCLIST P WITH(NOLOCK)  INNER JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "ITEMS I WITH(NOLOCK) ON I.LOGICALREF=P.CARDREF WHERE P.ACTIVE=0 AND P.PTYPE=2 AND P.CODE LIKE @ask AND  " + clsDatabase.sStartDate(this.belge.tarih) + " BETWEEN P.BEGDATE AND P.ENDDATE AND P.CARDREF=@id";
                fiyatCommand.CommandText = cmdText;
                // The parameters are declared once, and only their values change for each row.
                fiyatCommand.Parameters.Add("@id", SqlDbType.Int);
                fiyatCommand.Parameters.Add("@ask", SqlDbType.VarChar);
                for (int i = 0; i < dataTable.Rows.Count; i++)
                {
                    kartTipi = Convert.ToInt16(dataTable.Rows[i]["CARDTYPE"]);
                    // Card types 1, 12, 11 and 10 take the ticariMal, mamul, yariMamul and
                    // hamMadde prefixes of belge. Any other type uses the text NONE, which must
                    // then match the start of a price code.
                    switch (kartTipi)
                    {
                        case 1:
                            fiyatKodu = this.belge.ticariMal;
                            break;

                        case 12:
                            fiyatKodu = this.belge.mamul;
                            break;

                        case 11:
                            fiyatKodu = this.belge.yariMamul;
                            break;

                        case 10:
                            fiyatKodu = this.belge.hamMadde;
                            break;

                        default:
                            fiyatKodu = "NONE";
                            break;
                    }
                    // hataYeri now names the item whose price is being read, for the outer catch.
                    hataYeri = "Fiyat - Itemref : " + dataTable.Rows[i]["LOGICALREF"].ToString();
                    fiyatCommand.Parameters["@id"].Value = dataTable.Rows[i]["LOGICALREF"];
                    // The appended % turns LIKE into a prefix match.
                    fiyatCommand.Parameters["@ask"].Value = fiyatKodu + "%";
                    try
                    {
                        // When no price row matches, ExecuteScalar returns null, ToString throws,
                        // and the empty catch leaves FIYAT at 0. Otherwise the scalar is fetched a
                        // second time and stored.
                        dataTable.Rows[i]["FIYAT"] = string.IsNullOrEmpty(fiyatCommand.ExecuteScalar().ToString()) ? ((object)0) : fiyatCommand.ExecuteScalar();
                    }
                    catch
                    {
                    }
                }
                // Bound only after pricing, so the grid shows the final prices.
                this.gridSayimSonucu.DataSource = dataTable;
                clsDatabase.StopSqlConnect();
            }
            catch (Exception exception)
            {
                MessageBox.Show(hataYeri + " / Err.Sayim.101:" + exception.Message, "Dikkat");
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Doubles single quotes so a value can sit inside a quoted DataTable.Select literal; for
        /// example, A'1 becomes A''1.
        /// </summary>
        private string filtreDegeri(string deger)
        {
            return deger.Replace("'", "''");
        }

        /// <summary>
        /// Returns the CODE of the last row in dataTable, or an empty string when there are no
        /// rows. It is used only to label error messages.
        /// </summary>
        private string sonKod(DataTable dataTable)
        {
            if (dataTable.Rows.Count == 0)
            {
                return "";
            }
            return dataTable.Rows[dataTable.Rows.Count - 1]["CODE"].ToString();
        }

        /// <summary>
        /// Reads the current user's sayimBelgeAktar flag. When it is false, a warning is shown and
        /// false is returned, which stops the slip buttons before their prompt.
        /// </summary>
        private bool sayimBelgeAktarYetki()
        {
            if (!clsGeneral.aktifKullanici.sayimBelgeAktar)
            {
                MessageBox.Show("Yetki yok!", "Dikkat");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Copies every grid row into a newly created table in tempdb and returns a clsSayimEmail
        /// that names that table together with the mail account, server and database settings, or
        /// returns null on failure. The table has an ordinary name rather than a # temp name, so it
        /// stays in tempdb after this method closes its connection, until it is dropped or the
        /// server restarts. The rows are read from the bound DataTable by index in
        /// sonucTablosuOlustur order.
        /// </summary>
        private clsSayimEmail SayimTabloGonder()
        {
            DateTime time;
            // Counts the rows attempted. The outer catch reports it so the failing row can be
            // found.
            int sayac = 0;
            int logicalRef = 0;
            short cardType = 0;
            short trackType = 0;
            short locTracking = 0;
            string code = "";
            string name = "";
            int vRef = 0;
            string vCode = "";
            string vName = "";
            string slCode = "";
            string locCode = "";
            decimal fiyat = new decimal(0);
            decimal onhand = new decimal(0);
            decimal sayim = new decimal(0);
            decimal fazla = new decimal(0);
            decimal eksik = new decimal(0);
            string birim = "";
            DateTime? expDate = null;
            int stLineRef = 0;
            int slTransRef = 0;
            string slCardCode = "";
            string locCardCode = "";
            // Replaced by a fully filled object at the end; only the success path returns it.
            clsSayimEmail email = new clsSayimEmail();
            try
            {
                time = DateTime.Now;
                // The name is tempdb..SR_, then the year, two-digit month and day, an underscore,
                // hour, minute, second and three-digit milliseconds, another underscore, and the
                // warehouse id padded to three digits (depot 7 ends in _007). This makes the name
                // differ per millisecond and warehouse.
                string tablo = string.Concat(new object[] { "tempdb..SR_", time.Year.ToString(), time.Month.ToString("00"), time.Day.ToString("00"), "_", time.Hour.ToString("00"), time.Minute.ToString("00"), time.Second.ToString("00"), time.Millisecond.ToString("000"), '_', this.belge.depoID.ToString("000") });
                // The connection is opened only after the name is fixed. If it fails, the method
                // returns null without creating anything.
                if (!clsDatabase.StartSqlConnect())
                {
                    MessageBox.Show("Bağlantı sağlamadı !", "Dikkat");
                    return null;
                }
                Cursor.Current = Cursors.WaitCursor;
                SqlCommand command = new SqlCommand();
                command.Connection = clsGeneral.sqlConn;
                // The column widths match the parameter sizes below: varchar 51 for lot and
                // location codes, 11 for the unit and 101 for the card codes. All quantities are
                // float.
                command.CommandText = "create table " + tablo + "(ref int, type smallint, tracktype smallint, loctracking smallint, vref int, slcode varchar(51), loccode varchar(51), fiyat float, onhand float, sayim float, fazla float, eksik float, birim varchar(11), expDate DateTime NULL, stlineref int, sltransref int, slcardcode varchar(101), loccardcode varchar(101))";
                command.ExecuteNonQuery();
                // One insert command is prepared and reused for all rows; only the parameter
                // values change.
                command.CommandText = "insert into " + tablo + " values(@ref,@type,@tracktype,@loctracking,@vref,@slcode,@loccode,@fiyat,@onhand,@sayim,@fazla,@eksik,@birim,@expDate,@stlineref,@sltransref,@slcardcode,@loccardcode)";
                command.Parameters.Add("@ref", SqlDbType.Int);
                command.Parameters.Add("@type", SqlDbType.SmallInt);
                command.Parameters.Add("@tracktype", SqlDbType.SmallInt);
                command.Parameters.Add("@loctracking", SqlDbType.SmallInt);
                command.Parameters.Add("@vref", SqlDbType.Int);
                command.Parameters.Add("@slcode", SqlDbType.VarChar, 0x33);
                command.Parameters.Add("@loccode", SqlDbType.VarChar, 0x33);
                command.Parameters.Add("@fiyat", SqlDbType.Float);
                command.Parameters.Add("@onhand", SqlDbType.Float);
                command.Parameters.Add("@sayim", SqlDbType.Float);
                command.Parameters.Add("@fazla", SqlDbType.Float);
                command.Parameters.Add("@eksik", SqlDbType.Float);
                command.Parameters.Add("@birim", SqlDbType.VarChar, 11);
                command.Parameters.Add("@expDate", SqlDbType.DateTime);
                command.Parameters.Add("@stlineref", SqlDbType.Int);
                command.Parameters.Add("@sltransref", SqlDbType.Int);
                command.Parameters.Add("@slcardcode", SqlDbType.VarChar, 0x65);
                command.Parameters.Add("@loccardcode", SqlDbType.VarChar, 0x65);
                // The DataSource must be the DataTable bound at load. Without one, this line
                // throws and the outer catch returns null.
                int satirSayisi = ((DataTable)this.gridSayimSonucu.DataSource).Rows.Count;
                for (int i = 0; i < satirSayisi; i++)
                {
                    sayac++;
                    try
                    {
                        // Column 0x11, which is 17, is EXPDATE. An empty or unreadable value falls
                        // back to today's date.
                        time = Convert.ToDateTime(this.gridSayimSonucu[i, 0x11]);
                    }
                    catch
                    {
                        time = DateTime.Now.Date;
                    }
                    try
                    {
                        // Cells are unboxed to their exact types, matching the int, short, string
                        // and decimal columns of sonucTablosuOlustur. A DBNull in any of these
                        // cells throws here.
                        logicalRef = (int)this.gridSayimSonucu[i, 0];
                        cardType = (short)this.gridSayimSonucu[i, 1];
                        trackType = (short)this.gridSayimSonucu[i, 2];
                        locTracking = (short)this.gridSayimSonucu[i, 3];
                        vRef = (int)this.gridSayimSonucu[i, 6];
                        slCode = (string)this.gridSayimSonucu[i, 9];
                        locCode = (string)this.gridSayimSonucu[i, 10];
                        fiyat = (decimal)this.gridSayimSonucu[i, 11];
                        onhand = (decimal)this.gridSayimSonucu[i, 12];
                        sayim = (decimal)this.gridSayimSonucu[i, 13];
                        fazla = (decimal)this.gridSayimSonucu[i, 14];
                        eksik = (decimal)this.gridSayimSonucu[i, 15];
                        birim = (string)this.gridSayimSonucu[i, 0x10];
                        expDate = new DateTime?(time);
                        stLineRef = (int)this.gridSayimSonucu[i, 0x12];
                        slTransRef = (int)this.gridSayimSonucu[i, 0x13];
                        // Columns 20 and 21 go through ToString, so card codes left unset by
                        // sayilanlariGetir become empty strings.
                        slCardCode = this.gridSayimSonucu[i, 20].ToString();
                        locCardCode = this.gridSayimSonucu[i, 0x15].ToString();
                        command.Parameters["@ref"].Value = logicalRef;
                        command.Parameters["@type"].Value = cardType;
                        command.Parameters["@tracktype"].Value = trackType;
                        command.Parameters["@loctracking"].Value = locTracking;
                        command.Parameters["@vref"].Value = vRef;
                        command.Parameters["@slcode"].Value = slCode;
                        command.Parameters["@loccode"].Value = locCode;
                        command.Parameters["@fiyat"].Value = fiyat;
                        command.Parameters["@onhand"].Value = onhand;
                        command.Parameters["@sayim"].Value = sayim;
                        command.Parameters["@fazla"].Value = fazla;
                        command.Parameters["@eksik"].Value = eksik;
                        command.Parameters["@birim"].Value = birim;
                        // The expiry parameter takes time, the value resolved above, including the
                        // fallback date.
                        command.Parameters["@expDate"].Value = time;
                        command.Parameters["@stlineref"].Value = stLineRef;
                        command.Parameters["@sltransref"].Value = slTransRef;
                        command.Parameters["@slcardcode"].Value = slCardCode;
                        command.Parameters["@loccardcode"].Value = locCardCode;
                        // A closed shared connection is reopened once; if it stays closed, the
                        // insert throws.
                        if (clsGeneral.sqlConn.State != ConnectionState.Open)
                        {
                            clsDatabase.StartSqlConnect();
                        }
                        command.ExecuteNonQuery();
                    }
                    catch (Exception exception)
                    {
                        // After showing the error, the catch reopens a dropped connection and runs
                        // the same insert again. If that second attempt fails, control passes to
                        // the outer catch, which reports the last row's values and returns null.
                        MessageBox.Show("Say:" + exception.Message.ToString());
                        if (clsGeneral.sqlConn.State != ConnectionState.Open)
                        {
                            clsDatabase.StartSqlConnect();
                        }
                        command.ExecuteNonQuery();
                    }
                }
                // The new object carries the mail address of the active user, the password from
                // GetPassword, the server, port, database, firm and period settings, the user
                // setting, the temp table name and the count date.
                email = new clsSayimEmail();
                email.Email = clsGeneral.aktifKullanici.email;
                email.password = clsGeneral.Ayarlar.GetPassword(clsGeneral.Ayarlar.password);
                email.server = clsGeneral.Ayarlar.serverIn;
                email.port = clsGeneral.Ayarlar.serverPortIn;
                email.database = clsGeneral.Ayarlar.database;
                email.LogoTamFirma = clsGeneral.Ayarlar.LogoTamFirma;
                email.LogoTamDonem = clsGeneral.Ayarlar.LogoTamDonem;
                // The table name is the link between the rows written here and whoever processes
                // the e-mail object.
                email.tablo = tablo;
                email.tarih = this.belge.tarih;
                email.user = clsGeneral.Ayarlar.user;
                // The connection is closed before returning, and the tempdb table remains.
                clsDatabase.StopSqlConnect();
                Cursor.Current = Cursors.Default;
            }
            catch (Exception exception)
            {
                // Shows the counter and the values of the last row read, so a failing row can be
                // identified.
                MessageBox.Show(string.Concat(new object[] { "Say:", sayac.ToString(), " - lr:", logicalRef, "/tp:", cardType, "/tt:", trackType, "/lt:", locTracking, "/co:", code, "/na:", name, "/vr:", vRef, "/vc:", vCode, "/vn:", vName, "/sc:", slCode, "/lc:", locCode, "/fi:", fiyat, "/on:", onhand, "/sy:", sayim, "/fa:", fazla, "/ek:", eksik, "/bi:", birim, "/ex:", expDate, "/stl:", stLineRef, "/slt:", slTransRef, "/slc:", slCardCode, "/lcc:", locCardCode, " - Hata:", exception.Message }), "Dikkat");
                return null;
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
            // Reached only after every row was inserted; both failure paths return null before
            // this point.
            return email;
        }
    }
}
