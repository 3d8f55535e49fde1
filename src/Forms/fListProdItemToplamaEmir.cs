/*
 * Lists production orders that are unstarted and not cancelled, lets the user filter them by item
 * code, item name or order number, and opens a picking form for the selected order. Load fills the
 * grid through RefreshListSelect, which the Bul button, Enter in the search box and the Yenile
 * button also call. The picking button reads the current row's hidden reference, shows
 * fFicheProdItemToplamaEmir modally and reloads the list only when that dialog returns OK. Each
 * database step opens the shared connection with clsDatabase.StartSqlConnect and closes it with
 * StopSqlConnect once it completes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using GalneNor.General;

namespace GalneNor.Forms
{
    public class fListProdItemToplamaEmir : fResultBase
    {
        #region Generated codes
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TextBox textTermCode;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button cmdRefresh;
        private System.Windows.Forms.Button cmdTopla;
        private System.Windows.Forms.Button cmdKod;
        private System.Windows.Forms.Button cmdBul;
        private System.Windows.Forms.TextBox textAra;
        private System.Windows.Forms.Button cmdCancel;
        private System.Windows.Forms.DataGrid gridSelect;
        private System.Windows.Forms.DataGridTableStyle dataGridTableStyle1;
        private System.Windows.Forms.DataGridTextBoxColumn dgtbLOGICALREF;
        private System.Windows.Forms.DataGridTextBoxColumn dgtbTARIH;
        private System.Windows.Forms.DataGridTextBoxColumn dgtbFICHENO;
        private System.Windows.Forms.DataGridTextBoxColumn dgtbCODE;
        private System.Windows.Forms.DataGridTextBoxColumn dgtbNAME;
        private System.Windows.Forms.DataGridTextBoxColumn dgtbPLNAMOUNT;
        private System.Windows.Forms.DataGridTextBoxColumn dgtbACTAMOUNT;
        private System.Windows.Forms.DataGridTextBoxColumn dgtbUNIT;
        private System.Windows.Forms.DataGridTextBoxColumn dgtbSTATUS;

        public fListProdItemToplamaEmir()
        {
            InitializeComponent();
        }


        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.textTermCode = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cmdRefresh = new System.Windows.Forms.Button();
            this.cmdTopla = new System.Windows.Forms.Button();
            this.cmdKod = new System.Windows.Forms.Button();
            this.cmdBul = new System.Windows.Forms.Button();
            this.textAra = new System.Windows.Forms.TextBox();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.gridSelect = new System.Windows.Forms.DataGrid();
            this.dataGridTableStyle1 = new System.Windows.Forms.DataGridTableStyle();
            this.dgtbLOGICALREF = new System.Windows.Forms.DataGridTextBoxColumn();
            this.dgtbTARIH = new System.Windows.Forms.DataGridTextBoxColumn();
            this.dgtbFICHENO = new System.Windows.Forms.DataGridTextBoxColumn();
            this.dgtbCODE = new System.Windows.Forms.DataGridTextBoxColumn();
            this.dgtbNAME = new System.Windows.Forms.DataGridTextBoxColumn();
            this.dgtbPLNAMOUNT = new System.Windows.Forms.DataGridTextBoxColumn();
            this.dgtbACTAMOUNT = new System.Windows.Forms.DataGridTextBoxColumn();
            this.dgtbUNIT = new System.Windows.Forms.DataGridTextBoxColumn();
            this.dgtbSTATUS = new System.Windows.Forms.DataGridTextBoxColumn();
            this.SuspendLayout();
            // 
            // textTermCode
            // 
            this.textTermCode.Location = new System.Drawing.Point(89, 49);
            this.textTermCode.Name = "textTermCode";
            this.textTermCode.ReadOnly = true;
            this.textTermCode.Size = new System.Drawing.Size(143, 23);
            this.textTermCode.TabIndex = 56;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(6, 52);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(137, 20);
            this.label2.Text = "Terminal Kod";
            // 
            // cmdRefresh
            // 
            this.cmdRefresh.Location = new System.Drawing.Point(89, 290);
            this.cmdRefresh.Name = "cmdRefresh";
            this.cmdRefresh.Size = new System.Drawing.Size(62, 26);
            this.cmdRefresh.TabIndex = 55;
            this.cmdRefresh.Text = "Yenile";
            this.cmdRefresh.Click += new System.EventHandler(this.cmdRefresh_Click);
            // 
            // cmdTopla
            // 
            this.cmdTopla.Location = new System.Drawing.Point(3, 290);
            this.cmdTopla.Name = "cmdTopla";
            this.cmdTopla.Size = new System.Drawing.Size(80, 26);
            this.cmdTopla.TabIndex = 54;
            this.cmdTopla.Text = "Ürün Topla";
            this.cmdTopla.Click += new System.EventHandler(this.cmdTopla_Click);
            // 
            // cmdKod
            // 
            this.cmdKod.Location = new System.Drawing.Point(0, 22);
            this.cmdKod.Name = "cmdKod";
            this.cmdKod.Size = new System.Drawing.Size(70, 20);
            this.cmdKod.TabIndex = 51;
            this.cmdKod.TabStop = false;
            this.cmdKod.Text = "... Kod";
            // 
            // cmdBul
            // 
            this.cmdBul.Location = new System.Drawing.Point(193, 20);
            this.cmdBul.Name = "cmdBul";
            this.cmdBul.Size = new System.Drawing.Size(44, 23);
            this.cmdBul.TabIndex = 52;
            this.cmdBul.TabStop = false;
            this.cmdBul.Text = "Bul";
            this.cmdBul.Click += new System.EventHandler(this.cmdBul_Click);
            // 
            // textAra
            // 
            this.textAra.Location = new System.Drawing.Point(72, 21);
            this.textAra.Name = "textAra";
            this.textAra.Size = new System.Drawing.Size(115, 23);
            this.textAra.TabIndex = 49;
            this.textAra.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textAra_KeyPress);
            // 
            // cmdCancel
            // 
            this.cmdCancel.Location = new System.Drawing.Point(177, 290);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(60, 26);
            this.cmdCancel.TabIndex = 53;
            this.cmdCancel.Text = "Kapat";
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // gridSelect
            // 
            this.gridSelect.BackgroundColor = System.Drawing.Color.FromArgb(128, 128, 128);
            this.gridSelect.Location = new System.Drawing.Point(0, 78);
            this.gridSelect.Name = "gridSelect";
            this.gridSelect.RowHeadersVisible = false;
            this.gridSelect.Size = new System.Drawing.Size(240, 204);
            this.gridSelect.TabIndex = 50;
            this.gridSelect.TableStyles.Add(this.dataGridTableStyle1);
            this.gridSelect.CurrentCellChanged += new System.EventHandler(this.gridSelect_CurrentCellChanged);
            // 
            // dataGridTableStyle1
            // 
            this.dataGridTableStyle1.GridColumnStyles.Add(this.dgtbLOGICALREF);
            this.dataGridTableStyle1.GridColumnStyles.Add(this.dgtbTARIH);
            this.dataGridTableStyle1.GridColumnStyles.Add(this.dgtbFICHENO);
            this.dataGridTableStyle1.GridColumnStyles.Add(this.dgtbCODE);
            this.dataGridTableStyle1.GridColumnStyles.Add(this.dgtbNAME);
            this.dataGridTableStyle1.GridColumnStyles.Add(this.dgtbPLNAMOUNT);
            this.dataGridTableStyle1.GridColumnStyles.Add(this.dgtbACTAMOUNT);
            this.dataGridTableStyle1.GridColumnStyles.Add(this.dgtbUNIT);
            this.dataGridTableStyle1.GridColumnStyles.Add(this.dgtbSTATUS);
            // 
            // dgtbLOGICALREF
            // 
            this.dgtbLOGICALREF.Format = "";
            this.dgtbLOGICALREF.FormatInfo = null;
            this.dgtbLOGICALREF.HeaderText = "LOGICALREF";
            this.dgtbLOGICALREF.MappingName = "LOGICALREF";
            this.dgtbLOGICALREF.Width = 0;
            // 
            // dgtbTARIH
            // 
            this.dgtbTARIH.Format = "";
            this.dgtbTARIH.FormatInfo = null;
            this.dgtbTARIH.HeaderText = "Tarih";
            this.dgtbTARIH.MappingName = "TARIH";
            this.dgtbTARIH.Width = 80;
            // 
            // dgtbFICHENO
            // 
            this.dgtbFICHENO.Format = "";
            this.dgtbFICHENO.FormatInfo = null;
            this.dgtbFICHENO.HeaderText = "Ür. No";
            this.dgtbFICHENO.MappingName = "FICHENO";
            this.dgtbFICHENO.Width = 60;
            // 
            // dgtbCODE
            // 
            this.dgtbCODE.Format = "";
            this.dgtbCODE.FormatInfo = null;
            this.dgtbCODE.HeaderText = "Mamül Kodu";
            this.dgtbCODE.MappingName = "CODE";
            this.dgtbCODE.Width = 100;
            // 
            // dgtbNAME
            // 
            this.dgtbNAME.Format = "";
            this.dgtbNAME.FormatInfo = null;
            this.dgtbNAME.HeaderText = "Mamül Adı";
            this.dgtbNAME.MappingName = "NAME";
            // 
            // dgtbPLNAMOUNT
            // 
            this.dgtbPLNAMOUNT.Format = "";
            this.dgtbPLNAMOUNT.FormatInfo = null;
            this.dgtbPLNAMOUNT.HeaderText = "Plan Miktar";
            this.dgtbPLNAMOUNT.MappingName = "PLNAMOUNT";
            this.dgtbPLNAMOUNT.Width = 60;
            // 
            // dgtbACTAMOUNT
            // 
            this.dgtbACTAMOUNT.Format = "";
            this.dgtbACTAMOUNT.FormatInfo = null;
            this.dgtbACTAMOUNT.HeaderText = "Gerç. Miktar";
            this.dgtbACTAMOUNT.MappingName = "ACTAMOUNT";
            this.dgtbACTAMOUNT.Width = 60;
            // 
            // dgtbUNIT
            // 
            this.dgtbUNIT.Format = "";
            this.dgtbUNIT.FormatInfo = null;
            this.dgtbUNIT.HeaderText = "Birim";
            this.dgtbUNIT.MappingName = "UNIT";
            // 
            // dgtbSTATUS
            // 
            this.dgtbSTATUS.Format = "";
            this.dgtbSTATUS.FormatInfo = null;
            this.dgtbSTATUS.HeaderText = "Durumu";
            this.dgtbSTATUS.MappingName = "STATUS";
            // 
            // fListProdItemToplamaEmir
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.Controls.Add(this.textTermCode);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.cmdRefresh);
            this.Controls.Add(this.cmdTopla);
            this.Controls.Add(this.cmdKod);
            this.Controls.Add(this.cmdBul);
            this.Controls.Add(this.textAra);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.gridSelect);
            this.Name = "fListProdItemToplamaEmir";
            this.Text = "Ür. Malz. Top. Emirleri";
            this.Load += new System.EventHandler(this.fListProdItemToplamaEmir_Load);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.fListProdItemToplamaEmir_Closing);
            this.ResumeLayout(false);
        }

        #endregion

        private void fListProdItemToplamaEmir_Load(object sender, System.EventArgs e)
        {
            this.textTermCode.Text = clsGeneral.Ayarlar.termCode;
            this.RefreshListSelect();
            // The grid is filled before this call, which uses the form name plus "Select" as its
            // key, the same key the Closing handler passes with true.
            clsGeneral.KolonGenislik(false, this.gridSelect, this.Name + "Select");
            Cursor.Current = Cursors.Default;
        }

        private void textAra_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            // Key code 13 is Enter, so pressing Enter in the search box runs the same search as
            // the Bul button.
            if (e.KeyChar == 13)
                this.cmdBul_Click(sender, e);
        }

        private void cmdBul_Click(object sender, System.EventArgs e)
        {
            // Exceptions are swallowed here because RefreshListSelect already shows its own
            // errors; the finally still restores the cursor.
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                this.RefreshListSelect();
                // Focusing and selecting the text lets the user type a new term straight over the
                // old one.
                this.textAra.Focus();
                this.textAra.SelectAll();
            }
            catch
            {
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        private void RefreshListSelect()
        {
            try
            {
                // If the connection cannot be opened, the user is warned and the grid keeps its
                // current rows.
                if (!clsDatabase.StartSqlConnect())
                {
                    MessageBox.Show("Bağlantı sağlamadı !", "Dikkat");
                    return;
                }
                SqlCommand cmd = new SqlCommand();
                cmd.Connection = clsGeneral.sqlConn;
                SqlDataAdapter dap = new SqlDataAdapter(cmd);
                DataTable dt = new DataTable();

                // The WHERE keeps only STATUS 0 rows, so every listed row shows the 'Başlamadı'
                // label from the CASE. The search clause is appended only when the trimmed text is
                // non-empty.
                cmd.CommandText = "SELECT P.LOGICALREF, P.DATE_, P.FICHENO, I.CODE, I.NAME, P.PLNAMOUNT, P.ACTAMOUNT, U.CODE UNIT, CASE WHEN P.STATUS=0 THEN 'Başlamadı' WHEN P.STATUS=1 THEN 'Devam Ediyor' WHEN P.STATUS=2 THEN 'Tamamlandı' WHEN P.STATUS=3 THEN 'Kapandı' ELSE 'Tanımsız' END STATUS "
                + "FROM " + clsGeneral.Ayarlar.LogoTamFirma + "PRODORD P WITH(NOLOCK) LEFT JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "ITEMS I WITH(NOLOCK) ON I.LOGICALREF=P.ITEMREF LEFT OUTER JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "UNITSETL U WITH(NOLOCK) ON (U.LOGICALREF=P.UOMREF) "
                + "WHERE P.STATUS=0 AND P.CANCELLED=0 "
                + (this.textAra.Text.Trim().Length > 0 ? "AND (I.CODE LIKE @ARA OR I.NAME LIKE @ARA OR P.FICHENO LIKE @ARA) " : "")
                + "ORDER BY P.DATE_, P.FICHENO";
                // The parameter is added even when the search clause is left out, where nothing
                // references it. The % wrapping turns each LIKE into a substring match: "AB"
                // becomes "%AB%".
                cmd.Parameters.Add("@ARA", SqlDbType.NVarChar).Value = "%" + this.textAra.Text.Trim() + "%";
                dap.Fill(dt);
                this.gridSelect.DataSource = dt;
                // If Fill throws, this line is skipped and the catch reports the error. The
                // grid then keeps its previous data.
                clsDatabase.StopSqlConnect();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void cmdRefresh_Click(object sender, System.EventArgs e)
        {
            this.RefreshListSelect();
        }

        private void cmdCancel_Click(object sender, System.EventArgs e)
        {
            // Setting DialogResult closes the modal form and returns Cancel to its caller.
            this.DialogResult = DialogResult.Cancel;
        }

        private void gridSelect_CurrentCellChanged(object sender, EventArgs e)
        {
            // CurrentRowIndex is -1 when there is no current row; otherwise the whole row is
            // highlighted.
            if (this.gridSelect.CurrentRowIndex > -1)
                this.gridSelect.Select(this.gridSelect.CurrentRowIndex);
        }

        private void cmdTopla_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (this.gridSelect.CurrentRowIndex < 0)
                {
                    MessageBox.Show("Lütfen bir Üretim Emri seçiniz!", "Dikkat");
                    return;
                }
                // Column 0 is LOGICALREF, hidden by its zero width but still bound, so the order's
                // reference is read from it. The cast requires that column to hold an int.
                int lref = (int)this.gridSelect[this.gridSelect.CurrentRowIndex, 0];
                if (!clsDatabase.StartSqlConnect())
                {
                    MessageBox.Show("Bağlantı sağlamadı !", "Dikkat");
                    return;
                }
                SqlCommand cmd = new SqlCommand();
                cmd.Connection = clsGeneral.sqlConn;
                fFicheProdItemToplamaEmir f = new fFicheProdItemToplamaEmir(lref);
                Cursor.Current = Cursors.WaitCursor;
                // The list is reloaded only after OK; any other result leaves the grid as it was.
                if (f.ShowDialog() == DialogResult.OK)
                    this.RefreshListSelect();
                f.Dispose();
                cmd.Dispose();
                clsDatabase.StopSqlConnect();
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message);
            }
			finally
			{
				Cursor.Current = Cursors.Default;
			}
        }

        private void fListProdItemToplamaEmir_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Passes true with the same key used on Load, so this call and the Load call act on
            // the same stored entry.
            clsGeneral.KolonGenislik(true, this.gridSelect, this.Name + "Select");
        }


    }
}
