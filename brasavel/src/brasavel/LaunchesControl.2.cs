/*
 * Shows equipment start-ups in a read-only, filterable grid and draws the recorded parameters of a
 * clicked or selected start-up on the chart. AddLaunches keeps the list, builds a three-column
 * table (number, time, event name), binds it and configures the grid. One of the two
 * AssociateDateTimeWithJournal methods may then replace each start-up's number, name and time with
 * a matching journal row, and rebind a rebuilt table. The click handler and
 * LoadLaunchesForSelectedRow find the start-up whose time equals the row's time and pass its
 * parameter table to the chart. The caption comes from ProjectBlock when it is set and from
 * ArhiveInfo otherwise, and ClearControlMemory unbinds and empties everything.
 */
#region

using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using image;
using brasavel.CustomFilterDialogControl;
using brasavel.IxnomexEHFParserWrapper;
using brasavel.LocalizationStringsResources;
using Syncfusion.GridHelperClasses;
using Syncfusion.Grouping;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Grid.Grouping;
using Syncfusion.Windows.Forms.Tools;

#endregion

namespace brasavel
{
    public partial class LaunchesControl : UserControl
    {
        #region зона полей

        /// <summary>
        /// Start-ups passed to AddLaunches. The grid shows three of their fields, and clicks are
        /// matched back to this list by exact DateTime, so it must stay set until
        /// ClearControlMemory.
        /// </summary>
        private List<DataForLaunches> _launchesList;
        /// <summary>
        /// When non-null, the caption is built from its ImHead and the chart is drawn with
        /// CreateGraphLaunches.
        /// </summary>
        private ProjectBlock _projectBlock;
        /// <summary>
        /// Read for the caption only while _projectBlock is null; if both are null, GetChartCaption
        /// throws when a start-up is drawn.
        /// </summary>
        private ARHIVE_INFO _arhiveInfo;

        #endregion

        #region зона свойств

        public ProjectBlock ProjectBlock
        {
            get { return _projectBlock; }
            set { _projectBlock = value; }
        }

        public ARHIVE_INFO ArhiveInfo
        {
            get { return _arhiveInfo; }
            set { _arhiveInfo = value; }
        }

        /// <summary>
        /// The setter replaces the field that every method binds to, but does not place the new
        /// grid on the page; ClearControlMemory sets it to null.
        /// </summary>
        public GridGroupingControl GroupingControl
        {
            get { return gridGroupingControl; }
            set { gridGroupingControl = value; }
        }

        #endregion

        #region зона методов

        /// <summary>
        /// Конструктор класса
        /// </summary>
        public LaunchesControl()
        {
            InitializeComponent();

            //отключаем кнопки в графике, которые не нужны
            zGraph.DefaultRangeToolStripButton.Visible = false;
            zGraph.SelectVisibleRangeToolStripButton.Visible = false;
            zGraph.LAUNCHES_FLAG = true;
            zGraph.OneYAxesCheckBox.Visible = false;
        }

        /// <summary>
        /// Метод использует только КСУ-Орион
        /// Получаем информацию о пусках из Архива
        /// </summary>
        /// <param name="launchesList"></param>
        public void AddLaunches(List<DataForLaunches> launchesList)
        {
            // The caller's list object itself is kept, not a copy, so later changes by either side
            // are seen by the other.
            _launchesList = launchesList;

            DataTable dt = new DataTable();
            dt.TableName = FileImageStrings.StartingCharacteristics;
            // Column order is fixed: InitGroupingGrid styles descriptors 0 to 2, and the journal
            // methods rebuild this same layout.
            dt.Columns.Add("№", typeof (Int32));
            dt.Columns.Add(FileImageStrings.ColumnName_DateTime, typeof (DateTime));
            dt.Columns.Add(FileImageStrings.ColumnName_EventName, typeof (string));

            for (int i = 0; i < launchesList.Count; i++)
            {
                DataRow row = dt.NewRow();
                // Number, time and name go to columns 0, 1 and 2; the time stored here is the
                // value the click handler later reads back as the lookup key.
                row[0] = launchesList[i].Number;
                row[1] = launchesList[i].DateTimeLaunches;
                row[2] = launchesList[i].LaunchesName;
                dt.Rows.Add(row);
            }

            DataView view = new DataView(dt);

            // The grid is bound to a DataView rather than to the table; ClearControlMemory casts
            // DataSource back to DataView to reach the table.
            gridGroupingControl.DataSource = view;
            gridGroupingControl.TableControlCellClick +=
                gridGroupingControl_TableControlCellClick;

            // Runs after binding because it addresses TableDescriptor.Columns 0 to 2, which exist
            // only once the view is bound.
            InitGroupingGrid();
        }

