/*
 * Turns a string into the Base64 text of its UTF-8 bytes and back again, so a value written with
 * EncodePassword reads back unchanged through DecodePassword.
 */
using System;
using System.Text;

namespace ArchivingIntegrationDll
{
    class EncryptionPassword
    {
        /// <summary>
        /// EncodePassword is used
        /// write password in database
        /// </summary>
        public String EncodePassword(string data)
        {
            try
            {

                
                byte[] encData_byte = new byte[data.Length];


                // Cannot store output directly into a string, so use a byte array first.
                encData_byte = System.Text.Encoding.UTF8.GetBytes(data);

                // encode
                String encoded = Convert.ToBase64String(encData_byte);

                // For example, "abc" has the UTF-8 bytes 61 62 63, which encode to "YWJj".
                return encoded;
            }
            catch (Exception ex)
            {
                // A null argument also ends here, rethrown with this prefix added to the original
                // message.
                throw new Exception("Error in base64Encode" + ex.Message);
            }
        }
        public string DecodePassword(string sData)
        {
            System.Text.UTF8Encoding encoder = new System.Text.UTF8Encoding();

            System.Text.Decoder utf8Decode = encoder.GetDecoder();

            // Text that is not valid Base64 throws FormatException here, and this method does not
            // catch it.
            byte[] todecode_byte = System.Convert.FromBase64String(sData);


            // Counting first lets the char array be sized exactly, so GetChars fills it
            // completely.
            int charCount = utf8Decode.GetCharCount(todecode_byte, 0, todecode_byte.Length);


            char[] decoded_char = new char[charCount];


            utf8Decode.GetChars(todecode_byte, 0, todecode_byte.Length, decoded_char, 0);


            string result = new String(decoded_char);
            return result;

        }
        
    }
}
