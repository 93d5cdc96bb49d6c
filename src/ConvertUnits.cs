using System;
using System.Drawing;

namespace JalvoRia.VBBarCode
{
    /// <summary>
    /// Converts lengths using 25.4 mm and 72 points per inch. Resolution is pixels per inch and
    /// only matters when Pixel is the source or the destination. A destination that the source
    /// method does not handle, including the source unit itself, returns the value unchanged.
    /// </summary>
    internal class ConvertUnits
    {
        //--------------------------------------------------------------------

        /// <summary>
        /// Pixel ==> Other Unit ==> Pixel
        /// </summary>
        /// <param name="value">Pixel value</param>
        /// <param name="sourceResolution">Pixel resolution of source device</param>
        /// <param name="destinationResolution">Pixel resolution of destination device</param>
        /// <returns>Pixel value of destination device</returns>
        public double ConvertPixel(double sourceResolution, double destinationResolution, double value)
        {
            //Convert Pixel ==> MM
            value = ConvertUnit(Unit.Pixel, Unit.Millimeter, value, sourceResolution);

            //Convert MM -=> Pixel
            return ConvertUnit(Unit.Millimeter, Unit.Pixel, value, destinationResolution);
        }

        /// <summary>
        /// Other unit to other unit
        /// </summary>
        /// <param name="sourceUnit">The source Unit</param>
        /// <param name="destinationUnit">The destination Unit</param>
        /// <param name="value">The value</param>
        /// <param name="resolution">Pixel resolution</param>
        /// <returns>Converted value</returns>
        public static double ConvertGraphicsUnit(System.Drawing.GraphicsUnit sourceUnit, Unit destinationUnit, double value, double resolution)
        {
            // World and any other unhandled source unit return the value unconverted.
            switch (sourceUnit)
            {
                case System.Drawing.GraphicsUnit.Pixel:
                    return ConvertFromPixel(destinationUnit, value, resolution);
                case System.Drawing.GraphicsUnit.Millimeter:
                    return ConvertFromMillimeter(destinationUnit, value, resolution);
                case System.Drawing.GraphicsUnit.Inch:
                    return ConvertFromInch(destinationUnit, value, resolution);
                case System.Drawing.GraphicsUnit.Point:
                    return ConvertFromPoint(destinationUnit, value, resolution);
                case System.Drawing.GraphicsUnit.Display: // 1/75 inch
                    return ConvertFromDisplay(destinationUnit, value, resolution);
                case System.Drawing.GraphicsUnit.Document: // 1/300 inch
                    return ConvertFromDocument(destinationUnit, value, resolution);
                default:
                    return value;
            }
        }

        /// <summary>
        /// Only Pixel, Millimeter, Inch and Point sources are converted; any other source returns
        /// the value as given. Conversions into Pixel round to whole pixels, while conversions out
        /// of Pixel keep fractions.
        /// </summary>
        public static double ConvertUnit(Unit sourceUnit, Unit destinationUnit, double value, double resolution)
        {
            switch (sourceUnit)
            {
                case Unit.Pixel:
                    return ConvertFromPixel(destinationUnit, value, resolution);
                case Unit.Millimeter:
                    return ConvertFromMillimeter(destinationUnit, value, resolution);
                case Unit.Inch:
                    return ConvertFromInch(destinationUnit, value, resolution);
                case Unit.Point:
                    return ConvertFromPoint(destinationUnit, value, resolution);
                default:
                    return value;
            }
        }

        /// <summary>
        /// Behaves like the five-argument overload with reCalc true: millimetre and point sources
        /// round to whole pixels.
        /// </summary>
        public static double InternalConvertUnit(Unit sourceUnit, Unit destinationUnit, double value, double resolution)
        {
            switch (sourceUnit)
            {
                case Unit.Pixel:
                    return ConvertFromPixel2(destinationUnit, value, resolution);
                case Unit.Millimeter:
                    return ConvertFromMillimeter2(destinationUnit, value, resolution, true);
                case Unit.Inch:
                    return ConvertFromInch(destinationUnit, value, resolution);
                case Unit.Point:
                    return ConvertFromPoint2(destinationUnit, value, resolution, true);
                default:
                    return value;
            }
        }

