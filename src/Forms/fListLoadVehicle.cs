/*
 * Lists the collection checks for the vehicle whose name matches this terminal's code that have no
 * loading record yet, and opens a loading dialog for the selected one. Load shows the terminal
 * code, runs the list query and calls clsGeneral.KolonGenislik with false; Closing calls it with
 * true under the same key. Refresh, the search button and Enter in the search box all rerun that
 * same query, whose result is then filtered by the search text. The grid's two hidden leading
 * columns carry the ids that are passed to the loading dialog.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using GalneNor.General;

namespace GalneNor.Forms
{
    public partial class fListLoadVehicle : fResultBase
    {
        public fListLoadVehicle()
        {
            InitializeComponent();
        }

        private void fListLoadVehicle_Load(object sender, EventArgs e)
        {
            // The terminal code is shown read-only and is also the value the query matches against
            // the vehicle name.
            textTermCode.Text = clsGeneral.Ayarlar.termCode;
            RefrehListSelect();            
            // The key, form name plus Select, must match the one used in the Closing handler.
            clsGeneral.KolonGenislik(false, gridSelect, this.Name + "Select");
            Cursor.Current = Cursors.Default;
        }

        private void textAra_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter in the search box behaves like the search button, which reloads the list and
            // keeps the rows that hold the text.
            if (e.KeyChar == '\r')
            {
                cmdBul_Click(sender, e);
            }
        }

        private void cmdRefresh_Click(object sender, EventArgs e)
        {
            RefrehListSelect();
        }

        private void cmdKod_Click(object sender, EventArgs e)
        {
        }

        private void cmdBul_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                RefrehListSelect();
                // Focusing and selecting the search text lets the next typed entry replace it.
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

        private void cmdCancel_Click(object sender, EventArgs e)
        {
            // Setting DialogResult closes a form opened with ShowDialog and reports Cancel to the
            // caller.
            this.DialogResult = DialogResult.Cancel; 
        }

        private void gridSelect_CurrentCellChanged(object sender, EventArgs e)
        {
            // CurrentRowIndex is -1 when the grid has no current row, such as after binding an
            // empty table; otherwise the whole row is highlighted to show which check Araç Yükle
            // will use.
            if (gridSelect.CurrentRowIndex > -1)
            {
                gridSelect.Select(gridSelect.CurrentRowIndex);
            }
        }

        /// <summary>
        /// Opens the shared connection, runs the query with the terminal code as a parameter,
        /// filters the table with the search text, binds it to the grid and closes the connection.
        /// If the connection cannot be opened it warns and returns, leaving the grid unchanged.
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
                SqlDataAdapter da = new SqlDataAdapter(cmd);
                DataTable dtb = new DataTable();

                // Table names are built from the settings' prefix strings, while only the terminal
                // code goes in as a parameter. The left join to YUKLEME with YU.id is null keeps
                // only checks that have no loading row. Each check joins to every line of its
                // collection order, so the group by collapses lines that share an order: a check
                // whose lines point at orders 10, 10 and 11 gives two rows. Newest checks come
                // first.
                cmd.CommandText = "select KF.id, EL.sipId, KF.tarih, A.code aracKod, A.name aracName, " +
                                 " F.LOGICALREF, F.FICHENO, F.DATE_, C.CODE, C.DEFINITION_, " +
                                 " D.CODE SHIPCODE, D.DEFINITION_ SHIPNAME, " +
                                 " H.CODE SHIPADRCODE, H.NAME SHIPADRNAME, TF.ambarfisId " +
                                 " from " + clsGeneral.Ayarlar.AsTamDonem + "TOPLAMA_KONTROL KF " +
                                 " inner join " + clsGeneral.Ayarlar.AsTamDonem + "TOPLAMA_FISI TF ON TF.id=KF.toplamaFisiId" +
                                 " inner join " + clsGeneral.Ayarlar.AsTamDonem + "TOPLAMA_EMRI E ON E.id = TF.toplamaId" +
                                 " inner join " + clsGeneral.Ayarlar.AsTamDonem + "TOPLAMA_EMRI_LINE EL ON EL.toplamaId=E.id" +
                                 " inner join " + clsGeneral.Ayarlar.AsTamFirma + "TERMINALS T ON T.ID = E.terminalId" +
                                 " inner join " + clsGeneral.Ayarlar.AsTamFirma + "ARAC_BILGI A ON A.id = E.aracId" +                                  
                                 " inner join " + clsGeneral.Ayarlar.LogoTamDonem + "ORFICHE F on F.LOGICALREF= EL.sipId" +
                                 " LEFT join " + clsGeneral.Ayarlar.LogoTamFirma + "CLCARD C on C.LOGICALREF=F.CLIENTREF" +                      
                                 " LEFT JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "CLCARD D ON D.LOGICALREF=F.RECVREF " +
                                 " LEFT JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "SHIPINFO H ON H.LOGICALREF=F.SHIPINFOREF " +
                                 " left join " + clsGeneral.Ayarlar.AsTamDonem + "YUKLEME YU ON YU.toplamaKontrolId = KF.id" +
                                 " where A.name=@termCode and YU.id is null " +
                                 " group by KF.id, EL.sipId, KF.tarih, A.code, A.name,F.LOGICALREF, " +
                                 " F.FICHENO, F.DATE_, C.CODE, C.DEFINITION_, " +
                                 " D.CODE, D.DEFINITION_, " +
                                 " H.CODE, H.NAME, TF.ambarfisId " +                                
                                 "order by KF.tarih desc";
                cmd.Parameters.AddWithValue("@termCode", clsGeneral.Ayarlar.termCode);
                da.Fill(dtb);
                // Filtering runs on the fetched table, so the search text never reaches the SQL.
                clsFormUtils.AramaSuz(dtb, textAra.Text);
                gridSelect.DataSource = dtb;                
                // Only reached on success; if the fill throws, the catch reports the error but
                // leaves the connection open and the grid showing its previous contents.
                clsDatabase.StopSqlConnect();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void cmdAracYukle_Click(object sender, EventArgs e)
        {
            try
            {
                // -1 means no row is current, for example when the list is empty.
                if (gridSelect.CurrentRowIndex < 0)
                {
                    MessageBox.Show("Lütfen bir Toplama Fişi seçiniz!", "Dikkat");
                    return;
                }

                // Cells are read in the table style's column order: 0 is the hidden KF.id and 1
                // the hidden TF.ambarfisId. Both casts assume the columns stay int and non-null.
                Int32 ToplamaFisiId = (Int32)gridSelect[gridSelect.CurrentRowIndex, 0];
                Int32 ToplamaUstBaslikId = (Int32)gridSelect[gridSelect.CurrentRowIndex, 1];

                if (!clsDatabase.StartSqlConnect())
                {
                    MessageBox.Show("Bağlantı sağlamadı !", "Dikkat");
                    return;
                }
                SqlCommand cmdOrg = new SqlCommand();
                cmdOrg.Connection = clsGeneral.sqlConn;
                // The dialog receives the check id and the warehouse slip id read from the
                // selected row.
                fFicheLoadVehicle frmLoadVehicle = new fFicheLoadVehicle(ToplamaFisiId, ToplamaUstBaslikId);
                Cursor.Current = Cursors.WaitCursor;

                // Only an OK result refreshes the list; given the query's YU.id is null filter, a
                // check that now has a loading row drops out of it.
                if (frmLoadVehicle.ShowDialog() == DialogResult.OK)
                {
                    RefrehListSelect();
                }
                
                frmLoadVehicle.Dispose();
                cmdOrg.Dispose();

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

        private void fListLoadVehicle_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Same key as in Load, with true instead of false, so both calls address the same grid
            // settings.
            clsGeneral.KolonGenislik(true, gridSelect, this.Name + "Select");
        }
    }
}
