/*
 * Provides a Windows Forms panel for browsing archive files. A folder tree holds the Desktop, My
 * Documents and every logical drive, and loads subfolders one level ahead so the expand marks
 * appear. Choosing a tree node turns its display path into a real folder path, saves it in
 * FileImagePath and fills the file list through the current extension mask. Choosing a file reads
 * archive header details into the text box. Activating a file sends archives to the host's viewer
 * through delegates and opens other files with the shell. The host must assign every public
 * delegate before the matching action runs, because each one is called with no null check.
 */
namespace brasavel
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Diagnostics;
    using System.Drawing;
    using System.IO;
    using System.Text;
    using System.Text.RegularExpressions;
    using System.Windows.Forms;
    using image;
    using brasavel.LocalizationStringsResources;
    using brasavel.HelperClasses;
    using Parser;
    using Settings;
    public class FileViewer : UserControl
    {
        /// <summary>
        /// Host callback invoked with null sender and null args right after an archive has been
        /// handed to LoadImageFile.
        /// </summary>
        public delegate void ExecuteEventHandler_MouseMoveDelegate(object sender, MouseEventArgs e);

        public ExecuteEventHandler_MouseMoveDelegate ExecuteEvent_MouseMove;
        /// <summary>
        /// Host hook that loads an archive file, given its full path, into the viewer.
        /// </summary>
        public delegate void LoadImageFromFileDelegate(string fileName);

        public LoadImageFromFileDelegate LoadImageFile;
        /// <summary>
        /// Host hooks that store the currently shown folder as the favourite for journals, settings
        /// or Excel files.
        /// </summary>
        public delegate void SaveFilePathDelegate(string fileName);

        public SaveFilePathDelegate SaveJournalPath;
        public SaveFilePathDelegate SaveSettingPath;
        public SaveFilePathDelegate SaveExcelPath;
        /// <summary>
        /// Host hook that switches the host's tab control; archive activation always asks for page
        /// index 1.
        /// </summary>
        public delegate void SetActiveTabPageDelegate(int TabPageIndex);

        public SetActiveTabPageDelegate SetActivePage;
        /// <summary>
        /// Host hooks that return a stored folder path; LoadCofigFilePath supplies the folder
        /// searched for *.xml device configurations.
        /// </summary>
        public delegate string LoadFilePathDelegate();

        public LoadFilePathDelegate LoadJournalPath;

        public LoadFilePathDelegate LoadSettingPath;

        public LoadFilePathDelegate LoadExcelPath;

        public  LoadFilePathDelegate LoadCofigFilePath;
        /// <summary>
        /// Folder currently shown in the list; it stays empty until a tree node is selected, and it
        /// is the base for every file path built from a list item.
        /// </summary>
        private string FileImagePath = "";

        /// <summary>
        /// Only the first entry is ever read as the active mask; "*.*" means every file, otherwise
        /// the entry is searched for each file's extension as a substring.
        /// </summary>
        private List<string> FileExtensionsList = new List<string>();

        /// <summary>
        /// When false, activating list items does nothing, so the panel can serve for browsing and
        /// header preview only.
        /// </summary>
        private bool _isOpenFile = true;
        private IContainer components;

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

        public FileViewer()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Lets the host turn off opening files on double-click or Enter without changing the
        /// selection or preview behaviour.
        /// </summary>
        public bool IsOpenFile
        {
            get => _isOpenFile;
            set => _isOpenFile = value;
        }


        /// <summary>
        /// The tree is built before the "*.*" mask is added; nothing is listed until a node is
        /// selected, so the mask is always present by the time LoadListViewFromDirectory reads its
        /// first entry.
        /// </summary>
        private void FileViewer_Load(object sender, EventArgs e)
        {
            GetDriveTreeView(); //Загружаем в дерево список дисков и папок
            FileExtensionsList.Add("*.*");
            // Widens the mask drop-down to its longest entry so long mask lists are not cut off.
            FileMaskComboBox.DropDownWidth = DropDownWidth(FileMaskComboBox);

        }

        /// <summary>
        /// Roots are added in a fixed order (Desktop, My Documents, then the drives) and each gets
        /// its first level of subfolders right away. The image indices 3, 4 and 0 match the keys
        /// set on TreeViewImageList in InitializeComponent.
        /// </summary>
        private void GetDriveTreeView() //Загружаем в DirectoryTreeView список дисков и папок
        {

            // Drive names come back with a trailing backslash, such as "C:\", and are used as node
            // text unchanged; OpenTreeViewFromPath depends on that form.
            var drives = Directory.GetLogicalDrives();
            DirectoryTreeView.BeginUpdate();
            DirectoryTreeView.Nodes.Clear();

            TreeNode desktop = new TreeNode(FileViewerStrings.Desktop, 3, 3);
            // The localized node text is not a real path, so the actual folder is kept in Tag for
            // later lookups.
            desktop.Tag = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
            DirectoryTreeView.Nodes.Add(desktop);
            GetDirectoriesTreeView(desktop);

            TreeNode MyDocuments = new TreeNode(FileViewerStrings.MyDocuments, 4, 4);
            MyDocuments.Tag = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            DirectoryTreeView.Nodes.Add(MyDocuments);
            GetDirectoriesTreeView(MyDocuments);

            for (var i = 0; i < drives.Length; i++)
            {
                TreeNode node = new TreeNode(drives[i], 0, 0);
                DirectoryTreeView.Nodes.Add(node);
                GetDirectoriesTreeView(node);
            }

            DirectoryTreeView.EndUpdate();
        }

        /// <summary>
        /// Replaces the node's children with its visible subfolders. It maps the tree's display
        /// path to a disk path first: a Desktop root uses its Tag, and a node below it, such as
        /// "Desktop\Projects", becomes Path.Combine(desktop folder, "Projects"). Drive paths are
        /// used as they stand.
        /// </summary>
        private void GetDirectoriesTreeView(TreeNode Node) //загружаем в DirectoryTreeView список папок
        {
            DirectoryInfo[] Dirs = new DirectoryInfo[1];
            Node.Nodes.Clear();
            var FullPath = Node.FullPath;
            if (Node.FullPath == FileViewerStrings.Desktop || Node.FullPath == FileViewerStrings.MyDocuments)
                FullPath = Node.Tag.ToString();
            if (Node.FullPath.Contains(FileViewerStrings.Desktop + "\\"))
            {
                FullPath = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
                var TmpFullPath = Node.FullPath.Replace(FileViewerStrings.Desktop + "\\", "");
                FullPath = Path.Combine(FullPath, TmpFullPath);
            }

            if (Node.FullPath.Contains(FileViewerStrings.MyDocuments + "\\"))
            {
                FullPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                var TmpFullPath = Node.FullPath.Replace(FileViewerStrings.MyDocuments + "\\", "");
                FullPath = Path.Combine(FullPath, TmpFullPath);
            }

            // A blank mapped path is reported to the user and no children are added.
            if (!string.IsNullOrEmpty(FullPath) && FullPath.Trim().Length > 0)
            {
                DirectoryInfo dirInfo = new DirectoryInfo(FullPath);
                try
                {
                    // A folder that cannot be read, such as an empty drive or one without access
                    // rights, leaves the node with no children and no message.
                    Dirs = dirInfo.GetDirectories();
                }
                catch (Exception)
                {
                    return;
                }

                foreach (DirectoryInfo dir in Dirs)
                {
                    if ((dir.Attributes & FileAttributes.Hidden) ==
                        FileAttributes.Hidden) continue; //пропускаем скрытые каталоги

                    // A folder named ixnomex_avo never appears in the tree. Its attributes on disk
                    // are set to Hidden only, so later passes skip it through the hidden check
                    // above.
                    if (dir.Name != "ixnomex_avo")
                    {
                        // Image 1 is the closed folder icon and image 2 the open one, shown while
                        // the node is selected.
                        TreeNode subNode = new TreeNode(dir.Name, 1, 2);
                        Node.Nodes.Add(subNode);
                    }
                    else
                    {
                        dir.Attributes = FileAttributes.Hidden;
                    }
                }
            }
            else
            {
                MessageBox.Show("Некорректный путь: " + FullPath, "Ошибка");
            }
        }

        /// <summary>
        /// Uses the same display-to-disk path mapping as GetDirectoriesTreeView; the two must be
        /// changed together. The result becomes FileImagePath, which the save buttons, the mask
        /// change and file activation all rely on.
        /// </summary>
        private void DirectoryTreeView_AfterSelect(object sender, TreeViewEventArgs e) //Событие выделения узла дерева
        {
            TreeNode eventNode = e.Node;
            var FullPath = eventNode.FullPath;
            if (eventNode.FullPath == FileViewerStrings.Desktop || eventNode.FullPath == FileViewerStrings.MyDocuments)
                FullPath = eventNode.Tag.ToString();
            if (eventNode.FullPath.Contains(FileViewerStrings.Desktop + "\\"))
            {
                FullPath = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
                var TmpFullPath = eventNode.FullPath.Replace(FileViewerStrings.Desktop + "\\", "");
                FullPath = Path.Combine(FullPath, TmpFullPath);
            }

            if (eventNode.FullPath.Contains(FileViewerStrings.MyDocuments + "\\"))
            {
                FullPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                var TmpFullPath = eventNode.FullPath.Replace(FileViewerStrings.MyDocuments + "\\", "");
                FullPath = Path.Combine(FullPath, TmpFullPath);
            }

            FileImagePath = FullPath; //Запоминаем текущую папку
            PathTextBox.Text = FileImagePath;
            LoadListViewFromDirectory(ListViewImageList, FileListView, FullPath, FileExtensionsList);
        }

        /// <summary>
        /// Expanding a node loads the grandchildren, one level below the children being shown, so
        /// each visible child gets its expand mark before it is opened.
        /// </summary>
        private void DirectoryTreeView_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            DirectoryTreeView.BeginUpdate();
            foreach (TreeNode node in e.Node.Nodes) GetDirectoriesTreeView(node);

            DirectoryTreeView.EndUpdate();
        }

        /// <summary>
        /// Each selected item is handled in turn. Archive extensions go to the host viewer and all
        /// other files go to their associated program.
        /// </summary>
        private void FileListView_ItemActivate(object sender, EventArgs e)
        {
            if (!_isOpenFile)
                return;

            foreach (ListViewItem item in FileListView.SelectedItems)
            {
                var fileType = Path.GetExtension(item.Text);
                var pathToFile = Path.Combine(FileImagePath, item.Text);

                if (ArhiveExtensions.AllArhiveFileExtensions.Contains(fileType))
                {
                    try
                    {
                        // The call order matters: the archive is loaded first, then the mouse-move
                        // callback runs with nulls, then the host shows page 1.
                        LoadImageFile.Invoke(pathToFile);
                        ExecuteEvent_MouseMove.Invoke(null, null);
                        SetActivePage(1);
                    }
                    catch (Exception)
                    {
                        // Any failure in the host callbacks stops processing silently, and the
                        // rest of the selected items are not opened.
                        return;
                    }
                }
                else
                {
                    try
                    {
                        // UseShellExecute makes Windows open the file with the program registered
                        // for its extension. A launch error is shown in a message box and the loop
                        // goes on.
                        var myProcess = new Process
                                        {
                            StartInfo =
                            {
                                FileName = pathToFile,
                                UseShellExecute = true
                            }
                        };
                        myProcess.Start();
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message,
                            FileViewerStrings.Attention,
                            MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
            }
        }

        /// <summary>
        /// With several items selected, only the last one in the selection is described, because
        /// the loop overwrites path and type. The header format chosen depends on which archive
        /// family contains the extension.
        /// </summary>
        private void FileListView_SelectedIndexChanged(object sender, EventArgs e)
        {
            var path = "";
            var type = "";
            foreach (ListViewItem item in FileListView.SelectedItems)
            {
                type = Path.GetExtension(item.Text);
                path = Path.Combine(FileImagePath, item.Text);
            }

            if (ArhiveExtensions.OrionArhiveFileExtensions.Contains(type))
            {
                // The wrapper reads only the summary fields it needs, which are then printed one
                // per line as label plus tab-aligned value.
                var arhInfo=new IxnomexEHFParserWrapper.IxnomexEHFImage().GetFastArhiveInfo(path);

                StringBuilder SB=new StringBuilder();
                SB.Append(ImageInfoStrings.ArchiveInfo + ":" + Environment.NewLine);
                SB.Append(ImageInfoStrings.FilePath+":\n"+path + Environment.NewLine);

                SB.Append(ImageInfoStrings.Field + ":\t\t" + arhInfo.Field + Environment.NewLine);
                SB.Append(ImageInfoStrings.Node + ":\t\t\t" + arhInfo.Cluster + Environment.NewLine);
                SB.Append(ImageInfoStrings.Hole + ":\t\t" + arhInfo.Well + Environment.NewLine);

                SB.Append(ImageInfoStrings.SU_Name + ":\t" + arhInfo.NameSU + Environment.NewLine);
                SB.Append(ImageInfoStrings.SU_SerialNumber + ":\t" + arhInfo.SerialNumberSU + Environment.NewLine);
                SB.Append(ImageInfoStrings.SU_ManufactureDate + ":\t" + arhInfo.ManufactureDateSU + Environment.NewLine);

                SB.Append(ImageInfoStrings.KSU_Name + ":\t" + arhInfo.NameKSU + Environment.NewLine);
                SB.Append(ImageInfoStrings.KSU_SoftwareVersion + ":\t" + arhInfo.SoftVersionKSU + Environment.NewLine);
                SB.Append(ImageInfoStrings.KSU_SerialNumber + ":\t" + arhInfo.SerialNumberKSU + Environment.NewLine);
                SB.Append(ImageInfoStrings.KSU_ManufactureDate + ":\t" + arhInfo.ManufactureDateKSU + Environment.NewLine);
                SB.Append(ImageInfoStrings.KSU_SoftwareDate + ":\t" + arhInfo.SoftDateKSU + Environment.NewLine);
                SB.Append(ImageInfoStrings.KSU_SetupSoftwareDate + ":\t" + arhInfo.SetupDateKSU + Environment.NewLine);

                SB.Append(ImageInfoStrings.PowerOnDate + ":\t"+ arhInfo.PowerOnDate+Environment.NewLine);
                SB.Append(ImageInfoStrings.PowerOffDate + ":\t"+ arhInfo.PowerOffDate+Environment.NewLine);
                SB.Append(ImageInfoStrings.KSU_HistoryReadDate + ":\t" + arhInfo.HistoryReadDateKSU + Environment.NewLine);


                FileInfoTextBox.Text = SB.ToString();
            }
            else if (ArhiveExtensions.IxnomexArhiveFileExtensions.Contains(type))
            {
                // Any failure here leaves the text box showing its previous contents. Failures
                // include an unreadable file, a header that does not parse, or no configuration
                // matching the header's ISA, in which case the index below throws.
                try
                {
                    var stream = System.IO.File.OpenRead(Path.Combine(path));
                    // ImageHead parses the header from the open stream. Its ISA value then picks
                    // the matching device configuration.
                    var header = new ImageHead(stream);
                    var CofigFiles = LoadCofigFilePath.Invoke();
                    var BeusListKSU = GetArhiveBeus(header, CofigFiles);
                    // Only the device name comes from the configuration, so the first matching
                    // configuration is the one shown.
                    var head =BeusListKSU[0];



                    StringBuilder SB=new StringBuilder();
                    SB.Append(ImageInfoStrings.ArchiveInfo + ":" + Environment.NewLine);
                    SB.Append(ImageInfoStrings.FilePath+":\t"+"\n" + path + Environment.NewLine);
                    SB.Append(ImageInfoStrings.ISA + ":\t\t" + header.ISA + Environment.NewLine);
                    SB.Append(ImageInfoStrings.Field + ":\t\t" + header.Place + Environment.NewLine);
                    SB.Append(ImageInfoStrings.Node + ":\t\t" + header.Node + Environment.NewLine);
                    SB.Append(ImageInfoStrings.Hole + ":\t\t" + header.Hole + Environment.NewLine);
                    SB.Append(ImageInfoStrings.EV_CreationDate + ":\t" + header.ReadDateKSU + Environment.NewLine);
                    SB.Append(ImageInfoStrings.EV_SerialNumber + ":\t" + header.SerialNum + Environment.NewLine);
                    SB.Append(ImageInfoStrings.EV_DeviceName + ":\t" + head.IDD.DeviceName + Environment.NewLine);
                    SB.Append(ImageInfoStrings.KSU_SoftwareVersion+":\t"+header.SoftVersion + Environment.NewLine);
                    FileInfoTextBox.Text = SB.ToString();
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Builds the device configurations whose ISA equals the archive header's. Every *.xml file
        /// in each existing folder of FoldersXML is read, and the given config folder is added to
        /// the list first. It returns an empty list when nothing matches or the folders are
        /// missing.
        /// </summary>
        private List<Beus> GetArhiveBeus(ImageHead header, string configFiles)
        {
            Setting settings = new Setting();
            settings.FoldersXML.Add(configFiles);
            var paths = new List<string>();
            var beusList = new List<Beus>();
            // Folders that do not exist are skipped and raise no error.
            foreach (var xmlsFiles in settings.FoldersXML)
                if (Directory.Exists(xmlsFiles))
                {
                    var xmls = Directory.GetFiles(xmlsFiles, "*.xml");
                    paths.AddRange(xmls);
                }

            foreach (var xmlFile in paths)
            {
                var tempBeus = new Beus(xmlFile);
                // Only the light header read is done for every file. The full ParserXML pass runs
                // only for files whose ISA matches, which keeps a large config folder cheap to
                // scan.
                tempBeus.ReadConfigHeader();
                if (header.ISA == tempBeus.IDD.ISA)
                {
                    tempBeus.ParserXML();
                    beusList.Add(tempBeus);
                }
            }

            return beusList;
        }

        /// <summary>
        /// These three save handlers pass the folder currently shown to the host, which is an empty
        /// string if no node was ever selected.
        /// </summary>
        private void SaveJournalPathButton_Click(object sender, EventArgs e)
        {
            SaveJournalPath.Invoke(FileImagePath);
        }

        private void SaveSettingPathButton_Click(object sender, EventArgs e)
        {
            SaveSettingPath.Invoke(FileImagePath);
        }

        private void SaveExcelPathButton_Click(object sender, EventArgs e)
        {
            SaveExcelPath.Invoke(FileImagePath);
        }

        /// <summary>
        /// Shows the stored folder and then tries to select it in the tree. A match there fires
        /// AfterSelect, which also updates FileImagePath. The explicit list reload still fills the
        /// list when the path is not found in the tree, although FileImagePath then keeps its old
        /// value.
        /// </summary>
        private void LoadJournalPathButton_Click(object sender, EventArgs e)
        {
            var FilePath =
                LoadJournalPath.Invoke(); //Говорим форме, чтобы она загрузила путь к папке последнего сохранения журнала
            PathTextBox.Text = FilePath; //отображаем путь
            OpenTreeViewFromPath(FilePath); //Атуоматически выделяем путь в дереве и раскрываем
            LoadListViewFromDirectory(ListViewImageList, FileListView, FilePath,
                FileExtensionsList); //Атуоматически отображаем папку
        }

        /// <summary>
        /// Same sequence as the journal button, using the settings folder the host supplies.
        /// </summary>
        private void LoadSettingPathButton_Click(object sender, EventArgs e)
        {
            var FilePath =
                LoadSettingPath.Invoke(); //Говорим форме, чтобы она загрузила путь к папке последнего сохранения отчета
            PathTextBox.Text = FilePath; //отображаем путь
            OpenTreeViewFromPath(FilePath); //Атуоматически выделяем путь в дереве и раскрываем
            LoadListViewFromDirectory(ListViewImageList, FileListView, FilePath,
                FileExtensionsList); //Атуоматически отображаем папку
        }

        /// <summary>
        /// Same sequence as the journal button, using the Excel folder the host supplies.
        /// </summary>
        private void LoadExcelPathButton_Click(object sender, EventArgs e)
        {
            var FilePath =
                LoadExcelPath.Invoke(); //Говорим форме, чтобы она загрузила путь к папке последнего сохранения Excel-файла
            PathTextBox.Text = FilePath; //отображаем путь
            OpenTreeViewFromPath(FilePath); //Атуоматически выделяем путь в дереве и раскрываем
            LoadListViewFromDirectory(ListViewImageList, FileListView, FilePath,
                FileExtensionsList); //Атуоматически отображаем папку
        }

        //--Весь путь  разбиваем на массив и поочереди проверяем совпадают ли ноды в дереве с массивом путей
        private void OpenTreeViewFromPath(string filePath)
        {
            // In regex form the pattern matches a doubled backslash or a single one. For example,
            // "C:\Data\Logs" becomes "C:#Data#Logs" and splits into "C:", "Data", "Logs".
            var pattern = "\\\\\\\\|\\\\";
            var replacement = "#";
            var FilePathArray = Regex.Replace(filePath, pattern, replacement).Split('#');
            // Restores the form of drive node text, so "C:" becomes "C:\" and can match a root
            // drive node. Paths under the Desktop and My Documents roots cannot match those roots'
            // localized text.
            FilePathArray[0] += "\\"; //добовляем обратный слеш для диска
            foreach (TreeNode node in DirectoryTreeView.Nodes)
                SelectTreeNodeAlongPath(node, FilePathArray, 0);
        }

        //--выполняет проверку входит ли текущий путь в дерево, если не входит идем дальше, если входит то выделяем и
        //--проваливаемся  выделяем его и рекурсивно переходим в его подэлементы
        private void SelectTreeNodeAlongPath(TreeNode treeNode, string[] PathArray, int DeptCount)
        {
            if (DeptCount < PathArray.Length && treeNode.Text == PathArray[DeptCount])
            {
                DirectoryTreeView.SelectedNode = treeNode;
                DirectoryTreeView.SelectedNode.Expand();
                DeptCount++;
                DirectoryTreeView.BeginUpdate();
                foreach (TreeNode node in treeNode.Nodes) SelectTreeNodeAlongPath(node, PathArray, DeptCount);
                DirectoryTreeView.EndUpdate();
            }
        }

        /// <summary>
        /// Rebuilds the list for one folder. A fresh 16x16, 24-bit icon list is created on each
        /// call and installed as the list's small images. Icons are keyed by extension, so each
        /// extension's associated icon is pulled from disk only once. A folder that cannot be read
        /// leaves the list cleared, or partly filled if reading stopped midway.
        /// </summary>
        private void LoadListViewFromDirectory(ImageList imageList, ListView listView, string DirectoryPath,
            List<string> admissibleExtensions)
        {
            DirectoryInfo directory;
            try
            {
                // Only an invalid path string fails here. A path that does not exist fails later
                // in GetFiles and is caught below.
                directory = new DirectoryInfo(DirectoryPath);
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
                foreach (FileInfo file in directory.GetFiles())
                    if (file != null)
                    {
                        if (admissibleExtensions[0] == "*.*") //если первый элемент в списке допустимых расширений - все файлы
                        {
                            var item = new ListViewItem(file.Name, 1); //Создаем объект ListView с именем файла 
                            var icon = SystemIcons.WinLogo; //Иконка по умолчанию
                            if (!imageList.Images
                                    .ContainsKey(file
                                        .Extension)) //Если список изображений еще не содержит иконки файла, то получаем иконку файла и добавляем в imageList и списком
                            {
                                icon = Icon.ExtractAssociatedIcon(file.FullName);
                                imageList.Images.Add(file.Extension, icon);
                            }

                            if (ArhiveExtensions.AllArhiveFileExtensions.Contains(file.Extension)
                            ) //Генерим информацию о файлах архивов
                            {
                                item.ImageKey = file.Extension;
                                // Size uses integer division into whole kilobytes: 1536 bytes
                                // shows as "1" and anything under 1024 bytes shows as "0".
                                item.SubItems.Add((file.Length / 1024).ToString() + FileViewerStrings.Kbyte);
                                // Archives get a fixed "journal" type label instead of the
                                // extension.
                                item.SubItems.Add(FileViewerStrings.Journal);
                                item.SubItems.Add(file.LastWriteTime.ToString());
                            }
                            else //Генерим информацию о прочих файлах
                            {
                                item.ImageKey = file.Extension;
                                item.SubItems.Add((file.Length / 1024).ToString() + FileViewerStrings.Kbyte);
                                item.SubItems.Add(FileViewerStrings.File + file.Extension.ToLowerInvariant());
                                item.SubItems.Add(file.LastWriteTime.ToString());
                            }

                            listView.Items.Add(item); //Добавляем запись о файле в ListView
                        }

                        // Substring test on the mask text: with the mask "*.txt;*.log", a file
                        // ending ".log" is listed because ".log" occurs inside the mask.
                        if (admissibleExtensions[0].Contains(file.Extension)
                        ) //если первый элемент в списке допустимых расширений содержит расширение файла
                        {
                            var item = new ListViewItem(file.Name, 1); //Создаем объект ListView с именем файла 
                            var icon = SystemIcons.WinLogo; //Иконка по умолчанию
                            if (!imageList.Images
                                    .ContainsKey(file
                                        .Extension)) //Если список изображений еще не содержит иконки файла, то получаем иконку файла и добавляем в imageList и списком
                            {
                                icon = Icon.ExtractAssociatedIcon(file.FullName);
                                imageList.Images.Add(file.Extension, icon);
                            }

                            if (ArhiveExtensions.AllArhiveFileExtensions.Contains(file.Extension)
                            ) //Генерим информацию о файлах архивов
                            {
                                item.ImageKey = file.Extension;
                                item.SubItems.Add((file.Length / 1024).ToString() + FileViewerStrings.Kbyte);
                                item.SubItems.Add(FileViewerStrings.Journal);
                                item.SubItems.Add(file.LastWriteTime.ToString());
                            }
                            else //Генерим информацию о прочих файлах
                            {
                                item.ImageKey = file.Extension;
                                item.SubItems.Add((file.Length / 1024).ToString() + FileViewerStrings.Kbyte);
                                item.SubItems.Add(FileViewerStrings.File + file.Extension.ToLowerInvariant());
                                item.SubItems.Add(file.LastWriteTime.ToString());
                            }

                            listView.Items.Add(item); //Добавляем запись о файле в ListView
                        }
                    }
            }
            catch
            {
                //ignore
            }

            // EndUpdate sits outside the try so redrawing resumes even after an error while
            // listing files.
            listView.EndUpdate();
        }

        /// <summary>
        /// The chosen mask replaces the whole extension list and the current folder is listed again
        /// at once. The tooltip shows the full mask text, which may be wider than the closed box.
        /// </summary>
        private void FileMaskComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            FileExtensionsList.Clear();
            FileExtensionsList.Add(FileMaskComboBox.SelectedItem.ToString());
            LoadListViewFromDirectory(ListViewImageList, FileListView, FileImagePath, FileExtensionsList);
            ExtensionToolTip.SetToolTip(FileMaskComboBox, FileMaskComboBox.SelectedItem.ToString());
        }

        /// <summary>
        /// Returns the pixel width of the widest item as drawn in the box's own font. Items come
        /// from the resources, so the width follows the localized text.
        /// </summary>
        private int DropDownWidth(ComboBox comboBox)
        {
            var maxWidth = 0;
            var temp = 0;
            for (var i = 0; i < comboBox.Items.Count; i++)
            {
                temp = TextRenderer.MeasureText(comboBox.Items[i].ToString(), comboBox.Font).Width;
                if (temp > maxWidth) maxWidth = temp;
            }

            return maxWidth;
        }

        /// <summary>
        /// Disposes the designer container, which owns the two image lists and the tooltip, before
        /// the base control cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Sizes, positions and texts come from the localized resource file. The tree image keys
        /// are set in the order 0 drive, 1 folder, 2 open folder, 3 desktop, 4 documents, and
        /// tree-building code depends on those indices.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FileViewer));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.DirectoryTreeView = new System.Windows.Forms.TreeView();
            this.TreeViewImageList = new System.Windows.Forms.ImageList(this.components);
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.FileListView = new System.Windows.Forms.ListView();
            this.NameHeader = new System.Windows.Forms.ColumnHeader();
            this.SizeHeader = new System.Windows.Forms.ColumnHeader();
            this.TypeHeader = new System.Windows.Forms.ColumnHeader();
            this.TimeChangeHeader = new System.Windows.Forms.ColumnHeader();
            this.ListViewImageList = new System.Windows.Forms.ImageList(this.components);
            this.FileInfoTextBox = new System.Windows.Forms.TextBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.label2 = new System.Windows.Forms.Label();
            this.PathTextBox = new System.Windows.Forms.TextBox();
            this.FileMaskComboBox = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.LoadExcelPathButton = new System.Windows.Forms.Button();
            this.SaveExcelPathButton = new System.Windows.Forms.Button();
            this.LoadSettingPathButton = new System.Windows.Forms.Button();
            this.SaveSettingPathButton = new System.Windows.Forms.Button();
            this.LoadJournalPathButton = new System.Windows.Forms.Button();
            this.SaveJournalPathButton = new System.Windows.Forms.Button();
            this.ExtensionToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.DirectoryTreeView);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.splitContainer2);
            // 
            // DirectoryTreeView
            // 
            resources.ApplyResources(this.DirectoryTreeView, "DirectoryTreeView");
            this.DirectoryTreeView.ImageList = this.TreeViewImageList;
            this.DirectoryTreeView.Name = "DirectoryTreeView";
            this.DirectoryTreeView.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.DirectoryTreeView_BeforeExpand);
            this.DirectoryTreeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.DirectoryTreeView_AfterSelect);
            // 
            // TreeViewImageList
            // 
            this.TreeViewImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("TreeViewImageList.ImageStream")));
            this.TreeViewImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.TreeViewImageList.Images.SetKeyName(0, "hdd_16x16.ico");
            this.TreeViewImageList.Images.SetKeyName(1, "Folder_16x16.png");
            this.TreeViewImageList.Images.SetKeyName(2, "FolderOpen_16x16.png");
            this.TreeViewImageList.Images.SetKeyName(3, "desktop_16х16.png");
            this.TreeViewImageList.Images.SetKeyName(4, "mydocuments_16х16.png");
            // 
            // splitContainer2
            // 
            this.splitContainer2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.splitContainer2, "splitContainer2");
            this.splitContainer2.Name = "splitContainer2";
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.FileListView);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.FileInfoTextBox);
            // 
            // FileListView
            // 
            this.FileListView.BackColor = System.Drawing.SystemColors.Window;
            this.FileListView.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.FileListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.NameHeader,
            this.SizeHeader,
            this.TypeHeader,
            this.TimeChangeHeader});
            resources.ApplyResources(this.FileListView, "FileListView");
            this.FileListView.FullRowSelect = true;
            this.FileListView.GridLines = true;
            this.FileListView.HideSelection = false;
            this.FileListView.Name = "FileListView";
            this.FileListView.ShowItemToolTips = true;
            this.FileListView.SmallImageList = this.ListViewImageList;
            this.FileListView.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.FileListView.UseCompatibleStateImageBehavior = false;
            this.FileListView.View = System.Windows.Forms.View.Details;
            this.FileListView.ItemActivate += new System.EventHandler(this.FileListView_ItemActivate);
            this.FileListView.SelectedIndexChanged += new System.EventHandler(this.FileListView_SelectedIndexChanged);
            // 
            // NameHeader
            // 
            resources.ApplyResources(this.NameHeader, "NameHeader");
            // 
            // SizeHeader
            // 
            resources.ApplyResources(this.SizeHeader, "SizeHeader");
            // 
            // TypeHeader
            // 
            resources.ApplyResources(this.TypeHeader, "TypeHeader");
            // 
            // TimeChangeHeader
            // 
            resources.ApplyResources(this.TimeChangeHeader, "TimeChangeHeader");
            // 
            // ListViewImageList
            // 
            this.ListViewImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;
            resources.ApplyResources(this.ListViewImageList, "ListViewImageList");
            this.ListViewImageList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // FileInfoTextBox
            // 
            this.FileInfoTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.FileInfoTextBox, "FileInfoTextBox");
            this.FileInfoTextBox.Name = "FileInfoTextBox";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.splitContainer1, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel3, 0, 2);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.label2, 2, 0);
            this.tableLayoutPanel2.Controls.Add(this.PathTextBox, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.FileMaskComboBox, 3, 0);
            this.tableLayoutPanel2.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // PathTextBox
            // 
            resources.ApplyResources(this.PathTextBox, "PathTextBox");
            this.PathTextBox.Name = "PathTextBox";
            this.PathTextBox.ReadOnly = true;
            // 
            // FileMaskComboBox
            // 
            resources.ApplyResources(this.FileMaskComboBox, "FileMaskComboBox");
            this.FileMaskComboBox.FormattingEnabled = true;
            this.FileMaskComboBox.Items.AddRange(new object[] {
            resources.GetString("FileMaskComboBox.Items"),
            resources.GetString("FileMaskComboBox.Items1")});
            this.FileMaskComboBox.Name = "FileMaskComboBox";
            this.FileMaskComboBox.SelectedIndexChanged += new System.EventHandler(this.FileMaskComboBox_SelectedIndexChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // tableLayoutPanel3
            // 
            resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
            this.tableLayoutPanel3.Controls.Add(this.LoadExcelPathButton, 2, 2);
            this.tableLayoutPanel3.Controls.Add(this.SaveExcelPathButton, 0, 2);
            this.tableLayoutPanel3.Controls.Add(this.LoadSettingPathButton, 2, 1);
            this.tableLayoutPanel3.Controls.Add(this.SaveSettingPathButton, 0, 1);
            this.tableLayoutPanel3.Controls.Add(this.LoadJournalPathButton, 2, 0);
            this.tableLayoutPanel3.Controls.Add(this.SaveJournalPathButton, 0, 0);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            // 
            // LoadExcelPathButton
            // 
            resources.ApplyResources(this.LoadExcelPathButton, "LoadExcelPathButton");
            this.LoadExcelPathButton.Name = "LoadExcelPathButton";
            this.LoadExcelPathButton.UseVisualStyleBackColor = true;
            this.LoadExcelPathButton.Click += new System.EventHandler(this.LoadExcelPathButton_Click);
            // 
            // SaveExcelPathButton
            // 
            resources.ApplyResources(this.SaveExcelPathButton, "SaveExcelPathButton");
            this.SaveExcelPathButton.Name = "SaveExcelPathButton";
            this.SaveExcelPathButton.UseVisualStyleBackColor = true;
            this.SaveExcelPathButton.Click += new System.EventHandler(this.SaveExcelPathButton_Click);
            // 
            // LoadSettingPathButton
            // 
            resources.ApplyResources(this.LoadSettingPathButton, "LoadSettingPathButton");
            this.LoadSettingPathButton.Name = "LoadSettingPathButton";
            this.LoadSettingPathButton.UseVisualStyleBackColor = true;
            this.LoadSettingPathButton.Click += new System.EventHandler(this.LoadSettingPathButton_Click);
            // 
            // SaveSettingPathButton
            // 
            resources.ApplyResources(this.SaveSettingPathButton, "SaveSettingPathButton");
            this.SaveSettingPathButton.Name = "SaveSettingPathButton";
            this.SaveSettingPathButton.UseVisualStyleBackColor = true;
            this.SaveSettingPathButton.Click += new System.EventHandler(this.SaveSettingPathButton_Click);
            // 
            // LoadJournalPathButton
            // 
            resources.ApplyResources(this.LoadJournalPathButton, "LoadJournalPathButton");
            this.LoadJournalPathButton.Name = "LoadJournalPathButton";
            this.LoadJournalPathButton.UseVisualStyleBackColor = true;
            this.LoadJournalPathButton.Click += new System.EventHandler(this.LoadJournalPathButton_Click);
            // 
            // SaveJournalPathButton
            // 
            resources.ApplyResources(this.SaveJournalPathButton, "SaveJournalPathButton");
            this.SaveJournalPathButton.Name = "SaveJournalPathButton";
            this.SaveJournalPathButton.UseVisualStyleBackColor = true;
            this.SaveJournalPathButton.Click += new System.EventHandler(this.SaveJournalPathButton_Click);
            // 
            // FileViewer
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "FileViewer";
            this.Load += new System.EventHandler(this.FileViewer_Load);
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
            this.ResumeLayout(false);

    }

        #endregion
    }
}
