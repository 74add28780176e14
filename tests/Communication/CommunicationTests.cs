using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using brasavel.CustomGUIComponent;
using devusi;
using image;
using InfoPortalEX2;
using InfoPortalEX2.CommunicationWindow;
using Tests.Service;
using Xunit;

namespace Tests.Communication
{
    /// <summary>
    /// The Service menu's device windows against the USI stand-in (stubs/UsiDevice), started per test
    /// on its own pseudo-terminal with the viewer's sample archive (its configuration, ISA 1234, is the
    /// sample configuration, put in Configs beside the program, the test host). The program starts as
    /// it does itself; the port and the folders for saved files are the user settings the windows read.
    /// </summary>
    [Collection("Service menus")]
    public class CommunicationTests : IDisposable
    {
        static readonly string Data = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data");
        static readonly string Archive = Path.Combine(Data, "arh", "sample.arh");

        /// <summary>Header and block 0 (the settings) of the sample archive, and the name the windows give its files.</summary>
        static readonly string Header = File.ReadAllText(Archive).Split(':')[0];
        static readonly string Block0 = File.ReadAllText(Archive).Split(':', '.')[1];
        const string Name = "М-е00001 Куст00002 скв00003(№";

        static readonly string Configs = Path.Combine(Application.StartupPath, "Configs");

        readonly string dir = Path.Combine(Path.GetTempPath(), "comm-" + Guid.NewGuid().ToString("N"));
        readonly string port;
        Process device;

        public CommunicationTests()
        {
            Directory.CreateDirectory(dir);
            // Left in place afterwards: tests of other collections read it at the same time.
            Directory.CreateDirectory(Configs);
            File.Copy(Path.Combine(Data, "parser", "sample_isa1234.xml"), Path.Combine(Configs, "sample_isa1234.xml"), true);
            port = Path.Combine(dir, "port");
            Ui.UserSettings["PortName"] = port;
            Ui.UserSettings["TimeOUT"] = 1000;
            Ui.UserSettings["ResponsePeriod"] = 1;
            Ui.UserSettings["FolderSavedJournal"] = dir;
            Ui.UserSettings["FolderSavedSetting"] = dir;
        }

        public void Dispose()
        {
            if (device != null)
                EndDevice();
            Directory.Delete(dir, true);
        }

        static string Strings(string key)
        {
            Type strings = typeof(MainForm).Assembly.GetType("InfoPortalEX2.LocalizationStringsResources.CommunicationDeviceFormStrings");
            return (string)strings.GetProperty(key, BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public).GetValue(null);
        }

        void StartDevice(params string[] archives)
        {
            device = Process.Start(new ProcessStartInfo("mono", string.Format("\"{0}\" --link \"{1}\" {2}",
                Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "UsiDevice.exe"), port, string.Join(" ", archives.Select(a => "\"" + a + "\""))))
            { UseShellExecute = false, RedirectStandardOutput = true });
            Assert.StartsWith("ready", device.StandardOutput.ReadLine());
        }

        /// <summary>Ends the stand-in: its line goes away, as when the cable is pulled.</summary>
        void EndDevice()
        {
            device.Kill();
            device.WaitForExit();
            device = null;
        }

        /// <summary>Clicks a command button of the communication window and waits for its status text.</summary>
        static void Command(CommunicationDeviceForm window, string button, string complete)
        {
            ToolStripItem status = Ui.Field<ToolStripItem>(window, "CommandsStatusToolStripStatusLabel");
            status.Text = "";
            Ui.Click(window, button);
            Ui.WaitFor(() => status.Text == Strings(complete), complete);
        }

        /// <summary>Starts the program and opens Service / Communication with the recorder.</summary>
        static void WithCommunicationWindow(Action<MainForm, CommunicationDeviceForm> body)
        {
            Ui.WithMainWindow(main =>
            {
                var window = Ui.Field<CommunicationDeviceForm>(main, "communicationForm");
                try
                {
                    Ui.Click(main, "CommunicationToolStripMenuItem");
                    body(main, window);
                }
                finally
                {
                    // Stops the device's connection checks (the button is on only while connected).
                    Ui.Click(window, "DisconnectionButton");
                    window.Dispose();
                }
            });
        }

        static void Connect(MainForm main, CommunicationDeviceForm window)
        {
            Ui.Click(window, "ConnectionButton");
            Ui.WaitFor(() => Ui.Field<Button>(window, "ReadArhiveFileButton").Enabled, "connected");
            Ui.WaitFor(() => main.ConnectionStatusToolStripStatusLabel.Text == Strings("Connection"), "main window shows the connection");
        }

