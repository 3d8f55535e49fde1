/*
 * Records one cash collection from a customer, with the controls bound two-way to a single
 * clsNakitTahsilat object. The customer and project are chosen through fResultSelect, which fills
 * their ref, code, name and, for a customer, the balance. After a confirmation, Kaydet requires a
 * customer, stamps the creation time, salesman and cash box from the settings, and inserts a
 * nakitTahsilat row in a transaction on the shared clsGeneral.ceConn. It then calls
 * clsDatabase.cariIslemBakiyeIsle with the negated amount and commits. Any exception rolls back a
 * started transaction and shows the message, leaving the form open.
 */
using System;
using System.Windows.Forms;
using System.Data.SqlServerCe;
using GalneNor.General;

namespace GalneNor.Forms
{
    /// <summary>
    /// Cash collection from one customer into the cash box of the settings. Kaydet stores it in
    /// the local nakitTahsilat table, where SendNakitTahsilatToServer finds it, and lowers the
    /// customer's local balance.
    /// </summary>
    public class FormNakitTahsilat : GalneNor.Forms.fResultBase
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textCariKod;
        private System.Windows.Forms.Button cmdCariSelect;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox textCariAdi;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label labelCariBakiye;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.DateTimePicker dtTarih;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox textTutar;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox textAciklama;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox textGenelAciklama;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox textProjeKod;
        private System.Windows.Forms.Button cmdProjeSec;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox textProjeAdi;
        private System.Windows.Forms.Button cmdCancel;
        private System.Windows.Forms.Button cmdSave;

        /// <summary>
        /// The document being edited; ClientRef 0 means no customer has been picked yet.
        /// </summary>
        private GalneNor.Classes.clsNakitTahsilat tahsilat = new GalneNor.Classes.clsNakitTahsilat();

        public FormNakitTahsilat()
        {
            InitializeComponent();
        }

        private void FormNakitTahsilat_Load(object sender, EventArgs e)
        {
            textCariKod.DataBindings.Add("Text", tahsilat, "ClientCode", true, DataSourceUpdateMode.OnPropertyChanged);
            textCariAdi.DataBindings.Add("Text", tahsilat, "ClientName", true, DataSourceUpdateMode.OnPropertyChanged);
            // The "n2" format shows the balance with two decimals, so 1234.5 appears as 1234.50
            // with the culture's separators.
            labelCariBakiye.DataBindings.Add("Text", tahsilat, "ClientBalance", true, DataSourceUpdateMode.OnPropertyChanged, null, "n2");
            dtTarih.DataBindings.Add("Value", tahsilat, "Dates", true, DataSourceUpdateMode.OnPropertyChanged);
            // Typed text reaches tutar only when the binding can convert it; text that will not
            // parse leaves the previous amount in place.
            textTutar.DataBindings.Add("Text", tahsilat, "tutar", true, DataSourceUpdateMode.OnPropertyChanged);
            textAciklama.DataBindings.Add("Text", tahsilat, "Explanation", true, DataSourceUpdateMode.OnPropertyChanged);
            textGenelAciklama.DataBindings.Add("Text", tahsilat, "genelAciklama", true, DataSourceUpdateMode.OnPropertyChanged);
            textProjeKod.DataBindings.Add("Text", tahsilat, "ProjectCode", true, DataSourceUpdateMode.OnPropertyChanged);
            textProjeAdi.DataBindings.Add("Text", tahsilat, "ProjectName", true, DataSourceUpdateMode.OnPropertyChanged);

            Cursor.Current = Cursors.Default;
        }

        private void cmdCancel_Click(object sender, EventArgs e)
        {
            DialogResult dialogSonuc;
            // Button2 (No) is the default, so pressing Enter does not discard the document.
            dialogSonuc = MessageBox.Show("Belgeyi işlemeden çıkmak istiyor musunuz?", "Dikkat", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);

            // Any answer other than Yes keeps the form open with its data.
            if (dialogSonuc == DialogResult.Yes)
            {
                this.DialogResult = DialogResult.Cancel;
            }
        }

