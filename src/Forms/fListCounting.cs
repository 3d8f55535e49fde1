/*
 * Lists the counts stored in the local SQL Server Compact database and acts on the selected one.
 * Load fills the warehouse combo and the grid, which is bound to a DataTable whose hidden first
 * column is the count id. SeciliSayim and Gonderildi read the grid's current row, and the open,
 * delete and send handlers check them before acting. New and open hand off to fFicheCounting and
 * reload the grid after OK; send goes through clsDatabase's server connection; Sonuç builds a
 * warehouse and date filter for fReportCounting. Column widths are restored at Load and saved at
 * Closing under the same key.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlServerCe;
using System.Windows.Forms;
using GalneNor.General;
using GalneNor.Siniflar;

namespace GalneNor.Forms
{
    /// <summary>
    /// The local counts: new, open, delete and send one, and the results of the counts sent to the
    /// ERP for a warehouse and date range.
    /// </summary>
    public class fListCounting : fResultBase
    {
        private IContainer components;
        private Label label1;
        private ComboBox cbDepo;
        private DateTimePicker dtBaslangic;
        private DateTimePicker dtBitis;
        private CheckBox chkSayilan;
        private DataGrid gridSelect;
        private DataGridTableStyle dataGridTableStyle1;
        private DataGridTextBoxColumn kolonId;
        private DataGridTextBoxColumn kolonTarih;
        private DataGridTextBoxColumn kolonDepo;
        private DataGridTextBoxColumn kolonAciklama;
        private DataGridTextBoxColumn kolonGonderildi;
        private Button cmdYeni;
        private Button cmdAc;
        private Button cmdSil;
        private Button cmdGonder;
        private Button cmdSonuc;
        private Button cmdCancel;

        public fListCounting()
        {
            InitializeComponent();
        }

        private void fListCounting_Load(object sender, EventArgs e)
        {
            DepoDoldur();
            RefreshListSelect();
            clsGeneral.KolonGenislik(false, gridSelect, this.Name + "Select");
            Cursor.Current = Cursors.Default;
        }

        private void DepoDoldur()
        {
            try
            {
                // Each item keeps depoNo as its id and shows it padded to three digits before the
                // name, so warehouse 7 named Merkez reads "007 Merkez".
                SqlCeCommand ncCM = new SqlCeCommand("select depoNo, depoAdi from depo order by depoAdi", clsGeneral.ceConn);
                SqlCeDataReader ncDR = ncCM.ExecuteReader();
                cbDepo.Items.Clear();
                while (ncDR.Read())
                    cbDepo.Items.Add(new clsCombo((int)ncDR[0], ((int)ncDR[0]).ToString("000 ") + ncDR[1]));
                // The first warehouse is preselected. With no warehouses, SelectedItem stays null
                // and cmdSonuc_Click stops with a message.
                if (cbDepo.Items.Count > 0)
                    cbDepo.SelectedIndex = 0;
                ncDR.Close();
                ncDR.Dispose();
                ncCM.Dispose();
            }
            catch (Exception ex)
            {
                Sistem.clsError.Error(ex);
            }
        }

        private void RefreshListSelect()
        {
            try
            {
                // The raw transfer flag is kept for Gonderildi, while gonderildi is the Evet/Hayır
                // text shown in the grid. The left join keeps counts that have no matching depo
                // row, and the newest date comes first.
                SqlCeCommand ceCmd = new SqlCeCommand("select s.id, s.tarih, d.depoAdi, s.aciklama, s.transfer, (case s.transfer when 1 then 'Evet' else 'Hayır' end) gonderildi " +
                    "from sayim s left join depo d on d.depoNo=s.depoID order by s.tarih desc", clsGeneral.ceConn);
                SqlCeDataAdapter da = new SqlCeDataAdapter(ceCmd);
                DataTable dataTable = new DataTable();
                da.Fill(dataTable);
                gridSelect.DataSource = dataTable;
                ceCmd.Dispose();
            }
            catch (Exception ex)
            {
                Sistem.clsError.Error(ex);
            }
        }

        /// <summary>
        /// The id of the count in the current row, or 0 (after a message) when there is none.
        /// </summary>
        private int SeciliSayim()
        {
            if (gridSelect.CurrentRowIndex < 0)
            {
                MessageBox.Show("Lütfen bir sayım seçiniz!", "Dikkat");
                return 0;
            }
            // Column 0 is the id column, which the table style hides by giving it width 0.
            return Convert.ToInt32(gridSelect[gridSelect.CurrentRowIndex, 0]);
        }

        /// <summary>
        /// This indexes the DefaultView with the grid's current row, so it is called only after
        /// SeciliSayim has found a row.
        /// </summary>
        private bool Gonderildi()
        {
            return Convert.ToBoolean(((DataTable)gridSelect.DataSource).DefaultView[gridSelect.CurrentRowIndex]["transfer"]);
        }

        private void cmdYeni_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            fFicheCounting frm = new fFicheCounting();
            if (frm.ShowDialog() == DialogResult.OK)
                RefreshListSelect();
            frm.Dispose();
        }

        private void cmdAc_Click(object sender, EventArgs e)
        {
            int sayimID = SeciliSayim();
            if (sayimID == 0)
                return;
            // Saving gives the count a new id that is not marked as sent, so a sent count is not
            // opened again.
            if (Gonderildi())
            {
                MessageBox.Show("Gönderilmiş sayım değiştirilemez!", "Dikkat");
                return;
            }
            Cursor.Current = Cursors.WaitCursor;
            fFicheCounting frm = new fFicheCounting(sayimID);
            if (frm.ShowDialog() == DialogResult.OK)
                RefreshListSelect();
            frm.Dispose();
        }

        private void cmdSil_Click(object sender, EventArgs e)
        {
            int sayimID = SeciliSayim();
            if (sayimID == 0)
                return;
            if (MessageBox.Show("Seçili sayımı silmek istiyor musunuz?", "Onay", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
                return;
            // Detail rows in Sltrans and sayimSub are deleted before the sayim header, all in one
            // transaction, so an error rolls back every delete and the count stays whole.
            SqlCeTransaction tran = clsGeneral.ceConn.BeginTransaction();
            SqlCeCommand ceCmd = new SqlCeCommand();
            ceCmd.Connection = clsGeneral.ceConn;
            ceCmd.Transaction = tran;
            try
            {
                // The one parameter serves all three statements, since only CommandText changes.
                ceCmd.Parameters.AddWithValue("@sayimID", sayimID);
                ceCmd.CommandText = "delete from Sltrans where sayimid=@sayimID";
                ceCmd.ExecuteNonQuery();
                ceCmd.CommandText = "delete from sayimSub where sayimID=@sayimID";
                ceCmd.ExecuteNonQuery();
                ceCmd.CommandText = "delete from sayim where id=@sayimID";
                ceCmd.ExecuteNonQuery();
                tran.Commit();
            }
            catch (Exception ex)
            {
                tran.Rollback();
                MessageBox.Show("Hata: " + ex.Message, "Dikkat");
            }
            ceCmd.Dispose();
            // The grid is reloaded whether the delete committed or rolled back.
            RefreshListSelect();
        }

        private void cmdGonder_Click(object sender, EventArgs e)
        {
            int sayimID = SeciliSayim();
            if (sayimID == 0)
                return;
            if (Gonderildi())
            {
                MessageBox.Show("Bu sayım daha önce gönderildi!", "Dikkat");
                return;
            }
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                // The server connection is opened for this send only and closed after it. The
                // finally block puts the cursor back even on the early return.
                if (!clsDatabase.StartSqlConnect())
                {
                    MessageBox.Show("Bağlantı sağlamadı !", "Dikkat");
                    return;
                }
                if (clsDatabase.SendSayimToServer(sayimID))
                    MessageBox.Show("Sayım gönderildi", "Bilgi");
                clsDatabase.StopSqlConnect();
                RefreshListSelect();
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Opens the results of the counts sent for the chosen warehouse whose date falls in the
        /// chosen range; stock is taken as of the first day.
        /// </summary>
        private void cmdSonuc_Click(object sender, EventArgs e)
        {
            if (cbDepo.SelectedItem == null)
            {
                MessageBox.Show("Lütfen bir depo seçiniz!", "Dikkat");
                return;
            }
            clsSayimSonuclandir belge = new clsSayimSonuclandir();
            belge.depoID = ((clsCombo)cbDepo.SelectedItem).id;
            // Both dates lose their time of day. For warehouse 7 the filter becomes " AND
            // (Y.depoID=7) AND (Y.tarih BETWEEN " followed by the sStartDate and sEndDate text and
            // a closing ") ".
            belge.tarih = dtBaslangic.Value.Date;
            belge.finishTarih = dtBitis.Value.Date;
            // The results screen splices this into its queries after "(1=1) ", where Y is the
            // count header; it starts with AND and ends with a space.
            belge.sayimlar = " AND (Y.depoID=" + belge.depoID.ToString() + ") AND (Y.tarih BETWEEN " +
                clsDatabase.sStartDate(belge.tarih) + " AND " + clsDatabase.sEndDate(belge.finishTarih) + ") ";
            Cursor.Current = Cursors.WaitCursor;
            // The state of the Sadece sayılanlar check box is passed as the report's second
            // argument.
            fReportCounting frm = new fReportCounting(belge, chkSayilan.Checked);
            frm.ShowDialog();
            frm.Dispose();
        }

        private void cmdCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Selecting the whole row marks the row that SeciliSayim and Gonderildi will read.
        /// </summary>
        private void gridSelect_CurrentCellChanged(object sender, EventArgs e)
        {
            if (gridSelect.CurrentRowIndex > -1)
                gridSelect.Select(gridSelect.CurrentRowIndex);
        }

        /// <summary>
        /// Saves the column widths under the same name + "Select" key that Load restores from.
        /// </summary>
        private void fListCounting_Closing(object sender, CancelEventArgs e)
        {
            clsGeneral.KolonGenislik(true, gridSelect, this.Name + "Select");
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Only the five columns in dataGridTableStyle1 are shown. The transfer column is in the
        /// table but has no column style.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.cbDepo = new System.Windows.Forms.ComboBox();
            this.dtBaslangic = new System.Windows.Forms.DateTimePicker();
            this.dtBitis = new System.Windows.Forms.DateTimePicker();
            this.chkSayilan = new System.Windows.Forms.CheckBox();
            this.gridSelect = new System.Windows.Forms.DataGrid();
            this.dataGridTableStyle1 = new System.Windows.Forms.DataGridTableStyle();
            this.kolonId = new System.Windows.Forms.DataGridTextBoxColumn();
            this.kolonTarih = new System.Windows.Forms.DataGridTextBoxColumn();
            this.kolonDepo = new System.Windows.Forms.DataGridTextBoxColumn();
            this.kolonAciklama = new System.Windows.Forms.DataGridTextBoxColumn();
            this.kolonGonderildi = new System.Windows.Forms.DataGridTextBoxColumn();
            this.cmdYeni = new System.Windows.Forms.Button();
            this.cmdAc = new System.Windows.Forms.Button();
            this.cmdSil = new System.Windows.Forms.Button();
            this.cmdGonder = new System.Windows.Forms.Button();
            this.cmdSonuc = new System.Windows.Forms.Button();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(3, 25);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(40, 20);
            this.label1.Text = "Depo";
            // 
            // cbDepo
            // 
            this.cbDepo.Location = new System.Drawing.Point(45, 22);
            this.cbDepo.Name = "cbDepo";
            this.cbDepo.Size = new System.Drawing.Size(192, 23);
            this.cbDepo.TabIndex = 1;
            // 
            // dtBaslangic
            // 
            this.dtBaslangic.CustomFormat = "dd.MM.yyyy";
            this.dtBaslangic.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtBaslangic.Location = new System.Drawing.Point(3, 48);
            this.dtBaslangic.Name = "dtBaslangic";
            this.dtBaslangic.Size = new System.Drawing.Size(115, 24);
            this.dtBaslangic.TabIndex = 2;
            // 
            // dtBitis
            // 
            this.dtBitis.CustomFormat = "dd.MM.yyyy";
            this.dtBitis.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtBitis.Location = new System.Drawing.Point(122, 48);
            this.dtBitis.Name = "dtBitis";
            this.dtBitis.Size = new System.Drawing.Size(115, 24);
            this.dtBitis.TabIndex = 3;
            // 
            // chkSayilan
            // 
            this.chkSayilan.Location = new System.Drawing.Point(3, 75);
            this.chkSayilan.Name = "chkSayilan";
            this.chkSayilan.Size = new System.Drawing.Size(234, 20);
            this.chkSayilan.TabIndex = 4;
            this.chkSayilan.Text = "Sadece sayılanlar";
            // 
            // gridSelect
            // 
            this.gridSelect.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.gridSelect.Location = new System.Drawing.Point(0, 98);
            this.gridSelect.Name = "gridSelect";
            this.gridSelect.RowHeadersVisible = false;
            this.gridSelect.Size = new System.Drawing.Size(240, 160);
            this.gridSelect.TabIndex = 5;
            this.gridSelect.TableStyles.Add(this.dataGridTableStyle1);
            this.gridSelect.CurrentCellChanged += new System.EventHandler(this.gridSelect_CurrentCellChanged);
            // 
            // dataGridTableStyle1
            // 
            this.dataGridTableStyle1.GridColumnStyles.Add(this.kolonId);
            this.dataGridTableStyle1.GridColumnStyles.Add(this.kolonTarih);
            this.dataGridTableStyle1.GridColumnStyles.Add(this.kolonDepo);
            this.dataGridTableStyle1.GridColumnStyles.Add(this.kolonAciklama);
            this.dataGridTableStyle1.GridColumnStyles.Add(this.kolonGonderildi);
            // 
            // kolonId
            // 
            this.kolonId.Format = "";
            this.kolonId.HeaderText = "id";
            this.kolonId.MappingName = "id";
            this.kolonId.Width = 0;
            // 
            // kolonTarih
            // 
            this.kolonTarih.Format = "dd.MM.yyyy";
            this.kolonTarih.HeaderText = "Tarih";
            this.kolonTarih.MappingName = "tarih";
            this.kolonTarih.Width = 70;
            // 
            // kolonDepo
            // 
            this.kolonDepo.Format = "";
            this.kolonDepo.HeaderText = "Depo";
            this.kolonDepo.MappingName = "depoAdi";
            this.kolonDepo.Width = 60;
            // 
            // kolonAciklama
            // 
            this.kolonAciklama.Format = "";
            this.kolonAciklama.HeaderText = "Açıklama";
            this.kolonAciklama.MappingName = "aciklama";
            this.kolonAciklama.Width = 80;
            // 
            // kolonGonderildi
            // 
            this.kolonGonderildi.Format = "";
            this.kolonGonderildi.HeaderText = "Gönderildi";
            this.kolonGonderildi.MappingName = "gonderildi";
            this.kolonGonderildi.Width = 60;
            // 
            // cmdYeni
            // 
            this.cmdYeni.Location = new System.Drawing.Point(3, 262);
            this.cmdYeni.Name = "cmdYeni";
            this.cmdYeni.Size = new System.Drawing.Size(56, 26);
            this.cmdYeni.TabIndex = 6;
            this.cmdYeni.Text = "Yeni";
            this.cmdYeni.Click += new System.EventHandler(this.cmdYeni_Click);
            // 
            // cmdAc
            // 
            this.cmdAc.Location = new System.Drawing.Point(62, 262);
            this.cmdAc.Name = "cmdAc";
            this.cmdAc.Size = new System.Drawing.Size(56, 26);
            this.cmdAc.TabIndex = 7;
            this.cmdAc.Text = "Aç";
            this.cmdAc.Click += new System.EventHandler(this.cmdAc_Click);
            // 
            // cmdSil
            // 
            this.cmdSil.Location = new System.Drawing.Point(121, 262);
            this.cmdSil.Name = "cmdSil";
            this.cmdSil.Size = new System.Drawing.Size(56, 26);
            this.cmdSil.TabIndex = 8;
            this.cmdSil.Text = "Sil";
            this.cmdSil.Click += new System.EventHandler(this.cmdSil_Click);
            // 
            // cmdGonder
            // 
            this.cmdGonder.Location = new System.Drawing.Point(180, 262);
            this.cmdGonder.Name = "cmdGonder";
            this.cmdGonder.Size = new System.Drawing.Size(57, 26);
            this.cmdGonder.TabIndex = 9;
            this.cmdGonder.Text = "Gönder";
            this.cmdGonder.Click += new System.EventHandler(this.cmdGonder_Click);
            // 
            // cmdSonuc
            // 
            this.cmdSonuc.Location = new System.Drawing.Point(3, 291);
            this.cmdSonuc.Name = "cmdSonuc";
            this.cmdSonuc.Size = new System.Drawing.Size(80, 26);
            this.cmdSonuc.TabIndex = 10;
            this.cmdSonuc.Text = "Sonuç";
            this.cmdSonuc.Click += new System.EventHandler(this.cmdSonuc_Click);
            // 
            // cmdCancel
            // 
            this.cmdCancel.Location = new System.Drawing.Point(177, 291);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(60, 26);
            this.cmdCancel.TabIndex = 11;
            this.cmdCancel.Text = "Kapat";
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // fListCounting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cbDepo);
            this.Controls.Add(this.dtBaslangic);
            this.Controls.Add(this.dtBitis);
            this.Controls.Add(this.chkSayilan);
            this.Controls.Add(this.gridSelect);
            this.Controls.Add(this.cmdYeni);
            this.Controls.Add(this.cmdAc);
            this.Controls.Add(this.cmdSil);
            this.Controls.Add(this.cmdGonder);
            this.Controls.Add(this.cmdSonuc);
            this.Controls.Add(this.cmdCancel);
            this.Name = "fListCounting";
            this.Text = "Sayım";
            this.Load += new System.EventHandler(this.fListCounting_Load);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.fListCounting_Closing);
            this.ResumeLayout(false);
        }
    }
}