        /// <summary>
        /// Метод использует только КСУ-ЭХО!
        /// Связвание информации о пусках с Журналом событий
        /// </summary>
        /// <param name="jDataView"></param>
        public void AssociateDateTimeWithJournal_IXNOMEX(DataView jDataView)
        {
            // Sorting by the journal's time column is what lets Find search by time. Find needs an
            // exact key match, so a journal entry with a fractional second is not found by the
            // whole-second launch time.
            jDataView.Sort = jDataView.Table.Columns[1].ColumnName;

            // Precondition: AddLaunches has set _launchesList. Journal rows must hold an
            // integer-convertible number in column 0, a DateTime in column 1 and a VValueJ in
            // column 2, or the casts below throw.
            for (int i = 0; i < _launchesList.Count; i++)
            {
                DataForLaunches data = _launchesList[i];
                // Drops milliseconds so the key lines up with whole-second journal times, e.g.
                // 10:15:30.700 becomes 10:15:30.
                DateTime curTime = new DateTime(data.DateTimeLaunches.Year,
                    data.DateTimeLaunches.Month,
                    data.DateTimeLaunches.Day, data.DateTimeLaunches.Hour,
                    data.DateTimeLaunches.Minute,
                    data.DateTimeLaunches.Second);
                int index = jDataView.Find(curTime);

                // No journal entry at that second: the start-up keeps its archive number, name and
                // time.
                if (index == -1)
                    continue;

                // Checks at most ten rows starting at the found one and stops early at the end of
                // the view; because of the sort these are entries at or after curTime.
                for (int j = index; j < index + 10 && j < jDataView.Count; j++)
                {
                    DataRow row = jDataView[j].Row;
                    DateTime rowTime = (DateTime) row[1];

                    DateTime cur = new DateTime(rowTime.Year,
                        rowTime.Month,
                        rowTime.Day, rowTime.Hour,
                        rowTime.Minute,
                        rowTime.Second);

                    VValueJ vValueJ = (VValueJ) row[2];
                    string val = vValueJ.Value.ToString();

                    // Accepts rows at curTime or up to five seconds after it. For curTime
                    // 10:15:30, a row at 10:15:33 passes and one at 10:15:36 does not, though
                    // scanning goes on to the ten-row limit.
                    if ((cur.CompareTo(curTime) == 0)
                        || (cur.CompareTo(curTime.AddSeconds(1)) == 0)
                        || (cur.CompareTo(curTime.AddSeconds(2)) == 0)
                        || (cur.CompareTo(curTime.AddSeconds(3)) == 0)
                        || (cur.CompareTo(curTime.AddSeconds(4)) == 0)
                        || (cur.CompareTo(curTime.AddSeconds(5)) == 0))
                    {
                        // The event text must also contain one of these substrings; Contains is
                        // ordinal and case-sensitive, so each spelling is checked separately.
                        if (val.Contains(FileImageStrings.Start)
                            || val.Contains("Пуск")
                            || val.Contains("ПУСК"))
                        {
                            // The first qualifying row wins: its number, text and full time,
                            // including fractions, are written into data, and the break skips
                            // later rows.
                            data.Number = Convert.ToInt32(row[0]);
                            data.LaunchesName = vValueJ.Value.ToString();
                            data.DateTimeLaunches = rowTime;
                            break;
                        }
                    }
                }
            }

            // Rebuilds the same three-column table from _launchesList and rebinds the grid to it,
            // replacing the view set by AddLaunches.
            DataTable dt = new DataTable();
            dt.TableName = FileImageStrings.StartingCharacteristics;
            dt.Columns.Add("№", typeof (Int32));
            dt.Columns.Add(FileImageStrings.ColumnName_DateTime, typeof (DateTime));
            dt.Columns.Add(FileImageStrings.ColumnName_EventName, typeof (string));

            for (int i = 0; i < _launchesList.Count; i++)
            {
                DataRow row = dt.NewRow();
                row[0] = _launchesList[i].Number;
                row[1] = _launchesList[i].DateTimeLaunches;
                row[2] = _launchesList[i].LaunchesName;
                dt.Rows.Add(row);
            }

            DataView view = new DataView(dt);

            gridGroupingControl.DataSource = view;
        }

