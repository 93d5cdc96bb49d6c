/*
 * Checks the validation and unit bookkeeping of BarCodeProperties. One theory runs each validated
 * setter through a good value, a rejected value and the good value again. A rejection must leave
 * the old value in place and set ErrorNo, and the next good value must clear it. The remaining
 * facts cover rules between settings: BarRatio against Element, QRModel against QRVersion, Zoom
 * against Point, sizes re-expressed when Unit, DpiX, DpiY or Rotate change, and brushes and fonts
 * disposed when replaced or on Dispose. Defaults are taken to be pixels at 96 dpi on both axes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Xunit;

namespace JalvoRia.VBBarCode.Tests
{
    public class BarCodePropertiesTests
    {
        /// <summary>
        /// Each row holds a property name, a value it accepts, a value it rejects and the error the
        /// rejection sets. The rejected values lie just past a bound or outside the enum, such as
        /// DpiY 32767 kept and 32768 refused, or BlackRatio 150 kept and 49 refused.
        /// </summary>
        public static IEnumerable<object[]> Settings()
        {
            yield return new object[] { "Value", "123", "", ErrorNo.Value };
            // InternalValue, _Type and _Unit are checked as public properties of their own, each
            // with its own good and bad value.
            yield return new object[] { "InternalValue", "123", null, ErrorNo.Value };
            yield return new object[] { "BinaryValue", new byte[] { 1 }, new byte[0], ErrorNo.Value };
            yield return new object[] { "Type", BarCodeType.GS1_128, (BarCodeType)16, ErrorNo.Type };
            yield return new object[] { "_Type", BarCodeType.PDF417, BarCodeType.Industrial2of5, ErrorNo.Type };
            yield return new object[] { "Unit", Unit.Point, (Unit)4, ErrorNo.Unit };
            yield return new object[] { "_Unit", Unit.Inch, (Unit)(-1), ErrorNo.Unit };
            yield return new object[] { "Rotate", Rotate.Rotate270, (Rotate)4, ErrorNo.Unit };
            yield return new object[] { "DpiX", 300.0, 0.0, ErrorNo.DpiX };
            yield return new object[] { "DpiY", 32767.0, 32768.0, ErrorNo.DpiY };
            yield return new object[] { "BlackRatio", 150, 49, ErrorNo.BlackRatio };
            yield return new object[] { "BarHeight", 0.0, -1.0, ErrorNo.BarHeight };
            yield return new object[] { "BarWidth", 5.0, 32768.0, ErrorNo.BarWidth };
            yield return new object[] { "Element", 3.0, 0.0, ErrorNo.Element };
            yield return new object[] { "Quiet", 4.0, -1.0, ErrorNo.Quiet };
            yield return new object[] { "BarRatio", 3.0, 3.1, ErrorNo.BarRatio };
            yield return new object[] { "CharGap", 1.0, -1.0, ErrorNo.CharGap };
            yield return new object[] { "CharSize", 12.0, -1.0, ErrorNo.CharSize };
            yield return new object[] { "CheckPattern", CheckPattern.Mod1110NCR, (CheckPattern)7, ErrorNo.CheckPattern };
            yield return new object[] { "Codeset", Codeset.CodeC, (Codeset)4, ErrorNo.CodeSet };
            yield return new object[] { "QRModel", QRModel.Model2, (QRModel)0, ErrorNo.QRModel };
            yield return new object[] { "QRVersion", QRVersion.Version14, (QRVersion)41, ErrorNo.QRVersion };
            yield return new object[] { "QRLevel", QRLevel.LevelH, (QRLevel)4, ErrorNo.QRLevel };
            yield return new object[] { "QRMask", QRMask.Mask7, (QRMask)9, ErrorNo.QRMask };
            yield return new object[] { "QRConnect", QRConnect.Auto, (QRConnect)3, ErrorNo.QRConnect };
            yield return new object[] { "QRSymbolNumber", 15, 16, ErrorNo.QRSymbolOver };
            yield return new object[] { "PDFModel", PDFModel.Truncated, (PDFModel)2, ErrorNo.PDFModel };
            yield return new object[] { "PDFColumn", 30, 31, ErrorNo.PDFColumn };
            yield return new object[] { "PDFRow", 0, 2, ErrorNo.PDFRow };
            yield return new object[] { "PDFLevel", 8, 9, ErrorNo.PDFLevel };
            yield return new object[] { "PDFRatio", 1.0, 0.5, ErrorNo.PDFAspectRatio };
        }

        [Theory]
        [MemberData(nameof(Settings))]
        public void ABadValueSetsItsErrorAndKeepsTheOldValue(string name, object good, object bad, ErrorNo error)
        {
            BarCodeProperties p = new BarCodeProperties();
            var property = typeof(BarCodeProperties).GetProperty(name);

            property.SetValue(p, good);
            property.SetValue(p, bad);
            Assert.Equal(error, p.ErrorNo);
            // GetValue returns the boxed property value, which equals good only when both have the
            // same type; that is why the rows write 300.0 rather than 300 for the double
            // properties.
            Assert.Equal(good, property.GetValue(p));
            // BarCodeErrorEventArgs must hand back the error number it was built from, unchanged.
            Assert.Equal(error, new BarCodeErrorEventArgs(p.ErrorNo).ErrorNo);

            property.SetValue(p, good);
            Assert.Equal(ErrorNo.NoError, p.ErrorNo);
        }

        [Fact]
        public void BarRatioIsRaisedTo22UnderANarrowElement()
        {
            BarCodeProperties p = new BarCodeProperties();
            p.BarRatio = 2.0;
            Assert.Equal(2.0, p.BarRatio);   // 2 px at 96 dpi is 0.53 mm

            // An Element of 1 pixel, about 0.26 mm at 96 dpi, makes the same 2.0 read back as 2.2,
            // and that raise is not reported as an error.
            p.Element = 1;
            p.BarRatio = 2.0;
            Assert.Equal(2.2, p.BarRatio);
            Assert.Equal(ErrorNo.NoError, p.ErrorNo);
        }

        [Fact]
        public void QRModel1RefusesVersionsOver14FromEitherSide()
        {
            // The default model is Model1, so Version15 is refused at once and the version stays
            // Auto. The second half reaches the same conflict from the model side: Version15 is
            // accepted under Model2, and then the switch back to Model1 is refused.
            BarCodeProperties p = new BarCodeProperties();
            p.QRVersion = QRVersion.Version15;
            Assert.Equal(ErrorNo.QRVersion, p.ErrorNo);
            Assert.Equal(QRVersion.Auto, p.QRVersion);

            p.QRModel = QRModel.Model2;
            p.QRVersion = QRVersion.Version15;
            p.QRModel = QRModel.Model1;
            Assert.Equal(ErrorNo.QRModel, p.ErrorNo);
            Assert.Equal(QRModel.Model2, p.QRModel);
        }

        [Fact]
        public void StartAndStopCharFallBackToA()
        {
            // 'D' and 'e' are kept as given, while 'x' and 'E' are each replaced by 'a'.
            BarCodeProperties p = new BarCodeProperties();
            p.StartChar = 'D';
            p.StopChar = 'e';
            Assert.Equal("De", "" + p.StartChar + p.StopChar);

            p.StartChar = 'x';
            p.StopChar = 'E';
            Assert.Equal("aa", "" + p.StartChar + p.StopChar);
        }

        [Fact]
        public void ZoomAndPointStayInStep()
        {
            // Point is Zoom divided by 10, so 120 gives 12. The other way, 8.25 gives 82.5, which
            // is read back as the whole number 82.
            BarCodeProperties p = new BarCodeProperties();
            Assert.Equal(8.0, p.Point);
            p.Zoom = 120;
            Assert.Equal(12.0, p.Point);
            p.Point = 8.25;
            Assert.Equal(82, p.Zoom);
        }

        [Fact]
        public void UnitReExpressesEverySize()
        {
            // The sizes are set in the default pixel unit at 96 dpi. Switching Unit to Millimeter
            // turns 10 px into 10 × 25.4 / 96 = 2.646 mm and 96 px into exactly 25.4 mm.
            BarCodeProperties p = new BarCodeProperties();
            p.Element = 10;
            p.CharGap = 20;
            p.Quiet = 30;
            p.BarWidth = 40;
            p.BarHeight = 96;
            p.CharSize = 48;

            p.Unit = Unit.Millimeter;
            Assert.Equal(2.646, p.Element, 3);
            Assert.Equal(25.4, p.BarHeight, 9);

            // Setting _Unit back to Pixel must return every size to its exact starting value, with
            // no drift left by the millimetre step.
            p._Unit = Unit.Pixel;
            Assert.Equal(new[] { 10.0, 20, 30, 40, 96, 48 },
                new[] { p.Element, p.CharGap, p.Quiet, p.BarWidth, p.BarHeight, p.CharSize });
        }

        [Fact]
        public void UnitUsesTheOtherAxisWhenRotated()
        {
            // DpiY is changed before the sizes are set, so only the later Unit change converts
            // them: under Rotate90 the element runs along Y and the bar height along X.
            BarCodeProperties p = new BarCodeProperties();
            p.DpiY = 192;
            p.Rotate = Rotate.Rotate90;
            p.Element = 10;
            p.BarHeight = 96;

            p.Unit = Unit.Millimeter;
            Assert.Equal(1.323, p.Element, 3);     // along Y: 192 dpi
            Assert.Equal(25.4, p.BarHeight, 9);    // along X: 96 dpi
        }

        [Theory]
        [InlineData(Rotate.Rotate0, 20, 10, 20, 30)]
        [InlineData(Rotate.Rotate90, 10, 20, 30, 20)]
        public void DpiKeepsThePhysicalLengthAlongItsAxis(Rotate rotate, double element192, double height192,
            double element288, double height288)
        {
            // Under Rotate0, changing DpiX from 96 to 192 doubles Element, which runs along X, and
            // leaves BarHeight alone; changing DpiY to 288 then triples BarHeight. Under Rotate90
            // the same two changes act on the other size: DpiX doubles BarHeight and DpiY triples
            // Element.
            BarCodeProperties p = new BarCodeProperties();
            p.Element = 10;
            p.BarHeight = 10;
            p.Rotate = rotate;

            p.DpiX = 192;
            Assert.Equal(element192, p.Element);
            Assert.Equal(height192, p.BarHeight);

            p.DpiY = 288;
            Assert.Equal(element288, p.Element);
            Assert.Equal(height288, p.BarHeight);
        }

        [Fact]
        public void TheXSizesKeepTheirLengthOverSeveralDpiXChanges()
        {
            // All four sizes are widths along X. At DpiX 192 the element reads 20 px, while
            // InternalElement still holds 2.646 mm. At 300 dpi that length is 2.646 × 300 / 25.4 =
            // 31.25 px, which each size reads back as 31.
            BarCodeProperties p = new BarCodeProperties();
            p.Element = 10;
            p.CharGap = 10;
            p.Quiet = 10;
            p.BarWidth = 10;

            p.DpiX = 192;
            Assert.Equal(2.646, p.InternalElement, 3);
            p.DpiX = 300;
            Assert.Equal(new[] { 31.0, 31, 31, 31 }, new[] { p.Element, p.CharGap, p.Quiet, p.BarWidth });
        }

        [Fact]
        public void ColoursReplaceTheirBrushesAndDisposeReleasesTheResources()
        {
            // Setting a colour replaces the brush object. Setting Color on the old brush then
            // throws ArgumentException, which GDI+ raises for a disposed brush, so the test takes
            // the old brush to be disposed.
            BarCodeProperties p = new BarCodeProperties();
            SolidBrush oldBar = p.BarColorBrush, oldBack = p.BackColorBrush;
            p.BarColor = Color.Red;
            p.BackColor = Color.Blue;
            Assert.Equal(Color.Red, p.BarColorBrush.Color);
            Assert.Equal(Color.Blue, p.BackColorBrush.Color);
            Assert.Throws<ArgumentException>(() => oldBar.Color = Color.Green);
            Assert.Throws<ArgumentException>(() => oldBack.Color = Color.Green);

            // The Font setter takes ownership of what it is given: assigning second disposes
            // first, so GetHeight on first throws.
            Font first = new Font(FontFamily.GenericSansSerif, 10), second = new Font(FontFamily.GenericSansSerif, 12);
            p.Font = first;
            p.Font = second;
            Assert.Same(second, p.Font);
            Assert.Throws<ArgumentException>(() => first.GetHeight());

            // The brush is kept in a local before Dispose so that it can still be reached after
            // the property returns null.
            SolidBrush bar = p.BarColorBrush;
            p.Dispose();
            Assert.Null(p.Font);
            Assert.Null(p.BarColorBrush);
            Assert.Null(p.BackColorBrush);
            Assert.Throws<ArgumentException>(() => second.GetHeight());
            Assert.Throws<ArgumentException>(() => bar.Color = Color.Green);
        }
    }
}
