using System;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace FFTSpectrumViewer
{
    static class Program
    {
        private static bool _developer_mode = false;

        /// <summary>
        /// Главная точка входа для приложения.
        /// A leading "-dev" switch turns on the developer mode and is removed from the arguments.
        /// Then "job" runs the batch job, "levels" opens the two-file level window, .log files
        /// open the REU list, and anything else opens the main window on the given spectrum files.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            // The viewer writes and reads the numbers of its loggings with a comma decimal
            // separator, so the culture is fixed to ru-RU as in FFTwork.
            CultureInfo customCulture = CultureInfo.CreateSpecificCulture("ru-RU");
            Thread.CurrentThread.CurrentCulture = customCulture;
            Thread.CurrentThread.CurrentUICulture = customCulture;

            if (args.Length > 0 && args[0] == "-dev")
            {
                _developer_mode = true;
                args = args.Skip(1).ToArray();
            }

            // The batch job draws only bitmaps, so it runs before the windowing is set up and
            // needs no display unless its folder is missing.
            if (args.Length > 0 && args[0] == "job")
            {
                OvernightCombine.DoJob(args);
                return;
            }

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            if (args.Length > 0 && args[0] == "levels")
            {
                Application.Run(new LevelsMultiSave(args));
            }
            else if (args.Any(arg => arg.EndsWith(".log")))
            {
                // The REU list shows itself modally from its constructor.
                new REU_LIST(args);
            }
            else
            {
                Application.Run(new NDBOneForm(args));
            }
        }

        /// <summary>
        /// The user mode hides the developer-only columns and controls. It is on unless the
        /// program was started with "-dev".
        /// </summary>
        public static bool IsUserMode()
        {
            return !_developer_mode;
        }
    }
}
