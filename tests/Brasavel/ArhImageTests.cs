/*
 * Reads the sample archive the way the command-line exporters do: ImageHead takes the header off
 * the stream, ImageTools.ReadBloks splits what follows into hex-text blocks, and StandartImage
 * turns those blocks, with the parsed sample configuration, into journal, settings, launch,
 * fast-trend and counter tables. The helpers rewrite the journal block in memory so the older
 * loader and splitter can be checked against checksums, missing blocks and undecodable records.
 * Every test loads a fresh configuration and fresh blocks, because some tests change the
 * configuration's block type, block position and setting position.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using image;
using Parser;
using Xunit;

namespace Tests.Brasavel
{
    /// <summary>
    /// An .arh archive (tests/data/arh/sample.arh, laid out for the parser's sample configuration)
    /// read the way the command-line exporters read it: ImageHead, ImageTools.ReadBloks, StandartImage.
    /// </summary>
    public class ArhImageTests
    {
        /// <summary>
        /// Test data is copied next to the test assembly, so paths are built from the base
        /// directory rather than the working directory.
        /// </summary>
        static string Data(string dir, string name)
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", dir, name);
        }

        /// <summary>
        /// The configuration header is read first, then the XML body is parsed; the header check
        /// and the StandartImage calls below use the parsed result.
        /// </summary>
        static Beus SampleConfiguration()
        {
            var beus = new Beus(Data("parser", "sample_isa1234.xml"));
            beus.ReadConfigHeader();
            beus.ParserXML();
            return beus;
        }

        [Fact]
        public void SampleArchiveGivesJournalSettingsLaunchesFastTrendsAndCounters()
        {
            Beus beus = SampleConfiguration();
            ImageHead head;
            List<string> blocks;
            using (FileStream fs = File.OpenRead(Data("arh", "sample.arh")))
            {
                // ImageHead reads the header from the stream, and ReadBloks goes on from where it
                // stopped.
                head = new ImageHead(fs);
                blocks = new ImageTools().ReadBloks(fs);
            }
            // The first block from ReadBloks is dropped, which leaves the 5 data blocks checked
            // below; block indexes from here on count from the settings block as 0.
            blocks.RemoveAt(0);

            Assert.Equal(1234, head.ISA);
            Assert.Equal(("00001", "00002", "00003"), (head.Place, head.Node, head.Hole));
            Assert.Equal(12345, (int)head.SerialNum);
            // The archive's header has to match the sample configuration before its blocks are
            // decoded with it.
            Assert.True(head.IsCorrectConfig(beus));
            Assert.Equal(5, blocks.Count);

            ErrorList errors = new ErrorList();
            // The row limit of 1000 is well above the 8 journal records, so the whole journal
            // loads into one view.
            StandartImage image = new StandartImage { MaxCountMixedJournalRow = 1000 };
            MixedDataViews journal = image.CreateMixedDataViewsShemeAV(beus, blocks, ref errors);
            // With null as the part, the whole journal block is loaded into the scheme made on the
            // line above.
            image.LoadMixedDataViewsAV(beus, journal, blocks, ref errors, null);

            DataTable rows = journal.JournalDataView.Table;
            Assert.Equal(new[] { "№", "Дата/Время", "Mode", "Ia", "U" }, rows.Columns.Cast<DataColumn>().Select(c => c.ColumnName));
            Assert.Equal(8, rows.Rows.Count);
            Assert.Equal(new DateTime(2024, 5, 14, 8, 0, 20), rows.Rows[2][1]);
            // Float cells are compared through ToString("f"), so the expected text uses the same
            // culture decimal separator as the table.
            Assert.Equal(new[] { "On", (12.5f).ToString("f"), "380" }, rows.Rows[2].ItemArray.Skip(2).Select(c => c.ToString()));
            Assert.Equal("Пуск:Manual start", rows.Rows[1][2].ToString());
            Assert.Equal("Door open", rows.Rows[4][2].ToString());
            Assert.Equal(new[] { "000002", "000007" }, journal.StartsStopsDataView.Table.Rows.Cast<DataRow>().Select(r => r[0].ToString()));
            Assert.Equal("Останов:Overload", journal.StartsStopsDataView.Table.Rows[1][2].ToString());
            DataRow change = Assert.Single(journal.SettingsChangesDataView.Table.Rows.Cast<DataRow>());
            Assert.Equal("Изменение уставки пользователем: Setting A с 100 на 120 s", change[2].ToString());

            SettingsDataViews settings = new StandartImage().LoadSettingsDataViewsAV(beus, blocks, errors);
            DataView main = Assert.Single(settings.SettingsDataViewList);
            Assert.Equal("Main", main.Table.TableName);
            Assert.Equal(new[] { "120", (25f).ToString("f"), "On" }, main.Table.Rows.Cast<DataRow>().Select(r => r[2].ToString()));
            Assert.Equal("[Off,On], ", settings.ParametersDataView.Table.Rows[2][3].ToString());

            // Launches and fast trends have to be single entries; both carry the same timestamp,
            // 08:00:10.
            DataForLaunches launch = Assert.Single(new StandartImage().CreateLaunchesAV(beus, blocks, ref errors));
            Assert.Equal(new DateTime(2024, 5, 14, 8, 0, 10), launch.DateTimeLaunches);
            Assert.Equal(4, launch.DataTableLaunches.Rows.Count);
            Assert.Equal((50f).ToString("f"), launch.DataTableLaunches.Rows[1]["Ia"].ToString());

            DataForFastTrends fastTrend = Assert.Single(new StandartImage().CreateFastTrandsWindow(beus, blocks, ref errors));
            Assert.Equal(new DateTime(2024, 5, 14, 8, 0, 10), fastTrend.DateTimeTrends);
            Assert.Equal(new[] { "Ia", "U" }, fastTrend.DataSetTrends.Tables.Cast<DataTable>().Select(t => t.TableName));
            // Column 4 of the first trend table holds the samples, which rise to 300 and fall to
            // -100.
            Assert.Equal(new[] { "0", "100", "200", "300", "200", "100", "0", "-100" },
                fastTrend.DataSetTrends.Tables[0].Rows.Cast<DataRow>().Select(r => r[4].ToString()));

            // The counter block gives two tables: three values in the first and one in the second.
            DataSet counters = image.ParseImageFile(StandartImage.BlockTypes.Counters, ref errors, beus, blocks);
            Assert.Equal(new[] { "1000", "1250", "70000" }, counters.Tables[0].Rows.Cast<DataRow>().Select(r => r[2].ToString()));
            Assert.Equal("70000", Assert.Single(counters.Tables[1].Rows.Cast<DataRow>())[2].ToString());

            // The counter block after the fast trend is reported as not a fast trend.
            Assert.Contains(errors.Errors, e => e.TError == ErrorDescription.ErrorType.Error && e.Error.Contains("Быстрые тренды: блок 4"));
        }

        /// <summary>The data blocks of the sample archive (header block dropped).</summary>
        static List<string> SampleBlocks()
        {
            // The same steps as in the first test, without keeping the header: a fresh copy of the
            // blocks for each test that edits them.
            using (FileStream fs = File.OpenRead(Data("arh", "sample.arh")))
            {
                new ImageHead(fs);
                List<string> blocks = new ImageTools().ReadBloks(fs);
                blocks.RemoveAt(0);
                return blocks;
            }
        }

        /// <summary>
        /// Makes the sample journal a type 3 journal: each 8-word record gets its checksum word
        /// appended; the record numbered bad gets a wrong one.
        /// </summary>
        static void AsType3Journal(Beus beus, List<string> blocks, int bad = -1)
        {
            // Each journal record is 32 hex characters, 8 words of 4 digits. The CRC16 of those 8
            // words is appended as 4 more digits, so each record becomes 36 characters. For the
            // record numbered bad, the lowest CRC bit is flipped so that its checksum fails.
            var tools = new ImageTools();
            var text = new StringBuilder();
            for (int r = 0; r * 32 < blocks[1].Length; r++)
            {
                string record = blocks[1].Substring(r * 32, 32);
                ushort crc = tools.CRC16(tools.str2ushorts(record), 0, 8);
                text.Append(record).Append((r == bad ? crc ^ 1 : crc).ToString("X4"));
            }
            blocks[1] = text.ToString();
            // Switching the first mixed block to type 3 makes the loaders expect the checksum word
            // after every record.
            beus.MixedBlocks[0].Type = 3;
        }

        /// <summary>
        /// The older journal loader drops a record that fails its checksum instead of loading the
        /// record before it a second time, and skips a block whose position is not in the archive.
        /// </summary>
        [Fact]
        public void OlderJournalLoaderSkipsBadRecordsAndMissingBlocks()
        {
            Beus beus = SampleConfiguration();
            List<string> blocks = SampleBlocks();
            AsType3Journal(beus, blocks, bad: 3);
            ErrorList errors = new ErrorList();
            StandartImage image = new StandartImage { MaxCountMixedJournalRow = 1000 };
            MixedDataViews journal = image.CreateMixedDataViewsShemeAV(beus, blocks, ref errors);
            // With bad: 3, record 3 is dropped and 8 rows become 7: "Door open" moves up from row
            // 4 to row 3. The dropped record was the one setting change, so that table is empty.
            image.LoadMixedDataViewsAV1(beus, journal, blocks, ref errors, null);

            DataTable rows = journal.JournalDataView.Table;
            Assert.Equal(7, rows.Rows.Count);
            Assert.Equal(new DateTime(2024, 5, 14, 8, 0, 20), rows.Rows[2][1]);
            Assert.Equal("Door open", rows.Rows[3][2].ToString());
            Assert.Empty(journal.SettingsChangesDataView.Table.Rows);

            errors = new ErrorList();
            journal = image.CreateMixedDataViewsShemeAV(beus, blocks, ref errors);
            // blocks.Count is one past the last index, so the journal's block position points at
            // no block.
            beus.MixedBlocks[0].Position = blocks.Count;
            image.LoadMixedDataViewsAV1(beus, journal, blocks, ref errors, null);
            Assert.Empty(journal.JournalDataView.Table.Rows);
            Assert.Contains(errors.Errors, e => e.TError == ErrorDescription.ErrorType.UnSupported);
        }

        /// <summary>
        /// The older journal loader drops a record it cannot decode, with a warning: a setting change
        /// (IDR 10) whose setting is not in the configuration, and a record whose date is not a
        /// date (month 33).
        /// </summary>
        [Fact]
        public void OlderJournalLoaderDropsSettingChangeWithoutItsSettingAndRecordWithoutADate()
        {
            Beus beus = SampleConfiguration();
            List<string> blocks = SampleBlocks();
            // The setting at position 10 is moved to position 99, so a change record that names
            // setting 10 finds no setting in the configuration.
            beus.Settings.ValueInPosition(10).Position = 99;
            // Record 3 has its fifth word, at characters 16 to 19, overwritten, and record 5 has
            // its second word, at characters 4 to 7, overwritten. Both records then fail to
            // decode.
            blocks[1] = blocks[1].Remove(3 * 32 + 16, 4).Insert(3 * 32 + 16, "5000")
                                 .Remove(5 * 32 + 4, 4).Insert(5 * 32 + 4, "0D02");
            ErrorList errors = new ErrorList();
            StandartImage image = new StandartImage { MaxCountMixedJournalRow = 1000 };
            MixedDataViews journal = image.CreateMixedDataViewsShemeAV(beus, blocks, ref errors);
            image.LoadMixedDataViewsAV1(beus, journal, blocks, ref errors, null);

            DataTable rows = journal.JournalDataView.Table;
            // Six of the eight records are left: original rows 0, 1, 2, 4, 6 and 7, so records 3
            // and 5 are the ones dropped.
            Assert.Equal(new[] { "Включение питания", "Пуск:Manual start", "On", "Door open", "Останов:Overload", "Отключение питания" },
                rows.Rows.Cast<DataRow>().Select(r => r[2].ToString()));
            Assert.Contains(errors.Errors, e => e.Error.Contains("ошибка чтения"));
            Assert.Contains(errors.Errors, e => e.Error.Contains("ошибка преобразования даты и времени"));
        }

        /// <summary>
        /// The older journal splitter gives the same parts as the current one: the last part ends
        /// after its last record, so loading it gives all its records, and each part's start date
        /// is read from its first record.
        /// </summary>
        [Fact]
        public void OlderJournalSplitterGivesWholePartsWithTheirDates()
        {
            Beus beus = SampleConfiguration();
            List<string> blocks = SampleBlocks();
            AsType3Journal(beus, blocks);
            ErrorList errors = new ErrorList();
            StandartImage image = new StandartImage();
            // With at most 3 rows per part, the 8 records split 3, 3 and 2, which gives the 3
            // parts asserted below.
            List<ARH_JournalBlockInfo> parts = image.GetJournalBlockPartsByMaxRowsCount(beus, blocks, 3, ref errors);
            List<ARH_JournalBlockInfo> olderParts = image.GetJournalBlockPartsByMaxRowsCount1(beus, blocks, 3, ref errors);

            Assert.Equal(3, parts.Count);
            Assert.Equal(parts.Select(p => (p.StartPosition, p.EndPosition, p.StartDateTime)),
                olderParts.Select(p => (p.StartPosition, p.EndPosition, p.StartDateTime)));
            Assert.Equal(new DateTime(2024, 5, 14, 8, 4, 0), olderParts[2].StartDateTime);

            MixedDataViews journal = image.CreateMixedDataViewsShemeAV(beus, blocks, ref errors);
            // Loading only the last part gives exactly its two records, numbered 7 and 8. This
            // shows that the part's end position is not cut short before its last record.
            image.LoadMixedDataViewsAV(beus, journal, blocks, ref errors, olderParts[2]);
            Assert.Equal(new[] { "000007", "000008" }, journal.JournalDataView.Table.Rows.Cast<DataRow>().Select(r => r[0].ToString()));
        }

        [Fact]
        public void HeaderWithoutFifteenFieldsIsAnImageError()
        {
            // The header text has 14 dash-separated fields before the colon, followed by an
            // all-zero block; ImageHead has to reject it instead of reading it.
            string text = "A0-04D2-0001-0002-0003-0000-0000-3039-01F9-032A-00D7-0000-0000-0005:" + new string('0', 160) + ".";
            using (var stream = new MemoryStream(Encoding.ASCII.GetBytes(text)))
            {
                Assert.Throws<ImageExeption>(() => new ImageHead(stream));
            }
        }
    }
}
