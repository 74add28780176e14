/*
 * Writes grids, pump start data and meter readings into one semicolon-separated text file. The
 * caller fills DataList and SaveFilePath, through the two-argument constructor or the setters, and
 * then calls ExportToCSV_CMD. That method walks the list in order and picks a block layout by each
 * item's type. Every block ends in ExportGroupingControlToCSV, which writes the filtered rows of a
 * grouping grid, so each launch table is first wrapped in a temporary grid to reuse it.
 */
using System;
using System.IO;
using System.Data;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using Syncfusion.Grouping;
using Syncfusion.Windows.Forms.Grid.Grouping;
using Syncfusion.Windows.Forms.Grid;


namespace brasavel.ExporterToCSV
{
    public class CsvExporter
    {
        public string LineSeparator
        {
            set { _lineSeparator = value; }
            get { return _lineSeparator; }
        }

        public string FieldSeparator
        {
            set { _fieldSeparator = value; }
            get { return _fieldSeparator; }
        }

        public string SaveFilePath
        {
            set { _saveFilePath = value; }
            get { return _saveFilePath; }
        }

        public ArrayList DataList
        {
            set { _dataList = value; }
            get { return _dataList; }
        }
        
        /// <summary>
        /// Both separators are written after every header name and every cell, so each line ends
        /// with a trailing field separator. With the defaults, columns A and B give "A;B;" followed
        /// by "\n".
        /// </summary>
        private string _lineSeparator = "\n";
        private string _fieldSeparator = ";";
        private string _saveFilePath = "";

        private ArrayList _dataList = new ArrayList();

        public CsvExporter(){}

        /// <summary>
        /// Keeps a reference to the caller's ArrayList, not a copy, so items added to it before the
        /// export are written too.
        /// </summary>
        public CsvExporter(ArrayList ggList, string fileName)
        {
            _dataList = ggList;
            _saveFilePath = fileName;
        }

        /// <summary>
        /// Overwrites any existing file at SaveFilePath and writes the text in Windows code page
        /// 1251. An item in DataList whose type matches none of the three checks below adds nothing
        /// to the file.
        /// </summary>
        public void ExportToCSV_CMD()
        {
            StreamWriter sw = new StreamWriter(_saveFilePath, false, Encoding.GetEncoding(1251));
            try
            {

            for (int i = 0; i < _dataList.Count; i++ )
            {
                if (_dataList[i] is GridGroupingControl)
                {
                    GridGroupingControl ggc = _dataList[i] as GridGroupingControl;
                    // The grid's DataSource must be a DataView, because its table name becomes the
                    // block title. Any other source makes this cast throw.
                    DataView dv = (DataView)ggc.DataSource;

                    sw.Write(dv.Table.TableName);
                    sw.Write(_lineSeparator);

                    for (int j = 0; j < ggc.TableDescriptor.VisibleColumns.Count; j++)
                    {
                        string columnName = ggc.TableDescriptor.VisibleColumns[j].Name;

                        // Position is left out here and in ExportGroupingControlToCSV alike, so
                        // the header and the data lines keep the same columns.
                        if (columnName == "Position") continue; // пропускаем позицию

                        sw.Write(columnName);
                        sw.Write(_fieldSeparator);
                    }

                    sw.Write(_lineSeparator);
                    ExportGroupingControlToCSV(ggc, sw);
                    // This extra line separator leaves an empty line between this table and the
                    // next block.
                    sw.Write(_lineSeparator);
                }

                if (_dataList[i] is List<image.DataForLaunches>)
                {

                    sw.Write(@"Пусковые характеристики");
                    sw.Write(_lineSeparator);

                    List<image.DataForLaunches> listDataForLaunches = _dataList[i] as List<image.DataForLaunches>;

                    for (int launchCounter = 0; launchCounter < listDataForLaunches.Count; launchCounter++) // цикл по пускам
                    {
                        image.DataForLaunches dataForLaunches = listDataForLaunches[launchCounter];

                        // A new grid bound to the launch table lets the same header and row code
                        // run on data that no form shows. No record filters are added to it, so
                        // every row of the launch is written.
                        GridGroupingControl ggc = new GridGroupingControl();
                        ggc.DataSource = new DataView(dataForLaunches.DataTableLaunches);
                        DataView dv = (DataView)ggc.DataSource;
                        
                        // Each launch starts with one line holding its number, date-time and name,
                        // separated by the field separator.
                        sw.Write(dataForLaunches.Number);
                        sw.Write(_fieldSeparator);
                        sw.Write(dataForLaunches.DateTimeLaunches);
                        sw.Write(_fieldSeparator);
                        sw.Write(dataForLaunches.LaunchesName);
                        sw.Write(_lineSeparator);

                        for (int j = 0; j < ggc.TableDescriptor.VisibleColumns.Count; j++)
                        {
                            string columnName = ggc.TableDescriptor.VisibleColumns[j].Name;

                            if (columnName == "Position") continue; // пропускаем позицию

                            sw.Write(columnName);
                            sw.Write(_fieldSeparator);
                        }
                    
                        sw.Write(_lineSeparator);
                        ExportGroupingControlToCSV(ggc, sw);
                        sw.Write(_lineSeparator);
                        ggc.Dispose();
                    }
                }

                if (_dataList[i] is CounterControl)
                {
                    CounterControl cc = (CounterControl)_dataList[i];

                    sw.Write(@"Электросчетчики");
                    sw.Write(_lineSeparator);

                    GridGroupingControl ggc = cc.GroupingGridDayCounters;

                    // The grid's Tag is written as the table title; a null Tag writes nothing and
                    // leaves an empty line.
                    sw.Write(ggc.Tag);
                    sw.Write(_lineSeparator);

                    for (int j = 0; j < ggc.TableDescriptor.VisibleColumns.Count; j++)
                    {
                        string columnName = ggc.TableDescriptor.VisibleColumns[j].Name;

                        if (columnName == "Position") continue; // пропускаем позицию

                        sw.Write(columnName);
                        sw.Write(_fieldSeparator);
                    }

                    sw.Write(_lineSeparator);
                    // Unlike the other blocks, no empty line follows the meter table.
                    ExportGroupingControlToCSV(ggc, sw);
                }
            }

            }
            finally
            {
                sw.Close();
            }
        }

        /// <summary>
        /// Writes one line per record in the grid's filtered list, so rows hidden by the user's
        /// filters are left out. Double quotes are stripped from each value, and nothing is quoted
        /// or escaped.
        /// </summary>
        private void ExportGroupingControlToCSV(GridGroupingControl ggc, StreamWriter sw)
        {
            for (int i = 0; i < ggc.Table.FilteredRecords.Count; i++)
            {
                Syncfusion.Grouping.Record record = ggc.TableModel.Table.FilteredRecords[i];

                for (int j = 0; j < ggc.TableDescriptor.VisibleColumns.Count; j++ )
                {

                    string columnName = ggc.TableDescriptor.VisibleColumns[j].Name;

                    if (columnName == "Position") continue; // пропускаем позицию

                    string cellValue = record.GetValue(columnName).ToString();

                    cellValue = cellValue.Replace("\"", "");
                    
                    sw.Write(cellValue);
                    sw.Write(_fieldSeparator);
                    
                }

                sw.Write(_lineSeparator);
            }
        }

        public void ExportToCSV_GUI()
        {

        }
    }
}
