/*
 * Starts the tray program's message loop around a new trayIcon.
 */
using System;
using System.Windows.Forms;

namespace ehorus_uit
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run(new trayIcon());
        }
    }
}
