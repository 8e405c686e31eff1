/*
 * Starts the Windows Forms message loop on an STA thread with Form_Update as the main window.
 */
using System;
using System.Windows.Forms;

namespace SCU
{
    internal static class Program
    {
        [STAThread]
        private static void Main()
        {
            Application.Run(new Form_Update());
        }
    }
}
