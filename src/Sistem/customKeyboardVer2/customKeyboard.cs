/*
 * Draws an on-screen keyboard as a grid of rows taken from a layout string per language. A tap is
 * mapped from its position to a row and a key, and Bas types that key into the TextBox focused on
 * the holding screen. The parent stack lets nested screens borrow the keyboard and hand it back in
 * order.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using GalneNor.General;

namespace GalneNor.Sistem.customKeyboardVer2
{
    public enum keyboardLanguage { Turkce, Ingilizce }

    /// <summary>
    /// The program's own on-screen keyboard. One instance is shared: each screen takes it over
    /// in its Load (setParent) and gives it back when it closes (backReturnParent). A key types
    /// into the screen's active text box.
    /// </summary>
    public class customKeyboard : Control
    {
        /// <summary>
        /// Each string is one row, and its length sets the key width: the 12-key Turkish row gives
        /// 20 px keys across 240 px. '&lt;' is backspace, '\r' is Enter and ' ' is space.
        /// </summary>
        private static readonly string[] satirTurkce = { "1234567890", "QWERTYUIOPĞÜ", "ASDFGHJKLŞİ", "ZXCVBNMÖÇ.<", " \r" };
        private static readonly string[] satirIngilizce = { "1234567890", "QWERTYUIOP", "ASDFGHJKL", "ZXCVBNM.<", " \r" };
        private string[] satirlar;
        private Form parent = null;
        private System.Collections.Generic.Stack<Form> parents = new System.Collections.Generic.Stack<Form>();

        public customKeyboard(clsAyarlar.clsExKeyboard ayar)
        {
            // The keyboard is not selectable, so a tap does not take focus, and the screen's
            // ActiveControl stays the text box.
            SetStyle(ControlStyles.Selectable, false);
            base.Visible = false;
            Ayarla(ayar);
        }

        public void Ayarla(clsAyarlar.clsExKeyboard ayar)
        {
            this.satirlar = ayar.language == keyboardLanguage.Ingilizce ? satirIngilizce : satirTurkce;
            this.BackColor = Color.FromArgb(ayar.backColor);
            this.ForeColor = Color.FromArgb(ayar.foreColor);
            this.Font = new Font(FontFamily.GenericSansSerif, ayar.fontSize, ayar.bold ? FontStyle.Bold : FontStyle.Regular);
            // The keyboard always spans x 0 to 240 and runs from ayar.top to 320. With top 200 it
            // is 120 px high, and five rows give 24 px each.
            this.Bounds = new Rectangle(0, ayar.top, 240, 320 - ayar.top);
            this.Invalidate();
        }

        /// <summary>
        /// BringToFront only runs when the property is set through a customKeyboard reference,
        /// because new hides the base property rather than overriding it.
        /// </summary>
        public new bool Visible
        {
            get { return base.Visible; }
            set
            {
                base.Visible = value;
                if (value) BringToFront();
            }
        }

        /// <summary>
        /// The current holder is pushed before switching, so backReturnParent can restore it. The
        /// keyboard is hidden on every move.
        /// </summary>
        public void setParent(Form form)
        {
            if (parent != null)
                parents.Push(parent);
            parent = form;
            this.Visible = false;
            this.Parent = form;
        }

        public void backReturnParent()
        {
            this.Visible = false;
            // An empty stack leaves the keyboard with no parent and detached.
            parent = parents.Count > 0 ? parents.Pop() : null;
            this.Parent = parent;
        }

        private Rectangle TusAlani(int satir, int sutun, int adet)
        {
            // Integer division leaves any leftover pixels at the right and bottom with no key.
            int h = this.Height / satirlar.Length;
            int w = this.Width / adet;
            return new Rectangle(sutun * w, satir * h, w, h);
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            using (Pen pen = new Pen(this.ForeColor))
            using (SolidBrush brush = new SolidBrush(this.ForeColor))
            {
                for (int i = 0; i < satirlar.Length; i++)
                {
                    for (int j = 0; j < satirlar[i].Length; j++)
                    {
                        Rectangle r = TusAlani(i, j, satirlar[i].Length);
                        pe.Graphics.DrawRectangle(pen, r.X, r.Y, r.Width - 1, r.Height - 1);
                        string text = satirlar[i][j] == '\r' ? "Enter" : satirlar[i][j] == ' ' ? "Boşluk" : satirlar[i][j].ToString();
                        SizeF s = pe.Graphics.MeasureString(text, this.Font);
                        pe.Graphics.DrawString(text, this.Font, brush, r.X + (r.Width - s.Width) / 2, r.Y + (r.Height - s.Height) / 2);
                    }
                }
            }
            base.OnPaint(pe);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            // With height 120, five rows and Y = 50, the row is 50×5/120 = 2, the "ASDF…" row.
            // With X = 100 and width 240, the key is 100×11/240 = 4, which is 'G'. Max(1, …) keeps
            // a zero-size control from dividing by zero.
            int satir = e.Y * satirlar.Length / Math.Max(1, this.Height);
            if (satir < 0 || satir >= satirlar.Length) return;
            int sutun = e.X * satirlar[satir].Length / Math.Max(1, this.Width);
            if (sutun < 0 || sutun >= satirlar[satir].Length) return;
            Bas(satirlar[satir][sutun]);
        }

        /// <summary>
        /// Types one key into the active text box of the screen that holds the keyboard.
        /// </summary>
        public void Bas(char tus)
        {
            if (parent == null) return;
            TextBox text = parent.ActiveControl as TextBox;
            // This reaches a text box that sits inside a nested container control.
            if (text == null && parent.ActiveControl is ContainerControl)
                text = ((ContainerControl)parent.ActiveControl).ActiveControl as TextBox;
            if (text == null) return;
            // With no selection, the character before the caret is selected and deleted. With a
            // selection, the selection is removed. At position 0 with no selection, nothing is
            // deleted.
            if (tus == '<')
            {
                if (text.SelectionLength == 0 && text.SelectionStart > 0)
                    text.Select(text.SelectionStart - 1, 1);
                text.SelectedText = "";
            }
            else if (tus == '\r')
                SendKeys.Send("{ENTER}");
            else
                text.SelectedText = tus.ToString();
        }
    }
}
