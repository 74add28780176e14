/*
 * Window for joining several .arh archives of one device into one archive file. The chosen
 * archives are listed with their field, node and hole numbers, the controller's serial number, the
 * dates of the first and last journal records and the configuration found for them (by ISA in the
 * configuration folders, as the loader does). Save writes one archive: the header and blocks of the
 * newest archive, its journal and launch blocks holding the records of all archives in the order of
 * their first dates (a record an earlier archive already holds is not repeated), and after the
 * configured blocks the fast trends of the older archives that the newest lacks.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using image;
using Parser;
using InfoPortalEX2.LocalizationStringsResources;

namespace InfoPortalEX2
{
    /// <summary>
    /// btnAdd_Click passes the chosen files to AddFiles. AddFiles reads each one with ReadArchive,
    /// which finds its configuration with FindConfig and takes its journal date range from the
    /// records GetRecords cuts. It then keeps only archives that IsSameDevice matches against the
    /// first one in the list. The archives list and the lvFiles rows are appended together and stay
    /// in the same order. btnJoin_Click needs at least two archives and calls Join. Join cuts the
    /// record blocks again with GetRecords, merges them and rewrites the header's block count.
    /// </summary>
    public class JoinArhForm : Form
    {
        /// <summary>
        /// Прочитанный архив: заголовок, блоки данных (без заголовка), конфигурация и даты журнала.
        /// </summary>
        private class JoinedArchive
        {
            public string FileName;
            public string Header;
            /// <summary>
            /// Parsed from Header; supplies the ISA, place, node, hole and serial number that are
            /// compared and shown.
            /// </summary>
            public ImageHead Head;
            /// <summary>
            /// Block 0 (the header) is removed, so the configuration's block positions index this
            /// list directly.
            /// </summary>
            public List<string> Blocks;
            public Beus Beus;
            /// <summary>
            /// These sentinels let the first readable date replace both bounds. An archive with no
            /// readable journal record keeps them and shows empty dates. In Join it then sorts
            /// first by LastDate and last by FirstDate.
            /// </summary>
            public DateTime FirstDate = DateTime.MaxValue;
            public DateTime LastDate = DateTime.MinValue;
        }

        private Settings.Setting config;
        /// <summary>
        /// archives[0] is the reference every later archive must match in IsSameDevice.
        /// </summary>
        private List<JoinedArchive> archives = new List<JoinedArchive>();
        private ImageTools tools = new ImageTools();
        private StandartImage standartImage = new StandartImage();
        /// <summary>
        /// Supplies the OtherDevice_Format message and the texts of btnJoin, btnClose and the form.
        /// </summary>
        private System.ComponentModel.ComponentResourceManager resources;

        private ListView lvFiles;
        private ColumnHeader chFile;
        private ColumnHeader chFieldNumber;
        private ColumnHeader chNodeNumber;
        private ColumnHeader chHoleNumber;
        private ColumnHeader chSerialNumber;
        private ColumnHeader chFirstDate;
        private ColumnHeader chLastDate;
        private ColumnHeader chConfiguration;
        private Button btnAdd;
        private Button btnJoin;
        private Button btnClose;
        private OpenFileDialog openFileDialog;
        private SaveFileDialog saveFileDialog;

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
                AddFiles(openFileDialog.FileNames);
        }

        private void btnJoin_Click(object sender, EventArgs e)
        {
            // Fewer than two archives give nothing to join; AddFiles also keeps btnJoin disabled
            // in that case.
            if (archives.Count < 2)
                return;
            saveFileDialog.Filter = JoinArhFormStrings.SaveFileDialogFilter;
            saveFileDialog.Title = JoinArhFormStrings.SaveFileDialogTitle;
            if (saveFileDialog.ShowDialog(this) == DialogResult.OK)
            {
                Join(saveFileDialog.FileName);
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        /// <summary>
        /// Читает архивы и добавляет их в список. Архив без конфигурации или другого устройства
        /// (не совпадают ISA, номера месторождения, куста, скважины или серийный номер СУ с первым
        /// архивом списка) не добавляется. Ошибки чтения дат записей показываются списком ошибок.
        /// </summary>
        public void AddFiles(IEnumerable<string> files)
        {
            ErrorList errors = new ErrorList();
            foreach (string file in files)
            {
                // A file whose path is already listed is skipped without a message.
                if (archives.Any(a => a.FileName == file))
                    continue;

                JoinedArchive archive;
                try
                {
                    archive = ReadArchive(file, errors);
                }
                catch (Exception ex)
                {
                    // Файл не читается как архив (нет заголовка A0 и т.п.).
                    MessageBox.Show(this, Path.GetFileName(file) + ": " + ex.Message, JoinArhFormStrings.Attention, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    continue;
                }
                // Null means no configuration was found; ReadArchive has already shown its
                // warning.
                if (archive == null)
                    continue;

                if (archives.Count > 0 && !IsSameDevice(archives[0], archive))
                {
                    MessageBox.Show(this, string.Format(resources.GetString("OtherDevice_Format"), Path.GetFileName(file)),
                        JoinArhFormStrings.Attention, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    continue;
                }

                archives.Add(archive);
                // Tag keeps the full path, while the first column shows only the file name.
                lvFiles.Items.Add(new ListViewItem(new string[]
                {
                    Path.GetFileName(file),
                    archive.Head.Place,
                    archive.Head.Node,
                    archive.Head.Hole,
                    archive.Head.SerialNum.ToString(),
                    archive.FirstDate == DateTime.MaxValue ? "" : archive.FirstDate.ToString("dd.MM.yyyy HH:mm:ss"),
                    archive.LastDate == DateTime.MinValue ? "" : archive.LastDate.ToString("dd.MM.yyyy HH:mm:ss"),
                    Path.GetFileName(archive.Beus.FileName)
                }) { Tag = file });
            }
            btnJoin.Enabled = archives.Count > 1;

            // Date conversion errors from every file added in this call are shown together, once.
            if (errors.Errors.Count > 0)
                new ErrorsForm(errors) { StartPosition = FormStartPosition.CenterParent }.ShowDialog(this);
        }

        private static bool IsSameDevice(JoinedArchive a, JoinedArchive b)
        {
            // Requiring the same configuration file lets Join decode every archive's blocks with
            // the newest archive's configuration.
            return a.Head.ISA == b.Head.ISA && a.Head.Place == b.Head.Place && a.Head.Node == b.Head.Node
                && a.Head.Hole == b.Head.Hole && a.Head.SerialNum == b.Head.SerialNum
                && a.Beus.FileName == b.Beus.FileName;
        }

        /// <summary>
        /// Заголовок и блоки архива, его конфигурация и даты первой и последней записи журнала.
        /// </summary>
        private JoinedArchive ReadArchive(string file, ErrorList errors)
        {
            JoinedArchive archive = new JoinedArchive { FileName = file };
            using (FileStream stream = File.OpenRead(file))
                archive.Blocks = tools.ReadBloks(stream);
            // Trim strips whitespace around the header text, which Join later splits on '-'.
            archive.Header = archive.Blocks[0].Trim();
            archive.Head = new ImageHead(archive.Header);
            archive.Blocks.RemoveAt(0);

            archive.Beus = FindConfig(archive.Head);
            if (archive.Beus == null)
            {
                MessageBox.Show(this, JoinArhFormStrings.ConfigFileNotFound + " " + Path.GetFileName(file),
                    JoinArhFormStrings.Attention, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return null;
            }

            // Only the journal (mixed) blocks set the date range; launch blocks are not read for
            // dates.
            foreach (Mixed mixed in archive.Beus.MixedBlocks)
            {
                List<string> records = GetRecords(archive.Blocks, mixed.Position, mixed.Type, mixed.Parametrs.Count);
                // A record starts with mlen marker words followed by hlen head words that hold its
                // time; e.g. with mlen 1 and hlen 3, GetRange takes words 1 to 3.
                int mlen = tools.LengthType(mixed.Type, ImageTools.LenType.MARKER);
                int hlen = tools.LengthType(mixed.Type, ImageTools.LenType.HEAD);
                for (int i = 0; i < records.Count; i++)
                {
                    try
                    {
                        DateTime dt = standartImage.ReadHeadRecordDateTime(mixed.Type, tools.str2ushorts(records[i]).GetRange(mlen, hlen));
                        if (dt < archive.FirstDate) archive.FirstDate = dt;
                        if (dt > archive.LastDate) archive.LastDate = dt;
                    }
                    catch (ImageExeption)
                    {
                        // A record whose time cannot be decoded only adds a caution, numbered from
                        // 1, and leaves the date range unchanged.
                        errors.Add(ErrorDescription.ErrorType.Caution, Path.GetFileName(file) + ": " + string.Format(JoinArhFormStrings.ConversionErrorOfRecord_Format, i + 1));
                    }
                }
            }
            return archive;
        }

        /// <summary>
        /// Конфигурации из папок настроек, ISA которых совпадает с заголовком архива; из нескольких
        /// выбирает пользователь.
        /// </summary>
        private Beus FindConfig(ImageHead head)
        {
            List<Beus> found = new List<Beus>();
            foreach (string folder in config.FoldersXML)
            {
                if (!Directory.Exists(folder))
                    continue;
                foreach (string file in Directory.GetFiles(folder, "*.xml"))
                {
                    Beus beus;
                    try
                    {
                        beus = new Beus(file);
                        beus.ReadConfigHeader();
                        // The header alone decides whether the configuration fits; only a match is
                        // fully parsed. A file that fails either step is skipped without a
                        // message.
                        if (!head.IsCorrectConfig(beus))
                            continue;
                        beus.ParserXML();
                    }
                    catch (Exception)
                    {
                        continue;
                    }
                    // Comparing full paths keeps one entry when the same file is reached through
                    // two listed folders.
                    if (!found.Any(b => Path.GetFullPath(b.FileName) == Path.GetFullPath(beus.FileName)))
                        found.Add(beus);
                }
            }

            // With several matches the user chooses, and whatever SelectedBeus holds after the
            // dialog is returned; with none, FirstOrDefault gives null.
            if (found.Count > 1)
            {
                SelectConfigs selectConfigs = new SelectConfigs(found);
                selectConfigs.ShowDialog(this);
                return selectConfigs.SelectedBeus;
            }
            return found.FirstOrDefault();
        }

        /// <summary>
        /// Записи блока журнала или пусков: по len слов (4 символа на слово), неполный хвост
        /// отбрасывается, как при чтении архива.
        /// </summary>
        private List<string> GetRecords(List<string> blocks, int position, int type, int parametersCount)
        {
            List<string> records = new List<string>();
            // A position the archive lacks, or a type whose CRC length is -1, gives no records.
            if (position >= blocks.Count || tools.LengthType(type, ImageTools.LenType.CRC) == -1)
                return records;
            // The record length in words is marker + head + 1 extra word for type 3 + at least 3
            // parameter words + 1. E.g. marker 1, head 3, type 3 and 2 parameters give 1+3+1+3+1 =
            // 9 words, that is 36 characters; an 80-character block then yields 2 records and the
            // last 8 characters are dropped.
            int len = tools.LengthType(type, ImageTools.LenType.MARKER) + tools.LengthType(type, ImageTools.LenType.HEAD)
                + (type == 3 ? 1 : 0) + Math.Max(parametersCount, 3) + 1;
            string block = blocks[position];
            for (int i = 0; i + len * 4 <= block.Length; i += len * 4)
                records.Add(block.Substring(i, len * 4));
            return records;
        }

        /// <summary>
        /// Объединение архивов списка в файл fileName.
        /// </summary>
        public void Join(string fileName)
        {
            // ordered runs from the earliest first date; OrderBy is stable, so among equal
            // LastDate values the newest is the one added last.
            List<JoinedArchive> ordered = archives.OrderBy(a => a.FirstDate).ToList();
            JoinedArchive newest = archives.OrderBy(a => a.LastDate).Last();
            Beus beus = newest.Beus;
            // A copy, so replacing record blocks does not change the newest archive's own list.
            List<string> blocks = new List<string>(newest.Blocks);

            // Journal and launch blocks both come from the newest archive's configuration and are
            // cut with its record lengths.
            var recordBlocks = beus.MixedBlocks.Select(m => new { m.Position, m.Type, Count = m.Parametrs.Count })
                .Concat(beus.LaunchesBlocks.Select(l => new { l.Position, l.Type, Count = l.Parametrs.Count }));
            foreach (var recordBlock in recordBlocks)
            {
                // A position the newest archive lacks keeps no merged block.
                if (recordBlock.Position >= blocks.Count)
                    continue;
                StringBuilder joined = new StringBuilder();
                // earlier is updated only after an archive's records are appended. A record
                // repeated inside one archive is therefore kept, while a record that an earlier
                // archive held is dropped.
                HashSet<string> earlier = new HashSet<string>();
                foreach (JoinedArchive archive in ordered)
                {
                    List<string> records = GetRecords(archive.Blocks, recordBlock.Position, recordBlock.Type, recordBlock.Count);
                    foreach (string record in records)
                    {
                        if (!earlier.Contains(record))
                            joined.Append(record);
                    }
                    earlier.UnionWith(records);
                }
                // The block becomes the concatenated records in first-date order; a partial tail
                // left over by GetRecords is not carried over.
                blocks[recordBlock.Position] = joined.ToString();
            }

            // Быстрые тренды (первое слово 55xx) старых архивов, которых нет в новом.
            for (int i = ordered.Count - 1; i >= 0; i--)
            {
                if (ordered[i] == newest)
                    continue;
                // Blocks after LastBlokPosition are outside the configured layout; they are
                // scanned here as possible fast trends.
                for (int b = beus.LastBlokPosition + 1; b < ordered[i].Blocks.Count; b++)
                {
                    string block = ordered[i].Blocks[b];
                    // Needs more than 5 words (20 characters) and no identical block already in
                    // the tail. The outer loop walks from the latest first date backwards, so
                    // newer archives' trends are appended before older ones.
                    if (block.Length > 4 * 5 && block.StartsWith("55") && !blocks.Skip(beus.LastBlokPosition + 1).Contains(block))
                        blocks.Add(block);
                }
            }

            // Заголовок нового архива; последнее поле - число блоков.
            List<string> headFields = newest.Header.Split('-').ToList();
            // The count is written as four uppercase hex digits; e.g. 300 blocks become "012C".
            headFields[headFields.Count - 1] = blocks.Count.ToString("X4");

            StringBuilder text = new StringBuilder(string.Join("-", headFields));
            foreach (string block in blocks)
                text.Append(':').Append(block).Append('.');
            // Each block follows a ':' and ends with a '.'; the header starts the text.
            File.WriteAllText(fileName, text.ToString(), Encoding.ASCII);
        }

        private void InitializeComponent()
        {
            this.resources = new System.ComponentModel.ComponentResourceManager(typeof(JoinArhForm));
            this.lvFiles = new ListView();
            this.chFile = new ColumnHeader();
            this.chFieldNumber = new ColumnHeader();
            this.chNodeNumber = new ColumnHeader();
            this.chHoleNumber = new ColumnHeader();
            this.chSerialNumber = new ColumnHeader();
            this.chFirstDate = new ColumnHeader();
            this.chLastDate = new ColumnHeader();
            this.chConfiguration = new ColumnHeader();
            this.btnAdd = new Button();
            this.btnJoin = new Button();
            this.btnClose = new Button();
            this.openFileDialog = new OpenFileDialog();
            this.saveFileDialog = new SaveFileDialog();
            this.SuspendLayout();
            // 
            // lvFiles
            // 
            this.lvFiles.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.lvFiles.Columns.AddRange(new ColumnHeader[] { this.chFile, this.chFieldNumber, this.chNodeNumber, this.chHoleNumber,
                this.chSerialNumber, this.chFirstDate, this.chLastDate, this.chConfiguration });
            this.lvFiles.FullRowSelect = true;
            this.lvFiles.Location = new System.Drawing.Point(8, 8);
            this.lvFiles.Size = new System.Drawing.Size(860, 260);
            this.lvFiles.View = View.Details;
            // 
            // column headers
            // 
            this.chFile.Text = JoinArhFormStrings.File;
            this.chFile.Width = 160;
            this.chFieldNumber.Text = JoinArhFormStrings.FieldNumber;
            this.chFieldNumber.Width = 90;
            this.chNodeNumber.Text = JoinArhFormStrings.NodeNumber;
            this.chNodeNumber.Width = 80;
            this.chHoleNumber.Text = JoinArhFormStrings.HoleNumber;
            this.chHoleNumber.Width = 80;
            this.chSerialNumber.Text = JoinArhFormStrings.SU_SerialNumber;
            this.chSerialNumber.Width = 90;
            this.chFirstDate.Text = JoinArhFormStrings.FirstMeasurementDate;
            this.chFirstDate.Width = 120;
            this.chLastDate.Text = JoinArhFormStrings.LastMeasurementDate;
            this.chLastDate.Width = 120;
            this.chConfiguration.Text = JoinArhFormStrings.Configuration;
            this.chConfiguration.Width = 110;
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
            // btnJoin
            // 
            this.btnJoin.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnJoin.Enabled = false;
            this.btnJoin.Location = new System.Drawing.Point(663, 276);
            this.btnJoin.Size = new System.Drawing.Size(110, 25);
            resources.ApplyResources(this.btnJoin, "btnJoin");
            this.btnJoin.Click += new EventHandler(this.btnJoin_Click);
            // 
            // btnClose
            // 
            this.btnClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnClose.DialogResult = DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(783, 276);
            this.btnClose.Size = new System.Drawing.Size(85, 25);
            resources.ApplyResources(this.btnClose, "btnClose");
            // 
            // JoinArhForm
            // 
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(876, 310);
            this.Controls.Add(this.lvFiles);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.btnJoin);
            this.Controls.Add(this.btnClose);
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            resources.ApplyResources(this, "$this");
            this.ResumeLayout(false);
        }
    }
}
