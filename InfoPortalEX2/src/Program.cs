/*
 * Start of the program. Main sets up the loggers of the parts and the interface language stored
 * in the user settings, then either runs a console mode of CmdArgsParser (export of an archive to
 * CSV or Excel) or shows the splash window while the main window is built and runs the main
 * window with the command line (a file path opens that archive).
 */
using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using brasavel;
using brasavel.ConsoleWinForms;

namespace InfoPortalEX2
{
    public static class Program
    {
        /// <summary>
        /// Заставка, которая видна, пока строится главное окно.
        /// </summary>
        public class SpForm : Form
        {
            public SpForm()
            {
                FormBorderStyle = FormBorderStyle.None;
                StartPosition = FormStartPosition.CenterScreen;
                ShowInTaskbar = false;
                Size = new Size(320, 120);
                Controls.Add(new Label
                {
                    Dock = DockStyle.Fill,
                    TextAlign = ContentAlignment.MiddleCenter,
                    Font = new Font(Font.FontFamily, 14f),
                    Text = "Ixnomex_AV\n" + Application.ProductVersion
                });
            }
        }

        [DllImport("kernel32.dll")]
        private static extern bool AttachConsole(int processId);

        /// <summary>
        /// Точка входа программы.
        /// </summary>
        [STAThread]
        public static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            MainForm mainForm = Start(args);
            if (mainForm != null)
                Application.Run(mainForm);
        }

        /// <summary>
        /// Настройка логгеров и языка, затем консольный режим или создание главного окна.
        /// Returns null when a console mode ran (its result is in Environment.ExitCode).
        /// </summary>
        public static MainForm Start(string[] args)
        {
            LoggerIC.InitLogger();
            LoggerParser.InitLogger();
            LoggerIP.InitLogger();

            Thread.CurrentThread.CurrentUICulture = new CultureInfo(Properties.Settings.Default.Language);

            // A single archive path (possibly split by the shell at its spaces) opens in the
            // window; anything else is read as console-mode keys.
            if (args.Length > 0 && !File.Exists(string.Join(" ", args).Trim()))
            {
                // A WinExe on Windows has no console of its own: the console modes print their
                // progress into the one they were started from.
                if (Environment.OSVersion.Platform == PlatformID.Win32NT)
                    AttachConsole(-1);

                CmdArgsParser cmdArgsParser = new CmdArgsParser(args);
                string configFolderPath = Path.Combine(Application.StartupPath, "Configs");
                switch (cmdArgsParser.StartMode)
                {
                    case 1: // src <файл>: открыть файл в окне
                        if (cmdArgsParser.SrcPath == "") { Environment.ExitCode = 1; return null; }
                        args = new[] { cmdArgsParser.SrcPath };
                        break;
                    case 2: // -csv
                        if (cmdArgsParser.SrcPath == "") { Environment.ExitCode = 1; return null; }
                        new CmdCsvExport(cmdArgsParser, configFolderPath).OpenExportToCsv();
                        return null;
                    case 3: // -excel
                        if (cmdArgsParser.SrcPath == "") { Environment.ExitCode = 1; return null; }
                        string excelFolder = Directory.Exists(Properties.Settings.Default.FolderSavedExcel) ? Properties.Settings.Default.FolderSavedExcel : Application.StartupPath;
                        new CmdExcelExport(cmdArgsParser, configFolderPath, excelFolder, Properties.Settings.Default.MaxOpenJournalRows).OpenExportToExcel();
                        return null;
                    case 99: // ключи записаны неверно, сообщения уже выведены
                        Environment.ExitCode = 1;
                        return null;
                }
            }

            SpForm sp = new SpForm();
            sp.Show();
            Application.DoEvents();
            sp.Refresh();
            MainForm mainForm = new MainForm(args, sp);
            sp.Close();
            return mainForm;
        }
    }
}
