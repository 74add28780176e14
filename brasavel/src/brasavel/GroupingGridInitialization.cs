using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using Syncfusion.Grouping;
using Syncfusion.GridHelperClasses;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Grid.Grouping;
using Syncfusion.Windows.Forms;
using Syncfusion.Drawing;
using brasavel;

namespace brasavel
{
    public class GroupingGridInitialization
    {
        Syncfusion.Windows.Forms.Grid.Grouping.GridGroupingControl _gridGroupingControl;
        Font _fontColumnText = new Font("Times New Roman", 10, FontStyle.Regular);

        public void InitGroupingGridForJournalTab12_OrionARH(Syncfusion.Windows.Forms.Grid.Grouping.GridGroupingControl gridGroupingControl)
        {
            _gridGroupingControl = gridGroupingControl;

            _gridGroupingControl.Dock = DockStyle.Fill;

            _gridGroupingControl.VerticalScrollTips = true;

            // Autosize column header rows on double click.
            _gridGroupingControl.Appearance.ColumnHeaderCell.WrapText = true;
            _gridGroupingControl.Appearance.ColumnHeaderCell.AutoSize = true;
            // Autosize rows with WrapText = true
            _gridGroupingControl.Appearance.RecordFieldCell.AutoSize = true;

            _gridGroupingControl.TableDescriptor.Columns[0].Width = 50;
            _gridGroupingControl.TableDescriptor.Columns[0].Appearance.AnyCell.HorizontalAlignment = GridHorizontalAlignment.Center;
            _gridGroupingControl.TableDescriptor.Columns[1].Appearance.AnyCell.HorizontalAlignment = GridHorizontalAlignment.Center;//выравнивание по центру ячейки 2 колонки - Дата.
            _gridGroupingControl.TableDescriptor.Columns[1].Appearance.AnyRecordFieldCell.CellType = "System.String";
            _gridGroupingControl.TableDescriptor.Columns[2].Appearance.AnyCell.HorizontalAlignment = GridHorizontalAlignment.Left;//выравнивание по левому краю ячейки 3 колонки - Время.
            _gridGroupingControl.TableDescriptor.Columns[1].Width = 107;//ширина ячейки второй колонки-Дата.

            _gridGroupingControl.TableOptions.ColumnHeaderRowHeight = 28;//высота строки первой колонки с именами колонок таблицы
            _gridGroupingControl.TableOptions.RecordRowHeight = 22;//высота строк с событиями.     


            Graphics g = _gridGroupingControl.CreateGraphics();
            for (int c = 3; c < _gridGroupingControl.TableDescriptor.Columns.Count; c++)
            {
                SizeF txtSize = g.MeasureString(_gridGroupingControl.TableDescriptor.Columns[c].Name, _fontColumnText);
                _gridGroupingControl.TableDescriptor.Columns[c].Width = Convert.ToInt32(txtSize.Width / 2.00F + 20);
            }
            g.Dispose();

            //задаем параметры выбора (дизайн) колонок ТОПА подстановкой в строку
            _gridGroupingControl.TopLevelGroupOptions.ShowAddNewRecordBeforeDetails = false;//Automatically displays a dummy row at the bottom of result set for end user to enter a new data row. Default true. 
            _gridGroupingControl.TopLevelGroupOptions.ShowCaption = true;// Gets or sets a value indicating whether to show the caption bar. Default true. 
            _gridGroupingControl.TopLevelGroupOptions.CaptionText = "";//показывает шапку колонки со значением - фильтра.

            //new FilterBar in top group - подсказка колонки
            _gridGroupingControl.TopLevelGroupOptions.ShowFilterBar = true;
            ((GridStyleInfo)_gridGroupingControl.TableDescriptor.Appearance.FilterBarCell).BackColor = Color.AliceBlue;


            //event if filter item was changed.
            _gridGroupingControl.FilterBarSelectedItemChanged += new FilterBarSelectedItemChangedEventHandler(gridGroupingControl_FilterBarSelectedItemChanged);

            _gridGroupingControl.OptimizeFilterPerformance = true;
            _gridGroupingControl.InvalidateAllWhenListChanged = false;
            _gridGroupingControl.CounterLogic = EngineCounters.YAmount;
            _gridGroupingControl.CacheRecordValues = false;
            _gridGroupingControl.UseDefaultsForFasterDrawing = true;

            // Tell the control to only calculate column width based on the maximum 
            // string length of the first n records.
            _gridGroupingControl.TableDescriptor.AllowCalculateMaxColumnWidth = false;
            _gridGroupingControl.TableOptions.ColumnsMaxLengthStrategy = GridColumnsMaxLengthStrategy.FirstNRecords;
            _gridGroupingControl.TableOptions.ColumnsMaxLengthFirstNRecords = 20;

            // Настройка для одновременной сортировки по нескольким колонкам
            _gridGroupingControl.TableOptions.AllowMultiColumnSort = true;

            // Включение возможности изменения порядка столбцов в грид с помощью перетаскивания
            _gridGroupingControl.TableOptions.AllowDragColumns = true;

            // Включение возможности сортировки столбцов щелчком кнопки мыши по заголовку столбца
            _gridGroupingControl.TableOptions.AllowSortColumns = true;

            //сортировка по Дате
            _gridGroupingControl.TableDescriptor.SortedColumns.Add("Дата/Время", ListSortDirection.Ascending);

            // Разрешает курсор выбора строки и ячейки в грид
            _gridGroupingControl.TableOptions.AllowSelection = GridSelectionFlags.Any;
            _gridGroupingControl.TableOptions.ListBoxSelectionColorOptions = GridListBoxSelectionColorOptions.DisplayBlackOutline;
            _gridGroupingControl.Table.Appearance.AnyCell.ReadOnly = true;

            //Custom filter
            CustomFilterDialogControl.CustomFilterCellModel myCustomFilterCellModel = new CustomFilterDialogControl.CustomFilterCellModel(_gridGroupingControl.TableModel);
            myCustomFilterCellModel.GroupingGrid = _gridGroupingControl;
            _gridGroupingControl.TableModel.CellModels.Add("MyFilterCell", myCustomFilterCellModel);
            _gridGroupingControl.Appearance.FilterBarCell.CellType = "MyFilterCell";
                                    
            // Разрешают фильтровать столбцы по их значениям в заголовках столбцов.
            for (int i = 0; i < _gridGroupingControl.TableDescriptor.Columns.Count; i++)
            {
                _gridGroupingControl.TableDescriptor.Columns[i].AllowFilter = true;
            }

            // выбор столбцов для таблицы ++++++++++++++++
            FieldChooser fieldChooser = new FieldChooser(_gridGroupingControl);

            _gridGroupingControl.FieldChooserShowing += new Syncfusion.Windows.Forms.Grid.FieldChooserShowingEventHandler(this.GridGroupingForMixed_FieldChooserShowing);
            // выбор столбцов для таблицы ++++++++++++++++
        }

        /// <summary>
        /// формирует строку заголовка с выбранным значением фильтра. 
        /// </summary>
        void gridGroupingControl_FilterBarSelectedItemChanged(object sender, FilterBarSelectedItemChangedEventArgs e)
        {
            string columnName = e.Column.HeaderText;
            string operatorName = e.SelectedText.ToString();
            _gridGroupingControl.TopLevelGroupOptions.CaptionText = columnName + ": " + operatorName;
        }

        private void GridGroupingForMixed_FieldChooserShowing(object sender, Syncfusion.Windows.Forms.Grid.FieldChooserShowingEventArgs e)
        {
            FieldChooserForm form = new FieldChooserForm((GridGroupingControl)sender);
            form.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            form.ShowDialog();
            form.Dispose();
            e.Cancel = true;
        }

        private void btnShowFieldChooserForm_Click(object sender, System.EventArgs e)
        {
            FieldChooserForm form = new FieldChooserForm(_gridGroupingControl);
            form.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            form.ShowDialog();
            form.Dispose();
        }

    }
}
