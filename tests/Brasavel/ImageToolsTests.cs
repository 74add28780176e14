/*
 * Checks the ImageTools word conversions against the sample configuration: ConvertFormat turns one
 * or two stored words into display text by format code, DeconvertFormat turns text back into
 * words, and CRC16 computes the checksum that journal records carry.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using image;
using Parser;
using Xunit;

namespace Tests.Brasavel
{
    public class ImageToolsTests
    {
        static Beus SampleConfiguration()
        {
            var beus = new Beus(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "parser", "sample_isa1234.xml"));
            beus.ReadConfigHeader();
            beus.ParserXML();
            return beus;
        }

        [Theory]
        [InlineData(0, 380, 0, "380")]
        [InlineData(4, 32773, 0, "5")]
        [InlineData(6, 125, 0, "2ч05мин")]
        [InlineData(7, 125, 0, "2мин05с")]
        [InlineData(8, 505, 0, "05.05")]
        [InlineData(9, 810, 0, "08:10")]
        [InlineData(10, 0x01F9, 0, "01F9h")]
        [InlineData(11, 1, 0, "On")]
        [InlineData(17, 0x0018, 0x0705, "05.07.24")]
        [InlineData(18, 0x0008, 0x0A1E, "08:10:30")]
        [InlineData(21, 0x0001, 0x0002, "65538")]
        [InlineData(1, 0xFFFE, 0, "###")]
        [InlineData(37, 5, 0, "5")]
        public void ConvertFormatGivesTheWordInItsFormat(int format, int word, int nextWord, string expected)
        {
            // Position 5 and an empty word list are passed for every format. Worked cases: format
            // 6 shows 125 as 2 hours 05 minutes, format 7 shows 125 as 2 minutes 05 seconds,
            // format 21 joins 0x0001 and 0x0002 as 1×65536+2 = 65538, and format 1 gives "###" for
            // 0xFFFE.
            VValue value = new ImageTools().ConvertFormat(SampleConfiguration(), 5, format, (ushort)word, (ushort)nextWord, new List<ushort>());

            Assert.Equal(expected, value.Value.ToString());
        }

        [Fact]
        public void ConvertFormatRejectsAnImpossibleDateAndAnUnknownEnumValue()
        {
            var tools = new ImageTools();
            Beus beus = SampleConfiguration();

            // Format 8 shows 505 as "05.05", so 1332 splits into 13 and 32, which is not a date.
            // Format 11 shows 1 as "On", but 7 is not a value of its enumeration.
            Assert.Throws<ImageExeption>(() => tools.ConvertFormat(beus, 5, 8, 1332, 0, new List<ushort>()));
            Assert.Throws<ImageExeption>(() => tools.ConvertFormat(beus, 5, 11, 7, 0, new List<ushort>()));
        }

        [Theory]
        [InlineData(6, "2ч05мин", 125)]
        [InlineData(7, "2мин05с", 125)]
        [InlineData(9, "08:10", 810)]
        [InlineData(17, "07.05.24", 24, 0x0507)]
        [InlineData(18, "08:10:30", 8, 0x0A1E)]
        [InlineData(34, "2024.05.07", 0x18, 0x0507)]
        [InlineData(35, "08:10:05", 8, 0x0A05)]
        [InlineData(37, "-1", 0xFFFF)]
        [InlineData(37, "5", 5)]
        public void DeconvertFormatReadsBackTheTextConvertFormatWrites(int format, string text, params int[] expected)
        {
            // Format 37 reads "-1" back as 0xFFFF, the 16-bit two's complement. Formats 17, 18, 34
            // and 35 give two words each.
            List<ushort> words = new ImageTools().DeconvertFormat(SampleConfiguration(), 5, format, 0, text);

            Assert.Equal(expected.Select(w => (ushort)w), words);
        }

        /// <summary>
        /// Format 36 sets the bit of each position that names a value other than the enumeration's
        /// first: "Work mode" (third of enumeration 0) at position 1, "Setting B" at position 2.
        /// </summary>
        [Fact]
        public void DeconvertFormatSetsTheFlagBitOfEachNamedValueButTheFirst()
        {
            // Three names give 6, that is bits 1 and 2 (2+4). The first name sets no bit.
            List<ushort> words = new ImageTools().DeconvertFormat(SampleConfiguration(), 0, 36, 0, "Setting A-Work mode-Setting B");

            Assert.Equal(new ushort[] { 6 }, words);
        }

        [Fact]
        public void Crc16IsModbusCrcOfTheWordBytes()
        {
            var tools = new ImageTools();
            // "12345678" as big-endian words.
            var words = new List<ushort> { 0x3132, 0x3334, 0x3536, 0x3738 };

            // The bytes are taken high byte first from each word, so these four words are the
            // eight ASCII bytes of "12345678".
            Assert.Equal(0x37DD, tools.CRC16(words, 0, 4));
        }
    }
}