        private void cmdSave_Click(object sender, EventArgs e)
        {
            // Stays null until BeginTransaction succeeds, and is reset after commit, so the catch
            // rolls back only a live transaction.
            SqlCeTransaction myTran = null;

            try
            {
                DialogResult dialogSonuc;
                dialogSonuc = MessageBox.Show("Belgeyi kayıt etmek istiyor musunuz?", "Onay", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);

                if (dialogSonuc != DialogResult.Yes)
                {
                    return;
                }

                // Checked only after the confirmation, so the user is asked first and then told to
                // pick a customer.
                if (this.tahsilat.ClientRef == 0)
                {
                    MessageBox.Show("Cari seçiniz", "Dikkat");
                    return;
                }

                Cursor.Current = Cursors.WaitCursor;

                // Credate is the moment of saving; Dates stays the date the user chose in dtTarih.
                this.tahsilat.Credate = DateTime.Now;
                this.tahsilat.SalesmanRef = clsGeneral.Ayarlar.plasiyerID;
                this.tahsilat.kasaID = clsGeneral.Ayarlar.kasaID;

                SqlCeCommand myCmd = new SqlCeCommand();
                myCmd.Connection = clsGeneral.ceConn;
                // The command is enlisted in the transaction before it executes, so the insert is
                // undone by a rollback.
                myTran = clsGeneral.ceConn.BeginTransaction();
                myCmd.Transaction = myTran;

                myCmd.CommandText = "INSERT INTO nakitTahsilat (tarih, createTarih, cariID, plasiyerID, tutar, aciklama, genelAciklama, projeID, kasaID) values( @tarih, @createTarih, @cariID, @plasiyerID, @tutar, @aciklama, @genelAciklama, @projeID, @kasaID)";

                myCmd.Parameters.AddWithValue("@tarih", this.tahsilat.Dates);
                myCmd.Parameters.AddWithValue("@createTarih", this.tahsilat.Credate);
                myCmd.Parameters.AddWithValue("@cariID", this.tahsilat.ClientRef);
                myCmd.Parameters.AddWithValue("@plasiyerID", this.tahsilat.SalesmanRef);
                myCmd.Parameters.AddWithValue("@tutar", this.tahsilat.tutar);
                myCmd.Parameters.AddWithValue("@aciklama", this.tahsilat.Explanation);
                myCmd.Parameters.AddWithValue("@genelAciklama", this.tahsilat.genelAciklama);
                myCmd.Parameters.AddWithValue("@projeID", this.tahsilat.ProjectRef);
                myCmd.Parameters.AddWithValue("@kasaID", this.tahsilat.kasaID);
                myCmd.ExecuteNonQuery();

                myCmd.Dispose();

                // Cari bakiye isley
                clsDatabase.cariIslemBakiyeIsle(this.tahsilat.ClientRef, -this.tahsilat.tutar);

                myTran.Commit();
                // Cleared so a failure after the commit cannot try to roll back a committed
                // transaction.
                myTran = null;

                Cursor.Current = Cursors.Default;

                // OK closes the modal form and tells the caller the document was saved.
                this.DialogResult = DialogResult.OK;
            }
            catch (Exception exp)
            {
                if (myTran != null)
                {
                    // Undoes the insert when the balance update or the commit fails.
                    myTran.Rollback();
                }
                Cursor.Current = Cursors.Default;
                MessageBox.Show("Hata: " + exp.Message, "Dikkat", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }

        private void cmdCariSelect_Click(object sender, EventArgs e)
        {
            // The picker runs in customer mode; on OK it exposes ID, Kod, Adi and Bakiye of the
            // chosen row.
            GalneNor.Forms.fResultSelect frm = new GalneNor.Forms.fResultSelect(GalneNor.Forms.fResultSelect.enumSecimTipi.cari);

            // A cancelled picker leaves the previous customer in place.
            if (frm.ShowDialog() == DialogResult.OK)
            {
                this.tahsilat.ClientRef = frm.ID;
                this.tahsilat.ClientCode = frm.Kod;
                this.tahsilat.ClientName = frm.Adi;
                this.tahsilat.ClientBalance = frm.Bakiye;
            }

            // Disposed whatever the dialog result, since the needed values were already copied.
            frm.Dispose();
        }

        private void cmdProjeSec_Click(object sender, EventArgs e)
        {
            GalneNor.Forms.fResultSelect frm = new GalneNor.Forms.fResultSelect(GalneNor.Forms.fResultSelect.enumSecimTipi.proje);

            if (frm.ShowDialog() == DialogResult.OK)
            {
                // ProjectRef becomes projeID at save; if no project is picked it keeps its initial
                // value.
                this.tahsilat.ProjectRef = frm.ID;
                this.tahsilat.ProjectCode = frm.Kod;
                this.tahsilat.ProjectName = frm.Adi;
            }

            frm.Dispose();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Code and name boxes are read-only because only the pickers fill them; both descriptions
        /// are limited to 50 characters.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.textCariKod = new System.Windows.Forms.TextBox();
            this.cmdCariSelect = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.textCariAdi = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.labelCariBakiye = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.dtTarih = new System.Windows.Forms.DateTimePicker();
            this.label4 = new System.Windows.Forms.Label();
            this.textTutar = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.textAciklama = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.textGenelAciklama = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.textProjeKod = new System.Windows.Forms.TextBox();
            this.cmdProjeSec = new System.Windows.Forms.Button();
            this.label8 = new System.Windows.Forms.Label();
            this.textProjeAdi = new System.Windows.Forms.TextBox();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.cmdSave = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(3, 25);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(56, 20);
            this.label1.Text = "Cari Kod";
            // 
            // textCariKod
            // 
            this.textCariKod.Location = new System.Drawing.Point(65, 25);
            this.textCariKod.Name = "textCariKod";
            this.textCariKod.ReadOnly = true;
            this.textCariKod.Size = new System.Drawing.Size(106, 23);
            this.textCariKod.TabIndex = 1;
            // 
            // cmdCariSelect
            // 
            this.cmdCariSelect.Location = new System.Drawing.Point(177, 25);
            this.cmdCariSelect.Name = "cmdCariSelect";
            this.cmdCariSelect.Size = new System.Drawing.Size(60, 23);
            this.cmdCariSelect.TabIndex = 2;
            this.cmdCariSelect.Text = "Cari Seç";
            this.cmdCariSelect.Click += new System.EventHandler(this.cmdCariSelect_Click);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(3, 51);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(56, 20);
            this.label2.Text = "Cari Adı";
            // 
            // textCariAdi
            // 
            this.textCariAdi.Location = new System.Drawing.Point(65, 51);
            this.textCariAdi.Name = "textCariAdi";
            this.textCariAdi.ReadOnly = true;
            this.textCariAdi.Size = new System.Drawing.Size(172, 23);
            this.textCariAdi.TabIndex = 3;
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(3, 77);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(84, 20);
            this.label7.Text = "Cari Bakiye";
            // 
            // labelCariBakiye
            // 
            this.labelCariBakiye.Location = new System.Drawing.Point(93, 77);
            this.labelCariBakiye.Name = "labelCariBakiye";
            this.labelCariBakiye.Size = new System.Drawing.Size(144, 20);
            this.labelCariBakiye.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(3, 101);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(56, 20);
            this.label5.Text = "Tarih";
            // 
            // dtTarih
            // 
            this.dtTarih.CustomFormat = "dd.MM.yyyy";
            this.dtTarih.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtTarih.Location = new System.Drawing.Point(65, 101);
            this.dtTarih.Name = "dtTarih";
            this.dtTarih.Size = new System.Drawing.Size(172, 24);
            this.dtTarih.TabIndex = 4;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(3, 128);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(56, 20);
            this.label4.Text = "Tutar";
            // 
            // textTutar
            // 
            this.textTutar.Location = new System.Drawing.Point(65, 128);
            this.textTutar.Name = "textTutar";
            this.textTutar.Size = new System.Drawing.Size(172, 23);
            this.textTutar.TabIndex = 5;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(3, 154);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(56, 20);
            this.label3.Text = "Açıklama";
            // 
            // textAciklama
            // 
            this.textAciklama.Location = new System.Drawing.Point(65, 154);
            this.textAciklama.MaxLength = 50;
            this.textAciklama.Name = "textAciklama";
            this.textAciklama.Size = new System.Drawing.Size(172, 23);
            this.textAciklama.TabIndex = 6;
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(3, 180);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(56, 20);
            this.label6.Text = "Genel Aç.";
            // 
            // textGenelAciklama
            // 
            this.textGenelAciklama.Location = new System.Drawing.Point(65, 180);
            this.textGenelAciklama.MaxLength = 50;
            this.textGenelAciklama.Name = "textGenelAciklama";
            this.textGenelAciklama.Size = new System.Drawing.Size(172, 23);
            this.textGenelAciklama.TabIndex = 7;
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(3, 206);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(62, 20);
            this.label9.Text = "Proje Kod";
            // 
            // textProjeKod
            // 
            this.textProjeKod.Location = new System.Drawing.Point(65, 206);
            this.textProjeKod.Name = "textProjeKod";
            this.textProjeKod.ReadOnly = true;
            this.textProjeKod.Size = new System.Drawing.Size(100, 23);
            this.textProjeKod.TabIndex = 8;
            // 
            // cmdProjeSec
            // 
            this.cmdProjeSec.Location = new System.Drawing.Point(171, 206);
            this.cmdProjeSec.Name = "cmdProjeSec";
            this.cmdProjeSec.Size = new System.Drawing.Size(66, 23);
            this.cmdProjeSec.TabIndex = 9;
            this.cmdProjeSec.Text = "Proje Seç";
            this.cmdProjeSec.Click += new System.EventHandler(this.cmdProjeSec_Click);
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(3, 232);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(62, 20);
            this.label8.Text = "Proje Adı";
            // 
            // textProjeAdi
            // 
            this.textProjeAdi.Location = new System.Drawing.Point(65, 232);
            this.textProjeAdi.Name = "textProjeAdi";
            this.textProjeAdi.ReadOnly = true;
            this.textProjeAdi.Size = new System.Drawing.Size(172, 23);
            this.textProjeAdi.TabIndex = 10;
            // 
            // cmdCancel
            // 
            this.cmdCancel.Location = new System.Drawing.Point(176, 291);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(60, 26);
            this.cmdCancel.TabIndex = 12;
            this.cmdCancel.Text = "Vazgeç";
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // cmdSave
            // 
            this.cmdSave.Location = new System.Drawing.Point(3, 291);
            this.cmdSave.Name = "cmdSave";
            this.cmdSave.Size = new System.Drawing.Size(57, 26);
            this.cmdSave.TabIndex = 11;
            this.cmdSave.Text = "Kaydet";
            this.cmdSave.Click += new System.EventHandler(this.cmdSave_Click);
            // 
            // FormNakitTahsilat
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.textCariKod);
            this.Controls.Add(this.cmdCariSelect);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.textCariAdi);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.labelCariBakiye);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.dtTarih);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.textTutar);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.textAciklama);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.textGenelAciklama);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.textProjeKod);
            this.Controls.Add(this.cmdProjeSec);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.textProjeAdi);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.cmdSave);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FormNakitTahsilat";
            this.Text = "Nakit Tahsilat";
            this.Load += new System.EventHandler(this.FormNakitTahsilat_Load);
            this.ResumeLayout(false);

        }
    }
}