        /// <summary>
        /// Service / Communication with the recorder: the port chosen in the port settings, Connect,
        /// then Read settings saves the header and the settings block as a .UST file, which the main
        /// window opens, and Read archive saves the device's archive under the name it gives (byte for
        /// byte the archive the device holds), which the main window opens too. (In this order: a
        /// settings file has no journal view that replacing it would store.)
        /// </summary>
        [Fact]
        public void CommunicationWindowReadsTheArchiveIntoAFileTheViewerOpensAndTheSettingsIntoAUstFile()
        {
            StartDevice(Archive);
            Ui.UserSettings["PortName"] = "/dev/null-port";
            WithCommunicationWindow((main, window) =>
            {
                Ui.Answer<SerialPortSettingsForm>(() => Ui.Click(window, "SerialPortSettingButton"), settings =>
                {
                    Ui.Field<ComboBox>(settings, "PortNameComboBox").Text = port;
                    Ui.Click(settings, "OkButton");
                });
                Connect(main, window);

                var tabs = Ui.Field<TabControlAdvEx>(main, "MainTabControlExt");
                Command(window, "ReadSettingsButton", "IsReadSettingsComplete");
                string settings = Path.Combine(dir, Name + ").UST");
                Assert.Equal(Header + ":" + Block0 + ":.:.:.", File.ReadAllText(settings));
                Ui.WaitFor(() => tabs.Tag is ProjectBlock block && block.FileName == settings, "the settings opened in the main window");

                Command(window, "ReadArhiveFileButton", "IsReadArhiveComplete");
                string archive = Path.Combine(dir, Name + "00012345).ARH");
                Assert.Equal(File.ReadAllBytes(Archive), File.ReadAllBytes(archive));
                Ui.WaitFor(() => tabs.Tag is ProjectBlock block && block.FileName == archive, "the archive opened in the main window");
            });
        }

        /// <summary>
        /// Write settings sends the settings of the file open in the main window (here a settings file
        /// whose setting 10 differs from the device's); reading them back gives the changed block. Default
        /// settings give the device its own block back, and Clear archive leaves it without archives.
        /// </summary>
        [Fact]
        public void WrittenSettingsAreReadBackChangedDefaultsRestoreThemAndClearEmptiesTheDevice()
        {
            StartDevice(Archive);
            string changedBlock0 = Block0.Substring(0, 40) + "0096" + Block0.Substring(44);
            string changed = Path.Combine(dir, "changed.UST");
            File.WriteAllText(changed, Header + ":" + changedBlock0 + ":.:.:.");
            string settings = Path.Combine(dir, Name + ").UST");
            WithCommunicationWindow((main, window) =>
            {
                Ui.Open(main, changed);
                Connect(main, window);

                Command(window, "WriteSettingsButton", "IsWriteSettingsComplete");
                Command(window, "ReadSettingsButton", "IsReadSettingsComplete");
                Assert.Equal(Header + ":" + changedBlock0 + ":.:.:.", File.ReadAllText(settings));

                Command(window, "WriteDefaultSettingsButton", "IsWriteDefaultSettingsComplete");
                Command(window, "ReadSettingsButton", "IsReadSettingsComplete");
                Assert.Equal(Header + ":" + Block0 + ":.:.:.", File.ReadAllText(settings));

                Command(window, "ClearArhiveFileButton", "IsClearArhiveComplete");
                Ui.Click(window, "DisconnectionButton");
                Ui.WaitFor(() => main.ConnectionStatusToolStripStatusLabel.Text == Strings("NoConnection"), "disconnected");
            });
            using (USI usi = new USI(new Settings.Setting()))
            {
                usi.RSPortName = port;
                usi.ConnectDev(1);
                Assert.Equal(0, usi.GetCountArch());
            }
        }

        /// <summary>A port nobody answers on: the attempt ends in the no-connection status, commands stay off.</summary>
        [Fact]
        public void PortWithNoDeviceGivesNoConnection()
        {
            using (new UsiDevice.Pty(port))
            {
                WithCommunicationWindow((main, window) =>
                {
                    ToolStripItem status = Ui.Field<ToolStripItem>(window, "ConnectionStatusToolStripStatusLabel");
                    Ui.Click(window, "ConnectionButton");
                    Ui.WaitFor(() => status.Text == Strings("ConnectionAttempt"), "connection attempt");
                    Ui.WaitFor(() => main.ConnectionStatusToolStripStatusLabel.Text == Strings("NoConnection") && status.Text == Strings("NoConnection"), "no connection");
                    Assert.False(Ui.Field<Button>(window, "ReadArhiveFileButton").Enabled);
                });
            }
        }

