using System.Windows.Forms;

namespace QRtest
{
    internal static class ApplicationConfiguration
    {
        /// <summary>
        ///  Initialize the application settings.
        /// </summary>
        public static void Initialize()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // This runs before any window is created, so the form is laid out with system-aware
            // DPI scaling.
            Application.SetHighDpiMode(HighDpiMode.SystemAware);
        }
    }
}
