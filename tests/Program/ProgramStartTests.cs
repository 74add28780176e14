using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using brasavel;
using brasavel.CustomGUIComponent;
using image;
using Syncfusion.Windows.Forms.Tools;
using Tests.Service;
using Xunit;

namespace Tests.Program
{
    public class ProgramStartTests
    {
        /// <summary>
        /// The program's own start with an archive path as its argument builds the main window,
        /// which opens that archive: the header and the matching configuration from Configs beside
        /// the program, and the journal tab with the archive's rows.
        /// </summary>
        [Fact]
        public void StartWithArchiveArgumentOpensTheArchive()
        {
            string archive = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "arh", "sample.arh");
            // The program looks for its configurations in Configs beside the executable, which in
            // a test run is the test host's folder: the sample configuration is put there.
            string configs = Path.Combine(Application.StartupPath, "Configs");
            string config = Path.Combine(configs, "sample_isa1234.xml");
            bool createdFolder = !Directory.Exists(configs);
            Directory.CreateDirectory(configs);
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Configs", "sample_isa1234.xml"), config, true);
            try
            {
                Ui.WithMainWindow(form =>
                {
                    Ui.WaitLoaded(form);
                    var tabs = Ui.Field<TabControlAdvEx>(form, "MainTabControlExt");
                    var block = Assert.IsType<ProjectBlock>(tabs.Tag);
                    Assert.Equal("sample_isa1234.xml", Path.GetFileName(block.Beus.FileName));
                    TabPageAdv journalTab = tabs.TabPages.Cast<TabPageAdv>().Single(t => t.Name == brasavel.LocalizationStringsResources.FileImageStrings.Journal);
                    var journal = Assert.IsType<JournalControl>(journalTab.Controls[0]);
                    Assert.Equal(8, ((DataView)journal.GroupingGrid.DataSource).Count);
                }, archive);
            }
            finally
            {
                File.Delete(config);
                if (createdFolder)
                    Directory.Delete(configs, true);
            }
        }
    }
}
