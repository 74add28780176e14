/*
 * Turns command-line arguments into a run mode and a set of validated paths and dates for the
 * batch run. The constructor first picks the mode from the first argument, then scans all
 * arguments for key words and reads the argument that follows each one as its value. Problems are
 * collected as messages, printed to the console once at the end, and a malformed key sets the mode
 * to 99.
 */
using System;
using System.IO;
using System.Text;
using brasavel.LocalizationStringsResources;

namespace brasavel.ConsoleWinForms
{
  /// <summary>
  /// Cконструируем парсер, который проанализурет аргументы коммандной строки и сформирует
  /// необходимые данные для последующих действий
  /// </summary>
  public class CmdArgsParser
  {
    #region Var
    // Для целей формирования минимального набора необходимых аргументов коммандной строки
    private string _srcPath = string.Empty;                // путь до обрабатываемого файла
    /// <summary>
    /// Only one of _outPath and _outDirectory is filled, depending on whether the value ends with a
    /// backslash.
    /// </summary>
    private string _outPath = string.Empty;                // предпочтительный путь до файла вывода результата обработки
    private string _startDate = string.Empty;              // дата начала обработки данных (если установлена, синхронизируется с процессом)
    private string _endDate = string.Empty;                // дата окончания обработки данных (если установлена, синхронизируется с процессом)
    private string _reportPath = string.Empty;             // полное имя отчета
    private string _outDirectory = string.Empty;           // выходная директория
    private string _reportDirectory = string.Empty;        // выходная директория для отчета

    private StringBuilder sbErrors = new StringBuilder();  // сюда израсходуются все ошибки
    /// <summary>
    /// Holds 0 for user mode, 1 for src, 2 for csv, 3 for excel, and 99 when a key's value could
    /// not be read.
    /// </summary>
    private uint _startMode;

    // Ключевые фразы для парсинга
    private readonly string _SRC = "src";                  // путь до обрабатываемого файла
    private readonly string _DT = "-dt";                   // задание начальной даты обработки
    private readonly string _ENDDT = "-enddt";             // задание конечной даты обработки
    private readonly string _OUT = "out";                  // выходная директория для обработанного файла с данными
    private readonly string _REPT = "rept";                // выходная директория для файла отчета
    private readonly string _CSV = "-csv";                 // ключ, указывающий режим обработки файла в формат .csv
    private readonly string _EXCEL = "-excel";             // ключ, указывающий режим обработки файла в формат .xlsx
    #endregion

    #region Prop
    public string SrcPath
    {
      get { return _srcPath; }
    }
    public string OutPath
    {
      get { return _outPath; }
    }
    public string OutDirectory
    {
      get { return _outDirectory; }
    }
    public string StartDateTime
    {
      get { return _startDate; }
      set { _startDate = value; }
    }
    public string EndDateTime
    {
      get { return _endDate; }
      set { _endDate = value; }
    }
    public string ReportPath
    {
      get { return _reportPath; }
    }
    public string ReportDirectory
    {
      get { return _reportDirectory; }
    }
    public uint StartMode
    {
      get { return _startMode; }
      set { _startMode = value; }
    }
    public StringBuilder ErrorsString
    {
      get { return sbErrors; }
      set { sbErrors = value; }
    }
    #endregion

    #region Constructors
    /// <summary>
    /// Конструктор парсера командной строки
    /// </summary>
    public CmdArgsParser(string[] args)
    {
      // The mode is set before parsing, so the 99 set by a parse failure overrides the mode chosen
      // from the first argument.
      GetWorkProgramMode(args);
      ParseCmdArgs(args);
    }
    #endregion

