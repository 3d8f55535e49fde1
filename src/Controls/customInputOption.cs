/*
 * Draws a clickable icon that switches between the barkod and serial resource images, scaled by a
 * factor that every instance shares. Both the scale w and the selected option are kept in static
 * fields, so all instances show the same choice, though only the clicked control is invalidated at
 * once. Each click raises the option by one. Painting shows barkod for 0 and serial for 1, and
 * turns any other value back into 0, so clicks alternate between the two images.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

namespace GalneNor.Controls
{
    public class customInputOption : System.Windows.Forms.Control
    {
        /// <summary>
        /// Scale factor for the drawn icon: the 32x23 source area is stretched to 32*w by 23*w, so
        /// w = 2 draws a 64x46 image.
        /// </summary>
        public static int w = 1;
        private static int _option = 0;
        public customInputOption()
            : base()
        {
            InitializeComponent();
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            switch (option)
            {
                case 0:
                    pe.Graphics.DrawImage(GalneNor.Properties.Resources.barkod, new System.Drawing.
                        Rectangle(0, 0, 32 * w, 23 * w), new System.Drawing.Rectangle(0, 0, 32, 23), GraphicsUnit.Pixel);
                    break;
                case 1:
                    pe.Graphics.DrawImage(GalneNor.Properties.Resources.serial, new System.Drawing.
                        Rectangle(0, 0, 32 * w, 23 * w), new System.Drawing.Rectangle(0, 0, 32, 23), GraphicsUnit.Pixel);
                    break;
                default:
                    // Resets out-of-range values, such as 2 after a click on the serial image, so
                    // the next click gives 1 again; no repaint is requested because barkod is the
                    // image being drawn now.
                    _option = 0;
                    pe.Graphics.DrawImage(GalneNor.Properties.Resources.barkod, new System.Drawing.
                        Rectangle(0, 0, 32 * w, 23 * w), new System.Drawing.Rectangle(0, 0, 32, 23), GraphicsUnit.Pixel);
                    break;
            }
            base.OnPaint(pe);
        }

        public int option
        {
            get
            {
                return _option;
            }
            set
            {
                if (_option != value)
                {
                    _option = value;
                    // Repaints only when the value really changes, so setting the current value
                    // again does no drawing.
                    Invalidate();
                }
            }
        }

        protected override void OnClick(EventArgs e)
        {
            option = option + 1;
            base.OnClick(e);
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
        #endregion
    }
}