        /// <summary>
        /// With reCalc false, only millimetre and point sources keep fractional pixels. An inch
        /// source still goes through ConvertFromInch, so its pixel result is rounded whatever
        /// reCalc says.
        /// </summary>
        public static double InternalConvertUnit(Unit sourceUnit, Unit destinationUnit, double value, double resolution, bool reCalc)
        {
            switch (sourceUnit)
            {
                case Unit.Pixel:
                    return ConvertFromPixel2(destinationUnit, value, resolution);
                case Unit.Millimeter:
                    return ConvertFromMillimeter2(destinationUnit, value, resolution, reCalc);
                case Unit.Inch:
                    return ConvertFromInch(destinationUnit, value, resolution);
                case Unit.Point:
                    return ConvertFromPoint2(destinationUnit, value, resolution, reCalc);
                default:
                    return value;
            }
        }
        //--------------------------------------------------------------------

        public static double ConvertFromFontSize(System.Drawing.Font sourceFont)
        {
            // Let's get a font
            FontFamily fontfamily = new FontFamily(sourceFont.Name);

            // Let's get the Em-Height of this font
            double emHeight = fontfamily.GetEmHeight(sourceFont.Style);

            // Let's get the line spacing of this font.
            double lineSpacing = fontfamily.GetLineSpacing(sourceFont.Style);

            // Dispose resources
            fontfamily.Dispose();

            // Now we can calculate the ratio of line spacing to Em-Height.
            return lineSpacing / emHeight;
        }
        #region Private convert method

        /// <summary>
        /// Pixel to other unit
        /// </summary>
        /// <param name="unit">The destination unit</param>
        /// <param name="value">The value</param>
        /// <param name="resolution">Pixel resolution</param>
        /// <returns>Converted value</returns>
        private static double ConvertFromPixel(Unit unit, double value, double resolution)
        {
            // Every branch divides by resolution in double arithmetic, so a resolution of 0 gives
            // Infinity (or NaN for a value of 0) instead of an exception. For example, 96 px at 96
            // dpi is 25.4 mm, 1 inch or 72 pt.
            switch (unit)
            {
                case Unit.Millimeter:
                    return value * 25.4 / resolution;
                case Unit.Inch:
                    return value / resolution;
                case Unit.Point:
                    return value * 72 / resolution;
                default:
                    return value;
            }
        }

        /// <summary>
        /// Pixel to other unit
        /// </summary>
        /// <param name="unit">The destination unit</param>
        /// <param name="value">The value</param>
        /// <param name="resolution">Pixel resolution</param>
        /// <returns>Converted value</returns>
        private static double ConvertFromPixel2(Unit unit, double value, double resolution)
        {
            // Gives the same results as ConvertFromPixel; nothing here rounds.
            switch (unit)
            {
                case Unit.Millimeter:
                    return value * 25.4 / resolution;
                case Unit.Inch:
                    return value / resolution;
                case Unit.Point:
                    return value * 72 / resolution;
                default:
                    return value;
            }
        }

        /// <summary>
        /// Convert millimeter to other unit
        /// </summary>
        /// <param name="unit">The destination unit</param>
        /// <param name="value">The value</param>
        /// <param name="resolution">Pixel resolution</param>
        /// <returns>Converted value</returns>
        private static double ConvertFromMillimeter(Unit unit, double value, double resolution)
        {
            switch (unit)
            {
                case Unit.Pixel:
                    // Pixel results are whole pixels: adding 0.51 and casting to int rounds a
                    // fraction above 0.49 up. For example, 26.458 mm at 300 dpi is 312.5 px, plus
                    // 0.51 is 313.01, which becomes 313.
                    return (int)((value * resolution / 25.4) + 0.51);
                case Unit.Inch:
                    return value / 25.4;
                case Unit.Point:
                    return value * 72 / 25.4;
                default:
                    return value;
            }
        }

        /// <summary>
        /// Convert millimeter to other unit
        /// </summary>
        /// <param name="unit">The destination unit</param>
        /// <param name="value">The value</param>
        /// <param name="resolution">Pixel resolution</param>
        /// <param name="reCalc">Round pixel values to whole pixels</param>
        /// <returns>Converted value</returns>
        private static double ConvertFromMillimeter2(Unit unit, double value, double resolution, bool reCalc)
        {
            switch (unit)
            {
                case Unit.Pixel:
                    // With reCalc false the fraction is kept: 0.33 mm at 300 dpi stays 3.898 px
                    // instead of rounding to 4.
                    if (reCalc)
                        return (int)((value * resolution / 25.4) + 0.51);
                    else
                        return value * resolution / 25.4;
                case Unit.Inch:
                    return value / 25.4;
                case Unit.Point:
                    return value * 72 / 25.4;
                default:
                    return value;
            }
        }

