/*
 * Checks the check-character helpers of Tools with sums worked by hand. It also checks that
 * characters other than digits are skipped and that a string with no digits yields '0', and it
 * probes the byte-range and digit tests at their edges.
 */
using System.Linq;
using Xunit;

namespace JalvoRia.VBBarCode.Tests
{
    public class ToolsTests
    {
        [Fact]
        public void CheckDigitsOfDigitStrings()
        {
            // 1234 weighted 3, 1 from the right gives 12 + 3 + 6 + 1 = 22, hence '8'. Weighted 2,
            // 1 it gives 8 + 3 + 4 + 1 = 16, hence '4'.
            Assert.Equal('8', Tools.Modulus10Weight3("1234"));
            Assert.Equal('4', Tools.Modulus10Weight2("1234"));
            Assert.Equal('2', Tools.SevenCheckDR("100"));
            // Doubling every second digit from the right and adding the digits of each product
            // gives 67 for 7992739871, hence '3'.
            Assert.Equal('3', Tools.Runes("7992739871"));
        }

        [Fact]
        public void NonDigitsAreIgnored()
        {
            Assert.Equal('8', Tools.Modulus10Weight3("12-34"));
            Assert.Equal('3', Tools.Runes("799-2739871"));
            Assert.Equal('2', Tools.SevenCheckDR("1-00"));
            Assert.Equal('1', Tools.Modulus11("12-3456"));
            Assert.Equal('7', Tools.Modulus11("1234-5"));   // five digits: Modulus10Weight3
        }

        [Fact]
        public void NoDigitsGiveZero()
        {
            Assert.Equal('0', Tools.Modulus10Weight2("ab"));
            Assert.Equal('0', Tools.Modulus10Weight3("ab"));
            Assert.Equal('0', Tools.Modulus11("abcdef"));
            Assert.Equal('0', Tools.SevenCheckDR("-"));
            Assert.Equal('0', Tools.Runes("-"));
        }

        [Fact]
        public void ASumThatIsAMultipleOfTenGivesZero()
        {
            Assert.Equal('0', Tools.Modulus10Weight3("0"));
            Assert.Equal('0', Tools.Runes("0"));
        }

        /// <summary>
        /// The sums in the comments use weights 7 down to 2 from the left, for example 1 × 7 + 2 ×
        /// 6 + 3 × 5 + 4 × 4 + 5 × 3 + 6 × 2 = 77.
        /// </summary>
        [Theory]
        [InlineData("123456", '1')]    // 77 % 11 = 0
        [InlineData("000006", '0')]    // 12 % 11 = 1
        [InlineData("100000", '4')]    // 7 % 11 = 7
        [InlineData("12345", '7')]     // fewer than six characters: Modulus10Weight3
        public void Modulus11(string source, char expected)
        {
            Assert.Equal(expected, Tools.Modulus11(source));
        }

        [Fact]
        public void ByteAndDigitTests()
        {
            // Each list probes both edges of every accepted range: 0x81 to 0x9F and 0xE0 to 0xFC
            // for _ismbblead, and 0x40 to 0x7E and 0x80 to 0xFC for _ismbbtrail. The characters
            // '/' and ':' sit next to '0' and '9'.
            Assert.Equal(new[] { 0, 1, 1, 0, 0, 1, 1, 0 },
                new uint[] { 0x80, 0x81, 0x9F, 0xA0, 0xDF, 0xE0, 0xFC, 0xFD }.Select(c => Tools._ismbblead(c)));
            Assert.Equal(new[] { 0, 1, 1, 0, 1, 1, 0 },
                new uint[] { 0x3F, 0x40, 0x7E, 0x7F, 0x80, 0xFC, 0xFD }.Select(c => Tools._ismbbtrail(c)));
            Assert.Equal(new[] { 0, 1, 1, 0 }, "/09:".Select(c => Tools.isdigit(c)));
            Assert.Equal(new[] { 5, 0, 5 }, new[] { -5, 0, 5 }.Select(Tools.abs));
        }
    }
}
