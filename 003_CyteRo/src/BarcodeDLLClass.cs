/*
 * Renders a string as a barcode with ZXing, using the caller's width, height, margin and a numeric
 * format, then writes the bitmap out as a JPEG file.
 */
using System.Drawing;
using System.Drawing.Imaging;
using ZXing;
using ZXing.Common;


namespace CyteRo
{
    public class BarcodeDLLClass : IBarcodeDll
    {
        public BarcodeStruct CreateBarcodeImage(string sss, int Width, int Height, int Margin, int type)
        {
            var barcodeWriter = new BarcodeWriter();
            var ss = new EncodingOptions();
            ss.Width = Width;
            ss.Height = Height;
            ss.Margin = Margin;
            barcodeWriter.Options = ss;
            // The integer is cast straight to ZXing's BarcodeFormat enum, so callers must pass
            // that enum's numeric values.
            barcodeWriter.Format = (BarcodeFormat)type;

            var result = new Bitmap(barcodeWriter.Write(sss));
            result.Save(sss, ImageFormat.Jpeg);
            return new BarcodeStruct();
        }


    }
}
