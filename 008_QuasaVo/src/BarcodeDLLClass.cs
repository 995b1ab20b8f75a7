/*
 * Renders barcodes with ZXing.Net and writes them to image files. CreateBarcodeImage and
 * SaveBarcode encode their text as given. MyStringHolder.SetText instead packs seven strings into
 * a tag-length-value hex string with getTLV, strips its dashes, turns it back into bytes with
 * convertFromString and uses the Base64 text of those bytes as the barcode content. Each method
 * builds its own BarcodeWriter, so the calls share no state and need no particular order.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Text;
using ZXing.Common;
using ZXing.QrCode;

namespace QuasaVo
{
    public class BarcodeDLLClass : IBarcodeDll
    {
        /// <summary>
        /// The type value is cast straight to ZXing.BarcodeFormat, so it must be a member number of
        /// that enum. The image is saved as JPEG to a file whose path is the encoded text sss
        /// itself. The returned BarcodeStruct is newly constructed, with no fields set here.
        /// </summary>
        public BarcodeStruct CreateBarcodeImage(string sss,int Width,int Height,int Margin,int type)
        {
            var Writer = new ZXing.BarcodeWriter();
            var qwn     = new EncodingOptions();


            qwn.Width = Width;
            qwn.Height = Height;
            qwn.Margin = Margin;
            Writer.Options = qwn;
            Writer.Format = (ZXing.BarcodeFormat)type;
            System.Drawing.Image img = Writer.Write(sss);
            Bitmap bm = new Bitmap(img);

            bm.Save(sss, System.Drawing.Imaging.ImageFormat.Jpeg);
            return new BarcodeStruct();
        }
    }
    [Guid("C6659361-1625-4746-931C-36014B146679")]
    public class MyStringHolder : IStringHolder
    {
        private string _text;
        public string GetText()
        {
            return _text;
        }
        /// <summary>
        /// Var0 to Var6 become TLV tags 1 to 7 in that order, so each argument's position fixes its
        /// tag. The QR options set UTF-8, error correction L and PureBarcode, but the symbology
        /// still comes from type cast to ZXing.BarcodeFormat. The bitmap gets resolution DPI on
        /// both axes and is saved as BMP to path, then disposed. A path that cannot be written
        /// makes Save throw out of this method.
        /// </summary>
        public void SetText(string Var0, string Var1, string Var2, string Var3, string Var4, string Var5, string Var6, string path,int Width,int Height,int Margin,int resolution,int type)
        {
            var barcodeWriter = new ZXing.BarcodeWriter();
            var encodingOptions = new QrCodeEncodingOptions
            {
                CharacterSet = "UTF-8",
                ErrorCorrection = ZXing.QrCode.Internal.ErrorCorrectionLevel.L,
                Height = Height,
                Width = Width,
                Margin = Margin,
                PureBarcode = true
            };
            barcodeWriter.Options = encodingOptions;
            barcodeWriter.Format = (ZXing.BarcodeFormat)type;



            string[] dataToSend = { Var0, Var1, Var2, Var3, Var4, Var5, Var6 };
            string _StrEnglish = getTLV(dataToSend);
            // BitConverter.ToString puts a dash between bytes, and removing the dashes leaves an
            // unbroken run of hex digits that convertFromString can read in pairs.
            _StrEnglish = _StrEnglish.Replace("-", "");
            string hexString = BitConverter.ToString(System.Text.Encoding.UTF8.GetBytes(_StrEnglish));
            // Example: if the TLV text were "010241-42", the dashes are removed to give
            // "01024142", which becomes bytes 01 02 41 42 and then the Base64 content "AQJBQg==".
            string base64encoded = System.Convert.ToBase64String(convertFromString(_StrEnglish));



            // create the image here
            System.Drawing.Bitmap bm = new Bitmap(barcodeWriter.Write(base64encoded));
            bm.SetResolution(resolution, resolution);
            bm.Save(path, System.Drawing.Imaging.ImageFormat.Bmp);
            bm.Dispose();
        }

        /// <summary>
        /// Reads the string two characters at a time as base-16 bytes, so "0102" gives {0x01,
        /// 0x02}. The array has hex.Length / 2 entries, so an odd trailing character is dropped and
        /// an empty string gives an empty array. A pair that is not hex makes Convert.ToByte throw
        /// FormatException.
        /// </summary>
        public static byte[] convertFromString(string hex)
        {
            byte[] b = new byte[hex.Length / 2];
            for (int index = 0; index < b.Length; index++)
            {
                b[index] = Convert.ToByte(hex.Substring(index * 2, 2), 16);
            }
            return b;
        }

        /// <summary>
        /// Builds the TLV as text. For element i, the tag is i+1 as two lowercase hex digits, the
        /// length is the value's UTF-8 byte count in lowercase hex, and the value is its UTF-8
        /// bytes as dash-separated uppercase hex. A null element throws NullReferenceException at
        /// _value.Length. An empty element yields its tag plus "00" and no value bytes.
        /// </summary>
        public string getTLV(string[] dataToEncode)
        {
            string _tlvStr = "";
            string _value = "";
            int _length = 0;
            int _tlvTag = 1;
            for (int i = 0; i < dataToEncode.Length; i++)
            {
                string ppp = _tlvTag.ToString("x2");
                string www = Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(ppp));
                string _tag = dataToEncode[i] != "" ? dataToEncode[i] : "";
                _value = dataToEncode[i];
                string _sb = _tlvTag + "";
                _length = (_value.Length);
                string _lengthStr = _length + "";
                string _sbs = _tlvTag + "," + _length + "," + _value;

                #region Principled TLV


                int aaa = System.Text.Encoding.UTF8.GetBytes(_value).Length;
                // The length stays two hex digits only while a value is at most 255 UTF-8 bytes,
                // since 256 already formats as "100". An Arabic letter counts as two bytes here.
                string lll = aaa.ToString("x2");
                string _hexString = BitConverter.ToString(System.Text.Encoding.UTF8.GetBytes(_value));
                _tlvStr += ppp;//لا تغير من الأوامر
                _tlvStr += lll;//لا تغير من الأوامر
                _tlvStr += _hexString;

                #endregion
                _tlvTag = _tlvTag + 1;
            }
            return _tlvStr;
        }
        /// <summary>
        /// Always encodes Name as CODE_128, so Name must hold characters that symbology accepts or
        /// Write throws. The result is saved as BMP to path.
        /// </summary>
        public void SaveBarcode(string Name,string path,int Width,int Height,int Margin)
        {
            var barcodeWriter = new ZXing.BarcodeWriter();
            var encodingOptions = new EncodingOptions();
            encodingOptions.Width = Width;
            encodingOptions.Height = Height;
            encodingOptions.Margin = Margin;

            barcodeWriter.Options = encodingOptions;
            barcodeWriter.Format = ZXing.BarcodeFormat.CODE_128;
            Image img = barcodeWriter.Write(Name);
            Bitmap bm = new Bitmap(img);
            bm.Save(path, System.Drawing.Imaging.ImageFormat.Bmp);

        }
       

    }
   
}
