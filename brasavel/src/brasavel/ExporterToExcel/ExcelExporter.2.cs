/*
 * Exports a list of grouping grids to an Excel file by passing them, together with the save path
 * and default directory, to ADVGroupingGridExcelConverter. The export runs synchronously and
 * prints start and end messages to the console.
 */
using System;
using System.Collections.Generic;
using Syncfusion.Windows.Forms.Grid.Grouping;
using brasavel.IxnomexEHFParserWrapper;
using image;

namespace brasavel.ExporterToExcel
{
	public class ExcelExporter
	{
		//путь сохранения экспортируемого файла		
		private string _saveFilePath = "";		
		private string _defaultExcelDirectory;		
		private List<GridGroupingControl> _gridsList = new List<GridGroupingControl>();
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
			get{return _gridsList;}
			set{_gridsList = value;}
		}
		
		public ExcelExporter()
		{ 

		}
		public ExcelExporter(List<GridGroupingControl> gridsList, string fileName)
		{
			_gridsList = gridsList;
			_saveFilePath = fileName;
		}
		/// <summary>
		/// Console variant: the converter also receives the project block and archive info, along
		/// with five flags that are all passed as true.
		/// </summary>
		public void ExportToExcel_CMD(ProjectBlock projectBlock, ARHIVE_INFO orionInfo)
		{						
			Console.WriteLine("Начало экспорта.");

			ADVGroupingGridExcelConverter ADVGroupingGridExcelConverter = new ADVGroupingGridExcelConverter();
			ADVGroupingGridExcelConverter.FilePath = _saveFilePath;
			ADVGroupingGridExcelConverter.GroupingGridsToExcel(
				_gridsList,
				_defaultExcelDirectory, 
				projectBlock,
				orionInfo,
				true,
				true,
				true,
				true,
				true);
			
			Console.WriteLine("Конец экспорта.");
		} 		
	}
}
