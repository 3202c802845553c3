using System;
using System.Windows.Forms;

namespace Witness.Canary.Simulator
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            // This must run before any window is created. Passing false makes controls use GDI
            // text rendering.
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new UI.FrmMain());
        }
    }
}
