/*
 * Checks the static unit conversions against figures worked by hand. They cover millimetres,
 * inches and points against pixels at a given dpi, the GDI+ Display, Document and World units, a
 * pixel count moved to a new dpi, and a font's line-spacing ratio.
 */
using System.Drawing;
using Xunit;

namespace JalvoRia.VBBarCode.Tests
{
    public class ConvertUnitsTests
    {
        [Fact]
        public void ConvertUnitRoundsIntoPixelsAndKeepsFractionsOutOfThem()
        {
            // 26.458 mm is 312.496 px at 300 dpi, expected as 313, and 10 pt at 96 dpi is 13.333
            // px, expected as 13. Results outside pixels keep their fraction, so 1 px is 0.2646
            // mm.
            Assert.Equal(313, ConvertUnits.ConvertUnit(Unit.Millimeter, Unit.Pixel, 26.458, 300));
            Assert.Equal(48, ConvertUnits.ConvertUnit(Unit.Inch, Unit.Pixel, 0.5, 96));
            Assert.Equal(13, ConvertUnits.ConvertUnit(Unit.Point, Unit.Pixel, 10, 96));
            Assert.Equal(0.2646, ConvertUnits.ConvertUnit(Unit.Pixel, Unit.Millimeter, 1, 96), 4);
            Assert.Equal(72, ConvertUnits.ConvertUnit(Unit.Millimeter, Unit.Point, 25.4, 96), 9);
            Assert.Equal(7.5, ConvertUnits.ConvertUnit(Unit.Inch, Unit.Inch, 7.5, 96));
            // An unknown source unit hands the value back unchanged.
            Assert.Equal(7.5, ConvertUnits.ConvertUnit((Unit)9, Unit.Pixel, 7.5, 96));
        }

        [Fact]
        public void InternalConvertUnitRoundsOnlyWithReCalc()
        {
            // 0.33 mm at 300 dpi is 3.898 px: the default call gives 4, while passing false keeps
            // 3.898.
            Assert.Equal(4, ConvertUnits.InternalConvertUnit(Unit.Millimeter, Unit.Pixel, 0.33, 300));
            Assert.Equal(3.898, ConvertUnits.InternalConvertUnit(Unit.Millimeter, Unit.Pixel, 0.33, 300, false), 3);
            Assert.Equal(13.333, ConvertUnits.InternalConvertUnit(Unit.Point, Unit.Pixel, 10, 96, false), 3);
            Assert.Equal(13, ConvertUnits.InternalConvertUnit(Unit.Point, Unit.Pixel, 10, 96, true));
            Assert.Equal(48, ConvertUnits.InternalConvertUnit(Unit.Inch, Unit.Pixel, 0.499, 96, false));
            Assert.Equal(25.4, ConvertUnits.InternalConvertUnit(Unit.Pixel, Unit.Millimeter, 96, 96, false), 9);
        }

        [Fact]
        public void ConvertGraphicsUnitReadsDisplayAndDocumentUnits()
        {
            // Display is read as 1/75 inch and Document as 1/300 inch: 75 Display units are one
            // inch, or 96 px, and 100 Document units are a third of an inch, or 32 px. World is
            // taken as pixels.
            Assert.Equal(96, ConvertUnits.ConvertGraphicsUnit(GraphicsUnit.Display, Unit.Pixel, 75, 96));
            Assert.Equal(1, ConvertUnits.ConvertGraphicsUnit(GraphicsUnit.Display, Unit.Inch, 75, 96), 9);
            Assert.Equal(32, ConvertUnits.ConvertGraphicsUnit(GraphicsUnit.Document, Unit.Pixel, 100, 96));
            Assert.Equal(25.4, ConvertUnits.ConvertGraphicsUnit(GraphicsUnit.Document, Unit.Millimeter, 300, 96), 9);
            Assert.Equal(2, ConvertUnits.ConvertGraphicsUnit(GraphicsUnit.Millimeter, Unit.Inch, 50.8, 96), 9);
            Assert.Equal(3, ConvertUnits.ConvertGraphicsUnit(GraphicsUnit.World, Unit.Pixel, 3, 96));
        }

        [Fact]
        public void ConvertPixelKeepsThePhysicalLength()
        {
            // 96 pixels at 96 dpi is one inch, which is 300 pixels at 300 dpi.
            Assert.Equal(300, new ConvertUnits().ConvertPixel(96, 300, 96));
        }

        [Fact]
        public void ConvertFromFontSizeIsTheLineSpacingOverTheEmHeight()
        {
            // GenericSansSerif maps to whatever font the system provides, so only a plausible
            // range is checked.
            using(Font font = new Font(FontFamily.GenericSansSerif, 10))
            {
                double ratio = ConvertUnits.ConvertFromFontSize(font);
                Assert.InRange(ratio, 1.0, 1.5);
            }
        }
    }
}
