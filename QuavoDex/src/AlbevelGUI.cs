using System.Windows.Forms;

namespace QuavoDex
{
    public static class AlbevelGUI
    {
        /// <summary>
        /// Brings a shown window in front of the others, restored if minimised, and activates it.
        /// </summary>
        public static void showInFront(ref Form window)
        {
            if (window.WindowState == FormWindowState.Minimized)
            {
                window.WindowState = FormWindowState.Normal;
            }
            window.BringToFront();
            window.Activate();
        }
    }
}
