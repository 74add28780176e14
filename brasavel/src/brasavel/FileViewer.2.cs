/*
 * Builds a three-pane browser: a folder tree on the left, a file list on the right, and a text box
 * that shows header details of the selected archive file. The tree loads one level ahead of what
 * is expanded, and selecting a node turns its tree path into a real folder path. That path is kept
 * in FileImagePath and feeds the file list, the opening of files and the three "save path"
 * buttons. All work outside the control is done through public delegate fields set by the host:
 * loading an archive, switching the tab page, forwarding a mouse-move, and loading or saving the
 * folders stored for journals, settings and spreadsheets.
 */
namespace brasavel
{
    using brasavel.HelperClasses;
    using Parser;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.IO;
    using System.Text;
    using System.Text.RegularExpressions;
    using System.Windows.Forms;

    public class FileViewer : UserControl
    {
        public FileViewer()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Returns the pixel width of the widest item text, measured in the combo box's own font,
        /// so the drop-down list can be made wide enough to show the longest mask; an empty item
        /// list gives 0.
        /// </summary>
        private int DropDownWidth(ComboBox comboBox)
        {
            int val = 0;
            for (int i = 0; i < comboBox.Items.Count; i++)
            {
                int val2 = TextRenderer.MeasureText(comboBox.Items[i].ToString(), comboBox.Font).Width;
                if (val2 > val)
                {
                    val = val2;
                }
            }
            return val;
        }

