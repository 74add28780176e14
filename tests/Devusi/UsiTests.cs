using System;
using System.Diagnostics;
using System.IO;
using devusi;
using Xunit;

namespace Tests.Devusi
{
    /// <summary>
    /// USI against the stand-in device (stubs/UsiDevice), started per test on its own pseudo-terminal
    /// with two archives: usi_1234.arh (3 blocks, the second one 130 words, so two file-record reads)
    /// and usi_1234_nodate.arh (2 blocks, read date 0 in block 0); their configuration is the parser's
    /// sample_isa1234.xml (data/parser, beside a configuration of another ISA). The test host runs with the
    /// ptymodem shim preloaded (obj/pty.runsettings of the stand-in), so SerialPort opens the pty.
    /// </summary>
    public class UsiTests : IDisposable
    {
        static readonly string Data = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "devusi");
        static readonly string Configs = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "parser");

        readonly string dir = Path.Combine(Path.GetTempPath(), "usi-" + Guid.NewGuid().ToString("N"));
        readonly Settings.Setting settings = new Settings.Setting();
        readonly USI usi;
        Process device;

        public UsiTests()
        {
            Directory.CreateDirectory(dir);
            settings.FoldersXML.Add(Configs);
            usi = new USI(settings);
            usi.RSTimeOut = 1000;
        }

        public void Dispose()
        {
            usi.Dispose();
            if (device != null)
            {
                device.Kill();
                device.WaitForExit();
            }
            Directory.Delete(dir, true);
        }

        /// <summary>Starts the stand-in, points USI at its port and connects to slave 1.</summary>
        void Connect()
        {
            string port = Path.Combine(dir, "port");
            ProcessStartInfo start = new ProcessStartInfo("mono",
                string.Format("\"{0}\" --link \"{1}\" \"{2}\" \"{3}\"", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "UsiDevice.exe"),
                    port, Path.Combine(Data, "usi_1234.arh"), Path.Combine(Data, "usi_1234_nodate.arh")))
            { UseShellExecute = false, RedirectStandardOutput = true };
            device = Process.Start(start);
            Assert.StartsWith("ready", device.StandardOutput.ReadLine());
            usi.RSPortName = port;
            usi.ConnectDev(1);
        }

        string WriteFile(ArchInfo ai)
        {
            string path = Path.Combine(dir, "read.arh");
            usi.WriteFile(path, ai);
            return path;
        }

        [Fact]
        public void CountsArchivesAndSelectsOnlyOneThatExists()
        {
            Connect();
            Assert.Equal(2, usi.GetCountArch());
            Assert.True(usi.SelectArchive(1));
            Assert.False(usi.SelectArchive(2));
            ModbusRTUException e = Assert.Throws<ModbusRTUException>(() => usi.GetInfoArch(2));
            Assert.Equal("Текущий архив не выбран.", e.Message);
        }

        [Fact]
        public void InfoOfAnArchiveComesFromBlock0AtTheOffsetsOfTheConfigurationWithItsIsa()
        {
            Connect();
            ArchInfo ai = usi.GetInfoArch(0);
            Assert.Equal(1234, ai.ISA);
            Assert.Equal("Sample", ai.DeviceName);
            Assert.Equal(new int[] { 17, 42, 305 }, new int[] { ai.Field, ai.Cluster, ai.Well });
            Assert.Equal("1.62", ai.SoftVersionToStr);
            Assert.Equal("00065538", ai.CUToStr);
            Assert.Equal(new DateTime(DateTime.Now.Year, 12, 15, 9, 30, 0), ai.DTRead);
            Assert.Equal(3, ai.NumBlocks);
            Assert.Single(ai.Blocks);
        }

        [Fact]
        public void WithoutAConfigurationForTheIsaInfoReportsTheIsa()
        {
            Connect();
            settings.FoldersXML.Clear();
            ModbusRTUException e = Assert.Throws<ModbusRTUException>(() => usi.GetInfoArch(0));
            Assert.Equal("Конфигурационный файл для идентификатора 34.012 не обнаружен.", e.Message);
        }

        // The file is the one the stand-in was given, byte for byte: one line, no line breaks between
        // blocks (the viewer's loader would take each as a block of its own).
        [Fact]
        public void ReadBlocksWrittenToFileGiveBackTheArchiveTheDeviceHolds()
        {
            Connect();
            ArchInfo ai = usi.GetInfoArch(0);
            usi.GetDataBlocks(ai);
            Assert.Equal(new int[] { 12, 130, 4 }, ai.Blocks.ConvertAll(b => b.Count).ToArray());
            Assert.Equal(File.ReadAllBytes(Path.Combine(Data, "usi_1234.arh")), File.ReadAllBytes(WriteFile(ai)));
        }

        // Read date 0 in block 0 stands for 1 January; the read time is kept (header 0065-057D).
        [Fact]
        public void ArchiveWithoutReadDateIsDatedFirstOfJanuaryKeepingItsTime()
        {
            Connect();
            ArchInfo ai = usi.GetInfoArch(1);
            usi.GetDataBlocks(ai);
            Assert.Equal(new DateTime(DateTime.Now.Year, 1, 1, 14, 5, 0), ai.DTRead);
            Assert.Equal(File.ReadAllBytes(Path.Combine(Data, "usi_1234_nodate.arh")), File.ReadAllBytes(WriteFile(ai)));
        }

        // The stand-in refuses a delete with no archive selected with Modbus exception 4.
        [Fact]
        public void DeviceExceptionReplyGivesItsCode()
        {
            Connect();
            ModbusRTUException e = Assert.Throws<ModbusRTUException>(() => usi.DelDataArch());
            Assert.Equal(4, e.ErrorCode);
            Assert.Equal("Ощибка ведомого устройства.", e.ErrorCodeString);
        }

        [Fact]
        public void NoReplyOnThePortIsAReadError()
        {
            string port = Path.Combine(dir, "silent");
            using (new UsiDevice.Pty(port))
            {
                usi.RSPortName = port;
                usi.RSTimeOut = 300;
                ModbusRTUException e = Assert.Throws<ModbusRTUException>(() => usi.ConnectDev(1));
                Assert.Equal("Ошибка чтения данных из устройства.", e.Message);
                Assert.IsType<TimeoutException>(e.InnerException);
                usi.DisconnectDev();
            }
        }
    }
}
