/*
 * Wraps a converter that writes a list of grouping grids to an Excel file, printing console
 * messages before and after the conversion for command-line use.
 */
using System;
using System.Collections.Generic;
using Syncfusion.Windows.Forms.Grid.Grouping;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Grouping;
using brasavel.IxnomexEHFParserWrapper;

namespace brasavel.ExporterToExcel
{
    public class ExcelExporter
    {
        private string _saveFilePath = "";
        /// <summary>
        /// Null until set, and passed unchanged to the converter.
        /// </summary>
        private string _defaultExcelDirectory;
        private List<GridGroupingControl> _gridsList = new List<GridGroupingControl>();

        public ExcelExporter()
        {

        }

        /// <summary>
        /// Takes the grid list by reference, so later changes to the list are seen by the export.
        /// </summary>
        public ExcelExporter(List<GridGroupingControl> gridsList, string fileName)
        {
            _gridsList = gridsList;
            _saveFilePath = fileName;
        }

        /// <summary>
        /// The path must be set, by this constructor or by SaveFilePath, before the call. The
        /// project block and archive info go straight to GroupingGridsToExcel along with five true
        /// flags.
        /// </summary>
        public void ExportToExcel_CMD(image.ProjectBlock projectBlock, ARHIVE_INFO orionInfo)
        {
            Console.WriteLine("Начало экспорта.");

            ADVGroupingGridExcelConverter converter = new ADVGroupingGridExcelConverter();
            converter.FilePath = _saveFilePath;
            converter.GroupingGridsToExcel(_gridsList, _defaultExcelDirectory, projectBlock, orionInfo, true, true, true, true, true);

            Console.WriteLine("Конец экспорта.");
        }

        public string SaveFilePath
        {
            get { return _saveFilePath; }
            set { _saveFilePath = value; }
        }

        public string DefaultExcelDirectory
        {
            get { return _defaultExcelDirectory; }
            set { _defaultExcelDirectory = value; }
        }

        public List<GridGroupingControl> GridsList
        {
            get { return _gridsList; }
            set { _gridsList = value; }
        }

    }
}
