/*
 * Base form for the 240x320 screens, with a blue header that holds the title, two keyboard toggles
 * and Wi-Fi, battery and clock indicators. The indicators are refreshed once at load and then
 * every second by a timer. On load the shared admin keyboard is attached to this form and
 * full-screen mode starts; on close the timer stops and the keyboard is handed back.
 * Double-clicking the battery flips full-screen mode and reports the new state through the OnFull
 * event.
 */
using System;
using System.Windows.Forms;
using Microsoft.WindowsCE.Forms;
using GalneNor.General;

namespace GalneNor.Forms
{
    public class fResultBase : System.Windows.Forms.Form
    {
        /// <summary>
        /// Tracks the full-screen state; starts true to match the StartFullScreen call in Load.
        /// </summary>
        private bool fullScreen = true;
        public delegate void eventFull(bool full);
        /// <summary>
        /// Backing delegate for OnFull; the custom add and remove combine handlers into it, and it
        /// stays null while none are attached.
        /// </summary>
        private eventFull aa = null;
        public event eventFull OnFull
        {
            add { aa += value; }
            remove { aa -= value; }
        }

        public fResultBase()
        {
            InitializeComponent();
        }

        #region Component Designer generated code
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label labelHeader;
        private System.Windows.Forms.Timer timerBattery;
        private Microsoft.WindowsCE.Forms.InputPanel inputPanel;
        private GalneNor.Sistem.customWifi pbWifi;
        private System.Windows.Forms.PictureBox pbExKeyboard;
        private System.Windows.Forms.PictureBox pbKeyboard;
        private GalneNor.Sistem.customBattery pbBattery2;
        private GalneNor.Sistem.CustomTime labelTime;

        /// <summary>
        /// Sizes the form to the whole primary screen, unlike the fixed 240x320 size that Load
        /// applies.
        /// </summary>
        protected void EkranAyarla()
        {
            this.Width = Screen.PrimaryScreen.Bounds.Width;
            this.Height = Screen.PrimaryScreen.Bounds.Height;
        }

        private void pbExKeyboard_Click(object sender, EventArgs e)
        {
            // The two keyboards are kept apart: toggling the admin keyboard always turns the
            // system input panel off.
            clsGeneral.adminKeyboard.Visible = !(clsGeneral.adminKeyboard.Visible);
            inputPanel.Enabled = false;
        }

        private void pbKeyboard_Click(object sender, EventArgs e)
        {
            // Toggles the system input panel and always hides the admin keyboard, the mirror of
            // the handler above.
            inputPanel.Enabled = !(inputPanel.Enabled);
            clsGeneral.adminKeyboard.Visible = false;
        }

        protected void KeyboardHide()
        {
            inputPanel.Enabled = false;
            clsGeneral.adminKeyboard.Visible = false;
        }

        private void timerBattery_Tick(object sender, EventArgs e)
        {
            clsGeneral.BatteryTimeRefresh(pbBattery2);
            labelTime.Tick();
            clsGeneral.WifiRefresh(pbWifi);
        }

        private void fResultBase_Load(object sender, EventArgs e)
        {
            // Attaches the shared admin keyboard first; backReturnParent in the Closed handler
            // hands it back.
            clsGeneral.adminKeyboard.setParent(this);
            FullScreen.StartFullScreen(this);
            this.AutoScroll = false;
            this.ControlBox = false;
            this.MinimizeBox = false;
            this.MaximizeBox = false;
            this.Menu = null;
            this.Location = new System.Drawing.Point(0, 0);
            this.Size = new System.Drawing.Size(240, 320);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;

            // Refreshes the indicators at once so they don't wait a second for the first timer
            // tick.
            clsGeneral.BatteryTimeRefresh(pbBattery2);
            labelTime.Tick();
            clsGeneral.WifiRefresh(pbWifi);
        }

        private void fResultBase_Closed(object sender, EventArgs e)
        {
            // Stops the timer first so no refresh runs while the keyboard is handed back and the
            // form closes.
            timerBattery.Enabled = false;
            clsGeneral.adminKeyboard.backReturnParent();
        }

        protected bool Keyboard
        {
            set
            {
                // Shows or hides both keyboard icons together; hiding them also disables the
                // full-screen toggle, which checks pbExKeyboard.Visible.
                pbKeyboard.Visible = pbExKeyboard.Visible = value;
            }
        }
        /// <summary>
        /// Hides Form.Text so the title goes to the header label; the designer's this.Text
        /// assignment also lands there, while code holding a plain Form reference still reaches the
        /// window caption.
        /// </summary>
        public new string Text
        {
            get
            {
                return labelHeader.Text;
            }
            set
            {
                labelHeader.Text = value;
            }
        }

