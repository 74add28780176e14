/*
 * Tests parse hand-made .ehf archives from data/orion with IxnomexEHFImage and check the archive
 * info, journal tables, settings tables and error list that come out. Each test builds its own
 * image. Parse asserts that parsing succeeded, so the missing-file test calls ParseImageFile
 * directly to see it fail. The sample test runs one archive through every table builder. The other
 * tests check settings taken at a given time, and that broken or missing input is recorded as a
 * critical error.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using brasavel.IxnomexEHFParserWrapper;
using image;
using Xunit;

namespace Tests.Orion
{
    // Orion archives (.ehf) through the viewer's IxnomexEHFImage, over hand-made archives in the
    // text form of the Orion stand-in (stubs/Orion/README.md).
    public class OrionArchiveTests
    {
        /// <summary>
        /// Paths start at the test host's base directory, so the archives must be copied to
        /// data/orion beside the test assembly.
        /// </summary>
        static string Data(string name)
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "orion", name);
        }

        /// <summary>
        /// Fails the test at once when ParseImageFile returns false; on success the caller gets the
        /// parsed image and the header in info.
        /// </summary>
        static IxnomexEHFImage Parse(string name, out ARHIVE_INFO info)
        {
            var image = new IxnomexEHFImage();
            Assert.True(image.ParseImageFile(Data(name), false, out info));
            return image;
        }

        /// <summary>
        /// Settings cells hold VValue objects rather than strings, so values are compared as the
        /// text of their Value.
        /// </summary>
        static string Value(DataRow row, int column)
        {
            return ((VValue)row[column]).Value.ToString();
        }

        [Fact]
        public void SampleGivesArchiveInfoJournalWithSettingsChangesAndCurrentSettings()
        {
            var image = Parse("sample.ehf", out ARHIVE_INFO info);

            Assert.Equal(("12", "34", "567"), (info.Field, info.Cluster, info.Well));
            Assert.Equal(("КСУ-5", "5.12", "2024-03-01 13:10:00"), (info.NameKSU, info.SoftVersionKSU, info.HistoryReadDateKSU));
            Assert.Empty(image.ErrorsList.Errors);

            DataSet journalSet = image.CreateJournalDataSet(false);
            DataTable journal = journalSet.Tables[0];
            Assert.Equal(9, journal.Rows.Count);
            Assert.Equal("000002", journal.Rows[1][0]);
            Assert.Equal(new DateTime(2024, 3, 1, 8, 10, 0), journal.Rows[1][1]);
            Assert.Equal(new[] { "12,5", "380", "Авто" }, Enumerable.Range(2, 3).Select(c => journal.Rows[1][c].ToString()));
            // Graph columns are marked; an event message spans the data columns.
            Assert.Equal(new[] { "-GR", "-GR", "" }, Enumerable.Range(2, 3).Select(c => journal.Columns[c].Namespace));
            // Column 2 of row 3 is a VValueJ rather than a plain value; the test checks its text
            // and its span bounds as stored, 3 then 2.
            var stop = (VValueJ)journal.Rows[3][2];
            Assert.Equal(("Останов: перегрузка", 3, 2), (stop.Value.ToString(), (int)stop.FirstSpan, (int)stop.LastSpan));
            DataTable changes = journalSet.Tables[1];
            Assert.Equal(new[] { "000003", "000007" }, changes.Rows.Cast<DataRow>().Select(r => r[0].ToString()));

            DataTable tab = Assert.Single(image.CreateJournalTabDataSet(false).Tables.Cast<DataTable>());
            Assert.Equal(("Аварии", 1), (tab.TableName, tab.Rows.Count));

            var tree = image.CreateSettingsTreeDataTableList(false);
            Assert.Equal(new[] { "Изменения уставок", "Защиты", "Режимы" }, tree.Select(t => t.TableName));
            Assert.Equal(2, tree[0].Rows.Count);
            // Values after the journal's changes; column 3 keeps the range and the archive's first value.
            Assert.Equal(("30", "[0;100], 20"), (Value(tree[1].Rows[0], 1), Value(tree[1].Rows[0], 3)));
            Assert.Equal("Ручной", Value(tree[2].Rows[0], 1));
            Assert.Equal(5, Assert.Single(image.CreateSettingsDataTableList(false)).Rows.Count);
        }

        [Fact]
        public void SettingsAtATimeTakeOnlyTheChangesMadeBeforeIt()
        {
            var image = Parse("sample.ehf", out _);

            // At 9:30 the Режимы value is still Авто, while the full tree in the sample test shows
            // Ручной. This list also has no Изменения уставок table.
            var tables = image.CreateSettingsTreeDataTableListByDateTime(new DateTime(2024, 3, 1, 9, 30, 0));

            Assert.Equal(new[] { "Защиты", "Режимы" }, tables.Select(t => t.TableName));
            Assert.Equal("30", Value(tables[0].Rows[0], 1));
            Assert.Equal("Авто", Value(tables[1].Rows[0], 1));
        }

        [Fact]
        public void BrokenRecordIsReportedAndTheRestIsRead()
        {
            var image = Parse("broken.ehf", out ARHIVE_INFO info);

            Assert.Equal("7", info.Well);
            var error = Assert.Single(image.ErrorsList.Errors);
            Assert.True(error.IsCritical);
            Assert.Contains("line 7", error.Error);
            // Even with a critical error, the readable record still comes through: exactly one
            // journal row, numbered 000002.
            DataRow row = Assert.Single(image.CreateJournalDataSet(false).Tables[0].Rows.Cast<DataRow>());
            Assert.Equal("000002", row[0]);
        }

        [Fact]
        public void MissingArchiveFailsWithAnError()
        {
            var image = new IxnomexEHFImage();

            // On failure the out info is null, so callers must check the return value before using
            // it.
            Assert.False(image.ParseImageFile(Data("missing.ehf"), false, out ARHIVE_INFO info));

            Assert.Null(info);
            Assert.True(Assert.Single(image.ErrorsList.Errors).IsCritical);
        }
    }
}
