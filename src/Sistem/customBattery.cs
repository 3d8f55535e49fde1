/*
 * A drawn battery gauge control. OnPaint picks the fill colour from the status flag bits, draws an
 * outline, and fills a bar whose width follows Value over the min..max range. It then overlays a
 * charging polygon or a red cross for the matching flags. The percentage text appears while the
 * mouse is held down or when the critical flag is set. The status, Value, min and max setters
 * repaint through Invalidate, and the static w multiplies coordinates and pen widths for all
 * instances.
 */
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;

namespace GalneNor.Sistem
{
    public class customBattery : Control
    {
        private const byte BATTERY_FLAG_HIGH = 1;
        private const byte BATTERY_FLAG_LOW = 2;
        private const byte BATTERY_FLAG_CRITICAL = 4;
        private const byte BATTERY_FLAG_CHARGING = 8;
        private const byte BATTERY_FLAG_NO_BATTERY = 128;
        private const byte BATTERY_FLAG_UNKNOWN = 255;
        private const byte BATTERY_PERCENTAGE_UNKNOWN = 255;

        public static int  w = 1;

        /// <summary>
        /// Built from the value of w at construction, so changing w later does not move the bolt of
        /// controls that already exist.
        /// </summary>
        Point[] chargeSymbol = new Point[7] { new Point(15*w,2*w), new Point(10 * w, 10 * w), new Point(10 * w, 11 * w), new Point(15 * w, 11 * w),new Point(14 * w,17 * w), new Point(19 * w,9 * w), new Point(14 * w,9 * w)};

        private byte _status=0;
        private double _Value=0;
        private double _max = 100;//Yüzdelik Dilim 
        private double _min = 0;
        private bool percentView = false;

        private System.ComponentModel.IContainer components;

        
        
        public customBattery()
        {
            InitializeComponent();
        }

        protected override void OnPaint(System.Windows.Forms.PaintEventArgs pe)
        {
            // 0xff, the unknown value, leaves ForeColor untouched. The checks run from high to
            // critical so the most severe set bit wins: status 6 (LOW and CRITICAL) paints red,
            // and with none of these three bits set the previous ForeColor stays.
            if (status != 0xff)
            {
                if ((status & BATTERY_FLAG_HIGH) > 0)
                    this.ForeColor = Color.Lime;
                if ((status & BATTERY_FLAG_LOW) > 0)
                    this.ForeColor = Color.Yellow;
                if ((status & BATTERY_FLAG_CRITICAL) > 0)
                    this.ForeColor = Color.Red;
            }

            // Pixels per unit of range: with Width 50, w 1, min 0 and max 100 this is 48 / 100 =
            // 0.48, so a Value of 50 fills 24 pixels.
            double cValue =(double) (this.Width-2*w) / (max - min);
            double val = this.Value * cValue;
            pe.Graphics.DrawRectangle(new Pen(Color.Black, w), w - 1, w - 1, this.Width - 1 - (w-1)*w, this.Height - 1 - (w-1)*w);

            // The text is "%" followed by the value, such as "%50", centred horizontally. For a
            // press without the critical flag the method returns after the text and leaves out the
            // bar and icons; with the critical flag set, painting goes on and the bar and icons
            // are drawn after the text.
            if (this.percentView || (status != 0xff && (status & BATTERY_FLAG_CRITICAL) > 0))
            {
                string text = "%" + this.Value.ToString();
                float textWidth = pe.Graphics.MeasureString(text, this.Font).Width;
                textWidth = (this.Width - textWidth) / 2;
                pe.Graphics.DrawString(text, this.Font, new SolidBrush(Color.Black), textWidth, 3 * w);

                if (status == 0xff || (status & BATTERY_FLAG_CRITICAL) <= 0)
                    return;
            }
            pe.Graphics.FillRectangle(new SolidBrush(this.ForeColor), w, w, (int)val, this.Height-2*w);
            // Charging and no-battery marks are skipped for 0xff, since that value has every bit
            // set and would otherwise draw both.
            if (status != 0xff)
            {
                if ((status & BATTERY_FLAG_CHARGING) > 0)
                {
                    pe.Graphics.DrawPolygon(new Pen(Color.Blue),this.chargeSymbol);
                    pe.Graphics.FillPolygon(new SolidBrush(Color.Blue), this.chargeSymbol);
                }
                if ((status & BATTERY_FLAG_NO_BATTERY) > 0)
                {
                    pe.Graphics.DrawLine(new Pen(Color.Red, 2*w), 5 * w, 0, 21 * w, 19 * w);
                    pe.Graphics.DrawLine(new Pen(Color.Red, 2*w), 22 * w, 0, 5 * w, 19 * w);
                }
            }
            base.OnPaint(pe);
        }

        /// <summary>
        /// Repaints only when the value actually changes.
        /// </summary>
        public byte status
        {
            get
            {
                return this._status;
            }
            set
            {
                if (this._status != value)
                {
                    this._status = value;
                    this.Invalidate();
                }
            }
        }
        


        /// <summary>
        /// Values outside min..max are dropped silently: with max 100, setting 120 leaves Value as
        /// it was, and setting the current value causes no repaint.
        /// </summary>
        public double Value
        {
            get
            {
                return this._Value;
            }
            set
            {
                if (this._Value != value && this._max >= value && this._min <= value)
                {
                    this._Value = value;
                    this.Invalidate();
                }
            }
        }

        /// <summary>
        /// A min above max is ignored; otherwise it is stored and repainted even if unchanged, and
        /// Value is not moved into the new range.
        /// </summary>
        public double min
        {
            get
            {
                return this._min;
            }
            set
            {
                if (this._max < value)
                    return;
                this._min = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Mirrors min: a max below min is ignored.
        /// </summary>
        public double max
        {
            get
            {
                return this._max;
            }
            set
            {
                if (this._min > value)
                    return;
                
                this._max = value;
                this.Invalidate();
            }
        }
        /// <summary>
        /// Holding the mouse down shows the percentage text; OnMouseUp hides it again.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            this.percentView = true;
            this.Invalidate();
            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            this.percentView = false;
            this.Invalidate();
            base.OnMouseUp(e);
        }

        #region Bileşenler

        /// <summary> 
        /// Kullanılan tüm kaynakları temizleyin.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Tasarımcı desteği için gerekli metot - bu metodun 
        /// içeriğini kod düzenleyici ile değiştirmeyin.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // customBattery
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Font = new Font("Arial", 8, FontStyle.Regular);
            this.ForeColor = System.Drawing.Color.Blue;
            this.ResumeLayout(false);

        }
        #endregion


    }  
}
