/*
 * Holds the settings for drawing one barcode: data, symbology type, lengths, unit, resolution,
 * rotation, colours, font and options for NW-7, MSI, CODE128, PDF417 and QR. Validating setters
 * first reset a shared errorNo to NoError. On bad input they set a specific code and return
 * without touching the stored value, so callers check ErrorNo straight after each assignment.
 * Lengths are stored in the current unit, and the Internal* getters turn them into millimetres
 * with dpiX or dpiY, swapping the two when rotated 90 or 270 degrees. Changing Unit, DpiX or DpiY
 * re-expresses the stored lengths so their millimetre size is kept. The object owns a font and two
 * brushes, which Dispose releases.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;

namespace JalvoRia.VBBarCode
{
    /// <summary>
    /// Does no work beyond validation and unit bookkeeping. It does not implement IDisposable, so
    /// an owner must call Dispose itself to free the font and brushes.
    /// </summary>
    internal class BarCodeProperties
    {
        /// <summary>
        /// Field initializers have already run when this body starts, so zoom is 80 and dpiY is 96
        /// here. That makes point 8.0, and the font height 2.4 * 80 / 100 = 1.92 millimetres,
        /// converted to points at dpiY and cut to a whole point by the int cast.
        /// </summary>
        public BarCodeProperties()
        {
            point = zoom / 10.0;

            // This default module width of 2 is in whatever unit the unit field's zero value
            // stands for, since unit has no initializer.
            element = 2;

            this.font = new System.Drawing.Font("ＭＳ ゴシック",
                (int)ConvertUnits.ConvertUnit(Unit.Millimeter, Unit.Point, 2.4 * zoom / 100, dpiY));

            // The brushes start from the initialised colours, black bars on white. The colour
            // setters replace them rather than changing them.
            this.brBarColor = new SolidBrush(barColor);
            this.brBackColor = new SolidBrush(backColor);
        }

        /******************************************/
        /* Barcodeバリューのセット                 */
        /******************************************/
        public string Value
        {
            set
            {
                // Null or empty input keeps the previous string, which is initially "1234567890",
                // and reports ErrorNo.Value. Any other string is stored with no character check
                // here.
                errorNo = ErrorNo.NoError;

                if(value == null || value.Length == 0)
                {
                    errorNo = ErrorNo.Value;
                    return;
                }
                stringValue = value;
            }
            get
            {
                return stringValue;
            }
        }
        public string InternalValue
        {
            set
            {
                // Uses the same null or empty rule as Value but writes its own field, so setting
                // one never changes the other.
                errorNo = ErrorNo.NoError;

                if(value == null || value.Length == 0)
                {
                    errorNo = ErrorNo.Value;
                    return;
                }
                internalValue = value;
            }
            get
            {
                return internalValue;
            }
        }
        public byte[] BinaryValue
        {
            set
            {
                errorNo = ErrorNo.NoError;

                if(value == null || value.Length == 0)
                {
                    errorNo = ErrorNo.Value;
                    return;
                }
                else
                {
                    // Copies the input into a fresh array, so later edits to the caller's array do
                    // not reach the stored data. The getter, however, returns this stored array
                    // itself.
                    byteValue = new byte[value.Length];
                    value.CopyTo(byteValue, 0);
                }
            }
            get
            {
                return byteValue;
            }
        }

        /******************************************/
        /* Barcodeタイプのセット                   */
        /******************************************/
        public BarCodeType Type
        {
            set
            {
                errorNo = ErrorNo.NoError;

                // Accepts enum values 0 to 15 inclusive. Anything else keeps the previous type and
                // sets ErrorNo.Type.
                if((int)value < 0 || (int)value > 15)
                {
                    errorNo = ErrorNo.Type;
                    return;
                }
                barCodeType = value;
            }
            get
            {
                return barCodeType;
            }
        }

        // 外部用
        public BarCodeType _Type
        {
            set
            {
                errorNo = ErrorNo.NoError;

                // Writes the same field as Type but accepts a narrower range, 0 to 12, so values
                // 13 to 15 can only be set through Type.
                if((int)value < 0 || (int)value > 12)
                {
                    errorNo = ErrorNo.Type;
                    return;
                }
                barCodeType = value;
            }
            get
            {
                return barCodeType;
            }
        }

        /******************************************/
        /* 単位のセット                          */
        /******************************************/
        public Unit Unit
        {
            set
            {
                errorNo = ErrorNo.NoError;

                // Only the four unit values 0 to 3 pass. Anything else leaves every length as it
                // was.
                if((int)value < 0 || (int)value > 3)
                {
                    errorNo = ErrorNo.Unit;
                    return;
                }

                // 変更前のdpi取得
                double beforeDpi = dpiX;
                // Lengths along the bar direction use the horizontal resolution. That is dpiY when
                // the symbol is turned 90 or 270 degrees, matching the Internal* getters.
                if(this.rotate == Rotate.Rotate90 || this.rotate == Rotate.Rotate270)
                {
                    beforeDpi = dpiY;
                }
                // 値の変換
                if(element != 0)
                {
                    // Each nonzero length is converted from the old unit to the new one at the old
                    // resolution, which keeps its physical size. Zero stays zero and is skipped.
                    // The getters read here simply return the fields.
                    element = ConvertUnits.ConvertUnit(unit, value, Element, beforeDpi);
                }
                if(charGap != 0)
                {
                    charGap = ConvertUnits.ConvertUnit(unit, value, CharGap, beforeDpi);
                }
                if(quiet != 0)
                {
                    quiet = ConvertUnits.ConvertUnit(unit, value, Quiet, beforeDpi);
                }
                if(barWidth != 0)
                {
                    barWidth = ConvertUnits.ConvertUnit(unit, value, BarWidth, beforeDpi);
                }

                // Heights run across the bar direction, so they take the other resolution: dpiY
                // normally, and dpiX when rotated 90 or 270.
                beforeDpi = dpiY;
                if(this.rotate == Rotate.Rotate90 || this.rotate == Rotate.Rotate270)
                {
                    beforeDpi = dpiX;
                }
                if(barHeight != 0)
                {
                    barHeight = ConvertUnits.ConvertUnit(unit, value, BarHeight, beforeDpi);
                }
                if(charSize != 0)
                {
                    charSize = ConvertUnits.ConvertUnit(unit, value, CharSize, beforeDpi);
                }

                // unit must change before the setter calls below, because each setter truncates to
                // a whole number only when unit is already Pixel. For example, switching to pixels
                // turns a converted 7.56 into 7. The setters also re-check their ranges. Since
                // each one resets errorNo, ErrorNo afterwards reflects only the last call,
                // CharSize.
                unit = value;
                Element = element;
                CharGap = charGap;
                Quiet = quiet;
                BarWidth = barWidth;
                BarHeight = barHeight;
                CharSize = charSize;
            }
            get
            {
                return unit;
            }
        }

        // 外部用
        public Unit _Unit
        {
            // Runs the same steps as the Unit setter, line for line. A change to the conversion in
            // one must be mirrored in the other.
            set
            {
                errorNo = ErrorNo.NoError;

                if((int)value < 0 || (int)value > 3)
                {
                    errorNo = ErrorNo.Unit;
                    return;
                }
                // 変更前のdpi取得
                double beforeDpi = dpiX;
                if(this.rotate == Rotate.Rotate90 || this.rotate == Rotate.Rotate270)
                {
                    beforeDpi = dpiY;
                }
                // 値の変換
                if(element != 0)
                {
                    element = ConvertUnits.ConvertUnit(unit, value, Element, beforeDpi);
                }
                if(charGap != 0)
                {
                    charGap = ConvertUnits.ConvertUnit(unit, value, CharGap, beforeDpi);
                }
                if(quiet != 0)
                {
                    quiet = ConvertUnits.ConvertUnit(unit, value, Quiet, beforeDpi);
                }
                if(barWidth != 0)
                {
                    barWidth = ConvertUnits.ConvertUnit(unit, value, BarWidth, beforeDpi);
                }

                beforeDpi = dpiY;
                if(this.rotate == Rotate.Rotate90 || this.rotate == Rotate.Rotate270)
                {
                    beforeDpi = dpiX;
                }
                if(barHeight != 0)
                {
                    barHeight = ConvertUnits.ConvertUnit(unit, value, BarHeight, beforeDpi);
                }
                if(charSize != 0)
                {
                    charSize = ConvertUnits.ConvertUnit(unit, value, CharSize, beforeDpi);
                }

                unit = value;
                Element = element;
                CharGap = charGap;
                Quiet = quiet;
                BarWidth = barWidth;
                BarHeight = barHeight;
                CharSize = charSize;
            }
            get
            {
                return unit;
            }
        }

        /******************************************/
        /* バーコード表示倍率のセット              */
        /******************************************/
        public int Zoom
        {
            // Zoom and point are two views of one scale, with point = zoom / 10. Zoom 80 gives
            // point 8.0.
            set { zoom = value; point = zoom / 10.0; }
            get { return zoom; }
        }

        public double Point
        {
            set
            {
                point = value;
                // The int cast truncates. Point 8.25 therefore stores zoom 82 while point stays
                // 8.25, so the two no longer match exactly.
                zoom = (int)(point * 10);
            }
            get { return point; }
        }
        public double Point2
        {
            // Stored as given. Nothing in this class ties point2 to zoom or point.
            set { point2 = value; }
            get { return point2; }
        }

        /******************************************/
        /* 表示角度のセット                       */
        /******************************************/
        public Rotate Rotate
        {
            set
            {
                errorNo = ErrorNo.NoError;

                // Only 0 to 3 are kept. Changing rotation converts no stored length. It only
                // changes which resolution the Internal* getters and the dpi setters apply to each
                // length.
                if((int)value < 0 || (int)value > 3)
                {
                    errorNo = ErrorNo.Unit;
                    return;
                }
                rotate = value;
            }
            get
            {
                return rotate;
            }
        }

        /******************************************/
        /* dpiのセット                            */
        /******************************************/
        public double DpiX
        {
            set
            {
                errorNo = ErrorNo.NoError;

                // Resolution must be above 0 and at most 32767. A rejected value leaves dpiX and
                // every length unchanged.
                if(value <= 0 || value > 32767)
                {
                    errorNo = ErrorNo.DpiX;
                    return;
                }

                // When unrotated, dpiX is the horizontal resolution, so only the widths are
                // re-expressed. When rotated 90 or 270 it becomes the vertical resolution, and the
                // heights are re-expressed instead.
                if(this.rotate == Rotate.Rotate0 ||
                   this.rotate == Rotate.Rotate180)
                {
                    // 値の変換
                    if(element != 0)
                    {
                        // Internal* reads the millimetre size at the old dpiX, because dpiX is
                        // overwritten only at the end. Converting that size back at the new value
                        // keeps the millimetre length while the stored number changes; in Pixel
                        // units, doubling the dpi doubles the pixel count.
                        Element = ConvertUnits.ConvertUnit(Unit.Millimeter, unit, InternalElement, value);
                    }
                    if(charGap != 0)
                    {
                        CharGap = ConvertUnits.ConvertUnit(Unit.Millimeter, unit, InternalCharGap, value);
                    }
                    if(quiet != 0)
                    {
                        Quiet = ConvertUnits.ConvertUnit(Unit.Millimeter, unit, InternalQuiet, value);
                    }
                    if(barWidth != 0)
                    {
                        BarWidth = ConvertUnits.ConvertUnit(Unit.Millimeter, unit, InternalBarWidth, value);
                    }
                }
                else
                {
                    // 値の変換
                    if(barHeight != 0)
                    {
                        BarHeight = ConvertUnits.ConvertUnit(Unit.Millimeter, unit, InternalBarHeight, value);
                    }
                    if(charSize != 0)
                    {
                        CharSize = ConvertUnits.ConvertUnit(Unit.Millimeter, unit, InternalCharSize, value);
                    }
                }
                // Must stay after the conversions. Moved earlier, the Internal* getters would read
                // the new resolution and the stored lengths would come back unchanged.
                dpiX = value;
            }
            get
            {
                return dpiX;
            }
        }

        /// <summary>
        /// Mirrors DpiX. Unrotated, it governs the heights; rotated 90 or 270, it governs the
        /// widths. dpiY is written only after the conversions for the same reason.
        /// </summary>
        public double DpiY
        {
            set
            {
                errorNo = ErrorNo.NoError;

                if(value <= 0 || value > 32767)
                {
                    errorNo = ErrorNo.DpiY;
                    return;
                }
                if(this.rotate == Rotate.Rotate0 ||
                   this.rotate == Rotate.Rotate180)
                {
                    // 値の変換
                    if(barHeight != 0)
                    {
                        BarHeight = ConvertUnits.ConvertUnit(Unit.Millimeter, unit, InternalBarHeight, value);
                    }
                    if(charSize != 0)
                    {
                        CharSize = ConvertUnits.ConvertUnit(Unit.Millimeter, unit, InternalCharSize, value);
                    }
                }
                else
                {
                    // 値の変換
                    if(element != 0)
                    {
                        Element = ConvertUnits.ConvertUnit(Unit.Millimeter, unit, InternalElement, value);
                    }
                    if(charGap != 0)
                    {
                        CharGap = ConvertUnits.ConvertUnit(Unit.Millimeter, unit, InternalCharGap, value);
                    }
                    if(quiet != 0)
                    {
                        Quiet = ConvertUnits.ConvertUnit(Unit.Millimeter, unit, InternalQuiet, value);
                    }
                    if(barWidth != 0)
                    {
                        BarWidth = ConvertUnits.ConvertUnit(Unit.Millimeter, unit, InternalBarWidth, value);
                    }
                }
                dpiY = value;
            }
            get
            {
                return dpiY;
            }
        }

        /******************************************/
        /* Blackバーの太さ調整のセット(単位％) */
        /******************************************/
        public int BlackRatio
        {
            set
            {
                errorNo = ErrorNo.NoError;

                // Percentage adjustment to the thickness of black bars, accepted from 50 to 150
                // inclusive. The default is 100.
                if(value < 50 || value > 150)
                {
                    errorNo = ErrorNo.BlackRatio;
                    return;
                }
                blackRatio = value;
            }
            get
            {
                return blackRatio;
            }
        }

        /******************************************/
        /* バーコードの実寸高さサイズのセット     */
        /******************************************/
        public double BarHeight
        {
            set
            {
                errorNo = ErrorNo.NoError;

                // Zero is allowed here, unlike Element. A zero height is left out of later unit
                // and dpi conversions.
                if(value < 0 || value > 32767)
                {
                    errorNo = ErrorNo.BarHeight;
                    return;
                }
                // In Pixel units the height is truncated to a whole pixel, so 12.9 becomes 12.
                // Other units keep the fraction.
                if(unit == Unit.Pixel)
                {
                    barHeight = (int)value;
                }
                else
                {
                    barHeight = value;
                }
            }
            get
            {
                return barHeight;
            }
        }
        /// <summary>
        /// Returns the height in millimetres. A height runs along y, so dpiY is used, except when
        /// the symbol is rotated 90 or 270; then it runs along x and dpiX applies.
        /// </summary>
        internal double InternalBarHeight
        {
            get
            {
                double Dpi = dpiY;
                if(rotate == Rotate.Rotate90 ||
                   rotate == Rotate.Rotate270)
                {
                    Dpi = dpiX;
                }
                return ConvertUnits.ConvertUnit(unit, Unit.Millimeter, barHeight, Dpi);
            }
        }

        /******************************************/
        /* バーコード幅サイズのセット             */
        /******************************************/
        public double BarWidth
        {
            set
            {
                errorNo = ErrorNo.NoError;

                if(value < 0 || value > 32767)
                {
                    errorNo = ErrorNo.BarWidth;
                    return;
                }
                if(unit == Unit.Pixel)
                {
                    barWidth = (int)value;
                }
                else
                {
                    barWidth = value;
                }
            }
            get
            {
                return barWidth;
            }
        }
        /// <summary>
        /// Returns the width in millimetres, using dpiX, or dpiY when rotated 90 or 270.
        /// </summary>
        internal double InternalBarWidth
        {
            get
            {
                double Dpi = dpiX;
                if(rotate == Rotate.Rotate90 ||
                   rotate == Rotate.Rotate270)
                {
                    Dpi = dpiY;
                }
                return ConvertUnits.ConvertUnit(unit, Unit.Millimeter, barWidth, Dpi);
            }
        }

        /******************************************/
        /* バーコードのチェックキャラクターあるなしのセット */
        /******************************************/
        public bool CheckCharMode
        {
            set { checkCharMode = value; }
            get { return checkCharMode; }
        }

        /******************************************/
        /* キャラクターメッセージの表示・非表示の選択 */
        /******************************************/
        public bool ShowMessage
        {
            set { showMessage = value; }
            get { return showMessage; }
        }

        /******************************************/
        /* メッセージの配置設定                   */
        /******************************************/
        public MessageAlign MessageAlign
        {
            set { messageAlign = value; }
            get { return messageAlign; }
        }

        public bool FlatHeight
        {
            set { flatHeight = value; }
            get { return flatHeight; }
        }

        /******************************************/
        /* バーコードの表示方法設定               */
        /******************************************/
        public bool ShowBearer
        {
            set { showBearer = value; }
            get { return showBearer; }
        }

        /******************************************/
        /* POSTAL Barcode Element幅の設定値 */
        /******************************************/
        public double Element
        {
            set
            {
                errorNo = ErrorNo.NoError;

                // Unlike the other lengths, zero is rejected here, so a module width set through
                // this setter is positive.
                if(value <= 0 || value > 32767)
                {
                    errorNo = ErrorNo.Element;
                    return;
                }
                if(unit == Unit.Pixel)
                {
                    element = (int)value;
                }
                else
                {
                    element = value;
                }
            }
            get
            {
                return element;
            }
        }
        /// <summary>
        /// Returns the narrow module width in millimetres. The BarRatio setter compares this value
        /// with 0.508.
        /// </summary>
        internal double InternalElement
        {
            get
            {
                double Dpi = dpiX;
                if(rotate == Rotate.Rotate90 ||
                   rotate == Rotate.Rotate270)
                {
                    Dpi = dpiY;
                }
                return ConvertUnits.ConvertUnit(unit, Unit.Millimeter, element, Dpi);
            }
        }

        /******************************************/
        /* バーコードのQuiet Zone幅のセット */
        /******************************************/
        public double Quiet
        {
            set
            {
                errorNo = ErrorNo.NoError;

                // The quiet zone accepts 0 to 32767. A zero value is skipped by unit and dpi
                // conversion, and Pixel units truncate to whole pixels.
                if(value < 0 || value > 32767)
                {
                    errorNo = ErrorNo.Quiet;
                    return;
                }
                if(unit == Unit.Pixel)
                {
                    quiet = (int)value;
                }
                else
                {
                    quiet = value;
                }
            }
            get
            {
                return quiet;
            }
        }
        /// <summary>
        /// Converts the quiet zone to millimetres along the bar direction, using the same dpi
        /// choice as InternalBarWidth.
        /// </summary>
        internal double InternalQuiet
        {
            get
            {
                double Dpi = dpiX;
                if(rotate == Rotate.Rotate90 ||
                   rotate == Rotate.Rotate270)
                {
                    Dpi = dpiY;
                }
                return ConvertUnits.ConvertUnit(unit, Unit.Millimeter, quiet, Dpi);
            }
        }

        /******************************************/
        /* Barcodeバーのwide/Element比 のセット    */
        /*    (NW-7,バーコードタイプ専用)         */
        /******************************************/
        public double BarRatio
        {
            set
            {
                errorNo = ErrorNo.NoError;

                // Accepts wide-to-narrow ratios from 2 to 3 inclusive.
                if(value < 2 || value > 3)
                {
                    errorNo = ErrorNo.BarRatio;
                    return;
                }
                // When the narrow module is under 0.508 mm, ratios below 2.2 are raised to 2.2
                // with no error. Element 0.4 mm with ratio 2.0 stores 2.2, while Element 0.6 mm
                // keeps 2.0. The check uses the current Element, unit and dpi, so set those first;
                // later changes to them do not revisit the stored ratio.
                if(value < 2.2 && this.InternalElement < 0.508)
                {
                    barRatio = 2.2;
                    return;
                }

                barRatio = value;
            }
            get
            {
                return barRatio;
            }
        }

        /******************************************/
        /* Barcode Gap幅のセット                  */
        /******************************************/
        public double CharGap
        {
            set
            {
                errorNo = ErrorNo.NoError;

                // The gap between characters accepts 0 to 32767 and, like the other widths, is
                // truncated in Pixel units.
                if(value < 0 || value > 32767)
                {
                    errorNo = ErrorNo.CharGap;
                    return;
                }
                if(unit == Unit.Pixel)
                {
                    charGap = (int)value;
                }
                else
                {
                    charGap = value;
                }
            }
            get
            {
                return charGap;
            }
        }
        /// <summary>
        /// Converts the character gap to millimetres along the bar direction.
        /// </summary>
        internal double InternalCharGap
        {
            get
            {
                double Dpi = dpiX;
                if(rotate == Rotate.Rotate90 ||
                   rotate == Rotate.Rotate270)
                {
                    Dpi = dpiY;
                }
                return ConvertUnits.ConvertUnit(unit, Unit.Millimeter, charGap, Dpi);
            }
        }

        /// <summary>
        /// Character size counts as a vertical length, so unit and dpi changes convert it with the
        /// height resolution.
        /// </summary>
        public double CharSize
        {
            set
            {
                errorNo = ErrorNo.NoError;
                if(value < 0 || value > 32767)
                {
                    errorNo = ErrorNo.CharSize;
                    return;
                }
                if(unit == Unit.Pixel)
                {
                    charSize = (int)value;
                }
                else
                {
                    charSize = value;
                }
            }
            get
            {
                return charSize;
            }
        }
        /// <summary>
        /// Uses dpiY, or dpiX when rotated, the same as InternalBarHeight.
        /// </summary>
        internal double InternalCharSize
        {
            get
            {
                double Dpi = dpiY;
                if(rotate == Rotate.Rotate90 ||
                   rotate == Rotate.Rotate270)
                {
                    Dpi = dpiX;
                }
                return ConvertUnits.ConvertUnit(unit, Unit.Millimeter, charSize, Dpi);
            }
        }

        /******************************************/
        /* Start Charのセット                       */
        /*    (NW-7 バーコードタイプ専用)         */
        /******************************************/
        public char StartChar
        {
            set
            {
                // Resets to 'a' before checking, so any character outside the twelve listed falls
                // back to 'a' without notice. errorNo is neither reset nor set here.
                startChar = 'a';
                if(value == 'a' ||
                    value == 'b' ||
                    value == 'c' ||
                    value == 'd' ||
                    value == 'A' ||
                    value == 'B' ||
                    value == 'C' ||
                    value == 'D' ||
                    value == 't' ||
                    value == 'n' ||
                    value == '*' ||
                    value == 'e')
                {
                    startChar = value;
                }
            }
            get
            {
                return startChar;
            }
        }

        /******************************************/
        /* Stop Charのセット                       */
        /*    (NW-7 バーコードタイプ専用)         */
        /******************************************/
        public char StopChar
        {
            set
            {
                // Uses the same twelve-character rule and the same silent fallback to 'a' as
                // StartChar.
                stopChar = 'a';
                if(value == 'a' ||
                    value == 'b' ||
                    value == 'c' ||
                    value == 'd' ||
                    value == 'A' ||
                    value == 'B' ||
                    value == 'C' ||
                    value == 'D' ||
                    value == 't' ||
                    value == 'n' ||
                    value == '*' ||
                    value == 'e')
                {
                    stopChar = value;
                }
            }
            get
            {
                return stopChar;
            }
        }

        /******************************************/
        /* MSIチェック キャラクター 算出方法(CheckPattern)のセット */
        /******************************************/
        public CheckPattern CheckPattern
        {
            set
            {
                errorNo = ErrorNo.NoError;

                // Accepts 0 to 6.
                if((int)value < 0 || (int)value > 6)
                {
                    errorNo = ErrorNo.CheckPattern;
                    return;
                }
                checkPattern = value;
            }
            get
            {
                return checkPattern;
            }
        }

        /******************************************/
        /* CODE128指定Code Setのセット */
        /******************************************/
        public Codeset Codeset
        {
            set
            {
                errorNo = ErrorNo.NoError;

                // Accepts 0 to 3.
                if((int)value < 0 || (int)value > 3)
                {
                    errorNo = ErrorNo.CodeSet;
                    return;
                }
                codeSet = value;
            }
            get
            {
                return codeSet;
            }
        }

        /******************************************/
        /* PDF417のプロパティ */
        /******************************************/
        public int BlackBarRevision
        {
            // Stored without a range check, as is WhiteBarRevision.
            set { blackBarRevision = value; }
            get { return blackBarRevision; }
        }
        public int WhiteBarRevision
        {
            set { whiteBarRevision = value; }
            get { return whiteBarRevision; }
        }

        /**********************************************/
        /* QRCodeのプロパティ                  */
        /**********************************************/
        public QRModel QRModel
        {
            set
            {
                errorNo = ErrorNo.NoError;
                // Only the values 1 and 2 pass; 0 is rejected here.
                if((int)value < 1 || (int)value > 2)
                {
                    errorNo = ErrorNo.QRModel;
                    return;
                }
                else if(value == QRModel.Model1 && (int)qrVersion > 14)
                {
                    // Model1 is refused while the stored version is above 14, and QRVersion
                    // refuses versions above 14 under Model1. With the Model1 default, a larger
                    // version therefore needs the model changed first. Doing it in the other order
                    // fails and keeps the old value.
                    errorNo = ErrorNo.QRModel;
                    return;
                }
                qrModel = value;
            }
            get
            {
                return qrModel;
            }
        }
        public QRVersion QRVersion
        {
            set
            {
                errorNo = ErrorNo.NoError;
                // Accepts 0 to 40, subject to the Model1 limit below.
                if((int)value < 0 || (int)value > 40)
                {
                    errorNo = ErrorNo.QRVersion;
                    return;
                }
                else if(qrModel == QRModel.Model1 && (int)value > 14)
                {
                    errorNo = ErrorNo.QRVersion;
                    return;
                }
                qrVersion = value;
            }
            get
            {
                return qrVersion;
            }
        }
        /// <summary>
        /// Unchecked and separate from QRVersion. Setting one leaves the other as it was.
        /// </summary>
        public QRVersion InternalQRVersion
        {
            set { internalQRVersion = value; }
            get { return internalQRVersion; }
        }

        public QRLevel QRLevel
        {
            set
            {
                errorNo = ErrorNo.NoError;
                // Accepts 0 to 3. The default is LevelM.
                if((int)value < 0 || (int)value > 3)
                {
                    errorNo = ErrorNo.QRLevel;
                    return;
                }
                qrLevel = value;
            }
            get
            {
                return qrLevel;
            }
        }

        public QRMask QRMask
        {
            set
            {
                errorNo = ErrorNo.NoError;
                // Accepts 0 to 8.
                if((int)value < 0 || (int)value > 8)
                {
                    errorNo = ErrorNo.QRMask;
                    return;
                }
                qrMask = value;
            }
            get
            {
                return qrMask;
            }
        }

        public QRConnect QRConnect
        {
            set
            {
                errorNo = ErrorNo.NoError;
                // Accepts 0 to 2.
                if((int)value < 0 || (int)value > 2)
                {
                    errorNo = ErrorNo.QRConnect;
                    return;
                }
                qrConnect = value;
            }
            get
            {
                return qrConnect;
            }
        }

        public int QRSymbolNumber
        {
            set
            {
                errorNo = ErrorNo.NoError;
                // Accepts 0 to 15. Out-of-range values report QRSymbolOver and keep the previous
                // count.
                if(value < 0 || value > 15)
                {
                    errorNo = ErrorNo.QRSymbolOver;
                    return;
                }
                qrSymbolNumber = value;
            }
            get
            {
                return qrSymbolNumber;
            }
        }

        public byte QREscapeCode
        {
            // Stored without a check; any byte is accepted.
            set { qrEscapeCode = value; }
            get { return qrEscapeCode; }
        }

        /******************************************/
        /* PDF417の設定のセット */
        /******************************************/
        public PDFModel PDFModel
        {
            set
            {
                errorNo = ErrorNo.NoError;
                // Accepts only 0 and 1.
                if((int)value < 0 || (int)value > 1)
                {
                    errorNo = ErrorNo.PDFModel;
                    return;
                }
                pdfModel = value;
            }
            get
            {
                return pdfModel;
            }
        }
        public int PDFColumn
        {
            set
            {
                errorNo = ErrorNo.NoError;
                // Accepts 0 to 30.
                if(value < 0 || value > 30)
                {
                    errorNo = ErrorNo.PDFColumn;
                    return;
                }
                pdfColumn = value;
            }
            get
            {
                return pdfColumn;
            }
        }
        public int PDFRow
        {
            set
            {
                errorNo = ErrorNo.NoError;
                // Zero passes unchecked. Any other row count must be 3 to 90, so 2 and 91 are
                // rejected.
                if(value != 0)
                {
                    if(value < 3 || value > 90)
                    {
                        errorNo = ErrorNo.PDFRow;
                        return;
                    }
                }
                pdfRow = value;
            }
            get
            {
                return pdfRow;
            }
        }
        public int PDFLevel
        {
            set
            {
                errorNo = ErrorNo.NoError;
                // Accepts 0 to 8.
                if(value < 0 || value > 8)
                {
                    errorNo = ErrorNo.PDFLevel;
                    return;
                }
                pdfLevel = value;
            }
            get
            {
                return pdfLevel;
            }
        }
        public bool PDFInitialSymbol
        {
            set { pdfInitialSymbol = value; }
            get { return pdfInitialSymbol; }
        }
        public double PDFRatio
        {
            set
            {
                errorNo = ErrorNo.NoError;
                // Accepts 1 to 10 inclusive. The default is 7.5.
                if(value < 1 || value > 10)
                {
                    errorNo = ErrorNo.PDFAspectRatio;
                    return;
                }
                pdfRatio = value;
            }
            get
            {
                return pdfRatio;
            }
        }

        /******************************************/
        /* バーコードのエラー情報取得              */
        /******************************************/
        public ErrorNo ErrorNo
        {
            // Reports only the outcome of the most recent validating setter. Setters without
            // checks, such as Zoom, Font or StartChar, leave it unchanged.
            get { return errorNo; }
        }

        /******************************************/
        /* バーコードイメージの実サイズ            */
        /******************************************/
        public BarCodeSizeD BarCodeSize
        {
            // Stored as given. The field note gives its size in millimetres.
            set { barCodeSize = value; }
            get { return barCodeSize; }
        }

        /******************************************/
        /* バーを表示する位置座標                 */
        /******************************************/
        public double PrintPositionX
        {
            // Stored without checks, as is PrintPositionY.
            set { printPosX = value; }
            get { return printPosX; }
        }
        public double PrintPositionY
        {
            set { printPosY = value; }
            get { return printPosY; }
        }

        /******************************************/
        /* バーコードのバーカラー                 */
        /******************************************/
        public Color BarColor
        {
            set
            {
                // Replaces the brush rather than recolouring it, so a brush obtained earlier from
                // BarColorBrush is disposed by this call. After Dispose the brush field is null,
                // and this line throws NullReferenceException.
                barColor = value;
                this.brBarColor.Dispose();
                this.brBarColor = new SolidBrush(barColor);
            }
            get { return barColor; }
        }

        /// <summary>
        /// Returns the brush this object owns. Callers should neither dispose it nor keep it across
        /// a BarColor change.
        /// </summary>
        public SolidBrush BarColorBrush
        {
            get { return brBarColor; }
        }

        public SolidBrush BackColorBrush
        {
            get { return brBackColor; }
        }

        /******************************************/
        /* バーコードの背景色                     */
        /******************************************/
        public Color BackColor
        {
            set
            {
                // Follows the same replace-and-dispose order as BarColor, here for the background
                // brush.
                backColor = value;
                this.brBackColor.Dispose();
                this.brBackColor = new SolidBrush(backColor);
            }
            get { return backColor; }
        }

        /******************************************/
        /* バーコードのフォント                   */
        /******************************************/
        public Font Font
        {
            set
            {
                // The previous font is disposed, so this object takes ownership of the new one.
                // Assigning the font it already holds would dispose that font and keep the
                // disposed object. Null is accepted and leaves no font.
                if(this.font != null)
                {
                    this.font.Dispose();
                }
                this.font = value;
            }
            get { return font; }
        }

        public TextRenderingHint TextRenderingHint
        {
            set { textRenderingHint = value; }
            get { return textRenderingHint; }
        }

        /// <summary>
        /// Each resource is null-checked and then set to null, so a second call does nothing.
        /// Afterwards Font and both brush getters return null.
        /// </summary>
        public void Dispose()
        {
            this.byteValue = null;
            if(this.font != null)
            {
                this.font.Dispose();
                this.font = null;
            }
            if(this.brBarColor != null)
            {
                this.brBarColor.Dispose();
                this.brBarColor = null;
            }
            if(this.brBackColor != null)
            {
                this.brBackColor.Dispose();
                this.brBackColor = null;
            }
        }

        /* ----------------------------------------------- */
        /* Properties                                      */
        /* ----------------------------------------------- */
        private byte[] byteValue;

        /// <summary>
        /// Both text values start as this sample string, so a new instance has data before any
        /// assignment.
        /// </summary>
        private string stringValue = "1234567890";
        private string internalValue = "1234567890";

        /// <summary>
        /// The default scale; the constructor derives point from it.
        /// </summary>
        private int zoom = 80;

        /// <summary>
        /// Has no initializer, so unit starts at the enum's zero value. That is also the unit of
        /// the constructor's element of 2.
        /// </summary>
        private Unit unit;

        private double point;
        private double point2;
        private Rotate rotate;

        /// <summary>
        /// Both axes default to 96 dpi. The DpiX and DpiY setters change these only after
        /// re-expressing the affected lengths.
        /// </summary>
        private double dpiX = 96;
        private double dpiY = 96;

        private int blackRatio = 100;

        /// <summary>
        /// Zero by default, which keeps these out of unit and dpi conversion until they are set.
        /// </summary>
        private double barHeight;
        private double barWidth;

        private bool showMessage = true;
        private bool checkCharMode = true;
        private bool showBearer = true;

        private BarCodeType barCodeType;

        /// <summary>
        /// Default start and stop characters, the same as the setters' fallback.
        /// </summary>
        private char startChar = 'a';
        private char stopChar = 'a';

        private bool flatHeight = false;
        private MessageAlign messageAlign = MessageAlign.Center;

        /* バーコードの実サイズ単位：mm */
        private BarCodeSizeD barCodeSize;
        /* バーを描画する座標 */
        private double printPosX;
        private double printPosY;

        /* ----------------------------------------------- */
        /* 1D Bar Code                                     */
        /* ----------------------------------------------- */
        private double element;
        private double quiet;
        /// <summary>
        /// The default sits at the bottom of the 2 to 3 range the BarRatio setter accepts.
        /// </summary>
        private double barRatio = 2.0;

        private double charGap;
        private double charSize;

        private CheckPattern checkPattern;   // MSIチェック キャラクター 算出方法

        /* ----------------------------------------------- */
        /* CODE128                                         */
        /* ----------------------------------------------- */
        private Codeset codeSet;

        /* ----------------------------------------------- */
        /* PDF417 Barcode properties                       */
        /* ----------------------------------------------- */
        private PDFModel pdfModel;

        private int pdfColumn;
        /// <summary>
        /// Zero is the one value outside 3 to 90 that the PDFRow setter accepts.
        /// </summary>
        private int pdfRow;
        private int pdfLevel;
        private bool pdfInitialSymbol;
        private double pdfRatio = 7.5;

        private int blackBarRevision;
        private int whiteBarRevision;

        /* ----------------------------------------------- */
        /* Qr Code Barcode properties                      */
        /* ----------------------------------------------- */
        private QRModel qrModel = QRModel.Model1;
        /// <summary>
        /// Starts at the enum's zero value, which QRVersion accepts. With the Model1 default, only
        /// versions up to 14 can be set until the model changes.
        /// </summary>
        private QRVersion qrVersion;
        private QRVersion internalQRVersion;
        private QRMask qrMask;
        private QRLevel qrLevel = QRLevel.LevelM;
        private QRConnect qrConnect;

        private int qrSymbolNumber = 0;   // 分割数
        private byte qrEscapeCode = 0;

        private Color barColor = Color.Black;
        private Color backColor = Color.White;

        /// <summary>
        /// Holds the outcome of the last validating setter, read through ErrorNo.
        /// </summary>
        private ErrorNo errorNo;

        /// <summary>
        /// Owned brushes, created in the constructor and replaced by the colour setters. Dispose
        /// releases them.
        /// </summary>
        private SolidBrush brBarColor;
        private SolidBrush brBackColor;

        /// <summary>
        /// Owned font. The Font setter and Dispose both dispose the instance held here.
        /// </summary>
        private Font font;
        /// <summary>
        /// Stored only; nothing else in this class reads it.
        /// </summary>
        private TextRenderingHint textRenderingHint;
    }
}
