/*
 * Exercises the configuration parser Beus on XML files kept under data/parser in the test host's
 * base folder. Each case builds a Beus on a path, then calls ReadConfigHeader and then ParserXML,
 * the order the Read helper keeps. It then checks the parsed enumerations, settings, journal and
 * launches blocks, fast trends and the ErrorList. Parsing problems are not thrown: they are
 * collected in ErrorList as messages, warnings or critical errors, and a missing or empty file
 * gives exactly one critical error.
 */
using System;
using System.IO;
using System.Linq;
using Parser;
using Xunit;
using static Parser.ErrorDescription;

namespace Tests.Parsing
{
    public class BeusTests
    {
        /// <summary>
        /// The sample files have to be copied into data/parser beside the test assembly, because
        /// paths are resolved from the base directory and not from the source tree.
        /// </summary>
        static string Data(string name)
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "parser", name);
        }

        // The order the program uses: header first (ISA match), then the whole document.
        static Beus Read(string name)
        {
            var beus = new Beus(Data(name));
            beus.ReadConfigHeader();
            beus.ParserXML();
            return beus;
        }

        [Fact]
        public void ValidConfigurationGivesItsIsaEnumerationsSettingsJournalLaunchesAndFastTrends()
        {
            var beus = new Beus(Data("sample_isa1234.xml"));
            beus.ReadConfigHeader();
            Assert.Equal(1234, beus.IDD.ISA);
            Assert.Equal((ushort)5, beus.IDD.LowReg);
            // After the header alone, IDD is filled but Enums is still null: enumerations are only
            // loaded by ParserXML.
            Assert.Null(beus.Enums);

            beus.ParserXML();

            Assert.Equal(new[] { 0, 1, 2, 3, 4, 5 }, beus.Enums.Select(e => e.Index));
            Assert.Equal("Overload", beus.Enums[3].ValueInPosition(1).Name);
            // unchecked is needed because 0xFFFF0000 is above int.MaxValue, while ToArgb returns a
            // signed int.
            Assert.Equal(unchecked((int)0xFFFF0000), beus.Enums[3].Values[0].Color.ToArgb());

            Assert.Equal(new[] { 10, 11, 12 }, beus.Settings.ValueSettings.Select(s => s.Index));
            Assert.Equal(new[] { "s", "Hz", null }, beus.Settings.ValueSettings.Select(s => s.Dimension));
            Assert.Equal(5, beus.Settings.ValueSettings[2].EnumID);

            var journal = Assert.Single(beus.MixedBlocks);
            // The tuple compares all five journal fields in one assertion, so a mismatch in any of
            // them fails it.
            Assert.Equal((1, 2, 4, 2, 3), (journal.Position, journal.Type, journal.MessageEnumID, journal.OnEnumID, journal.OffEnumID));
            Assert.Equal(new[] { "Ia", "U", "Mode" }, journal.Parametrs.Select(p => p.Name));
            Assert.Equal(new[] { true, true, false }, journal.Parametrs.Select(p => p.Trend));

            var launches = Assert.Single(beus.LaunchesBlocks);
            Assert.Equal(2, launches.Position);
            Assert.Equal(3, launches.Parametrs.Count);

            Assert.Equal(new[] { 0, 1 }, beus.FastTrends.Select(f => f.SectionPosition));
            Assert.Equal("V", beus.FastTrends[1].RMS);
            // Here LastBlokPosition equals the launches block's position 2, the highest block
            // position the sample holds.
            Assert.Equal(2, beus.LastBlokPosition);

            // Only "block not found" messages for the optional sections, no warnings or errors.
            Assert.All(beus.ErrorList.Errors, e => Assert.True(e.IsMessage, e.Error));
        }

        [Fact]
        public void FindEnumLooksUpAnEnumerationAndItsValueByIndex()
        {
            var beus = Read("sample_isa1234.xml");

            Assert.Equal("OnOff", beus.FindEnum(5).Name);
            Assert.Equal("On", beus.FindEnum(5, 1).Name);
            // An unknown value index inside a known enumeration gives null, just as an unknown
            // enumeration index does, rather than throwing.
            Assert.Null(beus.FindEnum(5, 7));
            Assert.Null(beus.FindEnum(9));
        }

        [Fact]
        public void IddConvertsIsaToTextAndBack()
        {
            Assert.Equal("34.012", Idd.ISAtoSTR(1234));
            Assert.Equal(1234, Idd.STRtoISA("34.012"));
            // Text without the point is not accepted and converts to 0 instead of failing.
            Assert.Equal(0, Idd.STRtoISA("34012"));
        }

        [Fact]
        public void MistakesInAConfigurationAreReportedInItsErrorList()
        {
            var beus = Read("mistakes_isa1299.xml");

            // Value index 10 twice in enumeration 0 (one entry per value) and the journal on the
            // settings block's position.
            Assert.Equal(3, beus.ErrorList.ContainCountErrors(ErrorType.Critical));
            Assert.Contains(beus.ErrorList.Errors, e => e.IsCritical && e.Error.Contains("Setting B"));
            // Setting index 20 has no name in enumeration 0; index 10 has one.
            Assert.Contains("20", Assert.Single(beus.ErrorList.GetFilteredErrors(ErrorType.Warning)).Error);
        }

        [Fact]
        public void SettingRangesAreReadWithAPointOrACommaAndAnUnreadableValueIsAWarning()
        {
            var beus = Read("ranges_isa1235.xml");

            // The third setting's unreadable minimum and blank maximum both end up as 0, so a bad
            // value leaves the default rather than stopping the parse.
            Assert.Equal(new[] { (0f, 1000f), (0.5f, 7.25f), (0f, 0f) },
                beus.Settings.ValueSettings.Select(s => (s.MinValue, s.MaxValue)));
            // Setting 12's minimum "x" gives one warning naming it; its blank maximum gives none.
            var warning = Assert.Single(beus.ErrorList.GetFilteredErrors(ErrorType.Warning)).Error;
            Assert.Contains("'x'", warning);
            Assert.Contains("settings_block", warning);
        }

        [Fact]
        public void MissingOrEmptyFileIsACriticalErrorNamingTheFile()
        {
            var missing = new Beus(Data("absent.xml"));
            missing.ReadConfigHeader();
            var error = Assert.Single(missing.ErrorList.Errors);
            Assert.True(error.IsCritical);
            Assert.Contains("absent.xml", error.Error);

            // GetTempFileName creates a zero-length file, which gives the empty-file case; the
            // finally block removes it even when an assertion fails.
            var emptyFile = Path.GetTempFileName();
            try
            {
                var empty = new Beus(emptyFile);
                empty.ReadConfigHeader();
                error = Assert.Single(empty.ErrorList.Errors);
                Assert.True(error.IsCritical);
                Assert.Contains(Path.GetFileName(emptyFile), error.Error);
                // When the empty file's header cannot be read, IDD stays null instead of holding a
                // default header.
                Assert.Null(empty.IDD);
            }
            finally
            {
                File.Delete(emptyFile);
            }
        }
    }
}
