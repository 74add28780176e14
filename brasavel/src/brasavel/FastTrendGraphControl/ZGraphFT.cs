/*
 * Shows a list of archives on the left of a split view and draws the graph of the selected one on
 * the right. AddFastArchive fills the backing list and the list box together, so one index names
 * the same archive in both. Selecting by object, by date match or by index all end in
 * ShowFastArchive, either directly or through the list box's SelectedIndexChanged event. An
 * archive added without its own project block takes CurrentProjectBlock as it stands at that
 * moment, so that property should be set before archives are added.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using brasavel.FastTrendGraphControl;
using image;

namespace brasavel
{
    /// <summary>
    /// Вкладка быстрых трендов: список архивов быстрых трендов (по дате) и график выбранного
    /// архива (FTZGraphControl).
    /// </summary>
    public class ZGraphFT : UserControl
    {
        /// <summary>
        /// Kept in the same order as the list box items, because ShowFastArchive indexes this list
        /// with the list box's index.
        /// </summary>
        private readonly List<DataForFastTrends> fastArchives = new List<DataForFastTrends>();
        private readonly SplitContainer splitContainer = new SplitContainer();
        private readonly ListBox fastArchivesListBox = new ListBox();
        private readonly FTZGraphControl ftzGraphControl = new FTZGraphControl();

        public ZGraphFT()
        {
            splitContainer.Dock = DockStyle.Fill;
            // With Panel1 fixed, the archive list keeps its 160 px width when the control is
            // resized and only the graph panel grows or shrinks.
            splitContainer.FixedPanel = FixedPanel.Panel1;
            splitContainer.SplitterDistance = 160;
            fastArchivesListBox.Dock = DockStyle.Fill;
            fastArchivesListBox.SelectedIndexChanged += FastArchivesListBox_SelectedIndexChanged;
            ftzGraphControl.Dock = DockStyle.Fill;
            splitContainer.Panel1.Controls.Add(fastArchivesListBox);
            splitContainer.Panel2.Controls.Add(ftzGraphControl);
            Controls.Add(splitContainer);
        }

        /// <summary>
        /// Открытый пакет (образ и конфигурация), к которому относятся архивы.
        /// </summary>
        public ProjectBlock CurrentProjectBlock { get; set; }

        public void AddFastArchive(DataForFastTrends fastArchive)
        {
            // This only fills a missing block. A block already set on the archive is kept, and
            // later changes to CurrentProjectBlock do not reach archives that were already added.
            if (fastArchive.CurrentProjectBlock == null)
            {
                fastArchive.CurrentProjectBlock = CurrentProjectBlock;
            }
            fastArchives.Add(fastArchive);
            // The list box shows each archive through its ToString, which is the same text later
            // passed to the graph as its title.
            fastArchivesListBox.Items.Add(fastArchive);
        }

        /// <summary>
        /// Выбирает архив и строит его график.
        /// </summary>
        public void Selected(DataForFastTrends fastArchive)
        {
            // IndexOf compares with the archive's Equals; an archive that is not in the list gives
            // -1 and is ignored.
            int index = fastArchives.IndexOf(fastArchive);
            if (index != -1)
            {
                SelectFastArhive(index);
            }
        }

        /// <summary>
        /// Номер архива с датой dateTime (с точностью до секунды), -1 - нет такого.
        /// </summary>
        public int FindFastArhive(DateTime dateTime)
        {
            // Matches when the dates are less than one second apart in either direction. For
            // example, an archive at 10:00:00.600 matches 10:00:01.200 (0.6 s apart) but not
            // 10:00:01.700 (1.1 s apart). If several archives fall in that window, the first one
            // wins.
            return fastArchives.FindIndex(fastArchive =>
                Math.Abs((fastArchive.DateTimeTrends - dateTime).TotalSeconds) < 1);
        }

        public void SelectFastArhive(int index)
        {
            // Assigning the index that is already selected would not change the selection, so the
            // graph is drawn here directly; any other index is drawn through SelectedIndexChanged.
            if (fastArchivesListBox.SelectedIndex == index)
            {
                ShowFastArchive(index);
            }
            else
            {
                fastArchivesListBox.SelectedIndex = index;
            }
        }

        private void FastArchivesListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedIndex is -1 when nothing is selected; ShowFastArchive ignores that value.
            ShowFastArchive(fastArchivesListBox.SelectedIndex);
        }

        private void ShowFastArchive(int index)
        {
            // An index of -1 draws nothing and leaves the last graph on screen.
            if (index >= 0 && index < fastArchives.Count)
            {
                ftzGraphControl.CreateGraphFastTrends(fastArchives[index], fastArchives[index].ToString());
            }
        }
    }
}
