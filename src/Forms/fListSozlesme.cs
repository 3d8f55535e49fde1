/*
 * Shows orders that still have open, unshipped lines and lets the user hand one to a conversion
 * dialog or change its status. RefrehListSelect builds the query from settings and user rights and
 * rebinds the grid. Both button handlers read the selected row by column position, check the
 * order's ORFLINE lines and open a modal dialog. They reload the list when that dialog returns OK,
 * and the satis flag picks TRCODE 1 or 2.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;




using GalneNor.General;

namespace GalneNor.Forms
{
    public partial class FormOnlineAlisSiparis : GalneNor.Forms.fResultBase
    {
       // The same list serves open sales orders (fListSalesOrder): TRCODE 1, turned into a sales
       // dispatch.
       protected bool satis = false;

       public FormOnlineAlisSiparis()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Hides the approve button unless the user is an admin or may approve orders, then fills
        /// the grid.
        /// </summary>
        private void fListSozlesme_Load(object sender, EventArgs e)
        {
            if ((clsGeneral.aktifKullanici.admin == false) && clsGeneral.aktifKullanici.siparisOnaylama==false)
            {
                cmdOnayla.Visible = false;
              
            }
            RefrehListSelect();
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Rebuilds the grid from a fresh query, with table prefixes from LogoTamDonem and
        /// LogoTamFirma. A TOP clause is added only when onlineGosterilecekKayitSayisi is positive,
        /// so 50 gives "select TOP 50 ...". Any exception is caught and ignored, and a failed query
        /// leaves the grid as it was.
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
                string sqlStr = "select ";
                if (clsGeneral.Ayarlar.onlineGosterilecekKayitSayisi > 0)
                {
                    sqlStr += " TOP " + clsGeneral.Ayarlar.onlineGosterilecekKayitSayisi.ToString();
                }
                // STATUS becomes a one-character mark (1 to 'Ö', 2 to 'X', 4 to a blank, anything
                // else to '?'), which the handlers map back. NETTOTAL is left out for users with
                // siparisGenelFiyatGoremez. The subquery keeps orders with at least one unclosed
                // line where AMOUNT exceeds SHIPPEDAMOUNT, newest first.
                sqlStr += " (case STATUS  when 1 then 'Ö' when 2 then 'X' when 4 then ' ' else '?' end) as DURUM, F.FICHENO , F.LOGICALREF, F.DATE_, F.DOCODE, " + (clsGeneral.aktifKullanici.siparisGenelFiyatGoremez ? "" :" F.NETTOTAL, ") +" C.CODE, C.DEFINITION_  from " + clsGeneral.Ayarlar.LogoTamDonem + "ORFICHE F LEFT JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "CLCARD C ON C.LOGICALREF = F.CLIENTREF  WHERE F.TRCODE = " + (satis ? "1" : "2") + "  AND F.LOGICALREF IN (SELECT ORDFICHEREF FROM " + clsGeneral.Ayarlar.LogoTamDonem + "ORFLINE WHERE CLOSED=0 AND AMOUNT>SHIPPEDAMOUNT)  ORDER BY F.DATE_ DESC";






                cmd.CommandText = sqlStr;
                SqlDataAdapter cmdSelect = new SqlDataAdapter(cmd);
                DataTable myDataTable = new DataTable();
                cmdSelect.Fill(myDataTable);
                gridSelect.DataSource = myDataTable;

                clsDatabase.StopSqlConnect();
            }
            catch
            {
            }
        }

        private void cmdAlisaCevir_Click(object sender, EventArgs e)
        {
            try
            {
                if (gridSelect.CurrentRowIndex < 0)
                {
                    MessageBox.Show("Lütfen bir sipariş seçiniz!", "Dikkat");
                    return;
                }
                // Column 0 is read as the order's LOGICALREF and column 1 as the status mark.
                int id = (int)gridSelect[gridSelect.CurrentRowIndex, 0];
                string  Durum = (gridSelect[gridSelect.CurrentRowIndex, 1]).ToString();
                int iDurum = 0;
                // Reverses the CASE mapping: 'Ö' gives 1, 'X' gives 2, a blank gives 4, and '?' or
                // anything else gives 0.
                switch (Durum)
                {
                    case "Ö":
                        iDurum = 1;
                        break;
                    case "X":
                        iDurum = 2;
                        break;
                    case " ":
                        iDurum = 4;
                        break;
                    default:
                        iDurum = 0;
                        break;
                }

                // Only status 4 goes on; a row marked 'Ö' stops here with a warning before any
                // connection is opened.
                if (iDurum != 4)
                {
                    MessageBox.Show("Sipariş Sevkedilebilir değil!", "Dikkat");
                    return;
                }


                if (!clsDatabase.StartSqlConnect())
                {
                    MessageBox.Show("Bağlantı sağlamadı !", "Dikkat");
                    return;
                }

                SqlCommand cmd = new SqlCommand();
                cmd.Connection = clsGeneral.sqlConn;
                // Counts lines still owing quantity; a line with AMOUNT 10 and SHIPPEDAMOUNT 10 is
                // not counted.
                string sqlStr = "select COUNT(*) from " + clsGeneral.Ayarlar.LogoTamDonem + "ORFLINE where AMOUNT-SHIPPEDAMOUNT >0 AND ORDFICHEREF =" + id.ToString();
                cmd.CommandText = sqlStr;
                int sonuc = (int)cmd.ExecuteScalar();
                bool siparisTamamive = false;

                // A zero count does not stop the flow: the user is warned and the dialog still
                // opens, told through siparisTamamive that the order is fully shipped.
                if (sonuc < 1)
                {
                    MessageBox.Show("Sipariş tamamen sevk edilmiş", "Dikkat");
                    siparisTamamive = true;
                }


                FormSiparisToSatis fForm = new FormSiparisToSatis(id, satis, siparisTamamive);
                Cursor.Current = Cursors.WaitCursor;
                if (fForm.ShowDialog() == DialogResult.OK)
                {
                    RefrehListSelect();
                }
                fForm.Dispose();
                cmd.Dispose();
                clsDatabase.StopSqlConnect();


            
            }
            catch (Exception err)
            {
                // Cast, query and dialog errors are shown by message; finally resets the cursor
                // either way.
                MessageBox.Show(err.Message);
            }
            finally
            {

                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Changes the status of the selected order, but only if none of its lines has been
        /// shipped.
        /// </summary>
        private void cmdOnayla_Click(object sender, EventArgs e)
        {
            
           
            try
            {
                if (gridSelect.CurrentRowIndex < 0)
                {
                    MessageBox.Show("Lütfen bir sipariş seçiniz!", "Dikkat");
                    return;
                }
                int id = (int)gridSelect[gridSelect.CurrentRowIndex, 0];
                string Durum = (gridSelect[gridSelect.CurrentRowIndex, 1]).ToString();

                int iDurum = 0;
                switch (Durum)
                {
                    case "Ö":
                        iDurum = 1;
                        break;
                    case "X":
                        iDurum = 2;
                        break;
                    case " ":
                        iDurum = 4;
                        break;
                    default:
                        iDurum = 0;
                        break;
                }


                // These cells are read by position in the grid's column styles, so reordering
                // columns in the designer changes what reaches the dialog.
                string docNo = (gridSelect[gridSelect.CurrentRowIndex, 6]).ToString();
                string cariKodu = (gridSelect[gridSelect.CurrentRowIndex, 7]).ToString();
                string cariAdi = (gridSelect[gridSelect.CurrentRowIndex, 5]).ToString();
                // NETTOTAL is not selected for users who cannot see prices, so 0 is passed instead
                // of reading that cell.
                double toplam = clsGeneral.aktifKullanici.siparisGenelFiyatGoremez ? 0 : (double)gridSelect[gridSelect.CurrentRowIndex, 4];
                string fiskNo = (gridSelect[gridSelect.CurrentRowIndex, 2]).ToString();
                DateTime fiskTarih = (DateTime)gridSelect[gridSelect.CurrentRowIndex, 3];


                if (!clsDatabase.StartSqlConnect())
                {
                    MessageBox.Show("Bağlantı sağlamadı !", "Dikkat");
                    return;
                }

                SqlCommand cmd = new SqlCommand();
                cmd.Connection = clsGeneral.sqlConn;
                // Any line with a positive SHIPPEDAMOUNT blocks the change; one line with 3 of 10
                // shipped gives a count of 1 and the method returns.
                string sqlStr = "select COUNT(*) from " + clsGeneral.Ayarlar.LogoTamDonem + "ORFLINE where SHIPPEDAMOUNT >0 AND ORDFICHEREF =" + id.ToString();
                cmd.CommandText = sqlStr;
                int sonuc = (int)cmd.ExecuteScalar();

                if (sonuc > 0)
                {
                    MessageBox.Show("Bir kısmı veya tamamı sevk edilmiş sipariş", "Dikkat");
                    cmd.Dispose();
                    clsDatabase.StopSqlConnect();
                    return;
                }





               
                fResultOrderOkey dialog1 = new fResultOrderOkey(id, iDurum, fiskTarih, fiskNo, cariAdi, docNo, cariKodu, toplam);
               
                // The UPDATE runs only when the dialog is confirmed and its sonuc differs from the
                // current status, so picking the same status writes nothing.
                if (dialog1.ShowDialog() == DialogResult.OK && iDurum != dialog1.sonuc)
                {
                    Cursor.Current = Cursors.WaitCursor;
                   

                    sqlStr = "UPDATE " + clsGeneral.Ayarlar.LogoTamDonem + "ORFICHE SET STATUS=" + dialog1.sonuc.ToString() + "  where LOGICALREF =" + id.ToString();
                    cmd.CommandText = sqlStr;
                    cmd.ExecuteNonQuery();

                    RefrehListSelect();
                }
                dialog1.Dispose();
                cmd.Dispose();
                clsDatabase.StopSqlConnect();
            }
            catch (Exception hata)
            {
                MessageBox.Show(hata.Message, "Hata");
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }
     
        /// <summary>
        /// Setting DialogResult closes a modally shown form and reports Cancel to the caller.
        /// </summary>
        private void cmdCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;

        }

        private void cmdKod_Click(object sender, EventArgs e)
        {

        }

        private void cmdBul_Click(object sender, EventArgs e)
        {
            
        }

        private void textAra_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == 13)
            {
                cmdBul_Click(sender, e);
            }
        }

       

        /// <summary>
        /// Highlights the whole row of the current cell; -1 means there is no current row.
        /// </summary>
        private void gridSelect_CurrentCellChanged(object sender, EventArgs e)
        {
            if (gridSelect.CurrentRowIndex > -1)
                gridSelect.Select(gridSelect.CurrentRowIndex);
        }

        private void cmdRefresh_Click(object sender, EventArgs e)
        {
            RefrehListSelect();
        }
    }
}