    #region Methods
    /// <summary>
    /// Получить режим работы программы
    /// </summary>
    private void GetWorkProgramMode(string[] args)
    {
      // The loop always breaks after its first pass, so only args[0] decides the mode. For
      // example, "-csv src a.dan" gives 2, and an empty array leaves the default of 0.
      for (int i = 0; i < args.Length; i++)
      {
        if (args[i].Contains(_SRC))
        {
          _startMode = 1; // rs422
        }
        else if (args[i].Contains(_CSV))
        {
          _startMode = 2; // csv
        }
        else if (args[i].Contains(_EXCEL))
        {
          _startMode = 3; // excel
        }
        else
        {
          _startMode = 0; // user
        }
        break;
      }
    }
    /// <summary>
    /// Парсер командной строки
    /// </summary>
    private void ParseCmdArgs(string[] args)
    {
      StringBuilder sbTemp = new StringBuilder();

      for (int i = 0; i < args.Length; i++)
      {
        // SRC
        string temp = args[i];
        if (temp.Contains(_SRC))
        {
          try
          {
            // A key in the last position makes args[i + 1] throw, which the catch turns into mode
            // 99. A path that does not exist only adds a message and keeps the mode.
            if (File.Exists(args[i + 1]))
            {
              _srcPath = args[i + 1];
            }
            else
            {
              sbTemp.Append(Environment.NewLine).Append(ConsoleWinFormsStrings.SrcFilePathNotFound);
            }
            i++;
          }
          catch (Exception)
          {
            sbTemp.Append(Environment.NewLine).Append(ConsoleWinFormsStrings.IncorrectRecordOfParameter_src_path);
            _startMode = 99; // обработка неверна
          }
        }

        // DT START_DATE
        if (temp.Contains(_DT))
        {
          try
          {
            DateTime startDate;
            // Underscores become spaces and hyphens become colons, so "12-30-00" is parsed as
            // 12:30:00. Hyphens inside a date part are turned into colons as well, and TryParse
            // uses the current culture.
            string timeSub = args[i + 1].Replace("_", " ");
            timeSub = timeSub.Replace("-", ":");
            if (DateTime.TryParse(timeSub, out startDate))
            {
              // The parsed value is stored as text in the resource format, not as a DateTime.
              _startDate = startDate.ToString(ConsoleWinFormsStrings.DateTimeFormat);
            }
            else
            {
              sbTemp.Append(Environment.NewLine).Append(ConsoleWinFormsStrings.IncorrectRecordOfBeginDateTime);
            }
          }
          catch (Exception)
          {
            sbTemp.Append(Environment.NewLine).Append(ConsoleWinFormsStrings.IncorrectRecordOfParameter_dt);
            _startMode = 99; // обработка неверна
          }
        }

        // ENDDT END_DATE
        if (temp.Contains(_ENDDT))
        {
          try
          {
            DateTime endDate;
            string timeSub = args[i + 1].Replace("_", " ");
            timeSub = timeSub.Replace("-", ":");
            // Same conversion as the start date. A value that fails to parse adds a message but
            // leaves the mode unchanged.
            if (DateTime.TryParse(timeSub, out endDate))
            {
              _endDate = endDate.ToString(ConsoleWinFormsStrings.DateTimeFormat);
            }
            else
            {
              sbTemp.Append(Environment.NewLine).Append(ConsoleWinFormsStrings.IncorrectRecordOfEndDateTime);
            }
          }
          catch (Exception)
          {
            sbTemp.Append(Environment.NewLine).Append(ConsoleWinFormsStrings.IncorrectRecordOfParameter_enddt);
            _startMode = 99; // обработка неверна
          }
        }

        // OUT OUT_PATH или OUT_DIRECTORY
        if (temp.Contains(_OUT))
        {
          try
          {
            string tempPath = args[i + 1];
            // A value ending with a backslash is treated as a directory. Anything else, or
            // anything containing ".xml", is treated as a file path whose folder must exist. For
            // example, "res\" fills _outDirectory, while "res\a.xml" fills _outPath.
            bool byDirectory = tempPath.EndsWith("\\");
            if (tempPath.Contains(".xml") || tempPath.Contains(".XML") || !byDirectory)
            {
              // A path whose folder does not exist is dropped without any message.
              if (Directory.Exists(Path.GetDirectoryName(Path.GetFullPath(tempPath))))
              {
                _outPath = args[i + 1];
              }
            }
            else
            {
              if (Directory.Exists(tempPath))
              {
                _outDirectory = tempPath;
              }
            }
            i++;
          }
          catch (Exception)
          {
            sbTemp.Append(Environment.NewLine).Append(ConsoleWinFormsStrings.IncorrectRecordOfParameter_out_path);
            _startMode = 99; // обработка неверна
          }
        }

        // REPT REPORT_PATH
        if (temp.Contains(_REPT))
        {
          try
          {
            string tempPath = args[i + 1];
            bool byDirectory = tempPath.EndsWith("\\");
            // The report key follows the same file-or-directory rule, with ".txt" as the file
            // marker.
            if (tempPath.Contains(".txt") || tempPath.Contains(".TXT") || !byDirectory)
            {
              if (Directory.Exists(Path.GetDirectoryName(Path.GetFullPath(tempPath))))
              {
                _reportPath = args[i + 1];
              }
            }
            else
            {
              if (Directory.Exists(tempPath))
              {
                _reportDirectory = tempPath;
              }
            }
            i++;
          }
          catch (Exception)
          {
            sbTemp.Append(Environment.NewLine).Append(ConsoleWinFormsStrings.IncorrectRecordOfParameter_rept_path);
            _startMode = 99; // обработка неверна
          }
        }
      }
      // All collected messages are printed in one write, and a newline is printed even when there
      // are none.
      sbTemp.Append(Environment.NewLine);
      Console.Write(sbTemp.ToString());
    }
    #endregion
  }
}