        /// <summary>
        /// Convert inch to other unit
        /// </summary>
        /// <param name="unit">The destination unit</param>
        /// <param name="value">The value</param>
        /// <param name="resolution">Pixel resolution</param>
        /// <returns>Converted value</returns>
        private static double ConvertFromInch(Unit unit, double value, double resolution)
        {
            switch (unit)
            {
                case Unit.Pixel:
                    // Exact pixel counts are not pushed up: 0.5 inch at 96 dpi is 48 px, and 48.51
                    // truncates back to 48.
                    return (int)((value * resolution) + 0.51);
                case Unit.Millimeter:
                    return value * 25.4;
                case Unit.Point:
                    return value * 72;
                default:
                    return value;
            }
        }

        /// <summary>
        /// Convert point to other unit
        /// </summary>
        /// <param name="unit">The destination unit</param>
        /// <param name="value">The value</param>
        /// <param name="resolution">Pixel resolution</param>
        /// <returns>Converted value</returns>
        private static double ConvertFromPoint(Unit unit, double value, double resolution)
        {
            switch (unit)
            {
                case Unit.Pixel:
                    // 10 pt at 96 dpi is 13.33 px, which rounds to 13.
                    return (int)((value * resolution / 72) + 0.51);
                case Unit.Millimeter:
                    return value * 25.4 / 72;
                case Unit.Inch:
                    return value / 72;
                default:
                    return value;
            }
        }

        /// <summary>
        /// Convert point to other unit
        /// </summary>
        /// <param name="unit">The destination unit</param>
        /// <param name="value">The value</param>
        /// <param name="resolution">Pixel resolution</param>
        /// <param name="reCalc">Round pixel values to whole pixels</param>
        /// <returns>Converted value</returns>
        private static double ConvertFromPoint2(Unit unit, double value, double resolution, bool reCalc)
        {
            switch (unit)
            {
                case Unit.Pixel:
                    // With reCalc false, 10 pt at 96 dpi stays 13.333 px.
                    if (reCalc)
                        return (int)((value * resolution / 72) + 0.51);
                    else
                        return value * resolution / 72;
                case Unit.Millimeter:
                    return value * 25.4 / 72;
                case Unit.Inch:
                    return value / 72;
                default:
                    return value;
            }
        }

        /// <summary>
        /// Convert display to other unit
        /// </summary>
        /// <param name="unit">The destination unit</param>
        /// <param name="value">The value</param>
        /// <param name="resolution">Pixel resolution</param>
        /// <returns>Converted value</returns>
        private static double ConvertFromDisplay(Unit unit, double value, double resolution)
        {
            switch (unit)
            {
                case Unit.Pixel:
                    // 75 display units count as one inch here, so 75 units at 96 dpi give 96 px.
                    return (int)((value * resolution / 75) + 0.51);
                case Unit.Millimeter:
                    return value * 25.4 / 75;
                case Unit.Inch:
                    return value / 75;
                case Unit.Point:
                    return value * 72 / 75;
                default:
                    return value;
            }
        }

        /// <summary>
        /// Convert document to other unit
        /// </summary>
        /// <param name="unit">The destination unit</param>
        /// <param name="value">The value</param>
        /// <param name="resolution">Pixel resolution</param>
        /// <returns>Converted value</returns>
        private static double ConvertFromDocument(Unit unit, double value, double resolution)
        {
            switch (unit)
            {
                case Unit.Pixel:
                    // 300 document units count as one inch, so 100 units at 96 dpi give 32 px, and
                    // 300 units give 25.4 mm or 72 pt.
                    return (int)((value * resolution / 300) + 0.51);
                case Unit.Millimeter:
                    return value * 25.4 / 300;
                case Unit.Inch:
                    return value / 300;
                case Unit.Point:
                    return value * 72 / 300;
                default:
                    return value;
            }
        }

        #endregion
    }
}
