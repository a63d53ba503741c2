/*
 * Tests of SRECStreamReader.ReadFile, fed in-memory ASCII S-record lines joined by CRLF; each
 * record comes back as a string, and a failed file gives null.
 */
using System.IO;
using System.Text;
using FENNORIO.Firmware;
using Xunit;

namespace FENNORIO.Tests
{
    public class SRECStreamReaderTests
    {
        private static SRECStreamReader Reader(params string[] lines)
        {
            // No line break follows the last record.
            return new SRECStreamReader(new MemoryStream(Encoding.ASCII.GetBytes(string.Join("\r\n", lines))));
        }

        [Fact]
        public void ReadFileGivesAddressesAndBytesAndPadsGaps()
        {
            var records = Reader("S005000048446E", "S20800100001020304DD", "S206001008AABB7C", "S804001000EB").ReadFile();

            Assert.Equal(new[] { "", "001000|0102030400000000", "001008|AABB", "001000" }, records);
            // A count record after the last data record ends the data there, as S8 does.
            Assert.Equal(new[] { "001000|01020304", "", "001000" }, Reader("S20800100001020304DD", "S5030001FB", "S804001000EB").ReadFile());
        }

        [Fact]
        public void BadChecksumOrLengthFailsTheWholeFile()
        {
            // This is the same data record as in the first test, but its checksum byte is raised
            // by one, from DD to DE.
            Assert.Null(Reader("S20800100001020304DE", "S804001000EB").ReadFile());
            // Here the count byte is 09 instead of 08.
            Assert.Null(Reader("S20900100001020304DD", "S804001000EB").ReadFile());
        }
    }
}
