using System;
using System.Windows.Forms;

namespace FENNORIO.Main
{
    /// <summary>
    /// The start of the program.
    /// </summary>
    public static class MainApp
    {
        /// <summary>
        /// Opens the main window. The first argument, when given, is a workspace file to open.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainWindow(args.Length > 0 ? args[0] : string.Empty));
        }

        /// <summary>
        /// Called when the main window has loaded. The program shows no splash screen, so there is
        /// nothing to close.
        /// </summary>
        public static void CloseSplashScreen()
        {
        }
    }
}