        /// <summary>
        /// The device goes away while connected: the connection check ends in the no-connection
        /// status, commands go off, and the program goes on (Disconnect still works).
        /// </summary>
        [Fact]
        public void LostDeviceGivesNoConnection()
        {
            StartDevice(Archive);
            WithCommunicationWindow((main, window) =>
            {
                ToolStripItem status = Ui.Field<ToolStripItem>(window, "ConnectionStatusToolStripStatusLabel");
                Connect(main, window);
                EndDevice();
                Ui.WaitFor(() => main.ConnectionStatusToolStripStatusLabel.Text == Strings("NoConnection") && status.Text == Strings("NoConnection"), "no connection");
                Assert.False(Ui.Field<Button>(window, "ReadArhiveFileButton").Enabled);
            });
        }

        /// <summary>
        /// Service / USI archives: Connect lists the device's archives; the checked ones are read into
        /// files of the chosen folder, byte for byte the archives the device holds; Delete removes the
        /// checked one from the device and the list; Disconnect closes the port.
        /// </summary>
        [Fact]
        public void UsiWindowListsReadsAndDeletesArchives()
        {
            string nodate = Path.Combine(Data, "devusi", "usi_1234_nodate.arh");
            StartDevice(Archive, nodate);
            Ui.WithMainWindow(main =>
            {
                Ui.Answer<USI_Form>(() => Ui.Click(main, "toolStripMenuItem1"), window =>
                {
                    var list = Ui.Field<ListView>(window, "ArchivesListView");
                    var status = Ui.Field<ToolStripItem>(window, "StatusLabel");
                    // Each button starts the device work on the window's worker; the window stays
                    // open while it runs.
                    Action<string> click = button =>
                    {
                        Ui.Click(window, button);
                        Ui.WaitFor(() => !Ui.Field<bool>(window, "busy"), button);
                    };
                    click("ConnectButton");
                    Assert.True(Ui.Field<Button>(window, "ReadButton").Enabled, status.Text);
                    Assert.Equal(new[] { "0", "1" }, list.Items.Cast<ListViewItem>().Select(i => i.Text));
                    Assert.Equal(new[] { "34.012", "Sample", "1", "2", "3", "00012345" }, list.Items[0].SubItems.Cast<ListViewItem.ListViewSubItem>().Skip(1).Take(6).Select(s => s.Text));

                    list.Items[0].Checked = list.Items[1].Checked = true;
                    Ui.Field<TextBox>(window, "FolderTextBox").Text = dir;
                    click("ReadButton");
                    string[] files = Directory.GetFiles(dir, "*.ARH").OrderBy(f => f).ToArray();
                    Assert.True(2 == files.Length, status.Text);
                    Assert.Equal(File.ReadAllBytes(Archive), File.ReadAllBytes(files[0]));
                    Assert.Equal(File.ReadAllBytes(nodate), File.ReadAllBytes(files[1]));

                    list.Items[1].Checked = false;
                    click("DeleteButton");
                    Assert.Equal("5", Assert.Single(list.Items.Cast<ListViewItem>()).SubItems[3].Text);

                    Ui.Click(window, "DisconnectButton");
                    Assert.True(Ui.Field<Button>(window, "ConnectButton").Enabled);
                    Assert.Empty(list.Items);
                });
            });
        }

        /// <summary>
        /// The device goes away while the USI window is connected: Disconnect leaves the window
        /// disconnected, and the window closes.
        /// </summary>
        [Fact]
        public void UsiWindowDisconnectsFromALostDevice()
        {
            StartDevice(Archive);
            Ui.WithMainWindow(main =>
            {
                Ui.Answer<USI_Form>(() => Ui.Click(main, "toolStripMenuItem1"), window =>
                {
                    Ui.Click(window, "ConnectButton");
                    Ui.WaitFor(() => !Ui.Field<bool>(window, "busy"), "connected");
                    Assert.True(Ui.Field<Button>(window, "DisconnectButton").Enabled, Ui.Field<ToolStripItem>(window, "StatusLabel").Text);
                    EndDevice();

                    Ui.Click(window, "DisconnectButton");
                    Assert.True(Ui.Field<Button>(window, "ConnectButton").Enabled);
                    Assert.Empty(Ui.Field<ListView>(window, "ArchivesListView").Items);
                    window.Close();
                    Assert.False(window.Visible);
                });
            });
        }
    }
}
