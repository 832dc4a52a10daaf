/*
 * Sets up Windows Forms rendering, runs Bootstrap.Initialize, then shows FormInitialize as the
 * main form until it closes.
 */
using System;
using System.Windows.Forms;
using System.Runtime.CompilerServices;

using App.Startup;

namespace Setup
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [MethodImpl( MethodImplOptions.NoInlining )]
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            // Must run before any window is created, or Windows Forms throws
            // InvalidOperationException.
            Application.SetCompatibleTextRenderingDefault( false );
            Bootstrap.Initialize();

            Application.Run(new FormInitialize());
        }
    }
}
