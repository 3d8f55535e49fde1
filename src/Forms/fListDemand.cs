/*
 * Lists demand slips that still have an unmet warehouse-transfer line and opens the chosen one for
 * shipping. RefreshListSelect fills the grid on load, on Yenile and after the transfer dialog
 * returns OK. cmdSevk_Click reads the slip reference from the hidden first column, checks it again
 * against the database and opens fFicheDemandToWhTransfer. Every query uses the shared
 * clsGeneral.sqlConn, which is opened by clsDatabase.StartSqlConnect and closed by StopSqlConnect.
 * Column widths go through clsGeneral.KolonGenislik under the key Name + "Select", with false on
 * load and true on closing.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using GalneNor.General;

namespace GalneNor.Forms
{
    /// <summary>
    /// The ERP's open demand slips that are met by a warehouse transfer; the chosen one opens in
    /// fFicheDemandToWhTransfer.
    /// </summary>
    public partial class fListDemand : GalneNor.Forms.fResultBase
    {
        public fListDemand()
        {
            InitializeComponent();
        }

        private void fListDemand_Load(object sender, EventArgs e)
        {
            RefreshListSelect();
            clsGeneral.KolonGenislik(false, gridSelect, Name + "Select");
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Slips with a transfer line (MEETTYPE 2) that still has an amount to meet, newest first.
        /// </summary>
        private void RefreshListSelect()
        {
            try
            {
                if (!clsDatabase.StartSqlConnect())
                {
                    MessageBox.Show("Bağlantı sağlamadı !", "Dikkat");
                    return;
                }

                SqlCommand cmd = new SqlCommand();
                cmd.Connection = clsGeneral.sqlConn;
                cmd.CommandText = "SELECT F.LOGICALREF, F.FICHENO, F.DOCODE, W.NAME depoAdi " +
                                  "FROM " + clsGeneral.Ayarlar.LogoTamDonem + "DEMANDFICHE F " +
                                  "INNER JOIN L_CAPIWHOUSE W ON W.NR = F.SOURCEINDEX AND W.FIRMNR = @firma " +
                                  "WHERE F.LOGICALREF IN (SELECT DEMANDFICHEREF FROM " + clsGeneral.Ayarlar.LogoTamDonem + "DEMANDLINE WHERE MEETTYPE = 2 AND AMOUNT > MEETAMNT) " +
                                  "ORDER BY F.LOGICALREF DESC";
                cmd.Parameters.AddWithValue("@firma", clsGeneral.Ayarlar.Logo_Firma);
                SqlDataAdapter cmdSelect = new SqlDataAdapter(cmd);
                DataTable myDataTable = new DataTable();
                cmdSelect.Fill(myDataTable);
                // Binding a new table replaces the old rows. The grid's table style picks its
                // columns by name, so LOGICALREF lands in the zero-width first column.
                gridSelect.DataSource = myDataTable;
                clsDatabase.StopSqlConnect();
            }
            catch
            {
            }
        }

        private void cmdSevk_Click(object sender, EventArgs e)
        {
            try
            {
                if (gridSelect.CurrentRowIndex < 0)
                {
                    MessageBox.Show("Lütfen bir talep seçiniz!", "Dikkat");
                    return;
                }
                // Column 0 is the hidden LOGICALREF, so the cast assumes the database returns it
                // as an int.
                int id = (int)gridSelect[gridSelect.CurrentRowIndex, 0];

                if (!clsDatabase.StartSqlConnect())
                {
                    MessageBox.Show("Bağlantı sağlamadı !", "Dikkat");
                    return;
                }

                // A slip met in the meantime opens read-only.
                SqlCommand cmd = new SqlCommand();
                cmd.Connection = clsGeneral.sqlConn;
                cmd.CommandText = "select COUNT(*) from " + clsGeneral.Ayarlar.LogoTamDonem + "DEMANDLINE where MEETTYPE = 2 AND AMOUNT > MEETAMNT AND DEMANDFICHEREF = @id";
                cmd.Parameters.AddWithValue("@id", id);
                int sonuc = (int)cmd.ExecuteScalar();
                bool sevkDurumu = false;
                // A count of zero means no MEETTYPE 2 line is still short, for instance when the
                // list was loaded before the slip was met elsewhere.
                if (sonuc < 1)
                {
                    MessageBox.Show("Talep tamamen karşılanmış", "Dikkat");
                    sevkDurumu = true;
                }

                fFicheDemandToWhTransfer fForm = new fFicheDemandToWhTransfer(id, sevkDurumu);
                Cursor.Current = Cursors.WaitCursor;
                // Only an OK result reloads the list, so a slip the dialog has just met drops out;
                // any other result leaves the grid as it was.
                if (fForm.ShowDialog() == DialogResult.OK)
                {
                    RefreshListSelect();
                }
                // A form shown with ShowDialog is not disposed when it closes, so it is released
                // here.
                fForm.Dispose();
                cmd.Dispose();
                clsDatabase.StopSqlConnect();
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        private void cmdRefresh_Click(object sender, EventArgs e)
        {
            RefreshListSelect();
        }

        private void cmdCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        private void gridSelect_CurrentCellChanged(object sender, EventArgs e)
        {
            // Selecting the whole row on every cell change makes the chosen slip stand out; the -1
            // check skips an empty grid.
            if (gridSelect.CurrentRowIndex > -1)
            {
                gridSelect.Select(gridSelect.CurrentRowIndex);
            }
        }

        private void fListDemand_Closing(object sender, CancelEventArgs e)
        {
            clsGeneral.KolonGenislik(true, gridSelect, Name + "Select");
        }
    }
}
