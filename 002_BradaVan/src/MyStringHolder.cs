/*
 * Exposes a text field through GetText. SetText renders a barcode with ZXing and saves it as a
 * bitmap file at the given path, using the given pixel size, margin, resolution and format.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using ZXing;

namespace BradaVan
{
    [Guid("C6659361-1625-4746-931C-36014B146679")]
    public class MyStringHolder : IStringHolder
    {
        String _text;

        public String GetText()
        {
            return _text;
        }

        public void SetText(String barcode, String path,
            Int32 Width, Int32 Height, Int32 Margin, Int32 resolution, Int32 type)
        {
            var writer = new ZXing.BarcodeWriter();
            var options = new ZXing.Common.EncodingOptions();
            options.Width = Width;
            options.Height = Height;
            options.Margin = Margin;
            // PureBarcode stops ZXing from printing the encoded text under the bars.
            options.PureBarcode = true;
            writer.Options = options;
            writer.Format = (BarcodeFormat)type;
            Bitmap bitmap = new Bitmap(writer.Write(barcode));
            // Sets only the DPI metadata; the bitmap's pixel size does not change.
            bitmap.SetResolution(resolution, resolution);
            bitmap.Save(path, System.Drawing.Imaging.ImageFormat.Bmp);
            bitmap.Dispose();
        }
    }
}
