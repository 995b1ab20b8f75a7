/*
 * Holds the SMTP sender settings as static fields, loads them for a user from a text file, and
 * encrypts and decrypts the stored password. Encrypt and Decrypt build the same TripleDES key from
 * an MD5 hash of a fixed string, so Decrypt reads back what Encrypt wrote. LoadSettings fills the
 * static fields in a fixed line order and passes the last line through Decrypt.
 */
using System;
using System.Text;
using System.IO;
using System.Windows.Forms;

namespace SendEmailDLL
{
    class Utility
    {
        /// <summary>
        /// Encrypts the UTF-8 bytes with TripleDES in ECB mode with PKCS7 padding and returns the
        /// result as Base64.
        /// </summary>
        public static string Encrypt(string data)
        {
            byte[] init;
            byte[] data1;

            data1 = System.Text.Encoding.UTF8.GetBytes(data);

            string key1 = "ENCRYPTION_KEY_PLACEHOLDER";
            System.Security.Cryptography.MD5CryptoServiceProvider hashmd5;
            hashmd5 = new System.Security.Cryptography.MD5CryptoServiceProvider();
            // The 16-byte MD5 digest serves directly as the TripleDES key.
            init = hashmd5.ComputeHash(System.Text.Encoding.UTF8.GetBytes(key1));
            hashmd5.Clear();

            System.Security.Cryptography.TripleDESCryptoServiceProvider tripDes;
            tripDes = new System.Security.Cryptography.TripleDESCryptoServiceProvider();
            tripDes.Key = init;
            tripDes.Mode = System.Security.Cryptography.CipherMode.ECB;
            tripDes.Padding = System.Security.Cryptography.PaddingMode.PKCS7;

            System.Security.Cryptography.ICryptoTransform Encryptor = tripDes.CreateEncryptor();

            byte[] result;
            result = Encryptor.TransformFinalBlock(data1, 0, data1.Length);
            tripDes.Clear();

            return Convert.ToBase64String(result, 0, result.Length);

        }

        public static string Decrypt(string data)
        {
            byte[] init;
            byte[] data1;
            // Throws FormatException for text that is not Base64; LoadSettings swallows that
            // exception.
            data1 = Convert.FromBase64String(data);

            string key1 = "ENCRYPTION_KEY_PLACEHOLDER";
            System.Security.Cryptography.MD5CryptoServiceProvider hashmd5;
            hashmd5 = new System.Security.Cryptography.MD5CryptoServiceProvider();
            init = hashmd5.ComputeHash(System.Text.Encoding.UTF8.GetBytes(key1));
            hashmd5.Clear();

            System.Security.Cryptography.TripleDESCryptoServiceProvider tripDes;
            tripDes = new System.Security.Cryptography.TripleDESCryptoServiceProvider();
            tripDes.Key = init;
            tripDes.Mode = System.Security.Cryptography.CipherMode.ECB;
            tripDes.Padding = System.Security.Cryptography.PaddingMode.PKCS7;

            System.Security.Cryptography.ICryptoTransform Encryptor = tripDes.CreateDecryptor();

            byte[] result;
            result = Encryptor.TransformFinalBlock(data1, 0, data1.Length);
            tripDes.Clear();

            return System.Text.Encoding.UTF8.GetString(result);
        }

        /// <summary>
        /// Defaults used until LoadSettings finds a settings file; each load overwrites them for
        /// every caller in the process.
        /// </summary>
        public static string smtpServer = "smtp.gmail.com";
        public static string senderEmail = "test@mail.example";
        public static string senderEmailPwd = "PASSWORD_PLACEHOLDER";
        public static string senderName = "Test User";
        public static string _port = "25";
        public static bool sslEncryption = false;
        public static bool ServerRelay = false;

        public static void LoadSettings(string userID )
        {
            StreamReader textOut = null;
            // Any exception is swallowed, and fields assigned before the failing line keep their
            // new values.
            try
            {
                string currentPath = Directory.GetCurrentDirectory();
                // For userID "7" this is <current directory>\Settings\Settings7.bin, and a null
                // userID gives Settings.bin. The path follows the working directory, not the
                // library's folder.
                currentPath = currentPath + @"\Settings\Settings" + userID + ".bin";

                // With no file, the fields keep their current values, which may come from an
                // earlier load for another user.
                if (!File.Exists(currentPath))
                    return;

                textOut = new StreamReader(currentPath);
                // Expected line order: server, port, SSL flag, relay flag, sender email, sender
                // name, encrypted password.
                smtpServer = textOut.ReadLine();
                _port = textOut.ReadLine();
                sslEncryption = false;
                // Only "true" after trimming, in any case, sets the flag; any other text leaves it
                // false.
                if (textOut.ReadLine().Trim().ToLower() == "true")
                    sslEncryption = true;

                ServerRelay = false;
                if (textOut.ReadLine().Trim().ToLower() == "true")
                    ServerRelay = true;

                senderEmail = textOut.ReadLine();
                senderName = textOut.ReadLine();
                string encrypted = textOut.ReadLine();
                senderEmailPwd = Decrypt(encrypted);
            }
            catch (Exception ex)
            {
            }
            finally
            {
                if (textOut != null)
                    textOut.Close();
            }
        }
    }
}
