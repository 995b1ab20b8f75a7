/*
 * Exposes barcode image creation to COM clients through a dual interface with fixed GUIDs, so both
 * late-bound and early-bound clients can call it. SetText renders a ZXing barcode and saves it as
 * a bitmap file.
 */
using System;
using System.Runtime.InteropServices;
using System.Drawing;
using System.Drawing.Printing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using ZXing;

namespace newDll
{
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [Guid("56A868B1-0AD4-11CE-B03A-0020AF0BA770")]
    public interface IStringHolder
    {
        string GetText();
        void SetText(string barcode, string path, int Width, int Height, int Margin, int resolution, int type);
    }

    [Guid("C6659361-1625-4746-931C-36014B146679")]
    public class MyStringHolder: IStringHolder
    {
        string _text;
        public string GetText()
        {
            return _text;
        }

        public void SetText(string barcode, string path, int Width, int Height, int Margin, int resolution, int type)
        {
            BarcodeWriter barcodecreatorx = new BarcodeWriter();
            ZXing.Common.EncodingOptions Options = new ZXing.Common.EncodingOptions();
            Options.Width = Width;
            Options.Height = Height;
            Options.Margin = Margin;
            // PureBarcode draws only the bars, without the encoded text printed beneath them.
            Options.PureBarcode = true;
            barcodecreatorx.Options = Options;
            barcodecreatorx.Format = (ZXing.BarcodeFormat)type;

            Bitmap img = new Bitmap(barcodecreatorx.Write(barcode));
            // This changes only the DPI stored in the file, not the pixel size: a 600 pixel wide
            // image at resolution 300 prints two inches wide.
            img.SetResolution(resolution, resolution);
            img.Save(path, ImageFormat.Bmp);
            img.Dispose();
        }

    }
}
