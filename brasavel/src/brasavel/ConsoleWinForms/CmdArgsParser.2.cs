/*
 * Reads the program's command-line options into properties. The constructor first picks a start
 * mode from the first argument. It then scans every argument for the src, -dt, -enddt, out and
 * rept keys and takes the argument after each key as that key's value. Paths are kept only if the
 * file or directory exists, dates are parsed and reformatted with a resource format, and problems
 * become localized messages printed to the console. A key with no usable value after it sets the
 * mode to 99, overriding the mode chosen first.
 */
using System;
using System.Text;
using System.IO;
using System.Windows.Forms;

namespace brasavel.ConsoleWinForms
{
    public class CmdArgsParser
    {
        public string SrcPath { get { return _srcPath; } }
        public string OutPath { get { return _outPath; } }

        public string OutDirectory { get { return _outDirectory; } }

        /// <summary>
        /// Holds the begin date text already reformatted by ParseCmdArgs, or an empty string if -dt
        /// was missing or unparsable.
        /// </summary>
        public string StartDateTime
        {
            set { _startDate = value; }
            get { return _startDate; }
        }

        public string EndDateTime
        {
            set { _endDate = value; }
            get { return _endDate; }
        }

        public string ReportPath { get { return _reportPath; } }

        public string ReportDirectory { get { return _reportDirectory; } }

        /// <summary>
        /// Values set by this class: 0 by default or when the first argument matches no key, 1 for
        /// src, 2 for -csv, 3 for -excel, and 99 after a key that has no value behind it.
        /// </summary>
        public uint StartMode
        {
            set { _startMode = value; }
            get{ return _startMode;}
        }

        public StringBuilder ErrorsString
        {
            set { sbErrors = value; }
            get { return sbErrors; }
        }

        private string _srcPath         = string.Empty;
        private string _outPath         = string.Empty;
        private string _startDate       = string.Empty;
        private string _endDate         = string.Empty;
        private string _reportPath      = string.Empty;
        private string _outDirectory    = string.Empty;
        private string _reportDirectory = string.Empty;

        private StringBuilder sbErrors = new StringBuilder();

        private uint _startMode = 0;

        private readonly string _SRC    = "src";
        private readonly string _DT     = "-dt";
        private readonly string _ENDDT  = "-enddt";
        private readonly string _OUT    = "out";
        private readonly string _REPT   = "rept";
        private readonly string _CSV    = "-csv";
        private readonly string _EXCEL  = "-excel";

        /// <summary>
        /// The order matters: ParseCmdArgs runs second, so its 99 for a malformed key replaces the
        /// mode set from the first argument.
        /// </summary>
        public CmdArgsParser(string[] args)
        {
            // Установим выполняемый режим
            GetWorkProgramMode(args);

            // Анализируем значения
            ParseCmdArgs(args);
        }

