using System;
using System.Windows.Forms;

namespace ADAuditReports
{
    static class Program
    {
        /// <summary>
        /// The reporting console: connects to the logon service, then shows the main window.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            var f = new formMain();
            // Runs before the message loop starts, so before the main window is shown.
            f.FirstLoad();
            Application.Run(f);
        }
    }
}
