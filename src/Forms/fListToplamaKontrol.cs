/*
 * Lists picking slips that still have lines without a control record and lets the user open one in
 * fFicheToplamaKontrol for checking. RefrehListSelect is the single loader: form load, the Yenile
 * and Bul buttons, Enter in the search box and a confirmed check all rerun it. Every database step
 * opens the shared connection with clsDatabase.StartSqlConnect, works on clsGeneral.sqlConn and
 * closes it with StopSqlConnect. Grid column widths are handed to clsGeneral.KolonGenislik on load
 * and again on closing, under the same key.
 */
using System;
using System.Windows.Forms ;
using System.Data;
using System.Data.Common ;
using System.Data.SqlClient;
using System.ComponentModel;
using GalneNor.General;

namespace GalneNor.Forms
{
    public partial class fListToplamaKontrol : fResultBase
    {
        #region public fListToplamaKontrol()
        public fListToplamaKontrol()
        {
            InitializeComponent ();
        }
        #endregion


        #region private void cmdRefresh_Click(object sender, EventArgs e)
        private void cmdRefresh_Click(object sender, EventArgs e)
        {
            RefrehListSelect();
        }
        #endregion

        #region private void cmdKod_Click(object sender, EventArgs e)
        private void cmdKod_Click(object sender, EventArgs e)
        {
        }
        #endregion

