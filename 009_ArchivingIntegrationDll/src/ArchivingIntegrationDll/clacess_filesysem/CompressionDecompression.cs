using System;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;
using ICSharpCode.SharpZipLib.GZip;

namespace ArchivingIntegrationDll.clacess_filesysem
{
    /// <summary>
    /// Wraps SharpZipLib to write a single-entry zip archive and to read entries back out; both
    /// methods log any exception and then rethrow it.
    /// </summary>
    public class CompressionDecompression
    {


        public CompressionDecompression()
        {
          

        }



        /// <summary>
        /// Writes Source as the only entry of a new archive named Distenation plus ".gz" and
        /// returns that name. The content is zip format despite the extension, and File.Create
        /// overwrites any existing file.
        /// </summary>
        public string CompressFile(string Source, string Distenation)
        {
            try
            {

                using (ZipOutputStream OutputStream = new ZipOutputStream(File.Create(Distenation +".gz")))
                {
                    OutputStream.SetLevel(9); // 0 - store only to 9 - means best compression

                    byte[] buffer = new byte[4096];

                    // The entry name is Source exactly as passed, including any directory part.
                    ZipEntry entry = new ZipEntry(Source);

                    // Setup the entry data as required.

                    entry.DateTime = DateTime.Now;

                    // Send the name of the file to be compressed to the Zip stream
                    OutputStream.PutNextEntry(entry);
                    int count; // Zip the stream

                    using (FileStream fs = File.OpenRead(Source))
                    {
                        // The last Read returns 0 and writes an empty block, which ends the loop.
                        do
                        {
                            count = fs.Read(buffer, 0, buffer.Length);
                            OutputStream.Write(buffer, 0, count);
                        } while (count > 0);
                    }

                    // Finish/Close arent needed strictly as the using statement does this automatically

                    // Finish is important to ensure trailing information for a Zip file is appended.  Without this
                    // the created file would be invalid.

                    OutputStream.Finish(); // Close is important to wrap things up and unlock the file.

                    OutputStream.Close();
                }
            }
            catch (Exception ex)
            {

                Util.WriteLog(ex.ToString () );
                throw;
            }
            return Distenation + ".gz";
        }


        /// <summary>
        /// Each entry recreates the Distenation file, so with several entries the file ends up
        /// holding the last one.
        /// </summary>
        public string Extract(string Source, string Distenation)
        {
            try
            {

                using (ZipInputStream unzip = new ZipInputStream(File.OpenRead(Source)))
                {


                    ZipEntry entry;
                    while ((entry = unzip.GetNextEntry()) != null)
                    {
                        Console.WriteLine(entry.Name);
                        // With an empty destination, entries are only listed to the console,
                        // nothing is written, and the empty string is returned.
                        if (Distenation != string.Empty) 
                        {


                            using (FileStream streamWriter = File.Create(Distenation))
                            {
                                int size = 2048;
                                byte[] data = new byte[2048];
                                while (true)
                                {
                                    // Read returns 0 at the end of the current entry, not the end
                                    // of the archive.
                                    size = unzip.Read(data, 0, data.Length);
                                    if (size > 0)
                                    {
                                        streamWriter.Write(data, 0, size);
                                    }
                                    else
                                    {
                                        break;
                                    }
                                }
                            }
                        }
                    }


                }
            }
            catch (Exception ex)
            {

                Util.WriteLog(ex.ToString());
                throw;
            }
            return Distenation;

        }

    }
}
