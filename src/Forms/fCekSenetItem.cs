/*
 * Collects one cheque or promissory note into the public item object, which the caller reads after
 * the dialog closes. The constructor sets the type and a default debtor. Load binds each entry
 * control to a member of item, so typed values flow into the object as they change. Save and
 * Cancel only set DialogResult and do no validation, so on OK item holds exactly what the bindings
 * wrote.
 */
using System;
using System.Windows.Forms;
using GalneNor.General;

namespace GalneNor.Forms
{
    /// <summary>
    /// One cheque (type 1) or promissory note (type 2) of a collection, with the number of monthly
    /// instalments (sayi) the caller expands it into. The caller reads item after OK.
    /// </summary>
    public class fCekSenetItem : GalneNor.Forms.fResultBase
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TabControl tabItem;
        private System.Windows.Forms.TabPage tabGenel;
        private System.Windows.Forms.TabPage tabBanka;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textSayi;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.DateTimePicker dtVade;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.DateTimePicker dtTanzim;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox textTutar;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox textPul;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox textSeriNo;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox textBorclu;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox textKefil;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox textBankaAdi;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox textSubeKodu;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox textHesapNo;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox textOdemeYeri;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox textMuhabirSube;
        private System.Windows.Forms.Button cmdCancel;
        private System.Windows.Forms.Button cmdSave;

        /// <summary>
        /// This is created with the form so the constructor can fill it before Load binds the
        /// controls to it.
        /// </summary>
        public GalneNor.Classes.clsCekSenet.clsDetay item = new GalneNor.Classes.clsCekSenet.clsDetay();

        /// <summary>
        /// A type other than 1 or 2 leaves the title at the designer's "Çek Senet".
        /// </summary>
        public fCekSenetItem(int type, string clientName)
        {
            InitializeComponent();
            // These values are set before Load adds the bindings, so the bound boxes start out
            // showing them.
            this.item.type = type;
            // The customer is the debtor until another name is typed.
            this.item.borclu = clientName;

            // This runs after InitializeComponent, so the title chosen here replaces the
            // designer's title.
            switch (type)
            {
                case 1: // CEK
                    this.Text = "Çek";
                    break;

                case 2: // SENET
                    this.Text = "Senet";
                    break;
            }
        }

