/*
 * Entry point: enables visual styles, sets the ru-RU culture on the UI thread and runs the
 * NDBProcessing form with the command-line arguments.
 */
using System;
using System.Windows.Forms;
using System.Globalization;
using System.Threading;

namespace FFTwork
{
    static class Program
    {
        /// <summary>
        /// Главная точка входа для приложения.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {            
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // Under ru-RU, culture-dependent formatting on this thread, such as number ToString,
            // uses a comma as the decimal separator.
            CultureInfo customCulture = CultureInfo.CreateSpecificCulture("ru-RU");
            Thread.CurrentThread.CurrentCulture = customCulture;
            Thread.CurrentThread.CurrentUICulture = customCulture;
            Application.Run(new NDBProcessing(args));
        }
    }
}
