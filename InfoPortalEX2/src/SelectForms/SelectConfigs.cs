/*
 * Choice of one configuration when several XML configurations match the archive's ISA: the list
 * shows each file with its device name; OK (or a double click) makes the chosen one SelectedBeus,
 * closing without a choice leaves it null.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Parser;

namespace InfoPortalEX2
{
    public class SelectConfigs : Form
    {
        /// <summary>
        /// Entries are kept in the order the list box items are added, so a list box index picks
        /// the same entry here.
        /// </summary>
        private List<Beus> configs;

        private Label label1;
        private ListBox lbConfigs;
        private Button btnOk;
        private Button btnCancel;

        /// <summary>
        /// Выбранная конфигурация (null, если выбор не сделан).
        /// </summary>
        public Beus SelectedBeus { get; set; }

        public SelectConfigs(List<Beus> configs)
        {
            this.configs = configs;
            InitializeComponent();

            // If IDD is null, the ?. operator yields null, which string concatenation treats as
            // empty, so the item shows only the file name.
            foreach (Beus beus in configs)
                lbConfigs.Items.Add(Path.GetFileName(beus.FileName) + "   " + beus.IDD?.DeviceName);
            if (lbConfigs.Items.Count > 0)
                lbConfigs.SelectedIndex = 0;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // With an empty configs list no item is ever selected, so this return leaves the form
            // open instead of indexing past the list.
            if (lbConfigs.SelectedIndex < 0)
                return;
            SelectedBeus = configs[lbConfigs.SelectedIndex];
            DialogResult = DialogResult.OK;
            Close();
        }

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.lbConfigs = new ListBox();
            this.btnOk = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(8, 8);
            this.label1.Text = LocalizationStringsResources.SelectFormsStrings.SeveralConfigsMatch;
            // 
            // lbConfigs
            // 
            this.lbConfigs.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.lbConfigs.Location = new System.Drawing.Point(8, 28);
            this.lbConfigs.Size = new System.Drawing.Size(480, 160);
            this.lbConfigs.HorizontalScrollbar = true;
            this.lbConfigs.DoubleClick += new EventHandler(this.btnOk_Click);
            // 
            // btnOk
            // 
            this.btnOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnOk.Location = new System.Drawing.Point(312, 196);
            this.btnOk.Size = new System.Drawing.Size(85, 25);
            this.btnOk.Text = "OK";
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(403, 196);
            this.btnCancel.Size = new System.Drawing.Size(85, 25);
            this.btnCancel.Text = LocalizationStringsResources.SelectFormsStrings.Cancel;
            // 
            // SelectConfigs
            // 
            this.AcceptButton = this.btnOk;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(496, 230);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lbConfigs);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = LocalizationStringsResources.LoadImageFormStrings.SelectingConfigurationFile;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
