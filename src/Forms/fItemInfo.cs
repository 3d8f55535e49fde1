/*
 * A search form that finds one stock item by barcode or stock code and shows its details across
 * three tabs. Pressing Enter in the search box clears the detail boxes and both grids, then runs
 * the same lookup as the Bul button. The lookup tries a barcode search, then a stock search, then
 * loads the item through a shared helper and through ExtraMalzemeBilgisiAl. ExtraMalzemeBilgisiAl
 * also fills the unit and location grids from the database. One clsMalzemeBilgisi instance, bound
 * to the text boxes in Load, carries the item's fields between the queries and the screen.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using System.ComponentModel;
using GalneNor.Controls;
using GalneNor.Siniflar;

namespace GalneNor.Forms
{
	public class fItemInfo : System.Windows.Forms.Form
	{

		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.TabControl tabSiparis;
		private System.Windows.Forms.TabPage tabSatir;
		private System.Windows.Forms.TabPage tabToplam;
		private System.Windows.Forms.TextBox textName;
		private System.Windows.Forms.TextBox textSpecode4;
		private System.Windows.Forms.TextBox textSpecode3;
		private System.Windows.Forms.TextBox textSpecode2;
		private System.Windows.Forms.TextBox textSpecode1;
		private System.Windows.Forms.TextBox textProducerCode;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox textStgrpcode;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label2;
		private GalneNor.Controls.customInputOption customOption;
		private System.Windows.Forms.Button cmdSec;
		private System.Windows.Forms.Button cmdBul;
		private System.Windows.Forms.TextBox textAra;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.TextBox textSpecode5;
		private System.Windows.Forms.TextBox textCode;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.DataGrid dgUnits;
        private TabPage tabLocation;
        private DataGrid dgLocation;


        /// <summary>
        /// Holds the fields of one item for binding. Each setter stores the value and raises a
        /// change notification only when the value differs. Assigning the same text twice therefore
        /// notifies once. Every field starts as an empty string rather than null.
        /// </summary>
        private class clsMalzemeBilgisi : GalneNor.Siniflar.baseFicheDetail
        {
            string _barkod = "";
            string _code = "";
            string _name = "";
            string _stgrpcode = "";
            string _producercode = "";
            string _specode1 = "";
            string _specode2 = "";
            string _specode3 = "";
            string _specode4 = "";
            string _specode5 = "";

            /// <summary>
            /// Raises a change notification for every bound field, whether or not its value
            /// changed. After a lookup this refreshes the boxes even when a setter stayed silent
            /// because the new value matched the old one. barkod is left out because no box is
            /// bound to it.
            /// </summary>
            public void PropertyGuncelle()
            {
                OnPropertyChanged("code");
                OnPropertyChanged("name");
                OnPropertyChanged("stgrpcode");
                OnPropertyChanged("producercode");
                OnPropertyChanged("specode1");
                OnPropertyChanged("specode2");
                OnPropertyChanged("specode3");
                OnPropertyChanged("specode4");
                OnPropertyChanged("specode5");
            }

            public string barkod
            {
                set
                {
                    if (_barkod != value)
                    {
                        _barkod = value;
                        OnPropertyChanged("barkod");
                    }
                }
                get { return _barkod; }
            }

            public string code
            {
                set
                {
                    if (_code != value)
                    {
                        _code = value;
                        OnPropertyChanged("code");
                    }
                }
                get { return _code; }
            }

            public string name
            {
                set
                {
                    if (_name != value)
                    {
                        _name = value;
                        OnPropertyChanged("name");
                    }
                }
                get { return _name; }
            }

            public string stgrpcode
            {
                set
                {
                    if (_stgrpcode != value)
                    {
                        _stgrpcode = value;
                        OnPropertyChanged("stgrpcode");
                    }
                }
                get { return _stgrpcode; }
            }

            public string producercode
            {
                set
                {
                    if (_producercode != value)
                    {
                        _producercode = value;
                        OnPropertyChanged("producercode");
                    }
                }
                get { return _producercode; }
            }

            public string specode1
            {
                set
                {
                    if (_specode1 != value)
                    {
                        _specode1 = value;
                        OnPropertyChanged("specode1");
                    }
                }
                get { return _specode1; }
            }

            public string specode2
            {
                set
                {
                    if (_specode2 != value)
                    {
                        _specode2 = value;
                        OnPropertyChanged("specode2");
                    }
                }
                get { return _specode2; }
            }

            public string specode3
            {
                set
                {
                    if (_specode3 != value)
                    {
                        _specode3 = value;
                        OnPropertyChanged("specode3");
                    }
                }
                get { return _specode3; }
            }

            public string specode4
            {
                set
                {
                    if (_specode4 != value)
                    {
                        _specode4 = value;
                        OnPropertyChanged("specode4");
                    }
                }
                get { return _specode4; }
            }

            public string specode5
            {
                set
                {
                    if (_specode5 != value)
                    {
                        _specode5 = value;
                        OnPropertyChanged("specode5");
                    }
                }
                get { return _specode5; }
            }
        }


		/// <summary>
		/// The single item object reused by every search. Load binds the boxes to this instance, so
		/// assigning a new object here would leave the boxes bound to the old one.
		/// </summary>
		private clsMalzemeBilgisi malzeme = new clsMalzemeBilgisi();

		/// <summary>
		/// Puts the cursor in the search box with its text selected, so the first typed or scanned
		/// code replaces whatever is there.
		/// </summary>
		public fItemInfo()
		{
			InitializeComponent();

			textAra.Focus();
			textAra.SelectAll();
		}

		/// <summary>
		/// Binds each detail box's Text to a malzeme property with formatting on. With
		/// OnPropertyChanged update mode, an edit in a box is written back to malzeme as soon as
		/// the text changes, not when focus leaves.
		/// </summary>
		private void fItemInfo_Load(object sender, EventArgs e)
		{
			textCode.DataBindings.Add("Text", malzeme, "code", true, DataSourceUpdateMode.OnPropertyChanged);
			textName.DataBindings.Add("Text", malzeme, "name", true, DataSourceUpdateMode.OnPropertyChanged);
			textStgrpcode.DataBindings.Add("Text", malzeme, "stgrpcode", true, DataSourceUpdateMode.OnPropertyChanged);
			textProducerCode.DataBindings.Add("Text", malzeme, "producerCode", true, DataSourceUpdateMode.OnPropertyChanged);
			textSpecode1.DataBindings.Add("Text", malzeme, "specode1", true, DataSourceUpdateMode.OnPropertyChanged);
			textSpecode2.DataBindings.Add("Text", malzeme, "specode2", true, DataSourceUpdateMode.OnPropertyChanged);
			textSpecode3.DataBindings.Add("Text", malzeme, "specode3", true, DataSourceUpdateMode.OnPropertyChanged);
			textSpecode4.DataBindings.Add("Text", malzeme, "specode4", true, DataSourceUpdateMode.OnPropertyChanged);
			textSpecode5.DataBindings.Add("Text", malzeme, "specode5", true, DataSourceUpdateMode.OnPropertyChanged);


			Cursor.Current = System.Windows.Forms.Cursors.Default;
		}

		/// <summary>
		/// Key code 13 is Enter. The boxes are emptied before the lookup, so a failed search leaves
		/// blank fields instead of the previous item. Through the two-way bindings, the empty text
		/// also goes into malzeme. Clicking Bul directly skips this clearing.
		/// </summary>
		private void textAra_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if (e.KeyChar == 13)
			{
				textCode.Text = "";
				textName.Text = "";
				textStgrpcode.Text = "";
				textProducerCode.Text = "";
				textSpecode1.Text = "";
				textSpecode2.Text = "";
				textSpecode3.Text = "";
				textSpecode4.Text = "";
				textSpecode5.Text = "";
				// Both grids are cleared here; the next successful query fills them again.
				dgUnits.DataSource = null;
				dgLocation.DataSource = null;

				// The KeyPressEventArgs is passed on as plain EventArgs. cmdBul_Click does not
				// read either argument.
				cmdBul_Click(sender, e);
			}
		}

		private void cmdBul_Click(object sender, EventArgs e)
		{
			try
			{
				// If no connection can be opened, the method shows a notice and returns without
				// searching. The finally block still runs and refocuses the search box.
				if (!General.clsDatabase.StartSqlConnect())
				{
					System.Windows.Forms.MessageBox.Show("Bağlantı sağlamadı !", "Dikkat");
					return;
				}

				Cursor.Current = Cursors.WaitCursor;

				clsAraBul bulunan = new clsAraBul();

				// The `&&` short-circuits, so the stock search runs only when the barcode search
				// returns false. If both fail, the exception is caught below and shown with the
				// E#3.1 prefix.
				if (!General.clsFormUtils.BarkodAra(textAra.Text, bulunan) && !General.clsFormUtils.StokAra(textAra.Text, bulunan))
					throw new ApplicationException("Malzeme bulunamadı");


				if (!General.clsFormUtils.MalzemeBilgisiAl(bulunan, malzeme, false, false))
					throw new ApplicationException("Malzeme çekilirken hata");

				// ExtraMalzemeBilgisiAl shows its own E#3.2 message before returning false. A
				// failure there is therefore reported twice: first E#3.2, then E#3.1 from the
				// exception thrown here.
				if (!ExtraMalzemeBilgisiAl(bulunan, malzeme))
					throw new ApplicationException("Malzeme extra çekilirken hata");

				// Runs after both loaders have written into malzeme, so the notifications carry
				// the final values.
				malzeme.PropertyGuncelle();
				// Mono's simple bindings do not follow PropertyChanged, so the boxes read the values here.
				foreach (Control c in tabSatir.Controls) foreach (Binding b in c.DataBindings) b.ReadValue();

			}
			catch (Exception hata)
			{
				// Restored here before the message box so the wait cursor is not shown while the
				// dialog is open.
				Cursor.Current = Cursors.Default;
				System.Windows.Forms.MessageBox.Show("E#3.1: " + hata.Message.ToString(), "Hata");
			}
			finally
			{
				// Runs on success, on failure and on the early return. Each time it reselects the
				// search text, so the next scan overwrites it.
				Cursor.Current = Cursors.Default;
				textAra.Focus();
				textAra.SelectAll();
			}
		}

		/// <summary>
		/// Runs three queries through one reused SqlCommand. The first copies the item's ITEMS row
		/// into malzeme. The second fills dgUnits with its unit conversion rows. The third fills
		/// dgLocation with its location assignments. Returns true only when all three run without
		/// an exception; otherwise it shows the error and returns false.
		/// </summary>
		private bool ExtraMalzemeBilgisiAl(clsAraBul bulunan, clsMalzemeBilgisi malzeme)
		{
			bool sonuc = false;
			try
			{
				// The table name is the configured company prefix joined to ITEMS. The item
				// reference goes in as the @stokiD parameter.
				SqlCommand komut = new SqlCommand("SELECT LOGICALREF, CODE, NAME, STGRPCODE, PRODUCERCODE, SPECODE, SPECODE2, SPECODE3, SPECODE4, SPECODE5 FROM " + General.clsGeneral.Ayarlar.LogoTamFirma + "ITEMS WITH(NOLOCK) WHERE LOGICALREF=@stokiD", General.clsGeneral.sqlConn);
				komut.Parameters.AddWithValue("@stokiD", bulunan.stokID);
				SqlDataReader reader = komut.ExecuteReader();

				// At most one row is read. If the reference matches no row, malzeme keeps whatever
				// values it already held.
				if (reader.Read())
				{
					malzeme.code = reader["CODE"].ToString();
					malzeme.name = reader["NAME"].ToString();
					malzeme.stgrpcode = reader["STGRPCODE"].ToString();
					malzeme.producercode = reader["PRODUCERCODE"].ToString();

					malzeme.specode1 = reader["SPECODE"].ToString();
					malzeme.specode2 = reader["SPECODE2"].ToString();
					malzeme.specode3 = reader["SPECODE3"].ToString();
					malzeme.specode4 = reader["SPECODE4"].ToString();
					malzeme.specode5 = reader["SPECODE5"].ToString();
				}
				// The reader is closed before the same command and connection are used again by
				// the adapter below.
				reader.Close();

				// The parameters are cleared because the command object is reused. Without this,
				// adding @stokiD a second time would give the command a duplicate parameter name.
				komut.Parameters.Clear();
				komut.CommandText = "SELECT M.CONVFACT1 [Çarpan 1], U.CODE Birim, M.CONVFACT2 [Çarpan 2], Y.CODE Birim2, M.WIDTH En, M.LENGTH Boy, M.HEIGHT [Yükseklik], M.AREA Alan, M.VOLUME_ Hacim, M.WEIGHT [Ağırlık] "
					+ " FROM " + General.clsGeneral.Ayarlar.LogoTamFirma + "ITMUNITA M WITH(NOLOCK) LEFT JOIN " + General.clsGeneral.Ayarlar.LogoTamFirma + "ITEMS I WITH(NOLOCK) ON I.LOGICALREF=M.ITEMREF LEFT JOIN " + General.clsGeneral.Ayarlar.LogoTamFirma + "UNITSETL U WITH(NOLOCK) ON U.LOGICALREF=M.UNITLINEREF LEFT JOIN " + General.clsGeneral.Ayarlar.LogoTamFirma + "UNITSETL Y WITH(NOLOCK) ON Y.UNITSETREF=I.UNITSETREF AND Y.MAINUNIT=1 "
					+ " WHERE M.ITEMREF=@stokiD "
                    +" "+(General.clsGeneral.Ayarlar.barkodStok2 ? " AND (M.LINENR IN(1,2)) " : "");
				komut.Parameters.AddWithValue("@stokiD", bulunan.stokID);
				
				// The adapter holds this same command as its SelectCommand. Changing CommandText
				// and the parameters later changes what the second Fill runs.
				SqlDataAdapter da = new SqlDataAdapter(komut);
                DataTable t = new DataTable();
				da.Fill(t);
				dgUnits.DataSource = t;

                komut.Parameters.Clear();
                // Mixes prefixes. ITEMSLOCASSIGN uses AsTamFirma, LOCATION uses LogoTamFirma, and
                // L_CAPIWHOUSE has no prefix; its rows are matched by warehouse number and
                // filtered by firm number.
                komut.CommandText = "SELECT W.NR, W.NAME, L.CODE, L.WIDTH, L.LENGTH, L.HEIGHT "
                    + " FROM " + General.clsGeneral.Ayarlar.AsTamFirma + "ITEMSLOCASSIGN A "
                    +" LEFT JOIN "+General.clsGeneral.Ayarlar.LogoTamFirma+"LOCATION L ON L.LOGICALREF=A.locId "
                    + " LEFT JOIN L_CAPIWHOUSE W ON W.NR=L.INVENNR AND W.FIRMNR=@firmaNr"
                    + " WHERE itemId=@stokiD ";
                komut.Parameters.AddWithValue("@firmaNr", General.clsGeneral.Ayarlar.Logo_Firma);
                komut.Parameters.AddWithValue("@stokiD", bulunan.stokID);
                
                // A new table is created so that dgUnits keeps the unit table it is already
                // showing.
                t = new DataTable();
                da.Fill(t);
                dgLocation.DataSource = t;
                
				reader.Close();

				sonuc = true;
			}
			catch (Exception hata)
			{
				Cursor.Current = Cursors.Default;
				System.Windows.Forms.MessageBox.Show("E#3.2: " + hata.Message.ToString(), "Hata");
			}

			return sonuc;
		}

		/// <summary>
		/// Releases the designer's component container only on an explicit dispose, then lets the
		/// base form release its controls.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Builds the layout for a 240 by 320 client area: the search row on top and a three-tab
		/// control below. Only Bul, the search box's KeyPress and the form's Load are wired to
		/// handlers here.
		/// </summary>
		private void InitializeComponent()
		{
            this.tabSiparis = new System.Windows.Forms.TabControl();
            this.tabSatir = new System.Windows.Forms.TabPage();
            this.label9 = new System.Windows.Forms.Label();
            this.textCode = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.textSpecode5 = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.textSpecode4 = new System.Windows.Forms.TextBox();
            this.textSpecode3 = new System.Windows.Forms.TextBox();
            this.textSpecode2 = new System.Windows.Forms.TextBox();
            this.textSpecode1 = new System.Windows.Forms.TextBox();
            this.textProducerCode = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.textStgrpcode = new System.Windows.Forms.TextBox();
            this.textName = new System.Windows.Forms.TextBox();
            this.tabToplam = new System.Windows.Forms.TabPage();
            this.dgUnits = new System.Windows.Forms.DataGrid();
            this.cmdSec = new System.Windows.Forms.Button();
            this.cmdBul = new System.Windows.Forms.Button();
            this.textAra = new System.Windows.Forms.TextBox();
            this.customOption = new GalneNor.Controls.customInputOption();
            this.tabLocation = new System.Windows.Forms.TabPage();
            this.dgLocation = new System.Windows.Forms.DataGrid();
            this.tabSiparis.SuspendLayout();
            this.tabSatir.SuspendLayout();
            this.tabToplam.SuspendLayout();
            this.tabLocation.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabSiparis
            // 
            this.tabSiparis.Controls.Add(this.tabSatir);
            this.tabSiparis.Controls.Add(this.tabToplam);
            this.tabSiparis.Controls.Add(this.tabLocation);
            this.tabSiparis.Location = new System.Drawing.Point(3, 30);
            this.tabSiparis.Name = "tabSiparis";
            this.tabSiparis.SelectedIndex = 0;
            this.tabSiparis.Size = new System.Drawing.Size(233, 265);
            this.tabSiparis.TabIndex = 11;
            // 
            // tabSatir
            // 
            this.tabSatir.Controls.Add(this.label9);
            this.tabSatir.Controls.Add(this.textCode);
            this.tabSatir.Controls.Add(this.label8);
            this.tabSatir.Controls.Add(this.textSpecode5);
            this.tabSatir.Controls.Add(this.label7);
            this.tabSatir.Controls.Add(this.label5);
            this.tabSatir.Controls.Add(this.label4);
            this.tabSatir.Controls.Add(this.label3);
            this.tabSatir.Controls.Add(this.label2);
            this.tabSatir.Controls.Add(this.textSpecode4);
            this.tabSatir.Controls.Add(this.textSpecode3);
            this.tabSatir.Controls.Add(this.textSpecode2);
            this.tabSatir.Controls.Add(this.textSpecode1);
            this.tabSatir.Controls.Add(this.textProducerCode);
            this.tabSatir.Controls.Add(this.label1);
            this.tabSatir.Controls.Add(this.textStgrpcode);
            this.tabSatir.Controls.Add(this.textName);
            this.tabSatir.Location = new System.Drawing.Point(4, 25);
            this.tabSatir.Name = "tabSatir";
            this.tabSatir.Size = new System.Drawing.Size(225, 236);
            this.tabSatir.Text = "Malzeme";
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(4, 5);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(54, 20);
            this.label9.Text = "Kodu";
            // 
            // textCode
            // 
            this.textCode.Location = new System.Drawing.Point(61, 3);
            this.textCode.Multiline = true;
            this.textCode.Name = "textCode";
            this.textCode.Size = new System.Drawing.Size(161, 24);
            this.textCode.TabIndex = 33;
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(3, 212);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(54, 20);
            this.label8.Text = "Ö.K.5.";
            // 
            // textSpecode5
            // 
            this.textSpecode5.Location = new System.Drawing.Point(61, 211);
            this.textSpecode5.Multiline = true;
            this.textSpecode5.Name = "textSpecode5";
            this.textSpecode5.Size = new System.Drawing.Size(161, 23);
            this.textSpecode5.TabIndex = 26;
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(4, 189);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(54, 20);
            this.label7.Text = "Ö.K.4.";
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(4, 166);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(54, 20);
            this.label5.Text = "Ö.K.3.";
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(4, 143);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(54, 20);
            this.label4.Text = "Ö.K.2.";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(4, 120);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(54, 20);
            this.label3.Text = "Ö.K.1.";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(4, 97);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(54, 20);
            this.label2.Text = "Ürt. K.";
            // 
            // textSpecode4
            // 
            this.textSpecode4.Location = new System.Drawing.Point(61, 188);
            this.textSpecode4.Multiline = true;
            this.textSpecode4.Name = "textSpecode4";
            this.textSpecode4.Size = new System.Drawing.Size(161, 23);
            this.textSpecode4.TabIndex = 14;
            // 
            // textSpecode3
            // 
            this.textSpecode3.Location = new System.Drawing.Point(61, 165);
            this.textSpecode3.Multiline = true;
            this.textSpecode3.Name = "textSpecode3";
            this.textSpecode3.Size = new System.Drawing.Size(161, 23);
            this.textSpecode3.TabIndex = 13;
            // 
            // textSpecode2
            // 
            this.textSpecode2.Location = new System.Drawing.Point(61, 142);
            this.textSpecode2.Multiline = true;
            this.textSpecode2.Name = "textSpecode2";
            this.textSpecode2.Size = new System.Drawing.Size(161, 23);
            this.textSpecode2.TabIndex = 12;
            // 
            // textSpecode1
            // 
            this.textSpecode1.Location = new System.Drawing.Point(61, 119);
            this.textSpecode1.Multiline = true;
            this.textSpecode1.Name = "textSpecode1";
            this.textSpecode1.Size = new System.Drawing.Size(161, 23);
            this.textSpecode1.TabIndex = 11;
            // 
            // textProducerCode
            // 
            this.textProducerCode.Location = new System.Drawing.Point(61, 96);
            this.textProducerCode.Multiline = true;
            this.textProducerCode.Name = "textProducerCode";
            this.textProducerCode.Size = new System.Drawing.Size(161, 23);
            this.textProducerCode.TabIndex = 10;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(4, 74);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(54, 20);
            this.label1.Text = "Grup K.";
            // 
            // textStgrpcode
            // 
            this.textStgrpcode.Location = new System.Drawing.Point(61, 72);
            this.textStgrpcode.Multiline = true;
            this.textStgrpcode.Name = "textStgrpcode";
            this.textStgrpcode.Size = new System.Drawing.Size(161, 24);
            this.textStgrpcode.TabIndex = 8;
            // 
            // textName
            // 
            this.textName.Location = new System.Drawing.Point(3, 28);
            this.textName.Multiline = true;
            this.textName.Name = "textName";
            this.textName.Size = new System.Drawing.Size(220, 42);
            this.textName.TabIndex = 7;
            // 
            // tabToplam
            // 
            this.tabToplam.Controls.Add(this.dgUnits);
            this.tabToplam.Location = new System.Drawing.Point(4, 25);
            this.tabToplam.Name = "tabToplam";
            this.tabToplam.Size = new System.Drawing.Size(225, 236);
            this.tabToplam.Text = "Birim";
            // 
            // dgUnits
            // 
            this.dgUnits.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.dgUnits.Location = new System.Drawing.Point(2, 3);
            this.dgUnits.Name = "dgUnits";
            this.dgUnits.RowHeadersVisible = false;
            this.dgUnits.Size = new System.Drawing.Size(220, 230);
            this.dgUnits.TabIndex = 71;
            // 
            // cmdSec
            // 
            this.cmdSec.Location = new System.Drawing.Point(193, 1);
            this.cmdSec.Name = "cmdSec";
            this.cmdSec.Size = new System.Drawing.Size(37, 23);
            this.cmdSec.TabIndex = 14;
            this.cmdSec.TabStop = false;
            this.cmdSec.Text = "Seç";
            // 
            // cmdBul
            // 
            this.cmdBul.Location = new System.Drawing.Point(155, 1);
            this.cmdBul.Name = "cmdBul";
            this.cmdBul.Size = new System.Drawing.Size(36, 23);
            this.cmdBul.TabIndex = 13;
            this.cmdBul.TabStop = false;
            this.cmdBul.Text = "Bul";
            this.cmdBul.Click += new System.EventHandler(this.cmdBul_Click);
            // 
            // textAra
            // 
            this.textAra.Location = new System.Drawing.Point(37, 2);
            this.textAra.Name = "textAra";
            this.textAra.Size = new System.Drawing.Size(115, 23);
            this.textAra.TabIndex = 12;
            this.textAra.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textAra_KeyPress);
            // 
            // customOption
            // 
            this.customOption.Location = new System.Drawing.Point(4, 2);
            this.customOption.Name = "customOption";
            this.customOption.Size = new System.Drawing.Size(32, 23);
            this.customOption.TabIndex = 15;
            this.customOption.Text = "customInputOption1";
            // 
            // tabLocation
            // 
            this.tabLocation.Controls.Add(this.dgLocation);
            this.tabLocation.Location = new System.Drawing.Point(4, 25);
            this.tabLocation.Name = "tabLocation";
            this.tabLocation.Size = new System.Drawing.Size(225, 236);
            this.tabLocation.Text = "Stok Yerleri";
            // 
            // dgLocation
            // 
            this.dgLocation.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.dgLocation.Location = new System.Drawing.Point(2, 3);
            this.dgLocation.Name = "dgLocation";
            this.dgLocation.RowHeadersVisible = false;
            this.dgLocation.Size = new System.Drawing.Size(220, 230);
            this.dgLocation.TabIndex = 72;
            // 
            // fItemInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.Controls.Add(this.customOption);
            this.Controls.Add(this.cmdSec);
            this.Controls.Add(this.cmdBul);
            this.Controls.Add(this.textAra);
            this.Controls.Add(this.tabSiparis);
            this.Name = "fItemInfo";
            this.Text = "Barkod Kontrol";
            this.Load += new System.EventHandler(this.fItemInfo_Load);
            this.tabSiparis.ResumeLayout(false);
            this.tabSatir.ResumeLayout(false);
            this.tabToplam.ResumeLayout(false);
            this.tabLocation.ResumeLayout(false);
            this.ResumeLayout(false);

		}


		#endregion
	}
}
