/*
 * Form that lists company settings in a DataGrid and lets the user add a new entry by name or
 * delete the selected one. The list is loaded from clsCompany.ListCompany when the field is
 * initialized and again by Refresh, which the Load handler and every successful add or delete
 * call. Refresh rebinds the grid to the same list it stores in listCompany, so grid row indexes
 * match list indexes, and cmdErase_Click relies on that. Exceptions in the add and delete handlers
 * are handed to clsError.Error with this form.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using GalneNor.General; //Sınıflar buradan çağrılıyor!
using GalneNor.Sistem;

namespace GalneNor.Forms
{
    public class fCompanySettings : fResultBase
    {


        private void cmdClose_Click(object sender, EventArgs e)
        {
            Close();
        }
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        public fCompanySettings()
        {
            //
            // Windows Form Designer support
            //
            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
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



        private System.Windows.Forms.Button cmdClose;
        private System.Windows.Forms.DataGrid gridList;
        private System.Windows.Forms.DataGridTableStyle dataGridTableStyle1;
        private System.Windows.Forms.DataGridTextBoxColumn kolonName;
        /// <summary>
        /// Field initializer runs before the constructor, so the list is loaded once here and again
        /// on Load.
        /// </summary>
        private BindingList<clsCompany> listCompany = clsCompany.ListCompany();


        private void FormCompanySettings_Load(object sender, EventArgs e)
        {
            // DataGrid applies a table style only when its MappingName matches the bound list's
            // type name, so this has to be set before Refresh binds listCompany.
            gridList.TableStyles[0].MappingName = listCompany.GetType().Name;

            Refresh();

            Cursor.Current = Cursors.Default;
        }
        /// <summary>
        /// Declared in this form, so calls inside the class reload and rebind the data instead of
        /// repainting the control.
        /// </summary>
        void Refresh()
        {
            listCompany = clsCompany.ListCompany();
            gridList.DataSource = listCompany;
        }
        private System.Windows.Forms.Button cmdAdd;
        private System.Windows.Forms.Button cmdErase;
        private System.Windows.Forms.TextBox textCompany;

        private void cmdAdd_Click(object sender, EventArgs e)
        {
            try
            {

                // The name is trimmed first; an empty or whitespace-only name returns with no
                // message.
                string name = textCompany.Text.Trim();
                if (name == "")
                    return;
                // Exact, case-sensitive comparison against the loaded list, so "Abc" is refused
                // when "Abc" exists but allowed when only "abc" exists.
                foreach (var i in listCompany)
                {
                    if (i.name == name)
                    {
                        MessageBox.Show("Aynı isimde bir kayıt var !", "Dikkat");
                        return;
                    }
                }
                bool act = false;
                // No is the default button, so pressing Enter leaves act false and the active
                // settings are not passed to Save.
                if (MessageBox.Show("Aktif ayarlar aktarılsın mı?", "Onay"
                    , MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                    act = true;
                clsCompany c = new clsCompany(name);
                // The list is reloaded and the confirmation shown only when Save returns true;
                // false gives no message.
                if (c.Save(act))
                {
                    Refresh();
                    MessageBox.Show(name + " ayarları oluşturuldu", "Onay");
                }
            }
            catch (Exception ex)
            {
                Sistem.clsError.Error(this, ex);
            }
            
        }

        private void cmdErase_Click(object sender, EventArgs e)
        {
            try
            {

                // CurrentRowIndex is -1 when no row is selected, which would otherwise make the
                // index below fail.
                if (gridList.CurrentRowIndex < 0)
                {
                    MessageBox.Show("Listeden silinecek şirketi seçiniz", "Dikkat");
                    return;
                }
                clsCompany i = listCompany[gridList.CurrentRowIndex];
                // Deletion is refused when the entry's settingsName equals clsGeneral.SettingFile.
                if (i.settingsName == clsGeneral.SettingFile)
                {
                    MessageBox.Show("Şu an üzerinde çalıştığınız şirket\nİşlem yapılamaz", "Dikkat");
                    return;
                }
                if (MessageBox.Show(i.name + " adlı şirket ayarlarını silmek istiyor musunuz?"
                        , "Onay", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    // Refresh after Delete rebinds the grid, keeping row indexes in step with
                    // listCompany.
                    i.Delete();
                    Refresh();
                }



            }
            catch (Exception ex)
            {
                Sistem.clsError.Error(this, ex);
            }
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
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
            // fCompanySettings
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
        #endregion

    }
}
