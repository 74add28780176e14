/*
 * Window for joining several .arh archives of one device into one archive file: the archives are
 * chosen with the open dialog and listed; the program configuration is kept for reading them.
 */
using System;
using System.IO;
using System.Windows.Forms;
using InfoPortalEX2.LocalizationStringsResources;

namespace InfoPortalEX2
{
    public class JoinArhForm : Form
    {
        private Settings.Setting config;

        private ListView lvFiles;
        private ColumnHeader chFile;
        private Button btnAdd;
        private Button btnClose;
        private OpenFileDialog openFileDialog;

        public JoinArhForm(Settings.Setting config)
        {
            this.config = config;
            InitializeComponent();
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            openFileDialog.Filter = JoinArhFormStrings.OpenFileDialogFilter;
            openFileDialog.Title = JoinArhFormStrings.OpenFileDialogTitle;
            if (openFileDialog.ShowDialog(this) == DialogResult.OK)
            {
                foreach (string file in openFileDialog.FileNames)
                    lvFiles.Items.Add(new ListViewItem(Path.GetFileName(file)) { Tag = file });
            }
        }

        private void InitializeComponent()
        {
            this.lvFiles = new ListView();
            this.chFile = new ColumnHeader();
            this.btnAdd = new Button();
            this.btnClose = new Button();
            this.openFileDialog = new OpenFileDialog();
            this.SuspendLayout();
            // 
            // lvFiles
            // 
            this.lvFiles.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.lvFiles.Columns.Add(this.chFile);
            this.lvFiles.FullRowSelect = true;
            this.lvFiles.Location = new System.Drawing.Point(8, 8);
            this.lvFiles.Size = new System.Drawing.Size(560, 260);
            this.lvFiles.View = View.Details;
            // 
            // chFile
            // 
            this.chFile.Text = JoinArhFormStrings.File;
            this.chFile.Width = 540;
            // 
            // btnAdd
            // 
            this.btnAdd.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.btnAdd.Location = new System.Drawing.Point(8, 276);
            this.btnAdd.Size = new System.Drawing.Size(110, 25);
            this.btnAdd.Text = JoinArhFormStrings.Selection + "...";
            this.btnAdd.Click += new EventHandler(this.btnAdd_Click);
            // 
            // openFileDialog
            // 
            this.openFileDialog.Multiselect = true;
            // 
            // btnClose
            // 
            this.btnClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnClose.DialogResult = DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(483, 276);
            this.btnClose.Size = new System.Drawing.Size(85, 25);
            this.btnClose.Text = "Закрыть";
            // 
            // JoinArhForm
            // 
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(576, 310);
            this.Controls.Add(this.lvFiles);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.btnClose);
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Объединение архивов";
            this.ResumeLayout(false);
        }
    }
}
