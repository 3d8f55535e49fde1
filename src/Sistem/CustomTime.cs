using System;
using System.Drawing;
using System.Windows.Forms;

namespace GalneNor.Sistem
{
    /// <summary>
    /// The clock of the title bar, set to the current time on each Tick.
    /// </summary>
    public class CustomTime : Control
    {
        public void Tick()
        {
            this.Text = DateTime.Now.ToString("HH:mm");
            this.Invalidate();
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            using (SolidBrush brush = new SolidBrush(this.ForeColor))
            {
                SizeF size = pe.Graphics.MeasureString(this.Text, this.Font);
                pe.Graphics.DrawString(this.Text, this.Font, brush, (this.Width - size.Width) / 2, (this.Height - size.Height) / 2);
            }
            base.OnPaint(pe);
        }
    }
}
