using System.Windows.Forms;

namespace GalneNor.Forms
{
    /// <summary>
    /// Puts a screen over the whole display without a frame, and takes it back.
    /// </summary>
    public static class FullScreen
    {
        public static void StartFullScreen(Form form)
        {
            form.FormBorderStyle = FormBorderStyle.None;
            form.TopMost = true;
        }

        public static void StopFullScreen(Form form)
        {
            form.TopMost = false;
        }
    }
}
