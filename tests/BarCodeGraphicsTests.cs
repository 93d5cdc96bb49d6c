/*
 * Checks BarCodeGraphics against both of its targets: a GDI+ bitmap, read back pixel by pixel, and
 * SvgGraphics, whose output is parsed again as XML. Drawn turns each SVG element's x and y, pushed
 * through its own transform attribute, into a point in SVG pixels. Near then compares such points
 * to two decimals, so each SVG test can state the expected position at 96 dpi whatever PageUnit,
 * Transform or Angle produced it. The bitmap tests rely on a new Bitmap being fully transparent,
 * so an alpha of 0 means nothing was drawn there.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using Xunit;

namespace JalvoRia.VBBarCode.Tests
{
    public class BarCodeGraphicsTests
    {
        private static readonly SolidBrush Black = new SolidBrush(Color.Black);

        /// <summary>
        /// The SVG elements of a document, with the point (x, y) of each carried to SVG pixels by
        /// its transform.
        /// </summary>
        private static (XElement Element, PointF At)[] Drawn(SvgGraphics svg, float dx = 0, float dy = 0)
        {
            return XElement.Parse(svg.ToString()).Elements().Select(e =>
            {
                // Trim strips any of the characters m, a, t, r, i, x and the parentheses from both
                // ends. What is left is the six numbers of matrix(a b c d e f), split on single
                // spaces.
                float[] m = e.Attribute("transform").Value.Trim("matrix()".ToCharArray()).Split(' ')
                    .Select(v => float.Parse(v, CultureInfo.InvariantCulture)).ToArray();
                // dx and dy shift the point in page units before the transform, so passing a
                // rectangle's width and height gives its far corner instead of its top-left.
                PointF[] p = { new PointF(float.Parse(e.Attribute("x").Value, CultureInfo.InvariantCulture) + dx,
                                          float.Parse(e.Attribute("y").Value, CultureInfo.InvariantCulture) + dy) };
                // The six values go in the order SvgGraphics writes them, m11 m12 m21 m22 dx dy,
                // which matches SVG's matrix(a b c d e f), so TransformPoints gives the position
                // an SVG renderer would.
                using(Matrix matrix = new Matrix(m[0], m[1], m[2], m[3], m[4], m[5]))
                {
                    matrix.TransformPoints(p);
                }
                return (e, p[0]);
            }).ToArray();
        }

        private static void Near(float x, float y, PointF p)
        {
            // Precision 2 rounds both sides to two decimals, which absorbs the float error of the
            // millimetre and inch scales.
            Assert.Equal(x, p.X, 2);
            Assert.Equal(y, p.Y, 2);
        }

        [Fact]
        public void DrawsOnABitmapInMillimetres()
        {
            using(Bitmap bitmap = new Bitmap(50, 50))
            {
                bitmap.SetResolution(254, 254);   // 10 pixels a millimetre
                using(Graphics target = Graphics.FromImage(bitmap))
                {
                    BarCodeGraphics g = new BarCodeGraphics(target);
                    g.PageUnit = GraphicsUnit.Millimeter;
                    // At 10 pixels a millimetre this rectangle covers pixels 10 to 30 across and
                    // 10 to 20 down; the next one covers 10 to 20 across and 30 to 40 down.
                    g.FillRectangle(Black, 1, 1, 2, 1);
                    g.FillRectangle(Black, new RectangleF(1, 3, 1, 1));
                    Assert.Equal(GraphicsUnit.Millimeter, target.PageUnit);
                    Assert.Equal(254, g.DpiX);
                    Assert.Equal(254, g.DpiY);
                }
                // (25, 15) and (15, 35) lie inside the two rectangles, while (35, 15) and (25, 35)
                // lie just past their right edges, so the sizes were scaled as well as the
                // positions.
                Assert.Equal(Color.Black.ToArgb(), bitmap.GetPixel(25, 15).ToArgb());
                Assert.Equal(Color.Black.ToArgb(), bitmap.GetPixel(15, 35).ToArgb());
                Assert.Equal(0, bitmap.GetPixel(35, 15).A);
                Assert.Equal(0, bitmap.GetPixel(25, 35).A);
            }
        }

        [Fact]
        public void TransformTextAndHintReachTheGraphics()
        {
            using(Bitmap bitmap = new Bitmap(60, 30))
            using(Graphics target = Graphics.FromImage(bitmap))
            using(Font font = new Font(FontFamily.GenericSansSerif, 12))
            {
                BarCodeGraphics g = new BarCodeGraphics(target);
                g.TextRenderingHint = TextRenderingHint.SingleBitPerPixel;
                Assert.Equal(TextRenderingHint.SingleBitPerPixel, target.TextRenderingHint);

                // The bitmap graphics keep their default page unit, which on a bitmap is pixels,
                // so the offset of 30 moves the drawing 30 pixels right.
                g.Transform = new Matrix(1, 0, 0, 1, 30, 0);
                Assert.Equal(30, g.Transform.OffsetX);
                g.DrawString("WWW", font, Black, new PointF(0, 0));
                // inked looks for any non-transparent pixel in a 30 by 30 square starting at
                // column left. The text drawn at (0, 0) must fall wholly in the right-hand square.
                bool inked(int left) => Enumerable.Range(left, 30).Any(x => Enumerable.Range(0, 30).Any(y => bitmap.GetPixel(x, y).A != 0));
                Assert.True(inked(30));
                Assert.False(inked(0));
            }
        }

        [Fact]
        public void DrawsAsSvgInMillimetres()
        {
            SvgGraphics svg = new SvgGraphics(200, 100);
            BarCodeGraphics g = new BarCodeGraphics(svg);
            g.PageUnit = GraphicsUnit.Millimeter;
            // A millimetre is 96 / 25.4 SVG pixels: 2.54 mm is 9.6 px, 5.08 mm is 19.2 px and 25.4
            // mm is 96 px, the values checked below.
            g.FillRectangle(Black, new RectangleF(2.54f, 5.08f, 25.4f, 1));
            g.FillRectangle(Black, 25.4f, 0, 2.54f, 25.4f);

            var drawn = Drawn(svg);
            Near(9.6f, 19.2f, drawn[0].At);
            Near(96, 0, drawn[1].At);
            // Offsetting the second rectangle by its width and height gives its far corner, 27.94
            // mm by 25.4 mm, or 105.6 by 96 px.
            Near(105.6f, 96, Drawn(svg, 2.54f, 25.4f)[1].At);
            Assert.Equal(96, g.DpiX);
            Assert.Equal(GraphicsUnit.Millimeter, g.PageUnit);
            Assert.StartsWith("<svg xmlns=\"http://www.w3.org/2000/svg\" width=\"200\" height=\"100\" viewBox=\"0 0 200 100\">", svg.ToString());
        }

        [Fact]
        public void SvgTransformAppliesInPageUnitsAndAngleRotatesClockwise()
        {
            SvgGraphics svg = new SvgGraphics(200, 100);
            BarCodeGraphics g = new BarCodeGraphics(svg);
            g.PageUnit = GraphicsUnit.Inch;
            // With PageUnit in inches the offset of 1 means one inch, so the first square lands at
            // 96 px; the transform is scaled by the page unit, not read in pixels.
            g.Transform = new Matrix(1, 0, 0, 1, 1, 0);
            g.FillRectangle(Black, 0, 0, 1, 1);
            // The rotation is applied first: (1, 0) turned 90 degrees in the y-down space becomes
            // (0, 1), the transform makes it (1, 1) inches, and that is (96, 96) px. An
            // anticlockwise turn would give (96, -96).
            g.Angle = 90;
            g.FillRectangle(Black, 1, 0, 1, 1);

            Near(96, 0, Drawn(svg)[0].At);
            Near(96, 96, Drawn(svg)[1].At);
            // The getter still reports the offset in page units, 1, not the 96 px the SVG carries.
            Assert.Equal(1, g.Transform.OffsetX);
        }

        [Fact]
        public void SvgTextIsEscapedAndPlacedByItsTopLeft()
        {
            SvgGraphics svg = new SvgGraphics(200, 100);
            BarCodeGraphics g = new BarCodeGraphics(svg);
            g.PageUnit = GraphicsUnit.Millimeter;
            g.TextRenderingHint = TextRenderingHint.AntiAlias;
            // At 72 pt the font is one inch, 25.4 mm in the millimetre page unit, so its ascent
            // comes to 96 px times the cell ascent over the em height, as computed below.
            using(Font font = new Font(FontFamily.GenericSansSerif, 72))
            {
                g.DrawString("<A&B>", font, Black, new PointF(25.4f, 0));
                FontFamily family = font.FontFamily;
                float ascent = 96f * family.GetCellAscent(FontStyle.Regular) / family.GetEmHeight(FontStyle.Regular);

                var text = Drawn(svg)[0];
                // Element.Value holds the decoded text, while the raw document must hold the
                // entities, so the string was escaped exactly once.
                Assert.Equal("<A&B>", text.Element.Value);
                // x is 25.4 mm, or 96 px; y is the top 0 moved down by the ascent.
                Near(96, ascent, text.At);
                Assert.Equal(25.4, double.Parse(text.Element.Attribute("font-size").Value, CultureInfo.InvariantCulture), 3);
                Assert.Equal("geometricPrecision", text.Element.Attribute("text-rendering").Value);
                Assert.Contains("&lt;A&amp;B&gt;", svg.ToString());
            }
        }

        [Fact]
        public void TheModeRoutesEachCallToItsTargetOnly()
        {
            using(Bitmap bitmap = new Bitmap(10, 10))
            using(Graphics target = Graphics.FromImage(bitmap))
            {
                SvgGraphics svg = new SvgGraphics(10, 10);
                // Both targets are given, and the mode decides which of them each call reaches.
                BarCodeGraphics g = new BarCodeGraphics(target, svg, GraphicsMode.Graphics);
                // The bitmap square still covers (2, 2) and the later SVG rectangle still starts
                // at (5, 5), so the angle set in Graphics mode is expected to turn neither of
                // them.
                g.Angle = 90;
                g.FillRectangle(Black, 0, 0, 5, 5);
                Assert.Equal(255, bitmap.GetPixel(2, 2).A);
                Assert.Empty(Drawn(svg));

                g.GraphicsMode = GraphicsMode.SVG;
                // After the switch this square must leave the bitmap transparent at (7, 7) and
                // appear only in the SVG, at (5, 5) in the pixel page unit.
                g.FillRectangle(Black, 5, 5, 5, 5);
                Assert.Equal(0, bitmap.GetPixel(7, 7).A);
                Near(5, 5, Drawn(svg)[0].At);
            }
        }

        [Fact]
        public void AnUnknownModeDrawsNothingAndReadsDefaults()
        {
            using(Bitmap bitmap = new Bitmap(10, 10))
            using(Graphics target = Graphics.FromImage(bitmap))
            {
                bitmap.SetResolution(300, 300);
                target.PageUnit = GraphicsUnit.Millimeter;
                SvgGraphics svg = new SvgGraphics(10, 10);
                // 2 is outside GraphicsMode. Every call is expected to be ignored, and every
                // getter to return a default rather than the target's values: pixels, 96 dpi
                // although the bitmap is 300 dpi, and a null Transform.
                BarCodeGraphics g = new BarCodeGraphics(target, svg, (GraphicsMode)2);
                g.FillRectangle(Black, 0, 0, 5, 5);
                g.FillRectangle(Black, new RectangleF(0, 0, 5, 5));
                g.DrawString("A", SystemFonts.DefaultFont, Black, PointF.Empty);
                g.Transform = new Matrix(2, 0, 0, 2, 0, 0);
                g.PageUnit = GraphicsUnit.Inch;

                Assert.Equal(GraphicsUnit.Pixel, g.PageUnit);
                Assert.Equal(96, g.DpiX);
                Assert.Equal(96, g.DpiY);
                Assert.Null(g.Transform);
                // The target's page unit and transform stay as they were set before, so neither
                // setter reached it.
                Assert.Equal(GraphicsUnit.Millimeter, target.PageUnit);
                Assert.True(target.Transform.IsIdentity);
                Assert.Equal(0, bitmap.GetPixel(2, 2).A);
                Assert.Empty(Drawn(svg));
            }
        }
    }
}
