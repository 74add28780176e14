/*
 * Choice of the part of a long journal to open: LoadForm lists the parts (number, time span and
 * rows of each); OK (or a double click) makes the chosen part SelectedJournalBlockInfo with
 * DialogResult OK.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using image;

namespace InfoPortalEX2
{
    public class SelectJournalBlockForm : Form
    {
        /// <summary>
        /// LoadForm replaces this with the caller's own list, not a copy; its order matches the
        /// list box rows, and btnOk_Click relies on that.
        /// </summary>
        private List<ARH_JournalBlockInfo> blocks = new List<ARH_JournalBlockInfo>();

        private ListBox lbBlocks;
        private Button btnOk;
        private Button btnCancel;

        /// <summary>
        /// Выбранная часть журнала.
        /// </summary>
        public ARH_JournalBlockInfo SelectedJournalBlockInfo { get; set; }

        public SelectJournalBlockForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Заполнение списка частей журнала.
        /// </summary>
        public void LoadForm(List<ARH_JournalBlockInfo> journalBlocks)
        {
            blocks = journalBlocks;
            // Clearing first lets LoadForm be called again on the same form without duplicating
            // rows.
            lbBlocks.Items.Clear();
            // Each row shows the block number, its start and end time as day.month.year
            // hours:minutes:seconds, and its first and last row numbers in parentheses.
            foreach (ARH_JournalBlockInfo block in journalBlocks)
                lbBlocks.Items.Add(string.Format("{0}:   {1:dd.MM.yyyy HH:mm:ss} - {2:dd.MM.yyyy HH:mm:ss}   ({3} - {4})",
                    block.BlockNumber, block.StartDateTime, block.EndDateTime, block.StartRowNumber, block.EndRowNumber));
            if (lbBlocks.Items.Count > 0)
                lbBlocks.SelectedIndex = 0;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // Nothing is selected only when the list is empty; returning here keeps the form open
            // without setting a result.
            if (lbBlocks.SelectedIndex < 0)
                return;
            SelectedJournalBlockInfo = blocks[lbBlocks.SelectedIndex];
            DialogResult = DialogResult.OK;
            Close();
        }

        private void InitializeComponent()
        {
            this.lbBlocks = new ListBox();
            this.btnOk = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            // 
            // lbBlocks
            // 
            this.lbBlocks.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.lbBlocks.Location = new System.Drawing.Point(8, 8);
            this.lbBlocks.Size = new System.Drawing.Size(520, 200);
            this.lbBlocks.DoubleClick += new EventHandler(this.btnOk_Click);
            // 
            // btnOk
            // 
            this.btnOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnOk.Location = new System.Drawing.Point(352, 216);
            this.btnOk.Size = new System.Drawing.Size(85, 25);
            this.btnOk.Text = "OK";
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(443, 216);
            this.btnCancel.Size = new System.Drawing.Size(85, 25);
            this.btnCancel.Text = LocalizationStringsResources.SelectFormsStrings.Cancel;
            // 
            // SelectJournalBlockForm
            // 
            this.AcceptButton = this.btnOk;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(536, 250);
            this.Controls.Add(this.lbBlocks);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = LocalizationStringsResources.SelectFormsStrings.SelectJournalBlock;
            this.ResumeLayout(false);
        }
    }
}
