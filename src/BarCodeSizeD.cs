namespace JalvoRia.VBBarCode
{
    /// <summary>
    /// The real size of a barcode image in millimetres.
    /// </summary>
    public struct BarCodeSizeD
    {
        public double Width { get; set; }
        public double Height { get; set; }
    }
}
