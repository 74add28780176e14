using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using brasavel;
using brasavel.CustomGUIComponent;
using image;
using InfoPortalEX2;
using Syncfusion.Windows.Forms.Tools;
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
            Exception failure = null;
            var thread = new Thread(() =>
            {
                try
                {
                    MainForm form = InfoPortalEX2.Program.Start(new[] { archive });
                    try
                    {
                        var tabs = (TabControlAdvEx)typeof(MainForm).GetField("MainTabControlExt", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
                        FieldInfo loaded = typeof(MainForm).GetField("_isMainTabControlExLoaded", BindingFlags.Instance | BindingFlags.NonPublic);
                        DateTime deadline = DateTime.Now.AddSeconds(60);
                        while (!(bool)loaded.GetValue(form) && DateTime.Now < deadline)
                        {
                            Application.DoEvents();
                            Thread.Sleep(20);
                        }

                        var block = Assert.IsType<ProjectBlock>(tabs.Tag);
                        Assert.Equal("sample_isa1234.xml", Path.GetFileName(block.Beus.FileName));
                        Assert.True((bool)loaded.GetValue(form));

                        TabPageAdv journalTab = tabs.TabPages.Cast<TabPageAdv>().Single(t => t.Name == brasavel.LocalizationStringsResources.FileImageStrings.Journal);
                        var journal = Assert.IsType<JournalControl>(journalTab.Controls[0]);
                        Assert.Equal(8, ((DataView)journal.GroupingGrid.DataSource).Count);
                    }
                    finally
                    {
                        form.Dispose();
                    }
                }
                catch (Exception e)
                {
                    failure = e;
                }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();
            File.Delete(config);
            if (createdFolder)
                Directory.Delete(configs, true);
            if (failure != null)
                throw new Exception("Start failed", failure);
        }
    }
}