        /// <summary>
        /// Turns the selected node's display path into a folder on disk, shows it and lists its
        /// files. FullPath joins the node texts with a backslash, so for the root "Desktop" the
        /// real folder comes from Tag. For "Desktop\Work\A" the prefix is stripped and "Work\A" is
        /// joined to the desktop folder. The documents root is handled the same way. Drive children
        /// keep FullPath as is, for example "C:\\Data", because the drive text "C:\" already ends
        /// in a backslash.
        /// </summary>
        private void DirectoryTreeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            TreeNode node = e.Node;
            string path = node.FullPath;
            if ((node.FullPath == brasavel.LocalizationStringsResources.FileViewerStrings.Desktop) || (node.FullPath == brasavel.LocalizationStringsResources.FileViewerStrings.MyDocuments))
            {
                path = node.Tag.ToString();
            }
            if (node.FullPath.Contains(brasavel.LocalizationStringsResources.FileViewerStrings.Desktop + @"\"))
            {
                path = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
                string str2 = node.FullPath.Replace(brasavel.LocalizationStringsResources.FileViewerStrings.Desktop + @"\", "");
                string str3 = Path.Combine(path, str2);
                path = str3;
            }
            if (node.FullPath.Contains(brasavel.LocalizationStringsResources.FileViewerStrings.MyDocuments + @"\"))
            {
                path = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                string str4 = node.FullPath.Replace(brasavel.LocalizationStringsResources.FileViewerStrings.MyDocuments + @"\", "");
                string str5 = Path.Combine(path, str4);
                path = str5;
            }
            // FileImagePath changes only here, so every later file path and every saved folder
            // path comes from the last node selected.
            this.FileImagePath = path;
            this.PathTextBox.Text = this.FileImagePath;
            this.LoadListViewFromDirectory(this.ListViewImageList, this.FileListView, path, this.FileExtensionsList);
        }

        /// <summary>
        /// Only the expanded node's own children exist at this point, so each child is filled with
        /// its subfolders now, which gives it an expand mark when it has any. Each expand rebuilds
        /// those grandchild lists from disk, and BeginUpdate/EndUpdate stops the tree from
        /// redrawing once per child.
        /// </summary>
        private void DirectoryTreeView_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            this.DirectoryTreeView.BeginUpdate();
            foreach (TreeNode node in e.Node.Nodes)
            {
                this.GetDirectoriesTreeView(node);
            }
            this.DirectoryTreeView.EndUpdate();
        }

        /// <summary>
        /// components owns the image lists and tooltip created in InitializeComponent, so they are
        /// disposed together with the control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Runs on double-click or Enter in the file list, and does nothing while IsOpenFile is
        /// false. Archive files go to the host through LoadImageFile, which is followed by a null
        /// mouse-move and a switch to tab page 1. Any other file is opened by the shell with its
        /// associated program.
        /// </summary>
        private void FileListView_ItemActivate(object sender, EventArgs e)
        {
            if (this._isOpenFile)
            {
                foreach (ListViewItem item in this.FileListView.SelectedItems)
                {
                    string extension = Path.GetExtension(item.Text);
                    string fileName = Path.Combine(this.FileImagePath, item.Text);
                    if (HelperClasses.ArhiveExtensions.AllArhiveFileExtensions.Contains(extension))
                    {
                        try
                        {
                            this.LoadImageFile(fileName);
                            this.ExecuteEvent_MouseMove(null, null);
                            this.SetActivePage(1);
                        }
                        catch (Exception)
                        {
                            // Any failure of the archive load or of the host delegates ends the
                            // whole handler, so the remaining selected items are not opened.
                            return;
                        }
                    }
                    else
                    {
                        try
                        {
                            Process process = new Process();
                            process.StartInfo.FileName = fileName;
                            // UseShellExecute lets a document path such as a .xlsx be opened
                            // through its file association and not as an executable.
                            process.StartInfo.UseShellExecute = true;
                            process.Start();
                        }
                        catch (Exception exception2)
                        {
                            // A shell failure, for example an extension with no associated
                            // program, is shown to the user and the loop moves on to the next
                            // selected item.
                            MessageBox.Show(exception2.Message, brasavel.LocalizationStringsResources.FileViewerStrings.Attention, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Fills the info box for the selected file. When several items are selected, the loop
        /// keeps only the last one. Two archive families are read in different ways: one through
        /// the native quick header reader, and the other by parsing the image header and matching
        /// it to an XML device configuration.
        /// </summary>
        private void FileListView_SelectedIndexChanged(object sender, EventArgs e)
        {
            string filePath = "";
            string item = "";
            foreach (ListViewItem item2 in this.FileListView.SelectedItems)
            {
                item = Path.GetExtension(item2.Text);
                filePath = Path.Combine(this.FileImagePath, item2.Text);
            }
            // No try block guards this branch, so any exception from GetFastArhiveInfo leaves this
            // handler. The tab characters roughly line up the values after labels of different
            // lengths.
            if (HelperClasses.ArhiveExtensions.OrionArhiveFileExtensions.Contains(item))
            {
                brasavel.IxnomexEHFParserWrapper.ARHIVE_INFO get_fast_arhive_info = brasavel.IxnomexEHFParserWrapper.IxnomexEHFImage.GetFastArhiveInfo(filePath);
                StringBuilder builder = new StringBuilder();
                builder.Append(brasavel.LocalizationStringsResources.ImageInfoStrings.ArchiveInfo + ":" + Environment.NewLine);
                builder.Append(brasavel.LocalizationStringsResources.ImageInfoStrings.FilePath + ":\n" + filePath + Environment.NewLine);
                builder.Append(brasavel.LocalizationStringsResources.ImageInfoStrings.Field + ":\t\t" + get_fast_arhive_info.Field + Environment.NewLine);
                builder.Append(brasavel.LocalizationStringsResources.ImageInfoStrings.Node + ":\t\t\t" + get_fast_arhive_info.Cluster + Environment.NewLine);
                builder.Append(brasavel.LocalizationStringsResources.ImageInfoStrings.Hole + ":\t\t" + get_fast_arhive_info.Well + Environment.NewLine);
                builder.Append(brasavel.LocalizationStringsResources.ImageInfoStrings.SU_Name + ":\t" + get_fast_arhive_info.NameSU + Environment.NewLine);
                builder.Append(brasavel.LocalizationStringsResources.ImageInfoStrings.SU_SerialNumber + ":\t" + get_fast_arhive_info.SerialNumberSU + Environment.NewLine);
                builder.Append(brasavel.LocalizationStringsResources.ImageInfoStrings.SU_ManufactureDate + ":\t" + get_fast_arhive_info.ManufactureDateSU + Environment.NewLine);
                builder.Append(brasavel.LocalizationStringsResources.ImageInfoStrings.KSU_Name + ":\t" + get_fast_arhive_info.NameKSU + Environment.NewLine);
                builder.Append(brasavel.LocalizationStringsResources.ImageInfoStrings.KSU_SoftwareVersion + ":\t" + get_fast_arhive_info.SoftVersionKSU + Environment.NewLine);
                builder.Append(brasavel.LocalizationStringsResources.ImageInfoStrings.KSU_SerialNumber + ":\t" + get_fast_arhive_info.SerialNumberKSU + Environment.NewLine);
                builder.Append(brasavel.LocalizationStringsResources.ImageInfoStrings.KSU_ManufactureDate + ":\t" + get_fast_arhive_info.ManufactureDateKSU + Environment.NewLine);
                builder.Append(brasavel.LocalizationStringsResources.ImageInfoStrings.KSU_SoftwareDate + ":\t" + get_fast_arhive_info.SoftDateKSU + Environment.NewLine);
                builder.Append(brasavel.LocalizationStringsResources.ImageInfoStrings.KSU_SetupSoftwareDate + ":\t" + get_fast_arhive_info.SetupDateKSU + Environment.NewLine);
                builder.Append(brasavel.LocalizationStringsResources.ImageInfoStrings.PowerOnDate + ":\t" + get_fast_arhive_info.PowerOnDate + Environment.NewLine);
                builder.Append(brasavel.LocalizationStringsResources.ImageInfoStrings.PowerOffDate + ":\t" + get_fast_arhive_info.PowerOffDate + Environment.NewLine);
                builder.Append(brasavel.LocalizationStringsResources.ImageInfoStrings.KSU_HistoryReadDate + ":\t" + get_fast_arhive_info.HistoryReadDateKSU + Environment.NewLine);
                this.FileInfoTextBox.Text = builder.ToString();
            }
            else if (HelperClasses.ArhiveExtensions.IxnomexArhiveFileExtensions.Contains(item))
            {
                try
                {
                    // LoadCofigFilePath is a host delegate that returns the folder searched for
                    // XML device configurations.
                    Stream stream = File.OpenRead(filePath);
                    image.ImageHead header = new image.ImageHead(stream);
                    string configFiles = this.LoadCofigFilePath();
                    // Only the first configuration whose ISA matches the header is used. When none
                    // match, indexing [0] throws and the empty catch leaves the info box showing
                    // its previous text, which is also what happens on any read or parse error.
                    Beus beus = this.GetArhiveBeus(header, configFiles)[0];
                    StringBuilder builder2 = new StringBuilder();
                    builder2.Append(brasavel.LocalizationStringsResources.ImageInfoStrings.ArchiveInfo + ":" + Environment.NewLine);
                    builder2.Append(brasavel.LocalizationStringsResources.ImageInfoStrings.FilePath + ":\t\n" + filePath + Environment.NewLine);
                    builder2.Append(brasavel.LocalizationStringsResources.ImageInfoStrings.ISA + ":\t\t" + header.ISA.ToString() + Environment.NewLine);
                    builder2.Append(brasavel.LocalizationStringsResources.ImageInfoStrings.Field + ":\t\t" + header.Place + Environment.NewLine);
                    builder2.Append(brasavel.LocalizationStringsResources.ImageInfoStrings.Node + ":\t\t" + header.Node + Environment.NewLine);
                    builder2.Append(brasavel.LocalizationStringsResources.ImageInfoStrings.Hole + ":\t\t" + header.Hole + Environment.NewLine);
                    builder2.Append(brasavel.LocalizationStringsResources.ImageInfoStrings.EV_CreationDate + ":\t" + header.ReadDateKSU.ToString() + Environment.NewLine);
                    builder2.Append(brasavel.LocalizationStringsResources.ImageInfoStrings.EV_SerialNumber + ":\t" + header.SerialNum.ToString() + Environment.NewLine);
                    builder2.Append(brasavel.LocalizationStringsResources.ImageInfoStrings.EV_DeviceName + ":\t" + beus.IDD.DeviceName + Environment.NewLine);
                    builder2.Append(brasavel.LocalizationStringsResources.ImageInfoStrings.KSU_SoftwareVersion + ":\t" + header.SoftVersion + Environment.NewLine);
                    this.FileInfoTextBox.Text = builder2.ToString();
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Replaces the filter with the single chosen mask, reloads the current folder with it, and
        /// puts the full mask in a tooltip in case the box is too narrow to show it.
        /// </summary>
        private void FileMaskComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.FileExtensionsList.Clear();
            this.FileExtensionsList.Add(this.FileMaskComboBox.SelectedItem.ToString());
            this.LoadListViewFromDirectory(this.ListViewImageList, this.FileListView, this.FileImagePath, this.FileExtensionsList);
            this.ExtensionToolTip.SetToolTip(this.FileMaskComboBox, this.FileMaskComboBox.SelectedItem.ToString());
        }

        /// <summary>
        /// Builds the root nodes and sets the initial mask to "*.*". LoadListViewFromDirectory
        /// reads index 0 of FileExtensionsList, so the list must hold one entry before any folder
        /// is listed.
        /// </summary>
        private void FileViewer_Load(object sender, EventArgs e)
        {
            this.GetDriveTreeView();
            this.FileExtensionsList.Add("*.*");
            this.FileMaskComboBox.DropDownWidth = this.DropDownWidth(this.FileMaskComboBox);
        }

        /// <summary>
        /// Gathers every *.xml file in the configuration folders and returns the devices whose ISA
        /// matches the archive header. Only the header of each file is read at first. The full
        /// ParserXML runs only on files that match, so folders with many configurations stay quick.
        /// Folders that do not exist are skipped, and the result keeps the order returned by
        /// Directory.GetFiles.
        /// </summary>
        private List<Beus> GetArhiveBeus(image.ImageHead header, string configFiles)
        {
            Settings.Setting setting = new Settings.Setting();
            setting.FoldersXML.Add(configFiles);
            List<string> list = new List<string>();
            List<Beus> list2 = new List<Beus>();
            foreach (string str in setting.FoldersXML)
            {
                if (Directory.Exists(str))
                {
                    string[] files = Directory.GetFiles(str, "*.xml");
                    list.AddRange(files);
                }
            }
            foreach (string str2 in list)
            {
                Beus item = new Beus(str2);
                item.ReadConfigHeader();
                if (header.ISA == item.IDD.ISA)
                {
                    item.ParserXML();
                    list2.Add(item);
                }
            }
            return list2;
        }

        /// <summary>
        /// Rebuilds a node's children from its subfolders on disk. It maps Desktop and My Documents
        /// paths to real folders in the same way as DirectoryTreeView_AfterSelect, so both methods
        /// must change together. The children are cleared first, so when listing fails, for example
        /// on access denied or an empty drive, the node is left with no children and no expand
        /// mark.
        /// </summary>
        private void GetDirectoriesTreeView(TreeNode Node)
        {
            DirectoryInfo[] infoArray = new DirectoryInfo[1];
            Node.Nodes.Clear();
            string path = Node.FullPath;
            if ((Node.FullPath == brasavel.LocalizationStringsResources.FileViewerStrings.Desktop) || (Node.FullPath == brasavel.LocalizationStringsResources.FileViewerStrings.MyDocuments))
            {
                path = Node.Tag.ToString();
            }
            if (Node.FullPath.Contains(brasavel.LocalizationStringsResources.FileViewerStrings.Desktop + @"\"))
            {
                path = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
                string str2 = Node.FullPath.Replace(brasavel.LocalizationStringsResources.FileViewerStrings.Desktop + @"\", "");
                string str3 = Path.Combine(path, str2);
                path = str3;
            }
            if (Node.FullPath.Contains(brasavel.LocalizationStringsResources.FileViewerStrings.MyDocuments + @"\"))
            {
                path = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                string str4 = Node.FullPath.Replace(brasavel.LocalizationStringsResources.FileViewerStrings.MyDocuments + @"\", "");
                string str5 = Path.Combine(path, str4);
                path = str5;
            }
            // An empty or blank resolved path is reported in a message box with the path, and the
            // node gets no children.
            if (!string.IsNullOrEmpty(path) && (path.Trim().Length > 0))
            {
                DirectoryInfo info = new DirectoryInfo(path);
                try
                {
                    infoArray = info.GetDirectories();
                }
                catch (Exception)
                {
                    return;
                }
                foreach (DirectoryInfo info2 in infoArray)
                {
                    // Hidden folders are left out of the tree. A folder named ixnomex_avo is also
                    // not added, and its attributes are set to Hidden.
                    if ((info2.Attributes & FileAttributes.Hidden) != FileAttributes.Hidden)
                    {
                        if (info2.Name != "ixnomex_avo")
                        {
                            // Image 1 is the closed folder and image 2 the open folder shown while
                            // the node is selected, matching the key order set in
                            // InitializeComponent.
                            TreeNode node2 = new TreeNode(info2.Name, 1, 2);
                            Node.Nodes.Add(node2);
                        }
                        else
                        {
                            info2.Attributes = FileAttributes.Hidden;
                        }
                    }
                }
            }
            else
            {
                MessageBox.Show("Некорректный путь: " + path, "Ошибка");
            }
        }

        /// <summary>
        /// Builds the top level: Desktop (image 3) and My Documents (image 4), whose Tag holds the
        /// real folder path, then one node per logical drive (image 0). Each root is filled one
        /// level deep right away so it shows an expand mark, and deeper levels are added lazily by
        /// BeforeExpand.
        /// </summary>
        private void GetDriveTreeView()
        {
            string[] logicalDrives = Directory.GetLogicalDrives();
            this.DirectoryTreeView.BeginUpdate();
            this.DirectoryTreeView.Nodes.Clear();
            TreeNode node = new TreeNode(brasavel.LocalizationStringsResources.FileViewerStrings.Desktop, 3, 3);
            node.Tag = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
            this.DirectoryTreeView.Nodes.Add(node);
            this.GetDirectoriesTreeView(node);
            TreeNode node2 = new TreeNode(brasavel.LocalizationStringsResources.FileViewerStrings.MyDocuments, 4, 4);
            node2.Tag = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            this.DirectoryTreeView.Nodes.Add(node2);
            this.GetDirectoriesTreeView(node2);
            foreach (string str in logicalDrives)
            {
                TreeNode node3 = new TreeNode(str, 0, 0);
                this.DirectoryTreeView.Nodes.Add(node3);
                this.GetDirectoriesTreeView(node3);
            }
            this.DirectoryTreeView.EndUpdate();
        }

        /// <summary>
        /// Designer layout: a top row with the read-only path box and the mask combo box, the tree
        /// and the file list with the info box in nested split panels, and a bottom grid of load
        /// and save buttons. It also wires every event handler used here. The TreeViewImageList key
        /// order (drive, folder, open folder, desktop, documents) gives the image indices used when
        /// tree nodes are created.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager manager = new ComponentResourceManager(typeof(brasavel.FileViewer));
            this.splitContainer1 = new SplitContainer();
            this.DirectoryTreeView = new TreeView();
            this.TreeViewImageList = new ImageList(this.components);
            this.splitContainer2 = new SplitContainer();
            this.FileListView = new ListView();
            this.NameHeader = new ColumnHeader();
            this.SizeHeader = new ColumnHeader();
            this.TypeHeader = new ColumnHeader();
            this.TimeChangeHeader = new ColumnHeader();
            this.ListViewImageList = new ImageList(this.components);
            this.FileInfoTextBox = new TextBox();
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.tableLayoutPanel2 = new TableLayoutPanel();
            this.label2 = new Label();
            this.PathTextBox = new TextBox();
            this.FileMaskComboBox = new ComboBox();
            this.label1 = new Label();
            this.tableLayoutPanel3 = new TableLayoutPanel();
            this.LoadExcelPathButton = new Button();
            this.SaveExcelPathButton = new Button();
            this.LoadSettingPathButton = new Button();
            this.SaveSettingPathButton = new Button();
            this.LoadJournalPathButton = new Button();
            this.SaveJournalPathButton = new Button();
            this.ExtensionToolTip = new ToolTip(this.components);
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            base.SuspendLayout();
            this.splitContainer1.BorderStyle = BorderStyle.FixedSingle;
            manager.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Panel1.Controls.Add(this.DirectoryTreeView);
            this.splitContainer1.Panel2.Controls.Add(this.splitContainer2);
            manager.ApplyResources(this.DirectoryTreeView, "DirectoryTreeView");
            this.DirectoryTreeView.ImageList = this.TreeViewImageList;
            this.DirectoryTreeView.Name = "DirectoryTreeView";
            this.DirectoryTreeView.BeforeExpand += new TreeViewCancelEventHandler(this.DirectoryTreeView_BeforeExpand);
            this.DirectoryTreeView.AfterSelect += new TreeViewEventHandler(this.DirectoryTreeView_AfterSelect);
            this.TreeViewImageList.ImageStream = (ImageListStreamer) manager.GetObject("TreeViewImageList.ImageStream");
            this.TreeViewImageList.TransparentColor = Color.Transparent;
            this.TreeViewImageList.Images.SetKeyName(0, "hdd_16x16.ico");
            this.TreeViewImageList.Images.SetKeyName(1, "Folder_16x16.png");
            this.TreeViewImageList.Images.SetKeyName(2, "FolderOpen_16x16.png");
            this.TreeViewImageList.Images.SetKeyName(3, "desktop_16х16.png");
            this.TreeViewImageList.Images.SetKeyName(4, "mydocuments_16х16.png");
            this.splitContainer2.BorderStyle = BorderStyle.FixedSingle;
            manager.ApplyResources(this.splitContainer2, "splitContainer2");
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Panel1.Controls.Add(this.FileListView);
            this.splitContainer2.Panel2.Controls.Add(this.FileInfoTextBox);
            this.FileListView.BackColor = SystemColors.Window;
            this.FileListView.BorderStyle = BorderStyle.FixedSingle;
            this.FileListView.Columns.AddRange(new ColumnHeader[] { this.NameHeader, this.SizeHeader, this.TypeHeader, this.TimeChangeHeader });
            manager.ApplyResources(this.FileListView, "FileListView");
            this.FileListView.FullRowSelect = true;
            this.FileListView.GridLines = true;
            this.FileListView.Name = "FileListView";
            this.FileListView.ShowItemToolTips = true;
            this.FileListView.SmallImageList = this.ListViewImageList;
            this.FileListView.Sorting = SortOrder.Ascending;
            this.FileListView.UseCompatibleStateImageBehavior = false;
            this.FileListView.View = View.Details;
            this.FileListView.ItemActivate += new EventHandler(this.FileListView_ItemActivate);
            this.FileListView.SelectedIndexChanged += new EventHandler(this.FileListView_SelectedIndexChanged);
            manager.ApplyResources(this.NameHeader, "NameHeader");
            manager.ApplyResources(this.SizeHeader, "SizeHeader");
            manager.ApplyResources(this.TypeHeader, "TypeHeader");
            manager.ApplyResources(this.TimeChangeHeader, "TimeChangeHeader");
            this.ListViewImageList.ColorDepth = ColorDepth.Depth24Bit;
            manager.ApplyResources(this.ListViewImageList, "ListViewImageList");
            this.ListViewImageList.TransparentColor = Color.Transparent;
            this.FileInfoTextBox.BorderStyle = BorderStyle.FixedSingle;
            manager.ApplyResources(this.FileInfoTextBox, "FileInfoTextBox");
            this.FileInfoTextBox.Name = "FileInfoTextBox";
            manager.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.splitContainer1, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel3, 0, 2);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            manager.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.label2, 2, 0);
            this.tableLayoutPanel2.Controls.Add(this.PathTextBox, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.FileMaskComboBox, 3, 0);
            this.tableLayoutPanel2.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            manager.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            manager.ApplyResources(this.PathTextBox, "PathTextBox");
            this.PathTextBox.Name = "PathTextBox";
            this.PathTextBox.ReadOnly = true;
            manager.ApplyResources(this.FileMaskComboBox, "FileMaskComboBox");
            this.FileMaskComboBox.FormattingEnabled = true;
            this.FileMaskComboBox.Items.AddRange(new object[] { manager.GetString("FileMaskComboBox.Items"), manager.GetString("FileMaskComboBox.Items1") });
            this.FileMaskComboBox.Name = "FileMaskComboBox";
            this.FileMaskComboBox.SelectedIndexChanged += new EventHandler(this.FileMaskComboBox_SelectedIndexChanged);
            manager.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            manager.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
            this.tableLayoutPanel3.Controls.Add(this.LoadExcelPathButton, 2, 2);
            this.tableLayoutPanel3.Controls.Add(this.SaveExcelPathButton, 0, 2);
            this.tableLayoutPanel3.Controls.Add(this.LoadSettingPathButton, 2, 1);
            this.tableLayoutPanel3.Controls.Add(this.SaveSettingPathButton, 0, 1);
            this.tableLayoutPanel3.Controls.Add(this.LoadJournalPathButton, 2, 0);
            this.tableLayoutPanel3.Controls.Add(this.SaveJournalPathButton, 0, 0);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            manager.ApplyResources(this.LoadExcelPathButton, "LoadExcelPathButton");
            this.LoadExcelPathButton.Name = "LoadExcelPathButton";
            this.LoadExcelPathButton.UseVisualStyleBackColor = true;
            this.LoadExcelPathButton.Click += new EventHandler(this.LoadExcelPathButton_Click);
            manager.ApplyResources(this.SaveExcelPathButton, "SaveExcelPathButton");
            this.SaveExcelPathButton.Name = "SaveExcelPathButton";
            this.SaveExcelPathButton.UseVisualStyleBackColor = true;
            this.SaveExcelPathButton.Click += new EventHandler(this.SaveExcelPathButton_Click);
            manager.ApplyResources(this.LoadSettingPathButton, "LoadSettingPathButton");
            this.LoadSettingPathButton.Name = "LoadSettingPathButton";
            this.LoadSettingPathButton.UseVisualStyleBackColor = true;
            this.LoadSettingPathButton.Click += new EventHandler(this.LoadSettingPathButton_Click);
            manager.ApplyResources(this.SaveSettingPathButton, "SaveSettingPathButton");
            this.SaveSettingPathButton.Name = "SaveSettingPathButton";
            this.SaveSettingPathButton.UseVisualStyleBackColor = true;
            this.SaveSettingPathButton.Click += new EventHandler(this.SaveSettingPathButton_Click);
            manager.ApplyResources(this.LoadJournalPathButton, "LoadJournalPathButton");
            this.LoadJournalPathButton.Name = "LoadJournalPathButton";
            this.LoadJournalPathButton.UseVisualStyleBackColor = true;
            this.LoadJournalPathButton.Click += new EventHandler(this.LoadJournalPathButton_Click);
            manager.ApplyResources(this.SaveJournalPathButton, "SaveJournalPathButton");
            this.SaveJournalPathButton.Name = "SaveJournalPathButton";
            this.SaveJournalPathButton.UseVisualStyleBackColor = true;
            this.SaveJournalPathButton.Click += new EventHandler(this.SaveJournalPathButton_Click);
            manager.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(this.tableLayoutPanel1);
            this.Name = "FileViewer";
            base.Load += new EventHandler(this.FileViewer_Load);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.Panel2.PerformLayout();
            this.splitContainer2.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.tableLayoutPanel3.ResumeLayout(false);
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Asks the host for the stored spreadsheet folder, shows it, walks the tree to it, and
        /// lists its files. FileImagePath changes only when the tree walk selects a node through
        /// AfterSelect.
        /// </summary>
        private void LoadExcelPathButton_Click(object sender, EventArgs e)
        {
            string filePath = this.LoadExcelPath();
            this.PathTextBox.Text = filePath;
            this.OpenTreeViewFromPath(filePath);
            this.LoadListViewFromDirectory(this.ListViewImageList, this.FileListView, filePath, this.FileExtensionsList);
        }

        /// <summary>
        /// Same flow as the spreadsheet button, using the stored journal folder.
        /// </summary>
        private void LoadJournalPathButton_Click(object sender, EventArgs e)
        {
            string filePath = this.LoadJournalPath();
            this.PathTextBox.Text = filePath;
            this.OpenTreeViewFromPath(filePath);
            this.LoadListViewFromDirectory(this.ListViewImageList, this.FileListView, filePath, this.FileExtensionsList);
        }

        /// <summary>
        /// Lists the files of a folder with an icon, size, type and last-write time. An invalid
        /// path makes the DirectoryInfo constructor throw, and the method returns before clearing,
        /// so the old list stays visible. The imageList argument is replaced by a new 16x16 list on
        /// every call, and icons are cached in it by extension, so the associated icon is read from
        /// disk only for the first file of each extension.
        /// </summary>
        private void LoadListViewFromDirectory(ImageList imageList, ListView listView, string DirectoryPath, List<string> admissibleExtensions)
        {
            DirectoryInfo info;
            ListViewItem item;
            try
            {
                info = new DirectoryInfo(DirectoryPath);
            }
            catch (Exception)
            {
                return;
            }
            listView.Items.Clear();
            imageList = new ImageList();
            imageList.ImageSize = new Size(16, 16);
            imageList.ColorDepth = ColorDepth.Depth24Bit;
            listView.SmallImageList = imageList;
            listView.BeginUpdate();
            try
            {
                foreach (FileInfo info2 in info.GetFiles())
                {
                    if (info2 != null)
                    {
                        // Index 0 holds the active mask. "*.*" shows every file. Any other mask is
                        // matched by substring, so mask "*.txt" contains ".txt" and shows that
                        // file. A file with no extension has an empty Extension, which Contains
                        // always finds.
                        if (admissibleExtensions[0] == "*.*")
                        {
                            item = new ListViewItem(info2.Name, 1);
                            Icon image = SystemIcons.WinLogo;
                            if (!imageList.Images.ContainsKey(info2.Extension))
                            {
                                image = Icon.ExtractAssociatedIcon(info2.FullName);
                                imageList.Images.Add(info2.Extension, image);
                            }
                            if (HelperClasses.ArhiveExtensions.AllArhiveFileExtensions.Contains(info2.Extension))
                            {
                                item.ImageKey = info2.Extension;
                                // Size is whole kilobytes rounded down by integer division: 1500
                                // bytes gives "1", and anything under 1024 bytes gives "0".
                                item.SubItems.Add((info2.Length / 1024L).ToString() + brasavel.LocalizationStringsResources.FileViewerStrings.Kbyte);
                                // Archive files get the journal type label, while other files get
                                // the file label followed by their extension in lower case.
                                item.SubItems.Add(brasavel.LocalizationStringsResources.FileViewerStrings.Journal);
                                item.SubItems.Add(info2.LastWriteTime.ToString());
                            }
                            else
                            {
                                item.ImageKey = info2.Extension;
                                item.SubItems.Add((info2.Length / 1024L).ToString() + brasavel.LocalizationStringsResources.FileViewerStrings.Kbyte);
                                item.SubItems.Add(brasavel.LocalizationStringsResources.FileViewerStrings.File + info2.Extension.ToLowerInvariant());
                                item.SubItems.Add(info2.LastWriteTime.ToString());
                            }
                            listView.Items.Add(item);
                        }
                        else if (admissibleExtensions[0].Contains(info2.Extension))
                        {
                            item = new ListViewItem(info2.Name, 1);
                            Icon icon2 = SystemIcons.WinLogo;
                            if (!imageList.Images.ContainsKey(info2.Extension))
                            {
                                icon2 = Icon.ExtractAssociatedIcon(info2.FullName);
                                imageList.Images.Add(info2.Extension, icon2);
                            }
                            if (HelperClasses.ArhiveExtensions.AllArhiveFileExtensions.Contains(info2.Extension))
                            {
                                item.ImageKey = info2.Extension;
                                item.SubItems.Add((info2.Length / 1024L).ToString() + brasavel.LocalizationStringsResources.FileViewerStrings.Kbyte);
                                item.SubItems.Add(brasavel.LocalizationStringsResources.FileViewerStrings.Journal);
                                item.SubItems.Add(info2.LastWriteTime.ToString());
                            }
                            else
                            {
                                item.ImageKey = info2.Extension;
                                item.SubItems.Add((info2.Length / 1024L) + brasavel.LocalizationStringsResources.FileViewerStrings.Kbyte);
                                item.SubItems.Add(brasavel.LocalizationStringsResources.FileViewerStrings.File + info2.Extension.ToLowerInvariant());
                                item.SubItems.Add(info2.LastWriteTime.ToString());
                            }
                            listView.Items.Add(item);
                        }
                    }
                }
            }
            catch
            {
            }
            // The empty catch above swallows errors such as access denied on GetFiles, which
            // leaves the list empty or partly filled, and EndUpdate still runs so the list
            // repaints.
            listView.EndUpdate();
        }

        /// <summary>
        /// Same flow as the spreadsheet button, using the stored settings folder.
        /// </summary>
        private void LoadSettingPathButton_Click(object sender, EventArgs e)
        {
            string filePath = this.LoadSettingPath();
            this.PathTextBox.Text = filePath;
            this.OpenTreeViewFromPath(filePath);
            this.LoadListViewFromDirectory(this.ListViewImageList, this.FileListView, filePath, this.FileExtensionsList);
        }

        /// <summary>
        /// Walks down the tree along PathArray, one segment per depth. A node whose text equals the
        /// segment at this depth is selected and expanded, and every child of it is tried against
        /// the next segment. Selecting fires AfterSelect, and expanding fires BeforeExpand, which
        /// fills the next level before the loop reaches it. The deepest node that matches stays
        /// selected, so the walk stops at the first segment with no matching folder.
        /// </summary>
        private void OpenTreeViewCustomNode_TEST(TreeNode treeNode, string[] PathArray, int DeptCount)
        {
            if (DeptCount < PathArray.Length)
            {
                if (treeNode.Text == PathArray[DeptCount])
                {
                    this.DirectoryTreeView.SelectedNode = treeNode;
                    this.DirectoryTreeView.SelectedNode.Expand();
                    DeptCount++;
                    this.DirectoryTreeView.BeginUpdate();
                    foreach (TreeNode node in treeNode.Nodes)
                    {
                        this.OpenTreeViewCustomNode_TEST(node, PathArray, DeptCount);
                    }
                    this.DirectoryTreeView.EndUpdate();
                }
            }
        }

        /// <summary>
        /// Splits a folder path into the texts of tree nodes. Both "\\" and "\" become "#", so
        /// "C:\\Data\Logs" and "C:\Data\Logs" both split into "C:", "Data" and "Logs". A backslash
        /// is added back to the first part to give "C:\", the text of a drive node. Every root node
        /// is tried, and only one whose text matches the first part goes deeper.
        /// </summary>
        private void OpenTreeViewFromPath(string filePath)
        {
            string pattern = @"\\\\|\\";
            string replacement = @"#";
            string[] strArray = Regex.Replace(filePath, pattern, replacement).Split(new char[] { '#' });
            strArray[0] = strArray[0] + @"\";
            foreach (TreeNode node in this.DirectoryTreeView.Nodes)
            {
                this.OpenTreeViewCustomNode_TEST(node, strArray, 0);
            }
        }

        /// <summary>
        /// Passes FileImagePath, the folder last selected in the tree, to the host for storage.
        /// Before any selection it is an empty string.
        /// </summary>
        private void SaveExcelPathButton_Click(object sender, EventArgs e)
        {
            this.SaveExcelPath(this.FileImagePath);
        }

        private void SaveJournalPathButton_Click(object sender, EventArgs e)
        {
            this.SaveJournalPath(this.FileImagePath);
        }

        private void SaveSettingPathButton_Click(object sender, EventArgs e)
        {
            this.SaveSettingPath(this.FileImagePath);
        }

        /// <summary>
        /// Public delegate fields are filled in by the host. Most handlers call them without a null
        /// check, so they must be set before the user clicks a button or opens an archive.
        /// </summary>
        public brasavel.FileViewer.ExecuteEventHandler_MouseMoveDelegate ExecuteEvent_MouseMove;
        /// <summary>
        /// Resolved disk path of the selected tree node. Files listed in the view are found by
        /// joining this path with their item text.
        /// </summary>
        private string FileImagePath = "";
        /// <summary>
        /// Holds one mask at index 0, set in FileViewer_Load and replaced by the mask combo box.
        /// </summary>
        private List<string> FileExtensionsList = new List<string>();
        /// <summary>
        /// Returns the folder that holds the XML device configurations used to describe archive
        /// headers.
        /// </summary>
        public brasavel.FileViewer.LoadFilePathDelegate LoadCofigFilePath;
        public brasavel.FileViewer.LoadImageFromFileDelegate LoadImageFile;
        public brasavel.FileViewer.LoadFilePathDelegate LoadJournalPath;
        public brasavel.FileViewer.LoadFilePathDelegate LoadSettingPath;
        public brasavel.FileViewer.LoadFilePathDelegate LoadExcelPath;
        public brasavel.FileViewer.SaveFilePathDelegate SaveJournalPath;
        public brasavel.FileViewer.SaveFilePathDelegate SaveSettingPath;
        public brasavel.FileViewer.SaveFilePathDelegate SaveExcelPath;
        /// <summary>
        /// Receives the tab page index; 1 is passed after an archive has been loaded.
        /// </summary>
        public brasavel.FileViewer.SetActiveTabPageDelegate SetActivePage;
        /// <summary>
        /// Starts as true, so activating an item opens it until the host turns this off through
        /// IsOpenFile.
        /// </summary>
        private bool _isOpenFile = true;
        private IContainer components = null;
        private TableLayoutPanel tableLayoutPanel1;
        private SplitContainer splitContainer1;
        private SplitContainer splitContainer2;
        private TableLayoutPanel tableLayoutPanel2;
        private TableLayoutPanel tableLayoutPanel3;
        private Label label2;
        private TextBox PathTextBox;
        private ComboBox FileMaskComboBox;
        private Label label1;
        private TreeView DirectoryTreeView;
        private ListView FileListView;
        private TextBox FileInfoTextBox;
        private Button LoadExcelPathButton;
        private Button SaveExcelPathButton;
        private Button LoadSettingPathButton;
        private Button SaveSettingPathButton;
        private Button LoadJournalPathButton;
        private Button SaveJournalPathButton;
        private ColumnHeader NameHeader;
        private ColumnHeader SizeHeader;
        private ColumnHeader TypeHeader;
        private ColumnHeader TimeChangeHeader;
        private ImageList TreeViewImageList;
        private ImageList ListViewImageList;
        private ToolTip ExtensionToolTip;

        /// <summary>
        /// When false, activating items in the file list does nothing, while browsing and the info
        /// box still work.
        /// </summary>
        public bool IsOpenFile
        {
            get
            {
                return this._isOpenFile;
            }
            set
            {
                this._isOpenFile = value;
            }
        }

        public delegate void ExecuteEventHandler_MouseMoveDelegate(object sender, MouseEventArgs e);

        /// <summary>
        /// Host callback that returns a stored folder path, used for the configuration, journal,
        /// settings and spreadsheet folders.
        /// </summary>
        public delegate string LoadFilePathDelegate();

        public delegate void LoadImageFromFileDelegate(string fileName);

        /// <summary>
        /// Host callback that receives a folder path to store.
        /// </summary>
        public delegate void SaveFilePathDelegate(string fileName);

        public delegate void SetActiveTabPageDelegate(int TabPageIndex);
    }
}