        /// <summary>
        /// Метод использует только КСУ-ОРИОН!
        /// Связвание информации о пусках с Журналом событий
        /// </summary>
        /// <param name="jDataView"></param>
        public void AssociateDateTimeWithJournal_ORION(DataView jDataView)
        {
            // Uses the same matching steps as the IXNOMEX method; only the keywords in the
            // event-text test differ.
            jDataView.Sort = jDataView.Table.Columns[1].ColumnName;

            for (int i = 0; i < _launchesList.Count; i++)
            {
                DataForLaunches data = _launchesList[i];
                DateTime curTime = new DateTime(data.DateTimeLaunches.Year,
                    data.DateTimeLaunches.Month,
                    data.DateTimeLaunches.Day, data.DateTimeLaunches.Hour,
                    data.DateTimeLaunches.Minute,
                    data.DateTimeLaunches.Second);
                int index = jDataView.Find(curTime);

                if (index == -1)
                    continue;

                for (int j = index; j < index + 10 && j < jDataView.Count; j++)
                {
                    DataRow row = jDataView[j].Row;
                    DateTime rowTime = (DateTime) row[1];

                    DateTime cur = new DateTime(rowTime.Year,
                        rowTime.Month,
                        rowTime.Day, rowTime.Hour,
                        rowTime.Minute,
                        rowTime.Second);

                    VValueJ vValueJ = (VValueJ) row[2];
                    string val = vValueJ.Value.ToString();

                    // Every offset is compared against the truncated row time cur, so fractional
                    // seconds in the journal do not affect this test.
                    if ((cur.CompareTo(curTime) == 0)
                        || (cur.CompareTo(curTime.AddSeconds(1)) == 0)
                        || (cur.CompareTo(curTime.AddSeconds(2)) == 0)
                        || (cur.CompareTo(curTime.AddSeconds(3)) == 0)
                        || (cur.CompareTo(curTime.AddSeconds(4)) == 0)
                        || (cur.CompareTo(curTime.AddSeconds(5)) == 0))
                    {
                        // Substring checks are case-sensitive, so lower-case "пуск" is listed
                        // separately from "Пуск".
                        if (val.Contains("Пусковая")
                            || val.Contains("Пуск")
                            || val.Contains("пуск"))
                        {
                            // The first matching row supplies number, text and full time, and the
                            // break ends the search for this start-up.
                            data.Number = Convert.ToInt32(row[0]);
                            data.LaunchesName = vValueJ.Value.ToString();
                            data.DateTimeLaunches = rowTime;
                            break;
                        }
                    }
                }
            }

            // Rebinds a table rebuilt from _launchesList, with the same columns as AddLaunches.
            DataTable dt = new DataTable();
            dt.TableName = FileImageStrings.StartingCharacteristics;
            dt.Columns.Add("№", typeof (Int32));
            dt.Columns.Add(FileImageStrings.ColumnName_DateTime, typeof (DateTime));
            dt.Columns.Add(FileImageStrings.ColumnName_EventName, typeof (string));

            for (int i = 0; i < _launchesList.Count; i++)
            {
                DataRow row = dt.NewRow();
                row[0] = _launchesList[i].Number;
                row[1] = _launchesList[i].DateTimeLaunches;
                row[2] = _launchesList[i].LaunchesName;
                dt.Rows.Add(row);
            }

            DataView view = new DataView(dt);

            gridGroupingControl.DataSource = view;
        }

        /// <summary>
        /// Запись пуска для отображения
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void gridGroupingControl_TableControlCellClick(object sender,
            GridTableControlCellClickEventArgs e)
        {
            // Reads the grid's current cell rather than the event's cell arguments. Clicks in
            // column 0 or in rows before the records are ignored.
            GridCurrentCell gridCurrentCell = gridGroupingControl.TableControl.CurrentCell;

            if (gridCurrentCell.ColIndex < 1)
                return;
            // Rows before index 4 are not records here. Row 4 maps to record 0, so a click on row
            // 7 reads record 3.
            if (gridCurrentCell.RowIndex < 4)
                return;

            Record record =
                (gridGroupingControl.Table.Records as RecordsInTableCollectionBase)[
                    gridCurrentCell.RowIndex - 4];

            // The row's time is the lookup key and is compared with DateTimeLaunches by exact
            // equality, including fractions of a second.
            DateTime dateTimeLaunch =
                (DateTime) record.GetValue(FileImageStrings.ColumnName_DateTime);

            // Every start-up with an equal time is passed to the chart in list order.
            foreach (DataForLaunches data in _launchesList)
            {
                if (data.DateTimeLaunches != dateTimeLaunch)
                    continue;

                // The caption is the site and controller header, followed by the row's time and
                // event name as held in the record.
                string caption = GetChartCaption(_projectBlock, _arhiveInfo)
                                 + "  Параметры пуска от: "
                                 + record.GetValue(FileImageStrings.ColumnName_DateTime)
                                 + "  " +
                                 record.GetValue(FileImageStrings.ColumnName_EventName);

                DataTable dt = data.DataTableLaunches;

                // Same branch as GetChartCaption: ProjectBlock data goes to CreateGraphLaunches,
                // otherwise the IxnomexEHF variant draws the table.
                if (_projectBlock != null)
                {
                    this.zGraph.CreateGraphLaunches(dt, caption);
                }
                else
                {
                    this.zGraph.CreateGraphLaunches_IxnomexEHF(dt, caption);
                }
            }
        }

