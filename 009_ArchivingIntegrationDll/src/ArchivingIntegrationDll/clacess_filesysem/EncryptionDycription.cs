/*
 * Encrypts and decrypts whole files with AES, deriving both the key and the IV through PBKDF2 from
 * the string GetEncryptionKey returns and a fixed salt. Encryption and Dycription repeat the same
 * derivation. A file written by one can be read back by the other only while the key string, the
 * salt and the byte counts stay identical in both.
 */
using System;
using System.Linq;
using System.Text;
using System.IO;
using System.Security.Cryptography;

namespace ArchivingIntegrationDll.clacess_filesysem
{
    public class EncryptionDycription
    {
        public EncryptionDycription()
        {

        }


        /// <summary>
        /// Both Encryption and Dycription call this, so it must return the same string each time
        /// for their files to round-trip.
        /// </summary>
        private string GetEncryptionKey()
        {
            if (File.Exists("Smart.bin"))
                using (BinaryReader br = new BinaryReader(File.Open("Smart.bin", FileMode.Open)))
                {
                    br.ReadString();
                }
            return "ENCRYPTION_KEY_PLACEHOLDER";
        }

        public string Encryption(string Source, string Distenation)
        {
            System.GC.Collect(System.GC.MaxGeneration);

            System.GC.WaitForFullGCComplete();

            string PasswordHash = GetEncryptionKey();

            // This salt must match the one in Dycription byte for byte; otherwise the derived key
            // and IV differ and decryption errors or gives wrong output.
            byte[] saltBytes = new byte[] { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };

            using (Aes aesAlg = Aes.Create())
            {
                // Deriving Key and Salt from PasswordHash
                Rfc2898DeriveBytes deriveBytes = new Rfc2898DeriveBytes(PasswordHash, saltBytes);
                // The key takes the first 32 derived bytes (AES-256) and the IV takes the next 16,
                // so swapping these two calls changes both values.
                aesAlg.Key = deriveBytes.GetBytes(32);
                aesAlg.IV = deriveBytes.GetBytes(16);




                // The using blocks dispose innermost first: the input file closes, then the
                // CryptoStream writes the final padded block, then the output file closes. The
                // output is complete only after this block ends.
                using (FileStream OutputStream = new FileStream(Distenation, FileMode.Create))
                using (CryptoStream csEncrypt = new CryptoStream(OutputStream, aesAlg.CreateEncryptor(), CryptoStreamMode.Write))
                using (FileStream inputStream = new FileStream(Source, FileMode.Open))
                {

                    int data;
                    while ((data = inputStream.ReadByte()) != -1)
                        csEncrypt.WriteByte((byte)data);

                }
            }
            return Distenation;

        }
        public string Dycription(string Source, string Distenation)
        {
            string PasswordHash = GetEncryptionKey();

            // Set your salt here, change it to meet your flavor:
            // The salt bytes must be at least 8 bytes.
            byte[] saltBytes = new byte[] { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };

            using (Aes aesAlg = Aes.Create())
            {


                // Deriving Key and Salt from PasswordHash
                Rfc2898DeriveBytes deriveBytes = new Rfc2898DeriveBytes(PasswordHash, saltBytes);
                aesAlg.Key = deriveBytes.GetBytes(32);
                aesAlg.IV = deriveBytes.GetBytes(16);



                using (FileStream inputStream = new FileStream(Source, FileMode.Open))
                using (CryptoStream csDecrypt = new CryptoStream(inputStream, aesAlg.CreateDecryptor(), CryptoStreamMode.Read))
                using (FileStream OutputStream = new FileStream(Distenation, FileMode.Create, FileAccess.ReadWrite, FileShare.Delete))
                {
                    int bytesRead;
                    byte[] buffer = new byte[8192];
                    // Reads through the decryptor in 8 KB blocks until Read returns 0 at the end
                    // of the stream.
                    while ((bytesRead = csDecrypt.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        OutputStream.Write(buffer, 0, bytesRead);
                    }

                }
            }
            return Distenation;
        }


    }
}
