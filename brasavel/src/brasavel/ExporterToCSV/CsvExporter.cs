/*
 * Writes a mixed list of grids, launch records and a meter control into one semicolon-separated
 * text file. ExportToCSV_CMD walks DataList in order, picks a section layout by each item's
 * runtime type, writes a caption and a header row, and then hands the grid to
 * ExportGroupingControlToCSV to write the rows. Every section, including launch tables that have
 * no grid of their own, is exported through a GridGroupingControl so that one row writer serves
 * all of them.
 */
using image;
using Syncfusion.Windows.Forms.Grid.Grouping;
using System.Collections;
using System.Data;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace brasavel.ExporterToCSV
{
  /// <summary>
  /// Экспорт данных в таблицу вида .csv
  /// </summary>
  public class CsvExporter
  {
    #region Var
    /// <summary>
    /// The default is a bare line feed, not CR+LF, so every line written by this class ends with
    /// "\n" only.
    /// </summary>
    private string _lineSeparator = "\n";
    /// <summary>
    /// ExportGroupingControlToCSV strips double quotes from field values and quotes a value that
    /// itself contains the separator, so it stays one field.
    /// </summary>
    private string _fieldSeparator = ";";
    private string _saveFilePath = "";
    /// <summary>
    /// An item whose type matches none of the three handled types is skipped without output.
    /// </summary>
    private ArrayList _dataList = new ArrayList();
    #endregion

    #region Prop
    public string LineSeparator 
    {
      get { return _lineSeparator; }
      set { _lineSeparator = value; }
    }
    public string FieldSeparator 
    {
      get { return _fieldSeparator; }
      set { _fieldSeparator = value; }
    }
    public string SaveFilePath 
    {
      get { return _saveFilePath; }
      set { _saveFilePath = value; }
    }
    public ArrayList DataList
    {
      get { return _dataList; }
      set { _dataList = value; }
    }
    #endregion

    #region Constructor
    public CsvExporter() { }
    public CsvExporter(ArrayList ggList, string fileName)
    {
      _dataList = ggList;
      _saveFilePath = fileName;
    }
    #endregion

    #region Methods
    public void ExportToCSV_CMD()
    {
      // Code page 1251 is used so that Cyrillic captions and column names are written as single
      // bytes, and the append flag set to false overwrites any existing file at the path.
      StreamWriter sw = new StreamWriter(_saveFilePath, false, System.Text.Encoding.GetEncoding(1251));
      try
      {
      for (int i = 0; i < _dataList.Count; i++)
      {
        // The three type checks are independent ifs, so each item is tested against every layout,
        // but any single object matches at most one of them.
        if (_dataList[i] is GridGroupingControl)
        {
          GridGroupingControl ggc = _dataList[i] as GridGroupingControl;
          DataView dv = (DataView)ggc.DataSource;
          sw.Write(dv.Table.TableName);
          sw.Write(_lineSeparator);
          // The header loop writes each name followed by a separator, so every header line ends
          // with a trailing ";". The "Index" column is skipped here and again in the row writer,
          // which keeps the headers and values aligned.
          for (int j = 0; j < ggc.TableDescriptor.VisibleColumns.Count; j++)
          {
            string colName = ggc.TableDescriptor.VisibleColumns[j].Name;
            if (colName != "Index")
            {
              sw.Write(colName);
              sw.Write(_fieldSeparator);
            }
          }
          sw.Write(_lineSeparator);
          ExportGroupingControlToCSV(ggc, sw);
          sw.Write(_lineSeparator);
        }

        // Launch data has no grid of its own, so each launch gets a throwaway grid bound to a
        // DataView of its table, and that grid is passed to the shared row writer.
        if (_dataList[i] is System.Collections.Generic.List<DataForLaunches>)
        {
          sw.Write("Пусковые характеристики");
          sw.Write(_lineSeparator);
          System.Collections.Generic.List<DataForLaunches> launcheList = _dataList[i] as System.Collections.Generic.List<DataForLaunches>;
          for (int k = 0; k < launcheList.Count; k++)
          {
            DataForLaunches launches = launcheList[k];
            GridGroupingControl launchesGroupingGrid = new GridGroupingControl();
            launchesGroupingGrid.DataSource = new DataView(launches.DataTableLaunches);
            DataView dv = (DataView)launchesGroupingGrid.DataSource;
            // Each launch block opens with one line of the form number;date-time;name before the
            // column headers.
            sw.Write(launches.Number);
            sw.Write(_fieldSeparator);
            sw.Write(launches.DateTimeLaunches);
            sw.Write(_fieldSeparator);
            sw.Write(launches.LaunchesName);
            sw.Write(_lineSeparator);

            for (int j = 0; j < launchesGroupingGrid.TableDescriptor.VisibleColumns.Count; j++)
            {
              string colName = launchesGroupingGrid.TableDescriptor.VisibleColumns[j].Name;
              if (colName != "Index")
              {
                sw.Write(colName);
                sw.Write(_fieldSeparator);
              }
            }
            sw.Write(_lineSeparator);
            ExportGroupingControlToCSV(launchesGroupingGrid, sw);
            sw.Write(_lineSeparator);
            launchesGroupingGrid.Dispose();
          }
        }

        // Only the day-counter grid of the meter control is exported, and the grid's Tag is
        // written as its sub-caption.
        if (_dataList[i] is CounterControl)
        {
          CounterControl counter = (CounterControl)_dataList[i];
          sw.Write("Электросчетчики");
          sw.Write(_lineSeparator);
          GridGroupingControl ggc = counter.GroupingGridDayCounters;
          sw.Write(ggc.Tag);
          sw.Write(_lineSeparator);

          for (int j = 0; j < ggc.TableDescriptor.VisibleColumns.Count; j++)
          {
            string colName = ggc.TableDescriptor.VisibleColumns[j].Name;
            if (colName != "Index")
            {
              sw.Write(colName);
              sw.Write(_fieldSeparator);
            }
          }
          sw.Write(_lineSeparator);
          // Unlike the other sections, no blank line follows this block.
          ExportGroupingControlToCSV(ggc, sw);
        }
      }
      }
      finally
      {
        sw.Close();
      }
    }
    private void ExportGroupingControlToCSV(GridGroupingControl ggc, StreamWriter sw)
    {
      // FilteredRecords is iterated, so rows hidden by any active record filter are left out of
      // the file.
      for (int j = 0; j < ggc.Table.FilteredRecords.Count; j++)
      {
        var rec = ggc.TableModel.Table.FilteredRecords[j];
        for (int k = 0; k < ggc.TableDescriptor.VisibleColumns.Count; k++)
        {
          string colName = ggc.TableDescriptor.VisibleColumns[k].Name;
          if (colName != "Index")
          {
            // Double quotes are removed rather than escaped. For example, a value written as 5"1
            // appears in the file as 51.
            string s = rec.GetValue(colName).ToString();
            s = s.Replace("\"", "");
            if (s.Contains(_fieldSeparator))
              s = "\"" + s + "\"";
            sw.Write(s);
            sw.Write(_fieldSeparator);
          }
        }
        sw.Write(_lineSeparator);
      }
    }
    public void ExportToCSV_GUI()
    {
    }
    #endregion
  }
}