        /// <summary>
        /// Every branch returns, so only args[0] decides the mode, and an empty array leaves it at
        /// 0. The test is a case-sensitive substring match: "-src" and "/src" give 1, while "SRC"
        /// gives 0.
        /// </summary>
        private void GetWorkProgramMode(string[] args)
        {
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i].Contains(_SRC))
                {
                    _startMode = 1;
                    return;
                }
                else if (args[i].Contains(_CSV))
                {
                    _startMode = 2;
                    return;
                }
                else if (args[i].Contains(_EXCEL))
                {
                    _startMode = 3;
                    return;
                }
                else
                {
                    _startMode = 0;
                    return;
                }
            }
        }

        /// <summary>
        /// Each key is found by substring, so any argument that contains one is taken as that key
        /// and its next argument is read as the value and then skipped, so a value is not taken
        /// as a key. The checks are separate ifs, so one argument can trigger several keys. Messages
        /// collect in the local builder sb and are printed at the end.
        /// </summary>
        private void ParseCmdArgs(string[] args)
        {
            StringBuilder sb = new StringBuilder();

            for (int i = 0; i < args.Length; i++)
            {
                string curCmdArg = args[i];

                //src
                if (curCmdArg.Contains(_SRC))
                {
                    // If src is the last argument, args[i + 1] throws IndexOutOfRangeException.
                    // The catch below then adds a message and sets mode 99.
                    try
                    {
                         string filePath = args[i + 1];

                        if(File.Exists(filePath))
                        {
                            _srcPath = args[i + 1];
                           
                        }
                        else
                        {
                            // A missing file only adds a message; the mode stays as it was.
                            sb.Append(Environment.NewLine).Append(brasavel.LocalizationStringsResources.ConsoleWinFormsStrings.SrcFilePathNotFound);
                        }
                    }
                    catch(Exception)
                    {
                        sb.Append(Environment.NewLine).Append(brasavel.LocalizationStringsResources.ConsoleWinFormsStrings.IncorrectRecordOfParameter_src_path);
                        _startMode = 99;
                    }
                }

                //-dt
                if (curCmdArg.Contains(_DT))
                {
                    try
                    {
                        // Underscores become spaces and hyphens become colons, so a value shaped
                        // like dd.MM.yyyy_HH-mm reads as dd.MM.yyyy HH:mm. Date parts written with
                        // hyphens would also turn into colons. TryParse uses the current culture.
                        string dateTimeString = args[i+1].Replace("_", " ").Replace("-", ":");
                        DateTime dTime;

                        if (DateTime.TryParse(dateTimeString, out dTime))
                        {
                            // Kept as text in the resource format rather than as a DateTime.
                            _startDate = dTime.ToString(brasavel.LocalizationStringsResources.ConsoleWinFormsStrings.DateTimeFormat);
                        }
                        else
                        {
                            sb.Append(Environment.NewLine).Append(brasavel.LocalizationStringsResources.ConsoleWinFormsStrings.IncorrectRecordOfBeginDateTime);
                        }
                    }
                    catch (Exception)
                    {
                        sb.Append(Environment.NewLine).Append(brasavel.LocalizationStringsResources.ConsoleWinFormsStrings.IncorrectRecordOfParameter_dt);
                        _startMode = 99;
                    }
                }

                //-enddt
                if (curCmdArg.Contains(_ENDDT))
                {
                    try
                    {
                        string dateTimeString = args[i + 1].Replace("_", " ").Replace("-", ":");
                        DateTime dTime;

                        if (DateTime.TryParse(dateTimeString, out dTime))
                        {
                            _endDate = dTime.ToString(brasavel.LocalizationStringsResources.ConsoleWinFormsStrings.DateTimeFormat);
                        }
                        else
                        {
                            sb.Append(Environment.NewLine).Append(brasavel.LocalizationStringsResources.ConsoleWinFormsStrings.IncorrectRecordOfEndDateTime);
                        }
                    }
                    catch (Exception) 
                    {
                        sb.Append(Environment.NewLine).Append(brasavel.LocalizationStringsResources.ConsoleWinFormsStrings.IncorrectRecordOfParameter_enddt);
                        _startMode = 99;
                    }
                }

                //out
                if (curCmdArg.Contains(_OUT))
                {
                    try
                    {
                        // A value containing ".xml" or not ending in a backslash counts as a file
                        // path and goes to OutPath if its directory exists. A value ending in a
                        // backslash goes to OutDirectory if that directory exists. So C:\data\ is
                        // a directory, C:\data\res.xml is a file, and C:\data is a file named data
                        // in C:\. If the existence check fails, nothing is stored and no message
                        // is added.
                        string path = args[i + 1];
                        bool pathContainsSlash = path.EndsWith("\\");
                        bool pathContainsXMLFileName = path.Contains(".xml") || path.Contains(".XML");    
                       
                        if(pathContainsXMLFileName || !pathContainsSlash)
                        {
                            // A bare name such as res.xml is taken in the current directory. Invalid
                            // path characters throw here and lead to mode 99.
                            string dirPath = Path.GetDirectoryName(Path.GetFullPath(path));
                            if (Directory.Exists(dirPath))
                            {
                                _outPath = args[i + 1];
                            }
                        }
                        else if(Directory.Exists(path))
                        {
                            _outDirectory = path;
                        }
                    }
                    catch (Exception)
                    {
                        sb.Append(Environment.NewLine).Append(brasavel.LocalizationStringsResources.ConsoleWinFormsStrings.IncorrectRecordOfParameter_out_path);
                        _startMode = 99;
                    }
                }

                //rept
                if (curCmdArg.Contains(_REPT))
                {
                    try
                    {
                        // Follows the same rules as out, with ".txt" marking a file, and stores
                        // the value in ReportPath or ReportDirectory.
                        string path = args[i + 1];
                        bool pathContainsSlash = path.EndsWith("\\");
                        bool pathContainsTXTFileName = path.Contains(".txt") || path.Contains(".TXT");

                        if (pathContainsTXTFileName || !pathContainsSlash)
                        {
                            string dirPath = Path.GetDirectoryName(Path.GetFullPath(path));
                            if (Directory.Exists(dirPath))
                            {
                                _reportPath = args[i + 1];
                            }
                        }
                        else if (Directory.Exists(path))
                        {
                            _reportDirectory = path;
                        }

                    }
                    catch (Exception) 
                    {
                        sb.Append(Environment.NewLine).Append(brasavel.LocalizationStringsResources.ConsoleWinFormsStrings.IncorrectRecordOfParameter_rept_path);
                        _startMode = 99;
                    }
                }

                if (curCmdArg.Contains(_SRC) || curCmdArg.Contains(_DT) || curCmdArg.Contains(_ENDDT) || curCmdArg.Contains(_OUT) || curCmdArg.Contains(_REPT))
                    i++;
            }

            // This newline is written to the console even when no message was collected.
            sb.Append(Environment.NewLine);
            Console.Write(sb.ToString());
        }
    }
}
