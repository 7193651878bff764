/*
 * Checks that TextParser.ParseDouble reads drawing labels written with either a decimal comma or a
 * dot. A text that is not a number raises LongProfAppException, and its message names both the
 * field and the text.
 */
using System.Globalization;
using Bradavex.IM.LongProf.Common;
using Xunit;

namespace Bradavex.IM.LongProf.Tests
{
    public class TextParserTests
    {
        [Fact]
        public void DrawingLabelsTakeCommaOrDot()
        {
            Assert.Equal(245.3, TextParser.ParseDouble("245,30"));
            Assert.Equal(-1.2, TextParser.ParseDouble("-1.20", "Dno"));
        }

        [Fact]
        public void TextThatIsNoNumberNamesFieldAndText()
        {
            var ex = Assert.Throws<LongProfAppException>(() => TextParser.ParseDouble("2x5", "Terén"));
            Assert.Contains("Terén", ex.Message);
            Assert.Contains("2x5", ex.Message);
            // With an explicit en-US culture the comma is not accepted, so "1,5" fails.
            Assert.Throws<LongProfAppException>(() => TextParser.ParseDouble("1,5", new CultureInfo("en-US"), "Podsyp"));
        }
    }
}