        private void pbBattery2_DoubleClick(object sender, EventArgs e)
        {
            // Example: from the initial true state a double-click calls StopFullScreen, fullScreen
            // becomes false, and OnFull subscribers receive false.
            if (pbExKeyboard.Visible)
            {
                if (fullScreen)
                    FullScreen.StopFullScreen(this);
                else
                    FullScreen.StartFullScreen(this);
                this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
                this.Location = new System.Drawing.Point(0, 0);
                fullScreen = !fullScreen;
                if (aa != null)
                    aa(fullScreen);
            }
        }
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fResultBase));
            this.labelHeader = new System.Windows.Forms.Label();
            this.timerBattery = new System.Windows.Forms.Timer();
            this.inputPanel = new Microsoft.WindowsCE.Forms.InputPanel(this.components);
            this.pbWifi = new GalneNor.Sistem.customWifi();
            this.pbExKeyboard = new System.Windows.Forms.PictureBox();
            this.pbKeyboard = new System.Windows.Forms.PictureBox();
            this.pbBattery2 = new GalneNor.Sistem.customBattery();
            this.labelTime = new GalneNor.Sistem.CustomTime();
            this.SuspendLayout();
            // 
            // labelHeader
            // 
            this.labelHeader.BackColor = System.Drawing.Color.Blue;
            this.labelHeader.ForeColor = System.Drawing.Color.White;
            this.labelHeader.Location = new System.Drawing.Point(0, 0);
            this.labelHeader.Name = "labelHeader";
            this.labelHeader.Size = new System.Drawing.Size(240, 20);
            this.labelHeader.Text = "fResultBase";
            // 
            // timerBattery
            // 
            this.timerBattery.Enabled = true;
            this.timerBattery.Interval = 1000;
            this.timerBattery.Tick += new System.EventHandler(this.timerBattery_Tick);
            // 
            // pbWifi
            // 
            this.pbWifi.BackColor = System.Drawing.Color.Blue;
            this.pbWifi.Location = new System.Drawing.Point(149, 0);
            this.pbWifi.Name = "pbWifi";
            this.pbWifi.Size = new System.Drawing.Size(20, 20);
            this.pbWifi.TabIndex = 15;
            this.pbWifi.Text = "customWifi1";
            // 
            // pbExKeyboard
            // 
            this.pbExKeyboard.BackColor = System.Drawing.Color.Blue;
            this.pbExKeyboard.Image = ((System.Drawing.Image)(resources.GetObject("pbExKeyboard.Image")));
            this.pbExKeyboard.Location = new System.Drawing.Point(109, 0);
            this.pbExKeyboard.Name = "pbExKeyboard";
            this.pbExKeyboard.Size = new System.Drawing.Size(20, 20);
            this.pbExKeyboard.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbExKeyboard.Click += new System.EventHandler(this.pbExKeyboard_Click);
            // 
            // pbKeyboard
            // 
            this.pbKeyboard.BackColor = System.Drawing.Color.Blue;
            this.pbKeyboard.Image = ((System.Drawing.Image)(resources.GetObject("pbKeyboard.Image")));
            this.pbKeyboard.Location = new System.Drawing.Point(129, 0);
            this.pbKeyboard.Name = "pbKeyboard";
            this.pbKeyboard.Size = new System.Drawing.Size(20, 20);
            this.pbKeyboard.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbKeyboard.Click += new System.EventHandler(this.pbKeyboard_Click);
            // 
            // pbBattery2
            // 
            this.pbBattery2.BackColor = System.Drawing.Color.White;
            this.pbBattery2.ForeColor = System.Drawing.Color.Lime;
            this.pbBattery2.Location = new System.Drawing.Point(169, 1);
            this.pbBattery2.Name = "pbBattery2";
            this.pbBattery2.Size = new System.Drawing.Size(30, 18);
            this.pbBattery2.TabIndex = 26;
            this.pbBattery2.Text = "customBattery1";
            this.pbBattery2.DoubleClick += new System.EventHandler(this.pbBattery2_DoubleClick);
            // 
            // labelTime
            // 
            this.labelTime.BackColor = System.Drawing.Color.Blue;
            this.labelTime.ForeColor = System.Drawing.Color.White;
            this.labelTime.Location = new System.Drawing.Point(199, 0);
            this.labelTime.Name = "labelTime";
            this.labelTime.Size = new System.Drawing.Size(40, 20);
            this.labelTime.TabIndex = 27;
            this.labelTime.Text = "00:00";
            // 
            // fResultBase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.ControlBox = false;
            this.Controls.Add(this.labelTime);
            this.Controls.Add(this.pbBattery2);
            this.Controls.Add(this.pbKeyboard);
            this.Controls.Add(this.pbExKeyboard);
            this.Controls.Add(this.pbWifi);
            this.Controls.Add(this.labelHeader);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "fResultBase";
            this.Text = "fResultBase";
            this.Load += new System.EventHandler(this.fResultBase_Load);
            this.Closed += new System.EventHandler(this.fResultBase_Closed);
            this.ResumeLayout(false);
        }
        #endregion
        #endregion
    }
}