        private void fCekSenetItem_Load(object sender, EventArgs e)
        {
            // With formatting enabled, each box's text is converted to the type of the item member
            // it is bound to. OnPropertyChanged pushes every edit into item as it happens, so the
            // object is already current when Save is clicked. Each name string must match a member
            // of item's type, or adding the binding fails when the form loads.
            textSayi.DataBindings.Add("Text", item, "sayi", true, DataSourceUpdateMode.OnPropertyChanged);
            dtVade.DataBindings.Add("Value", item, "vadeTarih", true, DataSourceUpdateMode.OnPropertyChanged);
            dtTanzim.DataBindings.Add("Value", item, "tanzimTarih", true, DataSourceUpdateMode.OnPropertyChanged);
            textTutar.DataBindings.Add("Text", item, "tutar", true, DataSourceUpdateMode.OnPropertyChanged);
            textPul.DataBindings.Add("Text", item, "pul", true, DataSourceUpdateMode.OnPropertyChanged);
            textSeriNo.DataBindings.Add("Text", item, "seriNo", true, DataSourceUpdateMode.OnPropertyChanged);
            textBorclu.DataBindings.Add("Text", item, "borclu", true, DataSourceUpdateMode.OnPropertyChanged);
            textKefil.DataBindings.Add("Text", item, "kefil", true, DataSourceUpdateMode.OnPropertyChanged);
            textBankaAdi.DataBindings.Add("Text", item, "bankAdi", true, DataSourceUpdateMode.OnPropertyChanged);
            textSubeKodu.DataBindings.Add("Text", item, "subeKodu", true, DataSourceUpdateMode.OnPropertyChanged);
            textHesapNo.DataBindings.Add("Text", item, "hesapNo", true, DataSourceUpdateMode.OnPropertyChanged);
            textOdemeYeri.DataBindings.Add("Text", item, "odemeYeri", true, DataSourceUpdateMode.OnPropertyChanged);
            textMuhabirSube.DataBindings.Add("Text", item, "muhabirSube", true, DataSourceUpdateMode.OnPropertyChanged);

            // Undocking the tab control lets the Top value take effect. Top is 40 on a wide screen
            // and 20 otherwise, which is the same as the designer's position.
            tabItem.Dock = DockStyle.None;
            tabItem.Top = clsFormUtils.wideScreen ? 40 : 20;

            // Puts back the normal arrow cursor once the form has loaded.
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// No checks are needed here, because the bindings have already written every edit into
        /// item.
        /// </summary>
        private void cmdSave_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Any edits made before Cancel are already in item, so the caller can tell a cancelled
        /// entry apart only by DialogResult.
        /// </summary>
        private void cmdCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.tabItem = new System.Windows.Forms.TabControl();
            this.tabGenel = new System.Windows.Forms.TabPage();
            this.label1 = new System.Windows.Forms.Label();
            this.textSayi = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.dtVade = new System.Windows.Forms.DateTimePicker();
            this.label3 = new System.Windows.Forms.Label();
            this.dtTanzim = new System.Windows.Forms.DateTimePicker();
            this.label4 = new System.Windows.Forms.Label();
            this.textTutar = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.textPul = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.textSeriNo = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.textBorclu = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.textKefil = new System.Windows.Forms.TextBox();
            this.tabBanka = new System.Windows.Forms.TabPage();
            this.label9 = new System.Windows.Forms.Label();
            this.textBankaAdi = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.textSubeKodu = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.textHesapNo = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.textOdemeYeri = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.textMuhabirSube = new System.Windows.Forms.TextBox();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.cmdSave = new System.Windows.Forms.Button();
            this.tabItem.SuspendLayout();
            this.tabGenel.SuspendLayout();
            this.tabBanka.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabItem
            // 
            this.tabItem.Controls.Add(this.tabGenel);
            this.tabItem.Controls.Add(this.tabBanka);
            this.tabItem.Location = new System.Drawing.Point(0, 20);
            this.tabItem.Name = "tabItem";
            this.tabItem.SelectedIndex = 0;
            this.tabItem.Size = new System.Drawing.Size(240, 265);
            this.tabItem.TabIndex = 0;
            // 
            // tabGenel
            // 
            this.tabGenel.Controls.Add(this.label1);
            this.tabGenel.Controls.Add(this.textSayi);
            this.tabGenel.Controls.Add(this.label2);
            this.tabGenel.Controls.Add(this.dtVade);
            this.tabGenel.Controls.Add(this.label3);
            this.tabGenel.Controls.Add(this.dtTanzim);
            this.tabGenel.Controls.Add(this.label4);
            this.tabGenel.Controls.Add(this.textTutar);
            this.tabGenel.Controls.Add(this.label5);
            this.tabGenel.Controls.Add(this.textPul);
            this.tabGenel.Controls.Add(this.label6);
            this.tabGenel.Controls.Add(this.textSeriNo);
            this.tabGenel.Controls.Add(this.label7);
            this.tabGenel.Controls.Add(this.textBorclu);
            this.tabGenel.Controls.Add(this.label8);
            this.tabGenel.Controls.Add(this.textKefil);
            this.tabGenel.Location = new System.Drawing.Point(4, 25);
            this.tabGenel.Name = "tabGenel";
            this.tabGenel.Size = new System.Drawing.Size(232, 236);
            this.tabGenel.Text = "Genel";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(3, 3);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(62, 20);
            this.label1.Text = "Adet";
            // 
            // textSayi
            // 
            this.textSayi.Location = new System.Drawing.Point(75, 3);
            this.textSayi.Name = "textSayi";
            this.textSayi.Size = new System.Drawing.Size(60, 23);
            this.textSayi.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(3, 31);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(72, 20);
            this.label2.Text = "Vade Tarihi";
            // 
            // dtVade
            // 
            this.dtVade.CustomFormat = "dd.MM.yyyy";
            this.dtVade.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtVade.Location = new System.Drawing.Point(75, 31);
            this.dtVade.Name = "dtVade";
            this.dtVade.Size = new System.Drawing.Size(154, 24);
            this.dtVade.TabIndex = 2;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(3, 59);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(72, 20);
            this.label3.Text = "Tanzim T.";
            // 
            // dtTanzim
            // 
            this.dtTanzim.CustomFormat = "dd.MM.yyyy";
            this.dtTanzim.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtTanzim.Location = new System.Drawing.Point(75, 59);
            this.dtTanzim.Name = "dtTanzim";
            this.dtTanzim.Size = new System.Drawing.Size(154, 24);
            this.dtTanzim.TabIndex = 3;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(3, 87);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(62, 20);
            this.label4.Text = "Tutar";
            // 
            // textTutar
            // 
            this.textTutar.Location = new System.Drawing.Point(75, 87);
            this.textTutar.Name = "textTutar";
            this.textTutar.Size = new System.Drawing.Size(154, 23);
            this.textTutar.TabIndex = 4;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(3, 115);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(62, 20);
            this.label5.Text = "Pul";
            // 
            // textPul
            // 
            this.textPul.Location = new System.Drawing.Point(75, 115);
            this.textPul.Name = "textPul";
            this.textPul.Size = new System.Drawing.Size(154, 23);
            this.textPul.TabIndex = 5;
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(3, 143);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(62, 20);
            this.label6.Text = "Seri No";
            // 
            // textSeriNo
            // 
            this.textSeriNo.Location = new System.Drawing.Point(75, 143);
            this.textSeriNo.MaxLength = 30;
            this.textSeriNo.Name = "textSeriNo";
            this.textSeriNo.Size = new System.Drawing.Size(154, 23);
            this.textSeriNo.TabIndex = 6;
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(3, 171);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(62, 20);
            this.label7.Text = "Borçlu";
            // 
            // textBorclu
            // 
            this.textBorclu.Location = new System.Drawing.Point(75, 171);
            this.textBorclu.MaxLength = 30;
            this.textBorclu.Name = "textBorclu";
            this.textBorclu.Size = new System.Drawing.Size(154, 23);
            this.textBorclu.TabIndex = 7;
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(3, 199);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(62, 20);
            this.label8.Text = "Kefil";
            // 
            // textKefil
            // 
            this.textKefil.Location = new System.Drawing.Point(75, 199);
            this.textKefil.MaxLength = 30;
            this.textKefil.Name = "textKefil";
            this.textKefil.Size = new System.Drawing.Size(154, 23);
            this.textKefil.TabIndex = 8;
            // 
            // tabBanka
            // 
            this.tabBanka.Controls.Add(this.label9);
            this.tabBanka.Controls.Add(this.textBankaAdi);
            this.tabBanka.Controls.Add(this.label10);
            this.tabBanka.Controls.Add(this.textSubeKodu);
            this.tabBanka.Controls.Add(this.label11);
            this.tabBanka.Controls.Add(this.textHesapNo);
            this.tabBanka.Controls.Add(this.label12);
            this.tabBanka.Controls.Add(this.textOdemeYeri);
            this.tabBanka.Controls.Add(this.label13);
            this.tabBanka.Controls.Add(this.textMuhabirSube);
            this.tabBanka.Location = new System.Drawing.Point(4, 25);
            this.tabBanka.Name = "tabBanka";
            this.tabBanka.Size = new System.Drawing.Size(232, 236);
            this.tabBanka.Text = "Banka";
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(3, 3);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(72, 20);
            this.label9.Text = "Banka Adı";
            // 
            // textBankaAdi
            // 
            this.textBankaAdi.Location = new System.Drawing.Point(75, 3);
            this.textBankaAdi.MaxLength = 20;
            this.textBankaAdi.Name = "textBankaAdi";
            this.textBankaAdi.Size = new System.Drawing.Size(154, 23);
            this.textBankaAdi.TabIndex = 9;
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(3, 31);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(72, 20);
            this.label10.Text = "Şube Kodu";
            // 
            // textSubeKodu
            // 
            this.textSubeKodu.Location = new System.Drawing.Point(75, 31);
            this.textSubeKodu.MaxLength = 16;
            this.textSubeKodu.Name = "textSubeKodu";
            this.textSubeKodu.Size = new System.Drawing.Size(154, 23);
            this.textSubeKodu.TabIndex = 10;
            // 
            // label11
            // 
            this.label11.Location = new System.Drawing.Point(3, 59);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(72, 20);
            this.label11.Text = "Hesap No";
            // 
            // textHesapNo
            // 
            this.textHesapNo.Location = new System.Drawing.Point(75, 59);
            this.textHesapNo.MaxLength = 16;
            this.textHesapNo.Name = "textHesapNo";
            this.textHesapNo.Size = new System.Drawing.Size(154, 23);
            this.textHesapNo.TabIndex = 11;
            // 
            // label12
            // 
            this.label12.Location = new System.Drawing.Point(3, 87);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(72, 20);
            this.label12.Text = "Ödeme Yeri";
            // 
            // textOdemeYeri
            // 
            this.textOdemeYeri.Location = new System.Drawing.Point(75, 87);
            this.textOdemeYeri.MaxLength = 15;
            this.textOdemeYeri.Name = "textOdemeYeri";
            this.textOdemeYeri.Size = new System.Drawing.Size(154, 23);
            this.textOdemeYeri.TabIndex = 12;
            // 
            // label13
            // 
            this.label13.Location = new System.Drawing.Point(3, 115);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(72, 20);
            this.label13.Text = "Muh. Şube";
            // 
            // textMuhabirSube
            // 
            this.textMuhabirSube.Location = new System.Drawing.Point(75, 115);
            this.textMuhabirSube.MaxLength = 10;
            this.textMuhabirSube.Name = "textMuhabirSube";
            this.textMuhabirSube.Size = new System.Drawing.Size(154, 23);
            this.textMuhabirSube.TabIndex = 13;
            // 
            // cmdCancel
            // 
            this.cmdCancel.Location = new System.Drawing.Point(176, 291);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(60, 26);
            this.cmdCancel.TabIndex = 15;
            this.cmdCancel.Text = "Vazgeç";
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // cmdSave
            // 
            this.cmdSave.Location = new System.Drawing.Point(3, 291);
            this.cmdSave.Name = "cmdSave";
            this.cmdSave.Size = new System.Drawing.Size(57, 26);
            this.cmdSave.TabIndex = 14;
            this.cmdSave.Text = "Tamam";
            this.cmdSave.Click += new System.EventHandler(this.cmdSave_Click);
            // 
            // fCekSenetItem
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.cmdSave);
            this.Controls.Add(this.tabItem);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "fCekSenetItem";
            this.Text = "Çek Senet";
            this.Load += new System.EventHandler(this.fCekSenetItem_Load);
            this.tabItem.ResumeLayout(false);
            this.tabGenel.ResumeLayout(false);
            this.tabBanka.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