        #region private void cmdBul_Click(object sender, EventArgs e)
        /// <summary>
        /// The search reloads the whole list from the database rather than filtering the rows
        /// already shown. Focus returns to the search box with its text selected, so the next term
        /// can be typed straight over it.
        /// </summary>
        private void cmdBul_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                RefrehListSelect();
                textAra.Focus();
                textAra.SelectAll();
            }
            catch
            {

            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }

        }
        #endregion

        #region private void textAra_KeyPress(object sender, KeyPressEventArgs e)
        /// <summary>
        /// Enter ('\r') in the search box runs the same search as the Bul button.
        /// </summary>
        private void textAra_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                cmdBul_Click(sender, e);
            }
        }
        #endregion

        #region private void cmdCancel_Click(object sender, EventArgs e)
        /// <summary>
        /// Setting DialogResult on a form shown as a dialog closes it.
        /// </summary>
        private void cmdCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }
        #endregion

        #region private void gridSelect_CurrentCellChanged(object sender, EventArgs e)
        private void gridSelect_CurrentCellChanged(object sender, EventArgs e)
        {
            // CurrentRowIndex is -1 when the grid has no current row. Selecting the whole row
            // makes the chosen slip stand out, not just the clicked cell.
            if (gridSelect.CurrentRowIndex > -1)
            {
                gridSelect.Select(gridSelect.CurrentRowIndex);
            }
        }
        #endregion

        #region private void cmdCheck_Click(object sender, EventArgs e)
        private void cmdCheck_Click(object sender, EventArgs e)
        {
            try
            {
                if (gridSelect.CurrentRowIndex < 0)
                {
                    MessageBox.Show("Lütfen bir Toplama Fişi seçiniz!", "Dikkat");
                    return;
                }

                // Column 0 is the id column, which the designer binds to "id" with width 0. The
                // cast needs an int there; any other type throws into the catch below.
                int id = (int)gridSelect[gridSelect.CurrentRowIndex, 0];

                // The connection is opened before the dialog and stays open until the dialog
                // returns.
                if (!clsDatabase.StartSqlConnect())
                {
                    MessageBox.Show("Bağlantı sağlamadı !", "Dikkat");
                    return;
                }

                SqlCommand cmd = new SqlCommand();
                cmd.Connection = clsGeneral.sqlConn;

                fFicheToplamaKontrol frmLink = new fFicheToplamaKontrol(id);

                Cursor.Current = Cursors.WaitCursor;

                // Only an OK result reloads the list; any other result leaves the rows as they
                // are.
                if (frmLink.ShowDialog() == DialogResult.OK)//Ok
                {
                    RefrehListSelect();
                }
                frmLink.Dispose();
                cmd.Dispose();
                clsDatabase.StopSqlConnect();

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }
        #endregion

        #region private void fListToplamaKontrol_Load(object sender, System.EventArgs e)
        private void fListToplamaKontrol_Load(object sender, System.EventArgs e)
        {
            // The terminal code from the settings is shown in a read-only box.
            textTermCode.Text = clsGeneral.Ayarlar.termCode;

            RefrehListSelect();

            // This runs after the first load, so the grid already has data. Closing makes the
            // matching call with true and the same key, "fListToplamaKontrolSelect".
            clsGeneral.KolonGenislik(false, gridSelect, this.Name + "Select");

            Cursor.Current = Cursors.Default;
        }
        #endregion

        #region private void RefrehListSelect()
        /// <summary>
        /// Loads the candidate rows and binds them to the grid. A failure anywhere is shown as a
        /// message box, and the grid keeps its previous data.
        /// </summary>
        private void RefrehListSelect()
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

                SqlDataAdapter adpt = new SqlDataAdapter(cmd);
                DataTable dt = new DataTable();

                // X takes picking-slip lines whose id is absent from TOPLAMA_KONTROL_LINE. It
                // joins each to its order line, slip, picking order and vehicle, then groups them,
                // so a slip yields one row per distinct order (sipId) and vehicle. Y adds the
                // order number, customer, receiver and shipping address from the ORFICHE tables,
                // matched on LOGICALREF = sipId. Table prefixes come from the settings object.
                cmd.CommandText = "SELECT id, tarih, sipId, aracKod, aracName, "
                    + " FICHENO, CODE, DEFINITION_, SHIPCODE, SHIPNAME, SHIPADRCODE, SHIPADRNAME "
                    + " FROM ( "
                    + " SELECT T.id, R.id rid, T.tarih, E.sipId, A.code aracKod, A.name aracName "
                    + " FROM " + clsGeneral.Ayarlar.AsTamDonem + "TOPLAMA_FISI_LINE L "
                    + " LEFT JOIN " + clsGeneral.Ayarlar.AsTamDonem + "TOPLAMA_EMRI_LINE E ON E.id=L.toplamaLineId "
                    + " LEFT JOIN " + clsGeneral.Ayarlar.AsTamDonem + "TOPLAMA_FISI T ON T.id=L.fisId "
                    + " LEFT JOIN " + clsGeneral.Ayarlar.AsTamDonem + "TOPLAMA_EMRI R ON R.id=T.toplamaId "
                    + " LEFT JOIN " + clsGeneral.Ayarlar.AsTamFirma + "ARAC_BILGI A ON A.id=R.aracId "
                    + " WHERE L.id NOT IN (SELECT toplamaFisiLineId FROM " + clsGeneral.Ayarlar.AsTamDonem + "TOPLAMA_KONTROL_LINE) "
                    + " GROUP BY T.id, R.id, T.tarih, E.sipId, A.code, A.name "
                    + " ) X "
                    + " LEFT JOIN (SELECT F.LOGICALREF, F.FICHENO, C.CODE, C.DEFINITION_, "
                        + " D.CODE SHIPCODE, D.DEFINITION_ SHIPNAME,  H.CODE SHIPADRCODE, H.NAME SHIPADRNAME "
                        + " FROM " + clsGeneral.Ayarlar.LogoTamDonem + "ORFICHE F "
                        + " LEFT JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "CLCARD C on C.LOGICALREF=F.CLIENTREF "
                        + " LEFT JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "CLCARD D ON D.LOGICALREF=F.RECVREF "
                        + " LEFT JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "SHIPINFO H ON H.LOGICALREF=F.SHIPINFOREF ) Y "
                    + " ON Y.LOGICALREF=X.sipId ";

                adpt.Fill(dt);

                // The SQL has no search condition. The loaded table and the text in textAra are
                // passed to clsFormUtils.AramaSuz before binding.
                clsFormUtils.AramaSuz(dt, textAra.Text);

                // Binding a new table replaces the previous rows. The designer's column styles
                // match the result columns by name, so renaming a column in the query changes what
                // the grid shows.
                gridSelect.DataSource = dt;

                clsDatabase.StopSqlConnect();

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);

            }

        }
        #endregion

        #region private void fListToplamaKontrol_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        /// <summary>
        /// Writes the current column widths under the key used on load.
        /// </summary>
        private void fListToplamaKontrol_Closing(object sender, CancelEventArgs e)
        {
            clsGeneral.KolonGenislik(true, gridSelect, this.Name + "Select");
        }
        #endregion

    }
}
