/*
 * Puts either a System.Drawing Graphics or an SvgGraphics behind one drawing surface, so barcode
 * rendering code can fill rectangles, draw text and set transforms without knowing which target it
 * writes to. Both targets are held in fields, and graphicsMode picks the one that every member
 * forwards to. Storing a target does not change the mode. Each member switches on the mode:
 * Graphics and SVG forward the call to their target, while any other mode makes setters and
 * drawing calls do nothing and makes getters return fixed defaults.
 */
using System.Drawing;
//--------------------------------------------------------------------

namespace JalvoRia.VBBarCode
{
    public class BarCodeGraphics
    {
        /// <summary>
        /// Target used in Graphics mode. It stays null when only the SVG constructor was used, so
        /// the mode should not be switched to Graphics before SetGraphics(Graphics) has stored a
        /// target.
        /// </summary>
        private Graphics graphics = null;
        /// <summary>
        /// Target used in SVG mode. It stays null when only the Graphics constructor was used.
        /// </summary>
        private SvgGraphics svgGraphics = null;
        /// <summary>
        /// Chooses which stored target the members forward to. Only the constructors and the
        /// GraphicsMode setter change it; SetGraphics never does.
        /// </summary>
        private GraphicsMode graphicsMode;

        public BarCodeGraphics(Graphics g)
        {
            this.SetGraphics(g);
            this.graphicsMode = GraphicsMode.Graphics;
        }

        public BarCodeGraphics(SvgGraphics g)
        {
            this.SetGraphics(g);
            this.graphicsMode = GraphicsMode.SVG;
        }

        /// <summary>
        /// Stores both targets so a caller can later switch between them through the GraphicsMode
        /// setter; gm picks the target used first.
        /// </summary>
        public BarCodeGraphics(Graphics g, SvgGraphics sg, GraphicsMode gm)
        {
            this.SetGraphics(g);
            this.SetGraphics(sg);
            this.GraphicsMode = gm;
        }

        /// <summary>
        /// Replaces the stored target only. The current mode is unchanged, so calls keep going to
        /// the SVG target if SVG mode is active.
        /// </summary>
        public void SetGraphics(Graphics g)
        {
            this.graphics = g;
        }

        public void SetGraphics(SvgGraphics g)
        {
            this.svgGraphics = g;
        }

        /// <summary>
        /// Write-only: callers cannot read the current mode back from this class.
        /// </summary>
        public GraphicsMode GraphicsMode
        {
            set
            {
                this.graphicsMode = value;
            }
        }

        /// <summary>
        /// Forwards the fill to the active target. In any mode other than Graphics or SVG, nothing
        /// is drawn.
        /// </summary>
        public void FillRectangle(Brush brush, RectangleF rc)
        {
            switch (this.graphicsMode)
            {
                case GraphicsMode.Graphics:

                    {
                        this.graphics.FillRectangle(brush, rc);
                        break;
                    }

                case GraphicsMode.SVG:

                    {
                        this.svgGraphics.FillRectangle(brush, rc);
                        break;
                    }

                default:

                    break;
            }
        }

        public void FillRectangle(Brush brush, float x, float y, float width, float height)
        {
            switch (this.graphicsMode)
            {
                case GraphicsMode.Graphics:

                    {
                        this.graphics.FillRectangle(brush, x, y, width, height);
                        break;
                    }

                case GraphicsMode.SVG:

                    {
                        this.svgGraphics.FillRectangle(brush, x, y, width, height);
                        break;
                    }

                default:

                    break;
            }
        }

        /// <summary>
        /// Applies the hint only to the active target; the other stored target keeps its own
        /// setting.
        /// </summary>
        public System.Drawing.Text.TextRenderingHint TextRenderingHint
        {
            set
            {
                switch (this.graphicsMode)
                {
                    case GraphicsMode.Graphics:

                        {
                            this.graphics.TextRenderingHint = value;
                            break;
                        }

                    case GraphicsMode.SVG:

                        {
                            this.svgGraphics.TextRenderingHint = value;
                            break;
                        }

                    default:

                        break;
                }
            }
        }

        /// <summary>
        /// The getter returns null for any mode other than Graphics or SVG, and the setter then
        /// does nothing.
        /// </summary>
        public System.Drawing.Drawing2D.Matrix Transform
        {
            get
            {
                switch (this.graphicsMode)
                {
                    case GraphicsMode.Graphics:

                        return this.graphics.Transform;

                    case GraphicsMode.SVG:

                        return this.svgGraphics.Transform;

                    default:

                        return null;
                }
            }

            set
            {
                switch (this.graphicsMode)
                {
                    case GraphicsMode.Graphics:

                        {
                            this.graphics.Transform = value;
                            break;
                        }

                    case GraphicsMode.SVG:

                        {
                            this.svgGraphics.Transform = value;
                            break;
                        }

                    default:

                        break;
                }
            }
        }

        /// <summary>
        /// Only the SVG target receives the angle. In Graphics mode the value is dropped, so
        /// through this class a Graphics target can be rotated only by setting Transform.
        /// </summary>
        public float Angle
        {
            set
            {
                switch (this.graphicsMode)
                {
                    case GraphicsMode.Graphics:

                        break;

                    case GraphicsMode.SVG:

                        {
                            this.svgGraphics.Angle = value;
                            break;
                        }

                    default:

                        break;
                }
            }
        }

        /// <summary>
        /// Falls back to Pixel for an unrecognized mode; the setter does nothing in that case.
        /// </summary>
        public GraphicsUnit PageUnit
        {
            get
            {
                switch (this.graphicsMode)
                {
                    case GraphicsMode.Graphics:

                        return this.graphics.PageUnit;

                    case GraphicsMode.SVG:

                        return this.svgGraphics.PageUnit;

                    default:

                        return GraphicsUnit.Pixel;
                }
            }

            set
            {
                switch (this.graphicsMode)
                {
                    case GraphicsMode.Graphics:

                        {
                            this.graphics.PageUnit = value;
                            break;
                        }

                    case GraphicsMode.SVG:

                        {
                            this.svgGraphics.PageUnit = value;
                            break;
                        }

                    default:

                        break;
                }
            }
        }

        /// <summary>
        /// Widens the target's DPI to double. Returns 96 when the mode matches neither target.
        /// </summary>
        public double DpiX
        {
            get
            {
                switch (this.graphicsMode)
                {
                    case GraphicsMode.Graphics:

                        return this.graphics.DpiX;

                    case GraphicsMode.SVG:

                        return this.svgGraphics.DpiX;

                    default:

                        return 96;
                }
            }
        }

        /// <summary>
        /// Uses the same forwarding and the same fallback of 96 as DpiX, for the vertical axis.
        /// </summary>
        public double DpiY
        {
            get
            {
                switch (this.graphicsMode)
                {
                    case GraphicsMode.Graphics:

                        return this.graphics.DpiY;

                    case GraphicsMode.SVG:

                        return this.svgGraphics.DpiY;

                    default:

                        return 96;
                }
            }
        }

        /// <summary>
        /// Passes the text, font, brush and point unchanged to the active target. Nothing is drawn
        /// in an unrecognized mode.
        /// </summary>
        public void DrawString(string s, Font font, Brush brush, PointF pt)
        {
            switch (this.graphicsMode)
            {
                case GraphicsMode.Graphics:

                    {
                        this.graphics.DrawString(s, font, brush, pt);
                        break;
                    }

                case GraphicsMode.SVG:

                    {
                        this.svgGraphics.DrawString(s, font, brush, pt);
                        break;
                    }

                default:

                    break;
            }
        }
    }
}
