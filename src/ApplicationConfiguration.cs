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
            // net48 has no SetHighDpiMode: .NET Framework sets DPI awareness outside the code.
        }
    }
}
