/*
 * Shows the saved company settings profiles in a grid and lets the user add a new profile by name
 * or delete the selected one. On load, the grid's single table style is matched to the bound list,
 * and Refresh reloads the profiles from clsCompany.ListCompany and rebinds them. Adding rejects
 * blank or duplicate names, asks whether to carry over the active settings, and refreshes only
 * when Save reports success. Deleting refuses the profile whose settings file is the one in use,
 * then asks for confirmation before clsCompany.Delete and a refresh. Any exception in either
 * handler is passed to Sistem.clsError.Error.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using GalneNor.General;
using System.Data.SqlServerCe;

namespace GalneNor.Forms
{
    public class FormCompanySettings : fResultBase
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button cmdClose;
        private System.Windows.Forms.DataGrid gridList;
        private System.Windows.Forms.DataGridTableStyle dataGridTableStyle1;
        private System.Windows.Forms.DataGridTextBoxColumn kolonName;
        private System.Windows.Forms.Button cmdAdd;
        private System.Windows.Forms.Button cmdErase;
        private System.Windows.Forms.TextBox textCompany;

        /// <summary>
        /// Filled once when the form is constructed, then replaced by every Refresh call, so the
        /// grid and the duplicate check both read whatever was loaded last.
        /// </summary>
        private System.ComponentModel.BindingList<clsCompany> listCompany = clsCompany.ListCompany();

        public FormCompanySettings()
        {
            InitializeComponent();


        }

        private void cmdClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void FormCompanySettings_Load(object sender, EventArgs e)
        {
            // A DataGrid applies a table style only when its MappingName equals the bound list's
            // type name. This must be set before Refresh binds the data, or the grid would show
            // default columns instead of the single "name" column.
            this.gridList.TableStyles[0].MappingName = listCompany.GetType().Name;
            this.Refresh();
            // Resets the cursor to the default once the list is bound.
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Reloads the profiles from storage and rebinds the grid, so that after an add or delete
        /// the rows match what clsCompany now returns.
        /// </summary>
        private void Refresh()
        {
            this.listCompany = clsCompany.ListCompany();
            gridList.DataSource = listCompany;
        }

        private void cmdAdd_Click(object sender, EventArgs e)
        {
            try
            {
                string sirket = this.textCompany.Text.Trim();
                // A blank or whitespace-only name returns silently, with no message.
                if (sirket == "") { return; }
                foreach (clsCompany o in listCompany)
                {
                    // This is an exact, case-sensitive match against the loaded list, so "Acme" is
                    // refused when "Acme" exists but "acme" is accepted.
                    if (o.name == sirket)
                    {
                        MessageBox.Show("Aynı isimde bir kayıt var !","Dikkat");
                        return;
                    }
                }
                bool mevcutAyarlaraGoreAyar = false;
                // Button2 (No) is the default, so pressing Enter leaves mevcutAyarlaraGoreAyar
                // false; the answer is passed straight to Save.
                if (MessageBox.Show("Aktif ayarlar aktarılsın mı?","Onay",MessageBoxButtons.YesNo,MessageBoxIcon.Question,MessageBoxDefaultButton.Button2)==DialogResult.Yes)
                {
                    mevcutAyarlaraGoreAyar = true;
                }

                clsCompany o1 = new clsCompany(sirket);
                // The refresh and confirmation happen only when Save returns true; a false result
                // gives no message at all.
                if (o1.Save(mevcutAyarlaraGoreAyar))
                {
                    this.Refresh();
                    MessageBox.Show(sirket + " ayarları oluşturuldu","Onay");
                }

            }
            catch (Exception er)
            {
                Sistem.clsError.Error(this, er);
            }
        }

        private void cmdErase_Click(object sender, EventArgs e)
        {
            try
            {
                int index = gridList.CurrentRowIndex;
                if (index < 0) { MessageBox.Show("Listeden silinecek şirketi seçiniz","Dikkat"); return; }
                // The grid is bound directly to listCompany, so the grid's current row index picks
                // the same element in the list.
                clsCompany o = listCompany[gridList.CurrentRowIndex];
                // The profile whose settings file is clsGeneral.SettingFile is the one in use and
                // cannot be deleted.
                if (clsGeneral.ProgramPath + o.settingsName == clsGeneral.SettingFile) { MessageBox.Show("Şu an üzerinde çalıştığınız şirket\nİşlem yapılamaz","Dikkat"); return; }
                if (MessageBox.Show(o.name + " adlı şirket ayarlarını silmek istiyor musunuz?", "Onay", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    // Refresh runs only after Delete returns; if Delete throws, the grid keeps the
                    // old rows and the error handler reports the exception.
                    o.Delete();
                    this.Refresh();
                }
            }
            catch (Exception er)
            {
                Sistem.clsError.Error(this, er);
            }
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
        /// Builds one table style holding one text column bound to the "name" property; the load
        /// handler relies on that style being TableStyles[0].
        /// </summary>
        private void InitializeComponent()
        {
            this.cmdClose = new System.Windows.Forms.Button();
            this.gridList = new System.Windows.Forms.DataGrid();
            this.dataGridTableStyle1 = new System.Windows.Forms.DataGridTableStyle();
            this.kolonName = new System.Windows.Forms.DataGridTextBoxColumn();
            this.cmdAdd = new System.Windows.Forms.Button();
            this.cmdErase = new System.Windows.Forms.Button();
            this.textCompany = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // cmdClose
            // 
            this.cmdClose.Location = new System.Drawing.Point(177, 291);
            this.cmdClose.Name = "cmdClose";
            this.cmdClose.Size = new System.Drawing.Size(60, 26);
            this.cmdClose.TabIndex = 14;
            this.cmdClose.Text = "Kapat";
            this.cmdClose.Click += new System.EventHandler(this.cmdClose_Click);
            // 
            // gridList
            // 
            this.gridList.BackgroundColor = System.Drawing.Color.FromArgb(128, 128, 128);
            this.gridList.Location = new System.Drawing.Point(0, 20);
            this.gridList.Name = "gridList";
            this.gridList.RowHeadersVisible = false;
            this.gridList.Size = new System.Drawing.Size(240, 197);
            this.gridList.TabIndex = 15;
            this.gridList.TableStyles.Add(this.dataGridTableStyle1);
            // 
            // dataGridTableStyle1
            // 
            this.dataGridTableStyle1.GridColumnStyles.Add(this.kolonName);
            // 
            // kolonName
            // 
            this.kolonName.Format = "";
            this.kolonName.HeaderText = "Şirket Adı";
            this.kolonName.MappingName = "name";
            this.kolonName.Width = 200;
            // 
            // cmdAdd
            // 
            this.cmdAdd.Location = new System.Drawing.Point(111, 242);
            this.cmdAdd.Name = "cmdAdd";
            this.cmdAdd.Size = new System.Drawing.Size(60, 26);
            this.cmdAdd.TabIndex = 16;
            this.cmdAdd.Text = "Ekle";
            this.cmdAdd.Click += new System.EventHandler(this.cmdAdd_Click);
            // 
            // cmdErase
            // 
            this.cmdErase.Location = new System.Drawing.Point(177, 242);
            this.cmdErase.Name = "cmdErase";
            this.cmdErase.Size = new System.Drawing.Size(60, 26);
            this.cmdErase.TabIndex = 17;
            this.cmdErase.Text = "Sil";
            this.cmdErase.Click += new System.EventHandler(this.cmdErase_Click);
            // 
            // textCompany
            // 
            this.textCompany.Location = new System.Drawing.Point(3, 243);
            this.textCompany.Name = "textCompany";
            this.textCompany.Size = new System.Drawing.Size(100, 23);
            this.textCompany.TabIndex = 18;
            // 
            // FormCompanySettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.Controls.Add(this.textCompany);
            this.Controls.Add(this.cmdErase);
            this.Controls.Add(this.cmdAdd);
            this.Controls.Add(this.gridList);
            this.Controls.Add(this.cmdClose);
            this.Name = "FormCompanySettings";
            this.Text = "Şirket Ayarları";
            this.Load += new System.EventHandler(this.FormCompanySettings_Load);
            this.ResumeLayout(false);
        }
    }
}
