/*
 * Settings window. The IFormSerrings pages come first (the first one is shown on opening); the
 * last tab edits the folders searched for configuration XML files (Setting.FoldersXML, the Configs
 * folder beside the program first). OK writes the folders into the configuration object and
 * applies every page; the caller saves the configuration file.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using brasavel.Settings;
using InfoPortalEX2.SettingsFormControls;

namespace InfoPortalEX2
{
    public class SettingsForm : Form
    {
        /// <summary>
        /// The caller's configuration object, changed in place. Only btnOk_Click writes to it, so
        /// Cancel leaves FoldersXML as it was.
        /// </summary>
        private Settings.Setting config;
        /// <summary>
        /// Pages in tab order; btnOk_Click applies them in this order.
        /// </summary>
        private List<IFormSerrings> pages = new List<IFormSerrings>();

        private TabControl tabControl;
        private TabPage tpFolders;
        private ListBox lbFolders;
        private Button btnAddFolder;
        private Button btnRemoveFolder;
        private Button btnOk;
        private Button btnCancel;
        private FolderBrowserDialog folderBrowserDialog;

        /// <summary>
        /// Конструктор окна настроек с конфигурацией программы.
        /// </summary>
        public SettingsForm(Settings.Setting config)
        {
            this.config = config;
            // Must run before the folder list is filled and pages are added, because both steps
            // use controls created there.
            InitializeComponent();

            foreach (string folder in config.FoldersXML)
                lbFolders.Items.Add(folder);

            AddPage(new GeneralSettingsControl());
        }

        /// <summary>
        /// Страница настроек на отдельной вкладке, перед вкладкой папок: страница читает свои
        /// значения при первом показе (Load), а Apply записывает то, что она показывает, поэтому
        /// она должна быть показана до OK.
        /// </summary>
        private void AddPage(IFormSerrings page)
        {
            pages.Add(page);
            TabPage tp = new TabPage(page.NameFormSetting);
            page.UControl.Dock = DockStyle.Fill;
            tp.Controls.Add(page.UControl);
            // Inserting at pages.Count - 1 puts each page after the earlier ones and before the
            // folders tab. The first page goes to index 0 and pushes folders to 1; a second page
            // would go to 1.
            tabControl.TabPages.Insert(pages.Count - 1, tp);
            // Reselecting index 0 after each insert keeps the first page on view when the window
            // opens.
            tabControl.SelectedIndex = 0;
        }

        private void btnAddFolder_Click(object sender, EventArgs e)
        {
            // A folder already in the list by exact string match is not added again. Cancelling
            // the dialog adds nothing.
            if (folderBrowserDialog.ShowDialog(this) == DialogResult.OK && !lbFolders.Items.Contains(folderBrowserDialog.SelectedPath))
                lbFolders.Items.Add(folderBrowserDialog.SelectedPath);
        }

        private void btnRemoveFolder_Click(object sender, EventArgs e)
        {
            // Папка Configs рядом с программой (первая) остается всегда.
            if (lbFolders.SelectedIndex > 0)
                lbFolders.Items.RemoveAt(lbFolders.SelectedIndex);
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // The list is rebuilt from the box, so additions, removals and the box's order, with
            // Configs first, become the configuration's list.
            config.FoldersXML.Clear();
            foreach (string folder in lbFolders.Items)
                config.FoldersXML.Add(folder);

            foreach (IFormSerrings page in pages)
                page.Apply();

            // The OK result is what the caller checks. Cancel returns through btnCancel's own
            // DialogResult without running this method.
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Controls are built in code. ApplyResources runs after each control's properties are set,
        /// so values found in the form's resources take precedence.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SettingsForm));
            this.tabControl = new TabControl();
            this.tpFolders = new TabPage();
            this.lbFolders = new ListBox();
            this.btnAddFolder = new Button();
            this.btnRemoveFolder = new Button();
            this.btnOk = new Button();
            this.btnCancel = new Button();
            this.folderBrowserDialog = new FolderBrowserDialog();
            this.tabControl.SuspendLayout();
            this.tpFolders.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl
            // 
            this.tabControl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.tabControl.Controls.Add(this.tpFolders);
            this.tabControl.Location = new System.Drawing.Point(8, 8);
            this.tabControl.Size = new System.Drawing.Size(520, 300);
            // 
            // tpFolders
            // 
            // Sized as the tab control shows it before the anchored controls are placed on it.
            this.tpFolders.Size = new System.Drawing.Size(512, 274);
            this.tpFolders.Controls.Add(this.lbFolders);
            this.tpFolders.Controls.Add(this.btnAddFolder);
            this.tpFolders.Controls.Add(this.btnRemoveFolder);
            resources.ApplyResources(this.tpFolders, "tpFolders");
            // 
            // lbFolders
            // 
            this.lbFolders.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.lbFolders.Location = new System.Drawing.Point(6, 6);
            this.lbFolders.Size = new System.Drawing.Size(390, 250);
            this.lbFolders.HorizontalScrollbar = true;
            // 
            // btnAddFolder
            // 
            this.btnAddFolder.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnAddFolder.Location = new System.Drawing.Point(402, 6);
            this.btnAddFolder.Size = new System.Drawing.Size(104, 25);
            resources.ApplyResources(this.btnAddFolder, "btnAddFolder");
            this.btnAddFolder.Click += new EventHandler(this.btnAddFolder_Click);
            // 
            // btnRemoveFolder
            // 
            this.btnRemoveFolder.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnRemoveFolder.Location = new System.Drawing.Point(402, 37);
            this.btnRemoveFolder.Size = new System.Drawing.Size(104, 25);
            resources.ApplyResources(this.btnRemoveFolder, "btnRemoveFolder");
            this.btnRemoveFolder.Click += new EventHandler(this.btnRemoveFolder_Click);
            // 
            // btnOk
            // 
            this.btnOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnOk.Location = new System.Drawing.Point(352, 316);
            this.btnOk.Size = new System.Drawing.Size(85, 25);
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(443, 316);
            this.btnCancel.Size = new System.Drawing.Size(85, 25);
            resources.ApplyResources(this.btnCancel, "btnCancel");
            // 
            // SettingsForm
            // 
            this.AcceptButton = this.btnOk;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(536, 350);
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            resources.ApplyResources(this, "$this");
            this.tabControl.ResumeLayout(false);
            this.tpFolders.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
