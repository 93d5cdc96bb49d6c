using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Globalization;
using System.Security;
using System.Text;

namespace JalvoRia.VBBarCode
{
    /// <summary>
    /// Builds an SVG document from the drawing calls of System.Drawing.Graphics that BarCodeGraphics
    /// makes. Coordinates and sizes are given in PageUnit; each element carries the matrix
    /// PageScale · Transform · Rotate(Angle) that takes them to SVG pixels (96 dpi).
    /// </summary>
    public class SvgGraphics
    {
        private readonly int width;
        private readonly int height;
        private readonly StringBuilder elements = new StringBuilder();
        private Matrix transform = new Matrix();
        private float angle;
        private string textRendering = "";

        public SvgGraphics(int width, int height)
        {
            this.width = width;
            this.height = height;
            this.PageUnit = GraphicsUnit.Pixel;
        }

        public float DpiX
        {
            get { return 96; }
        }

        public float DpiY
        {
            get { return 96; }
        }

        public GraphicsUnit PageUnit { get; set; }

        public float Angle
        {
            set { this.angle = value; }
        }

        /// <summary>
        /// As in GDI+, the matrix is copied both ways, so a caller's later change to it has no effect.
        /// </summary>
        public Matrix Transform
        {
            get { return this.transform.Clone(); }
            set { this.transform = value.Clone(); }
        }

        public TextRenderingHint TextRenderingHint
        {
            set
            {
                switch(value)
                {
                    case TextRenderingHint.SingleBitPerPixel:
                    case TextRenderingHint.SingleBitPerPixelGridFit:
                        this.textRendering = " text-rendering=\"optimizeSpeed\"";
                        break;
                    case TextRenderingHint.AntiAlias:
                    case TextRenderingHint.AntiAliasGridFit:
                    case TextRenderingHint.ClearTypeGridFit:
                        this.textRendering = " text-rendering=\"geometricPrecision\"";
                        break;
                    default:
                        this.textRendering = "";
                        break;
                }
            }
        }

        public void FillRectangle(Brush brush, RectangleF rc)
        {
            this.FillRectangle(brush, rc.X, rc.Y, rc.Width, rc.Height);
        }

        public void FillRectangle(Brush brush, float x, float y, float width, float height)
        {
            this.elements.AppendFormat(CultureInfo.InvariantCulture,
                "<rect x=\"{0}\" y=\"{1}\" width=\"{2}\" height=\"{3}\"{4}/>\n",
                x, y, width, height, this.Attributes(brush));
        }

        /// <summary>
        /// pt is the top-left of the text, as in GDI+; the baseline lies the font's ascent below it.
        /// </summary>
        public void DrawString(string s, Font font, Brush brush, PointF pt)
        {
            float size = font.SizeInPoints / 72 * this.DpiY / this.PageScale(this.DpiY);
            float ascent = size * font.FontFamily.GetCellAscent(font.Style) / font.FontFamily.GetEmHeight(font.Style);
            this.elements.AppendFormat(CultureInfo.InvariantCulture,
                "<text x=\"{0}\" y=\"{1}\" font-family=\"{2}\" font-size=\"{3}\"{4}{5}>{6}</text>\n",
                pt.X, pt.Y + ascent, SecurityElement.Escape(font.FontFamily.Name), size,
                this.textRendering, this.Attributes(brush), SecurityElement.Escape(s));
        }

        /// <summary>
        /// The whole document, with the elements in drawing order.
        /// </summary>
        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture,
                "<svg xmlns=\"http://www.w3.org/2000/svg\" width=\"{0}\" height=\"{1}\" viewBox=\"0 0 {0} {1}\">\n{2}</svg>\n",
                this.width, this.height, this.elements);
        }

        /// <summary>
        /// SVG pixels in one PageUnit.
        /// </summary>
        private float PageScale(float dpi)
        {
            return (float)(ConvertUnits.ConvertGraphicsUnit(this.PageUnit, Unit.Inch, 1, dpi) * dpi);
        }

        private string Attributes(Brush brush)
        {
            Matrix m = new Matrix(this.PageScale(this.DpiX), 0, 0, this.PageScale(this.DpiY), 0, 0);
            m.Multiply(this.transform);
            m.Rotate(this.angle);
            float[] e = m.Elements;
            m.Dispose();
            Color c = ((SolidBrush)brush).Color;
            return string.Format(CultureInfo.InvariantCulture,
                " fill=\"#{0:X2}{1:X2}{2:X2}\" fill-opacity=\"{3}\" transform=\"matrix({4} {5} {6} {7} {8} {9})\"",
                c.R, c.G, c.B, c.A / 255f, e[0], e[1], e[2], e[3], e[4], e[5]);
        }
    }
}
