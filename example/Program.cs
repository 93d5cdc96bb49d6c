using System;
using System.Drawing;
using System.IO;
using System.Linq;
using JalvoRia.VBBarCode;

/// <summary>
/// Draws a bar for each digit of the value, with the value under the bars, through
/// BarCodeGraphics: once on a 300 dpi bitmap (example.png) and once as SVG (example.svg).
/// </summary>
class Program
{
    const float Module = 0.33f, Quiet = 2, BarHeight = 10, Height = 19;

    static int Main(string[] args)
    {
        if(args.Length != 1 || args[0].Length == 0 || !args[0].All(c => c >= '0' && c <= '9'))
        {
            Console.Error.WriteLine("usage: Example.exe DIGITS");
            return 1;
        }
        string value = args[0];
        float width = 2 * Quiet + value.Sum(d => (d - '0' + 2) * Module);

        using(Bitmap bitmap = new Bitmap((int)(width * 300 / 25.4), (int)(Height * 300 / 25.4)))
        {
            bitmap.SetResolution(300, 300);
            using(Graphics g = Graphics.FromImage(bitmap))
            {
                Draw(new BarCodeGraphics(g), value, width);
            }
            bitmap.Save("example.png");
        }

        SvgGraphics svg = new SvgGraphics((int)(width * 96 / 25.4), (int)(Height * 96 / 25.4));
        Draw(new BarCodeGraphics(svg), value, width);
        File.WriteAllText("example.svg", svg.ToString());
        return 0;
    }

    static void Draw(BarCodeGraphics g, string value, float width)
    {
        g.PageUnit = GraphicsUnit.Millimeter;
        g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
        using(Brush white = new SolidBrush(Color.White), black = new SolidBrush(Color.Black))
        using(Font font = new Font(FontFamily.GenericSansSerif, 10 * (float)g.DpiY / 72, GraphicsUnit.Pixel))
        {
            g.FillRectangle(white, 0, 0, width, Height);
            float x = Quiet;
            foreach(char d in value)
            {
                float bar = (d - '0' + 1) * Module;
                g.FillRectangle(black, new RectangleF(x, Quiet, bar, BarHeight));
                x += bar + Module;
            }
            // Mono's libgdiplus draws text at pixel coordinates whatever the page unit, so the
            // 10 pt text is placed in pixels on both targets.
            g.PageUnit = GraphicsUnit.Pixel;
            PointF under = new PointF(Quiet * (float)g.DpiX / 25.4f, (Quiet + BarHeight + 1) * (float)g.DpiY / 25.4f);
            g.DrawString(value, font, black, under);
        }
    }
}