        /// <summary>
        /// Загрузка 
        /// </summary>
        public void LoadLaunchesForSelectedRow()
        {
            // Precondition: at least one record is selected, otherwise indexing SelectedRecords
            // throws; only the first selected record is used.
            Record record =
                gridGroupingControl.Table.SelectedRecords[0].Record;

            DateTime dateTimeLaunch =
                (DateTime) record.GetValue(FileImageStrings.ColumnName_DateTime);

            // Uses the same lookup and drawing as the click handler, keyed by the selected
            // record's time.
            foreach (DataForLaunches data in _launchesList)
            {
                if (data.DateTimeLaunches != dateTimeLaunch)
                    continue;

                string caption = GetChartCaption(_projectBlock, _arhiveInfo)
                                 + "  Параметры пуска от: "
                                 + record.GetValue(FileImageStrings.ColumnName_DateTime)
                                 + "  " +
                                 record.GetValue(FileImageStrings.ColumnName_EventName);

                DataTable dt = data.DataTableLaunches;

                if (_projectBlock != null)
                {
                    this.zGraph.CreateGraphLaunches(dt, caption);
                }
                else
                {
                    this.zGraph.CreateGraphLaunches_IxnomexEHF(dt, caption);
                }
            }
        }

        /// <summary>
        /// Формирование Заголовка для графика. 
        /// </summary>
        /// <param name="projectBlock"></param>
        /// <param name="orionAI"></param>
        /// <returns></returns>
        private string GetChartCaption(ProjectBlock projectBlock, ARHIVE_INFO orionAI)
        {
            string caption = "";
            // ProjectBlock takes precedence. orionAI is read only when it is null, and if both are
            // null the field access throws.
            if (projectBlock != null)
            {
                // Each part is a localized label, ":№ " and a value for field, node, hole and
                // controller serial number, in that order, followed by the controller name, "
                // ver." and the software version.
                caption = ImageInfoStrings.Field + ":№ " + projectBlock.ImHead.Place + " "
                          + ImageInfoStrings.Node + ":№ " + projectBlock.ImHead.Node + " "
                          + ImageInfoStrings.Hole + ":№ " + projectBlock.ImHead.Hole + " " 
                          + ImageInfoStrings.KSU_SerialNumber + ":№ " + projectBlock.ImHead.SerialNumberKSU + " "
                          + projectBlock.ImHead.NameKSU + "   ver." + projectBlock.ImHead.SoftVersion;

                return caption;
            }

            // Same layout filled from the archive header, with Cluster and Well in the node and
            // hole positions.
            caption = ImageInfoStrings.Field + ":№ " + orionAI.Field + " "
                      + ImageInfoStrings.Node + ":№ " + orionAI.Cluster + " "
                      + ImageInfoStrings.Hole + ":№ " + orionAI.Well + " " 
                      + ImageInfoStrings.KSU_SerialNumber + ":№ " + orionAI.SerialNumberKSU + "   "
                      + orionAI.NameKSU + "   ver." + orionAI.SoftVersionKSU;

            return caption;
        }

