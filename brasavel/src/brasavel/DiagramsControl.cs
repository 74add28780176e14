/*
 * Fills two doughnut charts on tab pages. One splits run time against downtime and the other
 * splits shutdowns by cause, and each is titled with a caption built from either a ProjectBlock
 * header or an archive-info record. Each Create method computes percentages, builds labelled data
 * points, adds a single series, styles the legend and then attaches mouse handlers that explode a
 * clicked segment and hatch the hovered one. The handlers read Series[0] of their chart, so they
 * depend on the series added by the Create method being the first one. A toolbar button saves the
 * chart on the selected tab as PNG, and the two Get…Image methods render a chart at a fixed size
 * into a Bitmap.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using System.Windows.Forms.DataVisualization.Charting;
using image;
using Syncfusion.Windows.Forms.Tools;
using brasavel.Properties;

using System.Text;
using System.IO;
using System.Collections.Generic;

namespace brasavel
{
    public partial class DiagramsControl : System.Windows.Forms.UserControl
    {
        public DiagramsControl()
        {
            // Builds each chart with exactly one chart area, one legend and one title, which the
            // Create methods then reach through index [0].
            InitializeComponent();
        }
        /// <summary>
        /// Создать график "Старты и остановы"
        /// </summary>
        public void CreateStartStopChart(image.ProjectBlock projectBlock,
           IxnomexEHFParserWrapper.ARHIVE_INFO orionAI,
            string workHours, string workMinutes, string holdHours, string holdMinutes)
        {
            //общее время в минутах
            double allTimeValue = System.Convert.ToDouble(workHours) * 60 + System.Convert.ToDouble(workMinutes);
            // Both totals are in minutes, for example workHours "50" and workMinutes "30" give
            // 50*60+30 = 3030.
            double allHoldTimeValue = System.Convert.ToDouble(holdHours) * 60 + System.Convert.ToDouble(holdMinutes);
            // Shares of the combined total, guarded so that a zero total yields 0% instead of
            // dividing by zero. With 3030 work minutes and 600 hold minutes: 100*3030/3630 ≈ 83.47
            // and 100*600/3630 ≈ 16.53.
            double workPersentValue = (allTimeValue + allHoldTimeValue) > 0 ? (100 * allTimeValue) / (allTimeValue + allHoldTimeValue) : 0;
            double holdPersentValue = (allTimeValue + allHoldTimeValue) > 0 ? (100 * allHoldTimeValue) / (allTimeValue + allHoldTimeValue) : 0;

            StringBuilder workStr = new StringBuilder();
            workStr.Append(LocalizationStringsResources.DiagramsControlStrings.Uptime + ": ");
            // Days come from integer division and the remaining hours from the modulo on the next
            // line, so "50" hours shows as 2 days and 2 hours. ToInt32 throws unless the hours
            // text is a whole number in the current culture.
            workStr.Append(((System.Convert.ToInt32(workHours) / 24).ToString() + " " + LocalizationStringsResources.DiagramsControlStrings.Day24Hours + ". "));
            workStr.Append(((System.Convert.ToDouble(workHours) % 24).ToString() + LocalizationStringsResources.DiagramsControlStrings.HourShort + ". "));
            // Minutes are appended exactly as passed, with no normalisation, so "75" stays "75"
            // rather than rolling over into hours.
            workStr.Append(workMinutes + " " + LocalizationStringsResources.DiagramsControlStrings.MinuteShort + ". ");
            // Math.Round defaults to rounding half to even, so 12.5 shows as 12 and 83.47 shows as
            // 83. The two percentages may therefore not add up to exactly 100.
            workStr.Append(Math.Round(workPersentValue).ToString() + "%");

            StringBuilder holdStr = new StringBuilder();
            holdStr.Append(LocalizationStringsResources.DiagramsControlStrings.Downtime + ": ");
            holdStr.Append((System.Convert.ToInt32(holdHours) / 24).ToString() + " " + LocalizationStringsResources.DiagramsControlStrings.Day24Hours + ". ");
            holdStr.Append((System.Convert.ToDouble(holdHours) % 24).ToString() + LocalizationStringsResources.DiagramsControlStrings.HourShort + ". ");
            holdStr.Append(holdMinutes + " " + LocalizationStringsResources.DiagramsControlStrings.MinuteShort + ". ");
            holdStr.Append(Math.Round(holdPersentValue).ToString() + "%");

            // Caption comes from GetChartCaption, which prefers projectBlock when it is non-null
            // and otherwise uses orionAI.
            string chartCaption = GetChartCaption(projectBlock, orionAI);
            StartStopChart.Titles[0].Text = chartCaption + " " + LocalizationStringsResources.DiagramsControlStrings.UptimeDowntime;
            StartStopChart.Titles[0].Font = new Font("Times New Roman", 16, FontStyle.Bold, GraphicsUnit.Pixel);

            // Both points share X = 1 and carry the minute totals as Y. The doughnut sizes slices
            // by Y, so the drawn proportions match the computed percentages.
            DataPoint pieChartDataPoint = new DataPoint();
            DataPoint pieChartDataPoint2 = new DataPoint();

            // Starts every point unexploded. The MouseDown handler reads this string and resets it
            // when a segment is clicked.
            pieChartDataPoint.CustomProperties = "Exploded=false";
            pieChartDataPoint.SetValueXY(1, allTimeValue);
            pieChartDataPoint.Label = workStr.ToString();
            pieChartDataPoint.LabelBackColor = Color.White;
            pieChartDataPoint.Font = new Font("Trebuchet MS", 12, FontStyle.Regular, GraphicsUnit.Pixel);
            pieChartDataPoint.LabelForeColor = Color.Black;
            pieChartDataPoint.Color = Color.Green;
            // Legend text equals the slice label, so the legend repeats the full uptime line
            // beneath the chart.
            pieChartDataPoint.LegendText = workStr.ToString();

            pieChartDataPoint2.CustomProperties = "Exploded=false";
            pieChartDataPoint2.SetValueXY(1, allHoldTimeValue);
            pieChartDataPoint2.Label = holdStr.ToString();
            pieChartDataPoint2.LabelBackColor = Color.White;
            pieChartDataPoint2.Font = new Font("Trebuchet MS", 12, FontStyle.Regular, GraphicsUnit.Pixel);
            pieChartDataPoint2.LabelForeColor = Color.Black;
            pieChartDataPoint2.Color = Color.Red;
            pieChartDataPoint2.LegendText = holdStr.ToString();

            //Создание серии, задание параметров
            Series series = new Series("WorkHold");
            series.ChartType = SeriesChartType.Doughnut;
            // The series is bound to its area by name, here the designer name of the only area.
            series.ChartArea = StartStopChart.ChartAreas[0].Name;
            series.XValueType = ChartValueType.String;
            series.YValueType = ChartValueType.Double;

            series.Points.Add(pieChartDataPoint);
            series.Points.Add(pieChartDataPoint2);
            // Added as the first series because the mouse handlers address Series[0].
            StartStopChart.Series.Add(series);

            StartStopChart.Legends[0].Docking = Docking.Bottom;
            StartStopChart.Legends[0].Alignment = StringAlignment.Center;
            StartStopChart.Legends[0].BorderColor = Color.Black;
            StartStopChart.Legends[0].BackColor = Color.Transparent;
            StartStopChart.Legends[0].IsTextAutoFit = false;
            StartStopChart.Legends[0].LegendStyle = LegendStyle.Row;
            // A threshold of 0 turns off legend text wrapping, so each long uptime or downtime
            // line stays on one row.
            StartStopChart.Legends[0].TextWrapThreshold = 0;
            StartStopChart.Legends[0].IsEquallySpacedItems = true;
            StartStopChart.Legends[0].Font = new Font("Trebuchet MS", 13, FontStyle.Regular, GraphicsUnit.Pixel);
            StartStopChart.AntiAliasing = AntiAliasingStyles.All;

            StartStopChart.ChartAreas[0].BackColor = Color.Transparent;
            // Custom attributes are set through the series indexer by name. The name must match
            // the string given to the Series constructor, "WorkHold".
            StartStopChart.Series["WorkHold"]["PieLabelStyle"] = "Inside";
            StartStopChart.Series["WorkHold"]["DoughnutRadius"] = "85";
            StartStopChart.Series["WorkHold"]["PieDrawingStyle"] = "SoftEdge";
            // Forces a repaint so that the new series and styling show at once.
            StartStopChart.Invalidate();

            // Выделение сегмента при нажатии кнопки мыши
            StartStopChart.MouseDown += StartStopChart_MouseDown;
            // Изменение курсорав зависимости от объекта под указателем
            StartStopChart.MouseMove += StartStopChart_MouseMove;
        }

        /// <summary>
        /// Написание круговой диаграмы "Причины останова"
        /// </summary>
        /// <param name="typeNimbersDictionary"></param>
        public void CrateCausesShutdownsChart(
            image.ProjectBlock projectBlock,
             IxnomexEHFParserWrapper.ARHIVE_INFO orionAI,
            Dictionary<string, List<double>> typeNimbersDictionary)
        {
            // Sums element [0] of every list, which is the per-cause value that the slices are
            // sized by.
            double allTimeValue = 0;

            foreach (KeyValuePair<string, List<double>> pair in typeNimbersDictionary)
            {
                allTimeValue += pair.Value[0];
            }

            foreach (KeyValuePair<string, List<double>> pair in typeNimbersDictionary)
            {
                // Appends the share as element [1] of the caller's own list, so the dictionary is
                // modified in place. For values 3 and 1 the total is 4, giving 75 and 25. The
                // label code below reads [1], so each list must hold exactly one element on entry.
                double procentValue = (pair.Value[0] * 100) / allTimeValue;
                pair.Value.Add(procentValue);
            }

            string chartCaption = GetChartCaption(projectBlock, orionAI);
            CausesShutdownsChart.Titles[0].Text = chartCaption + " " + LocalizationStringsResources.DiagramsControlStrings.CausesOfShutdowns;
            CausesShutdownsChart.Titles[0].Font = new Font("Times New Roman", 16, FontStyle.Bold, GraphicsUnit.Pixel);

            // This name has to match the series indexer lookups further down, including its
            // spelling.
            Series series = new Series(@"causesShotgdowns");
            series.ChartType = SeriesChartType.Doughnut;
            // The area name is taken from StartStopChart. This resolves here because both
            // designer-built areas are named "ChartArea1".
            series.ChartArea = StartStopChart.ChartAreas[0].Name;
            series.XValueType = ChartValueType.String;
            series.YValueType = ChartValueType.Double;

            // Counts only the points actually drawn, so colours are assigned consecutively to
            // non-zero causes.
            int count = 0;
            foreach (KeyValuePair<string, List<double>> pair in typeNimbersDictionary)
            {
                // Causes with a zero value get no slice, no legend entry and no colour slot.
                if (pair.Value[0] == 0)
                    continue;
                // The label reads value, cause name and rounded share, for example "3: Cause 75%".
                StringBuilder pieLabelStr = new StringBuilder();
                pieLabelStr.Append(pair.Value[0].ToString());
                pieLabelStr.Append(": ");
                pieLabelStr.Append(pair.Key + " ");
                pieLabelStr.Append(Math.Round(pair.Value[1]));
                pieLabelStr.Append("%");

                DataPoint pieChartDataPoint = new DataPoint();
                pieChartDataPoint.CustomProperties = "Exploded=false";
                pieChartDataPoint.SetValueXY(1, pair.Value[0]);
                pieChartDataPoint.Label = pieLabelStr.ToString();
                pieChartDataPoint.LabelBackColor = Color.White;
                // The colour comes from the 21-entry palette by drawn index. Indices from 21
                // upward all reuse the first colour.
                pieChartDataPoint.Color = GetColor(count);
                pieChartDataPoint.LegendText = pieLabelStr.ToString();
                pieChartDataPoint.LabelForeColor = Color.Black;
                pieChartDataPoint.Font = new Font("Trebuchet MS", 12, FontStyle.Regular, GraphicsUnit.Pixel);
                series.Points.Add(pieChartDataPoint);
                count++;
            }

            // The series becomes Series[0], which is the one the Causes mouse handlers read.
            CausesShutdownsChart.Series.Add(series);

            CausesShutdownsChart.Legends[0].Docking = Docking.Bottom;
            CausesShutdownsChart.Legends[0].Alignment = StringAlignment.Center;
            CausesShutdownsChart.Legends[0].BorderColor = Color.Black;
            CausesShutdownsChart.Legends[0].BackColor = Color.Transparent;
            CausesShutdownsChart.Legends[0].IsTextAutoFit = false;
            // Wrapping is turned off so that each cause label stays on one legend line.
            CausesShutdownsChart.Legends[0].TextWrapThreshold = 0;
            CausesShutdownsChart.Legends[0].IsEquallySpacedItems = true;
            CausesShutdownsChart.Legends[0].Font = new Font("Trebuchet MS", 13, FontStyle.Regular, GraphicsUnit.Pixel);
            CausesShutdownsChart.AntiAliasing = AntiAliasingStyles.All;

            // Custom attributes are looked up by the series name given above.
            CausesShutdownsChart.Series["causesShotgdowns"]["PieLabelStyle"] = "Inside";
            CausesShutdownsChart.Series["causesShotgdowns"]["DoughnutRadius"] = "85";
            CausesShutdownsChart.Series["causesShotgdowns"]["PieDrawingStyle"] = "SoftEdge";
            CausesShutdownsChart.Invalidate();

            // Выделение сегмента при нажатии кнопки мыши
            CausesShutdownsChart.MouseDown += CausesShutdownsChart_MouseDown;
            // Изменение курсорав зависимости от объекта под указателем
            CausesShutdownsChart.MouseMove += CausesShutdownsChart_MouseMove;
        }

        #region LocalFunctions

        /// <summary>
        /// Возвращает заголовок диаграммы
        /// </summary>
        private string GetChartCaption(
            ProjectBlock projectBlock,
            IxnomexEHFParserWrapper.ARHIVE_INFO orionAI)
        {
            string chartCaption = "";
            // Project data takes precedence, and the archive record is used only when no project
            // block is supplied.
            if (projectBlock != null)
            {
                // Fields are joined with double spaces. ReadDateKSU.ToString() formats with the
                // current culture, so the caption differs between locales.
                chartCaption =
                    LocalizationStringsResources.ImageInfoStrings.Field + ": №" + projectBlock.ImHead.Place +
                    "  " + LocalizationStringsResources.ImageInfoStrings.Node + ": №" + projectBlock.ImHead.Node +
                    "  " + LocalizationStringsResources.ImageInfoStrings.Hole + ": №" + projectBlock.ImHead.Hole +
                    "  " + LocalizationStringsResources.DiagramsControlStrings.KSU + ":№" + projectBlock.ImHead.SerialNumberKSU +
                    "  " + projectBlock.ImHead.NameKSU +
                    "  " + LocalizationStringsResources.DiagramsControlStrings.Version + projectBlock.ImHead.SoftVersion +
                    "  " + projectBlock.ImHead.ReadDateKSU.ToString();

                return chartCaption;
            }
            else
            {
                // Same layout as the project branch, filled from the archive record's fields, with
                // the read date appended as-is.
                chartCaption =
                    LocalizationStringsResources.ImageInfoStrings.Field + ": №" + orionAI.Field +
                    "  " + LocalizationStringsResources.ImageInfoStrings.Node + ": №" + orionAI.Cluster +
                    "  " + LocalizationStringsResources.ImageInfoStrings.Hole + ": №" + orionAI.Well +
                    "  " + LocalizationStringsResources.DiagramsControlStrings.KSU + ":№" + orionAI.SerialNumberKSU +
                    "  " + orionAI.NameKSU +
                    "  " + LocalizationStringsResources.DiagramsControlStrings.Version + orionAI.SoftVersionKSU +
                    "  " + orionAI.HistoryReadDateKSU;

                return chartCaption;
            }

        }

        /// <summary>
        /// Получить Цвет по порядковому номеру
        /// итемов в Диаграмме => обеспечение уникальности цветов
        /// </summary>
        /// <param name="count"></param>
        /// <returns></returns>
        private Color GetColor(int count)
        {
            // Набор предварительно заданых цветов. 21 параметр
            // Уникальность цветов устравливается порядковым номером
            Color[] colors ={
                ColorTranslator.FromHtml("#B22222"),
                ColorTranslator.FromHtml("#FF0000"),
                ColorTranslator.FromHtml("#FF7F50"),
                ColorTranslator.FromHtml("#F4A460"),
                 ColorTranslator.FromHtml("#FFA500"),
                ColorTranslator.FromHtml("#FFD700"),
                ColorTranslator.FromHtml("#ADFF2F"),
                ColorTranslator.FromHtml("#00FA9A"),
                 ColorTranslator.FromHtml("#48D1CC"),
                ColorTranslator.FromHtml("#4169E1"),
                 ColorTranslator.FromHtml("#FF1493"),
                ColorTranslator.FromHtml("#BC8F8F"),
                 ColorTranslator.FromHtml("#8B4513"),
                ColorTranslator.FromHtml("#FFDEAD"),
                 ColorTranslator.FromHtml("#F0E68C"),
                ColorTranslator.FromHtml("#98FB98"),
                 ColorTranslator.FromHtml("#4B0082"),
                ColorTranslator.FromHtml("#9932CC"),
                 ColorTranslator.FromHtml("#778899"),
                ColorTranslator.FromHtml("#BDB76B"),
                 ColorTranslator.FromHtml("#E0FFFF")
            };

            // Indices 0–20 map one-to-one onto the palette, while 21 and above fall back to index
            // 0, so colours repeat from the first entry.
            if (colors.Length > count)
            {
                return colors[count];
            }
            else
            {
                count = 0;
                return colors[count];
            }
        }

        #endregion

        #region SaveChart methods

        /// <summary>
        /// Сохранить диаграмму как картинку
        /// </summary>
        private void SaveChartToolStripButton_Click(object sender, EventArgs e)
        {
            // The cast assumes the first control on the selected page is a Chart, which holds for
            // both designer pages.
            TabPage selectedTab = DiagramsTabControl.SelectedTab;
            Chart selectedChart = (Chart)selectedTab.Controls[0];

            SaveFileDialog saveFileDialog = new SaveFileDialog();

            saveFileDialog.Filter = LocalizationStringsResources.DiagramsControlStrings.SaveFileDialogFilter;
            saveFileDialog.Title = LocalizationStringsResources.DiagramsControlStrings.SaveFileDialogTitle;
            // Slashes in the tab caption are replaced because "/" would be read as a path
            // separator in the suggested file name.
            saveFileDialog.FileName = selectedTab.Text.Replace("/", " ");

            // Nothing is written if the dialog is cancelled.
            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                // Always writes PNG, whatever extension the user picked in the filter.
                selectedChart.SaveImage(saveFileDialog.FileName, ChartImageFormat.Png);
            }
        }

        #endregion

        #region Chart events and methods

        /// <summary>
        /// Выделение сегмента при нажатии кнопки мыши
        /// </summary>
        private void StartStopChart_MouseDown(object sender, MouseEventArgs e)
        {
            // Hit test
            HitTestResult result = StartStopChart.HitTest(e.X, e.Y);

            // A negative PointIndex means the hit was not on a point or a point's legend item, for
            // example on the background or the title.
            if (result.PointIndex < 0)
                return;

            // Check whether the point is already exploded
            bool exploded = (StartStopChart.Series[0].Points[result.PointIndex].CustomProperties == "Exploded=true");

            // Reset ALL point attributes first.
            foreach (DataPoint p in StartStopChart.Series[0].Points)
            {
                // Clears the custom properties of every point, collapsing any explosion, so at
                // most one segment can be exploded when the handler ends.
                p.CustomProperties = "";
            }

            // If the clicked point was already exploded, it stays collapsed, which makes a second
            // click act as a toggle. The check is an exact match against the whole
            // CustomProperties string.
            if (exploded) return;

            // Check chart element type
            if (result.ChartElementType == ChartElementType.DataPoint)
            {
                // Explode pie chart segment
                DataPoint p1 = StartStopChart.Series[0].Points[result.PointIndex];
                // Explodes the clicked slice.
                p1.CustomProperties = "Exploded = true";
            }

            // Add PoinAttributes property to the Legend item
            // when user clicks on legend
            if (result.ChartElementType == ChartElementType.LegendItem)
            {
                // Explode pie chart segment
                DataPoint p2 = StartStopChart.Series[0].Points[result.PointIndex];
                // A legend click carries the matching PointIndex, so clicking a legend row
                // explodes that row's slice.
                p2.CustomProperties = "Exploded = true";
            }
        }

        /// <summary>
        /// Смена курсора при наведении
        /// </summary>
        private void StartStopChart_MouseMove(object sender, MouseEventArgs e)
        {
            // Hit test
            HitTestResult result = StartStopChart.HitTest(e.X, e.Y);

            // Every point's highlight is reset on each move, so only the point currently under the
            // cursor keeps the hatch.
            foreach (DataPoint p in StartStopChart.Series[0].Points)
            {
                p.BackSecondaryColor = Color.Black;
                p.BackHatchStyle = ChartHatchStyle.None;
                p.BorderWidth = 1;
            }

            // Both slices and legend rows count as hoverable, and either one gets the hand cursor.
            if (result.ChartElementType == ChartElementType.DataPoint || result.ChartElementType == ChartElementType.LegendItem)
            {
                this.Cursor = Cursors.Hand;

                // Highlights with a 25% hatch over the slice colour and a thicker border.
                DataPoint point = StartStopChart.Series[0].Points[result.PointIndex];
                point.BackSecondaryColor = Color.White;
                point.BackHatchStyle = ChartHatchStyle.Percent25;
                point.BorderWidth = 2;
            }
            else
            {
                // Default cursor for everything else, including the title and the empty area.
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Выделение сегмента при нажатии кнопки мыши
        /// </summary>
        private void CausesShutdownsChart_MouseDown(object sender, MouseEventArgs e)
        {
            // Hit test
            HitTestResult result = CausesShutdownsChart.HitTest(e.X, e.Y);

            // Same pattern as StartStopChart_MouseDown, applied to the causes series with many
            // possible points.
            if (result.PointIndex < 0)
                return;

            // Check whether the point is already exploded
            bool exploded = (CausesShutdownsChart.Series[0].Points[result.PointIndex].CustomProperties == "Exploded=true");


            // Reset ALL point attributes first.
            foreach (DataPoint p in CausesShutdownsChart.Series[0].Points)
            {
                // Collapses every cause slice before the clicked one is considered.
                p.CustomProperties = "";
            }

            // A click on the exploded slice leaves all slices collapsed.
            if (exploded) return;

            // Check chart element type
            if (result.ChartElementType == ChartElementType.DataPoint)
            {
                // Explode pie chart segment
                DataPoint p1 = CausesShutdownsChart.Series[0].Points[result.PointIndex];
                // Explodes the clicked cause slice.
                p1.CustomProperties = "Exploded = true";
            }

            // Add PoinAttributes property to the Legend item
            // when user clicks on legend
            if (result.ChartElementType == ChartElementType.LegendItem)
            {
                // Explode pie chart segment
                DataPoint p2 = CausesShutdownsChart.Series[0].Points[result.PointIndex];
                // Legend click explodes the matching cause slice.
                p2.CustomProperties = "Exploded = true";
            }
        }

        /// <summary>
        /// Смена курсора при наведении
        /// </summary>
        private void CausesShutdownsChart_MouseMove(object sender, MouseEventArgs e)
        {
            // Hit test
            HitTestResult result = CausesShutdownsChart.HitTest(e.X, e.Y);

            // Resets the hatch and border on every cause slice on each mouse move.
            foreach (DataPoint p in CausesShutdownsChart.Series[0].Points)
            {
                p.BackSecondaryColor = Color.Black;
                p.BackHatchStyle = ChartHatchStyle.None;
                p.BorderWidth = 1;
            }

            // Same hover rules as the start/stop chart.
            if (result.ChartElementType == ChartElementType.DataPoint || result.ChartElementType == ChartElementType.LegendItem)
            {
                this.Cursor = Cursors.Hand;

                // Highlights the hovered cause slice.
                DataPoint point = CausesShutdownsChart.Series[0].Points[result.PointIndex];
                point.BackSecondaryColor = Color.White;
                point.BackHatchStyle = ChartHatchStyle.Percent25;
                point.BorderWidth = 2;
            }
            else
            {
                // Restores the default cursor.
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Получить картинку с диаграммой режимов работы и простоев
        /// </summary>
        /// <returns>Картинка диаграммы режимов работы и простоев</returns>
        public Bitmap GetStartsStopDiagramImage()
        {
            // Selecting page 1 and then page 0 shows both pages once and leaves the first page
            // selected afterwards.
            DiagramsTabControl.SelectedIndex = 1;
            DiagramsTabControl.SelectedIndex = 0;

            MemoryStream stream = new MemoryStream();
            // Docking is cleared so that the fixed 1400×860 size applies to the rendered image.
            // While Fill is set, the docking layout controls the size.
            StartStopChart.Anchor = AnchorStyles.None;
            StartStopChart.Dock = DockStyle.None;
            StartStopChart.Width = 1400;
            StartStopChart.Height = 860;
            // Rendered as BMP into memory rather than to a file.
            StartStopChart.SaveImage(stream, ChartImageFormat.Bmp);
            // Docking is restored to Fill. Anchor stays None, and it has no effect while docked.
            StartStopChart.Dock = DockStyle.Fill;

            // A Bitmap built from a stream needs that stream to stay open for the Bitmap's
            // lifetime, so the MemoryStream is not disposed here.
            return new Bitmap(stream);
        }
        /// <summary>
        /// Получить картинку с диаграммой причин останова
        /// </summary>
        /// <returns>Картинка диаграммы причин останова</returns>
        public Bitmap GetCausesShutdownsDiagramImage()
        {
            // Same page-switch step as in GetStartsStopDiagramImage, leaving page 0 selected.
            DiagramsTabControl.SelectedIndex = 1;
            DiagramsTabControl.SelectedIndex = 0;

            MemoryStream stream = new MemoryStream();
            // Undocks the causes chart so that the fixed size takes effect while it is rendered.
            CausesShutdownsChart.Anchor = AnchorStyles.None;
            CausesShutdownsChart.Dock = DockStyle.None;
            CausesShutdownsChart.Width = 1400;
            CausesShutdownsChart.Height = 860;
            // Renders the causes chart as BMP into memory.
            CausesShutdownsChart.SaveImage(stream, ChartImageFormat.Bmp);
            // Re-docks the chart so that it fills its tab page again.
            CausesShutdownsChart.Dock = DockStyle.Fill;

            // The stream backs the returned Bitmap and is left open for its lifetime.
            return new Bitmap(stream);
        }
        #endregion
    }
}
