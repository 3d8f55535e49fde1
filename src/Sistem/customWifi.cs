/*
 * Draws four rising bars, white when connected and gray with a red cross otherwise. connected is a
 * plain field, so a change shows only after the caller invalidates the control.
 */
using System.Drawing;
using System.Windows.Forms;

namespace GalneNor.Sistem
{
    /// <summary>
    /// The network indicator of the title bar: bars when connected, a cross when not.
    /// </summary>
    public class customWifi : Control
    {
        public bool connected = false;

        protected override void OnPaint(PaintEventArgs pe)
        {
            using (SolidBrush brush = new SolidBrush(this.connected ? Color.White : Color.Gray))
            {
                for (int i = 0; i < 4; i++)
                {
                    // With Height 20, the bars are 4, 8, 12 and 16 px high, all ending 2 px above
                    // the bottom.
                    int h = (i + 1) * (this.Height - 4) / 4;
                    pe.Graphics.FillRectangle(brush, 2 + i * 4, this.Height - 2 - h, 3, h);
                }
            }
            if (!this.connected)
            {
                using (Pen pen = new Pen(Color.Red, 2))
                {
                    pe.Graphics.DrawLine(pen, 2, 2, this.Width - 3, this.Height - 3);
                    pe.Graphics.DrawLine(pen, this.Width - 3, 2, 2, this.Height - 3);
                }
            }
            base.OnPaint(pe);
        }
    }
}
