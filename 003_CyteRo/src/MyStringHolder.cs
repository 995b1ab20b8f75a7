/*
 * Builds a barcode from seven strings. getTLV turns them into hex tag-length-value records,
 * SetText removes the dashes, converts the hex back to raw bytes and Base64-encodes them into
 * _text, then renders that text with ZXing and saves a BMP. GetText returns _text afterwards.
 * SaveBarcode separately writes a CODE_128 image of a single string.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Text;
using ZXing;
using ZXing.Common;
using ZXing.QrCode;
using static CyteRo.MyStringHolder;

namespace CyteRo
{
    /// <summary>
    /// GuidAttribute fixes the class identifier used when the class is exposed to COM.
    /// </summary>
    [Guid("C6659361-1625-4746-931C-36014B146679")]
    public class MyStringHolder : IStringHolder
    {
        /// <summary>
        /// Holds the Base64 text of the last SetText call and is null before the first call.
        /// </summary>
        private string _text;

        public void SetText(string Var0, string Var1, string Var2, string Var3, string Var4, string Var5, string Var6, string path, int Width,
            int Height, int Margin, int resolution, int type)
        {
            var barcodeWriter = new BarcodeWriter();
            barcodeWriter.Format = (BarcodeFormat)type;
            barcodeWriter.Options = new QrCodeEncodingOptions
            {
                Height = Height,
                Width = Width,
                Margin = Margin,
                CharacterSet = "UTF-8",
                ErrorCorrection = ZXing.QrCode.Internal.ErrorCorrectionLevel.M
            };

            // Order matters: the values receive tags 1 to 7 in this sequence.
            string[] dataToEncode = new string[] { Var0, Var1, Var2, Var3, Var4, Var5, Var6 };
            string returnedData = getTLV(dataToEncode);

            // After the dashes that BitConverter puts between bytes are removed, the string is
            // pure hex. For tag 1 with value "AB" the record "0102" + "41-42" becomes "01024142".
            returnedData = returnedData.Replace("-", "");
            byte[] tlvBytes = System.Text.Encoding.UTF8.GetBytes(returnedData);

            string sss2 = System.BitConverter.ToString(tlvBytes);
            // Converts the hex back to binary, for example "01024142" becomes the bytes 01 02 41
            // 42, and those bytes are what gets Base64-encoded.
            byte[] array = convertFromString(returnedData);

            _text = Convert.ToBase64String(array);
            var result = new Bitmap(barcodeWriter.Write(_text));

            // Changes only the DPI stored in the file, not the pixel size set by Width and Height.
            result.SetResolution(resolution, resolution);
            result.Save(path, ImageFormat.Bmp);
            result.Dispose();

        }


        /// <summary>
        /// Reads two hex characters per byte; an odd trailing character is ignored because of
        /// integer division, and a non-hex pair makes Convert.ToByte throw a FormatException.
        /// </summary>
        public static byte[] convertFromString(string hex)
        {
            byte[] bytes = new byte[hex.Length / 2];
            for (int i = 0; i < bytes.Length; i++)
            {
                bytes[i] = Convert.ToByte(hex.Substring(i * 2, 2), 16);
            }
            return bytes;
        }





        /// <summary>
        /// For each value the tag is its position from 1, written as two lowercase hex digits. The
        /// length is its UTF-8 byte count in hex, so "é" counts as 02, and lengths up to 255 fit in
        /// two digits. A null entry throws when its length is read.
        /// </summary>
        public string getTLV(string[] dataToEncode)
        {
            String tagLenValue = "";
            string TLVLineString;
            string tlvHexFormat;

            string indeX;
            int LengthOfRes = 0;
            string lengthString;
            String TLVLineChars;

            int startI;
            startI = 1;

            for (int i = 0; i < dataToEncode.Length; i++)
            {
                String hexLength = startI.ToString("x2");
                byte[] tlvBytes;

                tlvBytes = Encoding.UTF8.GetBytes(hexLength);
                string encodedString = Convert.ToBase64String(tlvBytes);
                string tag = dataToEncode[i];
                String vlaue = dataToEncode[i];
                indeX = startI.ToString() ?? "";
                LengthOfRes = vlaue.Length;
                lengthString = LengthOfRes.ToString() ?? "";


                TLVLineString = startI.ToString() + "," + LengthOfRes.ToString() + "," + vlaue;

                byte[] getBytes = Encoding.UTF8.GetBytes(vlaue);
                int ResLength = getBytes.Length;
                string charsHexLength = ResLength.ToString("x2");
                getBytes = Encoding.UTF8.GetBytes(vlaue);
                // BitConverter writes uppercase hex pairs joined by dashes, such as "41-42";
                // SetText removes the dashes afterwards.
                TLVLineChars = BitConverter.ToString(getBytes);


                tlvHexFormat = hexLength + charsHexLength + TLVLineChars;
                tagLenValue += tlvHexFormat;
                startI = startI + 1;

            }

            return tagLenValue;
        }


        public MyStringHolder()
        {

        }

        /// <summary>
        /// Returns null until SetText has run successfully.
        /// </summary>
        public string GetText()
        {
            return _text;
        }



        /// <summary>
        /// The format is fixed to CODE_128 here, and the image goes to the given path as a BMP.
        /// </summary>
        public void SaveBarcode(string Name, string path, int Width, int Height, int Margin)
        {
            var barcodeWriter = new BarcodeWriter();
            var ss = new EncodingOptions();
            ss.Width = Width;
            ss.Height = Height;
            ss.Margin = Margin;
            barcodeWriter.Options = ss;
            barcodeWriter.Format = BarcodeFormat.CODE_128;


            var result = new Bitmap(barcodeWriter.Write(Name));
            result.Save(path, ImageFormat.Bmp);

        }
    }
}
