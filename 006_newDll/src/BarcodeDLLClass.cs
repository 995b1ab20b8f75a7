/*
 * Renders a string as a barcode with ZXing at the requested pixel size and margin, and writes the
 * bitmap to disk as a JPEG. Callers can bind to the IBarcodeDll interface instead of the class.
 */
using System.Drawing;
using System.Drawing.Imaging;
using ZXing;
using ZXing.Common;

namespace newDll
{
    public struct BarcodeStruct
    {
        public string barcode, path, status;
        public bool success;
    }

    public interface IBarcodeDll
    {
        BarcodeStruct CreateBarcodeImage(string sss, int Width, int Height, int Margin, int type);
    }

    public class BarcodeDLLClass : IBarcodeDll
    {
        public BarcodeStruct CreateBarcodeImage(string sss, int Width, int Height, int Margin, int type)
        {
            BarcodeWriter barcodeWriter = new BarcodeWriter();
            EncodingOptions options = new EncodingOptions();
            options.Width = Width;
            options.Height = Height;
            options.Margin = Margin;
            barcodeWriter.Options = options;
            // The int is cast straight to ZXing's BarcodeFormat, so callers must pass that enum's
            // numeric value.
            barcodeWriter.Format = (BarcodeFormat)type;

            Bitmap img = new Bitmap(barcodeWriter.Write(sss));
            img.Save(sss, ImageFormat.Jpeg);
            return new BarcodeStruct();
        }
    }
}