        /// <summary>
        /// Инициализация настроек для Grid'a
        /// </summary>
        private void InitGroupingGrid()
        {
            gridGroupingControl.VerticalScrollTips = true;
            gridGroupingControl.Appearance.ColumnHeaderCell.AutoSize = true;
            gridGroupingControl.Appearance.AnyRecordFieldCell.AutoSize = true;

            // Descriptor columns 0 to 2 match the number, time and event-name columns built by
            // AddLaunches.
            gridGroupingControl.TableDescriptor.Columns[0].HeaderText = "№";
            gridGroupingControl.TableDescriptor.Columns[0].Width = 50;
            gridGroupingControl.TableDescriptor.Columns[0].Appearance.AnyRecordFieldCell.
                HorizontalAlignment = GridHorizontalAlignment.Center;

            gridGroupingControl.TableDescriptor.Columns[1].HeaderText =
                FileImageStrings.ColumnName_DateTime;
            // The time column is shown through a string cell type, while the record still returns
            // the DateTime value that the click handler casts.
            gridGroupingControl.TableDescriptor.Columns[1].Appearance.AnyRecordFieldCell.
                CellType = "System.String";
            gridGroupingControl.TableDescriptor.Columns[1].Appearance.AnyRecordFieldCell.
                HorizontalAlignment = GridHorizontalAlignment.Center;

            gridGroupingControl.TableDescriptor.Columns[2].HeaderText =
                FileImageStrings.ColumnName_EventName;
            gridGroupingControl.TableDescriptor.Columns[2].Appearance.AnyRecordFieldCell.
                HorizontalAlignment = GridHorizontalAlignment.Left;

            gridGroupingControl.TopLevelGroupOptions.ShowAddNewRecordBeforeDetails = false;
            gridGroupingControl.TopLevelGroupOptions.ShowCaption = true;
            gridGroupingControl.TopLevelGroupOptions.CaptionText = "-";
            gridGroupingControl.TopLevelGroupOptions.ShowFilterBar = true;
            gridGroupingControl.TableDescriptor.Appearance.FilterBarCell.BackColor =
                System.Drawing.Color.AliceBlue;

            for (int i = 0; i < gridGroupingControl.TableDescriptor.Columns.Count - 1; i++)
            {
                GridColumnDescriptor column = gridGroupingControl.TableDescriptor.Columns[i];
                column.AllowFilter = true;
            }

            gridGroupingControl.TopLevelGroupOptions.ShowAddNewRecordBeforeDetails = false;
            gridGroupingControl.TopLevelGroupOptions.ShowCaption = true;
            gridGroupingControl.TopLevelGroupOptions.CaptionText = "-";
            gridGroupingControl.OptimizeFilterPerformance = true;

            gridGroupingControl.Table.RecordsAsDisplayElements = true;
            gridGroupingControl.TableOptions.AllowMultiColumnSort = true;
            gridGroupingControl.TableOptions.AllowDragColumns = true;
            gridGroupingControl.TableOptions.AllowSortColumns = true;

            // Cell-range selection is off, and list-box mode One keeps a single selected record,
            // which LoadLaunchesForSelectedRow reads.
            gridGroupingControl.TableOptions.AllowSelection =
                GridSelectionFlags.None;
            gridGroupingControl.TableOptions.ListBoxSelectionColorOptions =
                GridListBoxSelectionColorOptions.Highlight;
            gridGroupingControl.TableOptions.ListBoxSelectionMode = SelectionMode.One;
            // All cells are read-only, so the times used as lookup keys cannot be edited in the
            // grid.
            gridGroupingControl.Table.Appearance.AnyCell.ReadOnly = true;

            FieldChooser fc = new FieldChooser(gridGroupingControl);
            // Registers the custom filter cell under "MyFilterCell" before the filter bar's
            // CellType refers to it; both strings must match.
            CustomFilterCellModel filterCellModel = new CustomFilterCellModel(
                gridGroupingControl.TableModel);
            filterCellModel.GroupingGrid = gridGroupingControl;
            gridGroupingControl.TableModel.CellModels.Add("MyFilterCell", filterCellModel);
            gridGroupingControl.Appearance.FilterBarCell.CellType = "MyFilterCell";
            gridGroupingControl.FilterBarSelectedItemChanged +=
                gridGroupingControl_FilterBarSelectedItemChanged;
        }

        public void gridGroupingControl_FilterBarSelectedItemChanged(object sender, FilterBarSelectedItemChangedEventArgs e)
        {
            // Shows the chosen filter in the group caption: header "№" with selected value "5"
            // gives "№: 5", replacing the "-" set in InitGroupingGrid.
            string column = e.Column.HeaderText;
            string value = e.SelectedText.ToString();

            this.gridGroupingControl.TopLevelGroupOptions.CaptionText = column + ": " + value;
        }

        private void MainTabSplitterContainer_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Освобождение памяти
        /// </summary>
        public void ClearControlMemory()
        {
            // Precondition: a DataView is bound, as after AddLaunches. On a null DataSource the
            // table access throws, so a second call fails.
            DataView view = (DataView) GroupingControl.DataSource;
            // Unbinds the grid before clearing the rows, so it does not react to the table being
            // emptied.
            GroupingControl.DataSource = null;
            // After this the grid field is null, and no other method of the control may be called.
            GroupingControl = null;

            view.Table.Clear();
            view = null;

            // Clears the list object itself, which is the same object the caller passed to
            // AddLaunches.
            _launchesList.Clear();
            _launchesList = null;
        }

        #endregion
    }
}
