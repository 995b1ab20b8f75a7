/*
 * Renders a string as a barcode image with ZXing, sized by the width, height and margin arguments,
 * and saves the bitmap in JPEG format.
 */
using System;
using System.Drawing;
using ZXing;

namespace BradaVan
{
    public class BarcodeDLLClass : IBarcodeDll
    {
        public BarcodeStruct CreateBarcodeImage(String sss, Int32 Width, Int32 Height, Int32 Margin, Int32 type)
        {
            var writer = new ZXing.BarcodeWriter();
            var options = new ZXing.Common.EncodingOptions();
            options.Width = Width;
            options.Height = Height;
            options.Margin = Margin;
            writer.Options = options;
            // The integer is cast straight to ZXing's BarcodeFormat enum, so callers must pass
            // that enum's numeric value.
            writer.Format = (BarcodeFormat)type;
            Bitmap bitmap = new Bitmap(writer.Write(sss));
            bitmap.Save(sss, System.Drawing.Imaging.ImageFormat.Jpeg);
            return new BarcodeStruct();
        }
    }
}
