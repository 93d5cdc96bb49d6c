namespace JalvoRia.VBBarCode
{
    /// <summary>
    /// Length units, in the order of ConvertUnits' switches; Pixel is the default.
    /// </summary>
    public enum Unit
    {
        Pixel,
        Millimeter,
        Inch,
        Point
    }

    public enum Rotate
    {
        Rotate0,
        Rotate90,
        Rotate180,
        Rotate270
    }

    /// <summary>
    /// The error a BarCodeProperties setter reports; one member for each validated setting.
    /// </summary>
    public enum ErrorNo
    {
        NoError,
        Value, Type, Unit, DpiX, DpiY, BlackRatio, BarHeight, BarWidth, Element, Quiet, BarRatio,
        CharGap, CharSize, CheckPattern, CodeSet, QRModel, QRVersion, QRLevel, QRMask, QRConnect,
        QRSymbolOver, PDFModel, PDFColumn, PDFRow, PDFLevel, PDFAspectRatio
    }

    public enum BarCodeType
    {
        JAN13, JAN8, UPCA, UPCE, NW7, Code39, Code93, Code128, ITF, MSI, Postal, QRCode, PDF417,
        Industrial2of5, Matrix2of5, GS1_128
    }

    public enum MessageAlign
    {
        Left,
        Center,
        Right
    }

    /// <summary>
    /// How the MSI check character is calculated.
    /// </summary>
    public enum CheckPattern
    {
        None, Mod10, Mod11IBM, Mod11NCR, Mod1010, Mod1110IBM, Mod1110NCR
    }

    /// <summary>
    /// The CODE128 code set.
    /// </summary>
    public enum Codeset
    {
        Auto,
        CodeA,
        CodeB,
        CodeC
    }

    public enum PDFModel
    {
        Normal,
        Truncated
    }

    public enum QRModel
    {
        Model1 = 1,
        Model2 = 2
    }

    public enum QRVersion
    {
        Auto = 0,
        Version1, Version2, Version3, Version4, Version5, Version6, Version7, Version8, Version9,
        Version10, Version11, Version12, Version13, Version14, Version15, Version16, Version17,
        Version18, Version19, Version20, Version21, Version22, Version23, Version24, Version25,
        Version26, Version27, Version28, Version29, Version30, Version31, Version32, Version33,
        Version34, Version35, Version36, Version37, Version38, Version39, Version40
    }

    public enum QRLevel
    {
        LevelL,
        LevelM,
        LevelQ,
        LevelH
    }

    public enum QRMask
    {
        Auto = 0,
        Mask0, Mask1, Mask2, Mask3, Mask4, Mask5, Mask6, Mask7
    }

    public enum QRConnect
    {
        None,
        Manual,
        Auto
    }

    /// <summary>
    /// The drawing target of BarCodeGraphics.
    /// </summary>
    public enum GraphicsMode
    {
        Graphics,
        SVG
    }
}
