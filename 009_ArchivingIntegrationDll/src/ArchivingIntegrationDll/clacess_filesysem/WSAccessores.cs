/*
 * Wraps calls to a remote archive service. Each public method rereads the service address from the
 * first application-settings row and builds a fresh Service1Client against it. For file
 * operations, it also joins the given relative path onto a storage root read from another setting.
 * Set uploads a local file in 16 KB chunks, Get asks the service to stage a stored file and then
 * downloads it over HTTP, and the other methods forward single calls. The database connection is
 * opened in the constructor and reopened and closed on every storage-root lookup.
 */
using System;
using System.Linq;
using System.Net;
using System.IO;
using System.Data;
using ELNONO_DB_Classes;
using BusinessLayer;
using System.Data.SqlClient;
using ICSharpCode.SharpZipLib.Zip;
using System.ServiceModel;

using System.Security.Authentication;

namespace ArchivingIntegrationDll.clacess_filesysem
{
    class WSAccessores
    {
        /// <summary>
        /// The service endpoint address, refreshed at the start of every public call rather than
        /// kept from construction.
        /// </summary>
        public string serviceURL;
        /// <summary>
        /// GetPathStorage reassigns and closes this connection, while GetServiceServerIP uses it as
        /// it stands.
        /// </summary>
        ELNONO_DB_Classes.ELNONO_Connection _con;
        
        public WSAccessores()
        {
            _con = Util.OpenConnection();
  
            serviceURL = GetServiceServerIP();
           

        }

        private string GetServiceServerIP()
        {
            // Takes the Value column of the first row of all settings, so the address depends on
            // that row's position in the result. An empty table yields an empty string.
            DataTable dt = BusinessLayer.AppSettings.GetData(_con, BusinessLayer.AppSettings.StoreProcedures.AllAppSettings,
                    Util.Debug, null, Util.UserId);
            if (dt.Rows.Count > 0)
            {
                return dt.Rows[0]["Value"].ToString();

            }
            else
            { return ""; }

        }



        private string GetPathStorage()
        {
            _con = Util.OpenConnection();
            // Looks up the single FULLTEXT_CATALOG_PATH setting, which callers use as the root for
            // their relative paths. For example, root D:\Store with path A\b.bin gives
            // D:\Store\A\b.bin; when the setting is missing, the result is just A\b.bin.
            DataTable dt = BusinessLayer.AppSettings.GetData(_con, BusinessLayer.AppSettings.StoreProcedures.ASGetByKey,
              Util.Debug, null, Util.UserId, (Int32)Util.AppSettingsComp.FULLTEXT_CATALOG_PATH);
            if (dt.Rows.Count > 0)
            {
                string PathStorage = dt.Rows[0]["Value"].ToString();
                _con.Close();
                return PathStorage;

            }
            _con.Close();
            return "";
        }


        /// <summary>
        /// Reads the whole file into memory in one call. The length is cast to Int32, so this holds
        /// only for files under 2 GB.
        /// </summary>
        private byte[] Load_File(string File_path)
        {
            byte[] Buffer = null;
            FileInfo fi = new FileInfo(File_path);
            long len = fi.Length;
            FileStream fs = new FileStream(File_path, System.IO.FileMode.Open, System.IO.FileAccess.Read);
            BinaryReader br = new BinaryReader(fs);
            Buffer = br.ReadBytes((Int32)len);
            br.Close();
            br.Dispose();
            fs.Close();
            fs.Dispose();
            System.GC.Collect(System.GC.MaxGeneration);

            System.GC.WaitForFullGCComplete();
            return Buffer;
        }


       
      


        /// <summary>
        /// Returns the string "True" or "False" rather than a bool. It returns "False" when any
        /// chunk is rejected or when any exception is thrown, which is swallowed here.
        /// </summary>
        public string Set(string FinalPath, string InputPath)
        {
            serviceURL = GetServiceServerIP();
         
        


            FinalPath = Path.Combine(GetPathStorage(), FinalPath);
            int Offset = 0;
            int ChunkSize = 16384;
            string UploadSucc = "True";
            byte[] buffer = new byte[ChunkSize];
            FileStream fileStream = new FileStream(InputPath, FileMode.Open, FileAccess.Read);
            ArchivingIntegrationDll.ServiceReference1.Service1Client client = new ArchivingIntegrationDll.ServiceReference1.Service1Client("ServiceURL", serviceURL);
            try
            {

                long fileSize = new FileInfo(InputPath).Length;
                fileStream.Position = Offset;
                int readed = 0;
                // Loops until the bytes sent equal the file length. An empty file never enters the
                // loop and reports "True" without contacting the service. Example: a 40000-byte
                // file goes out as 16384 bytes at offset 0, 16384 at 16384, then 7232 at 32768,
                // ending at 40000.
                while (Offset != fileSize)
                {
                    readed = fileStream.Read(buffer, 0, ChunkSize); //Read buffer
                    // A short read trims the buffer to the bytes actually read, so the service is
                    // not sent leftover bytes from the previous chunk.
                    if (readed != buffer.Length) // if offset is grater then 0 or if we are on the end of file chunks 
                    {
                        ChunkSize = readed; //size of the last chunck
                        byte[] newBuffer = new byte[readed];
                        Array.Copy(buffer, newBuffer, readed); // read chunk from FileStream
                        buffer = newBuffer;
                    }
                    // The offset tells the service where this chunk belongs in the target file,
                    // and the first refusal stops the upload.
                    if (!client.UploadFile(FinalPath, buffer, Offset) // Invoke WS
                        ) { UploadSucc = "False"; break; } //Exit while() if upload falied

                    Offset += readed; //Increment Offset by chunk size


                }




            }

            catch (Exception)
            {
                UploadSucc = "False";
            }


            finally
            {

                // The client and the file are closed on success, failure and exception alike.
                client.Close();
                fileStream.Close();


            }

            return UploadSucc;
        }

        public void RunVideoAudioConverting()
        {
           
        }

        /// <summary>
        /// Returns an empty string when the service refuses to stage the file; otherwise returns
        /// OutputPath after the download.
        /// </summary>
        public string  Get(string InputPath, string OutputPath)
        {
            
            serviceURL = GetServiceServerIP();
          
            InputPath = Path.Combine(GetPathStorage(), InputPath);
            ArchivingIntegrationDll.ServiceReference1.Service1Client ObjXIHArchive
                = new ArchivingIntegrationDll.ServiceReference1.Service1Client("ServiceURL", serviceURL);

            ObjXIHArchive.Endpoint.Address = new EndpointAddress(serviceURL);

            // This call must succeed before downloading. The URL below names a per-user file under
            // TempStorage keyed by Util.UserId, not by the stored file's name.
            if (!ObjXIHArchive.SetupFile(InputPath, Util.UserId.ToString ())) return "";
            WebClient client = new WebClient();
            // The extension comparison is case-sensitive: only a lowercase .gz path downloads the
            // .pdf.gz name, and everything else, .GZ included, downloads the .bin name.
            if (Path.GetExtension(InputPath).Equals(".gz"))
            {

                // The URL is built by replacing Service1.svc in the service address, so it changes
                // only when the address contains that exact text.
                client.DownloadFile(serviceURL.Replace("Service1.svc", "TempStorage\\" + Util.UserId.ToString() + ".pdf.gz"), OutputPath);

            }
            else    
                client.DownloadFile(serviceURL.Replace("Service1.svc", "TempStorage\\" + Util.UserId.ToString() + ".bin"), OutputPath);

            ObjXIHArchive.Close();
            client.Dispose();
          
            return OutputPath;


        }

       

        /// <summary>
        /// Like DeleteFile and IfExist, this joins the path onto the storage root and returns the
        /// service's bool result directly.
        /// </summary>
        public bool CreateDirectory(string FullPath)
        {
           serviceURL= GetServiceServerIP();
       
            
           FullPath = Path.Combine(GetPathStorage(), FullPath);
            ArchivingIntegrationDll.ServiceReference1.Service1Client archiveService
                = new ArchivingIntegrationDll.ServiceReference1.Service1Client("ServiceURL", serviceURL);

            return archiveService.CreateDir(FullPath, "");
        }


        public bool DeleteFile(string FullPath)
        {
 serviceURL = GetServiceServerIP();            
            FullPath = Path.Combine(GetPathStorage(), FullPath);
            ArchivingIntegrationDll.ServiceReference1.Service1Client client
            = new ArchivingIntegrationDll.ServiceReference1.Service1Client("ServiceURL", serviceURL);
            return client.DeleteFile(FullPath);

        }


        public bool IfExist(string FileName)
        {
            serviceURL = GetServiceServerIP();
            FileName = Path.Combine(GetPathStorage(), FileName);
            ArchivingIntegrationDll.ServiceReference1.Service1Client client
                  = new ArchivingIntegrationDll.ServiceReference1.Service1Client("ServiceURL", serviceURL);
            return client.IfFileExist(FileName);

        }

        /// <summary>
        /// Only forwards to the service; no storage path is involved.
        /// </summary>
        public string GetMasterVerValueFromLastVersionFile()
        {
            serviceURL = GetServiceServerIP();
            ArchivingIntegrationDll.ServiceReference1.Service1Client client = new ArchivingIntegrationDll.ServiceReference1.Service1Client("ServiceURL", serviceURL);
            return client.GetMasterVersionValue();
        }


        public string GetDataSourceFiledValue(string ConnectionString, string ValuesSoruceName, string ValueSourceField, string MasterKey, string MasterKeyValue, string OwnerName)
        {
            serviceURL = GetServiceServerIP();
          
            ArchivingIntegrationDll.ServiceReference1.Service1Client client =
              new ArchivingIntegrationDll.ServiceReference1.Service1Client("ServiceURL", serviceURL);



            client.Endpoint.Address = new EndpointAddress(serviceURL);

            ArchivingIntegrationDll.ServiceReference1.IntegCon objConnection = client.GetDataSourceFiledValue(ConnectionString, ValuesSoruceName
                , ValueSourceField, MasterKey, MasterKeyValue,OwnerName);

            // When the call fails with a message, that message is shown to the user. Value is
            // returned in every case, so callers get the message text when Success is false.
            if (objConnection.Success == false && !string.IsNullOrEmpty(objConnection.Value))
            {
                ArchiveMessageBox.Show(objConnection.Value);
            }



            return objConnection.Value;
        }

        public bool TestOdbcConnection(int TaskID)
        {
            serviceURL = GetServiceServerIP();

            ArchivingIntegrationDll.ServiceReference1.Service1Client client =
                new ArchivingIntegrationDll.ServiceReference1.Service1Client("ServiceURL", serviceURL);



            client.Endpoint.Address = new EndpointAddress(serviceURL);

            // Sends the current user's id along with the task id.
            ArchivingIntegrationDll.ServiceReference1.IntegCon objConnection = client.TestOdbcConnection(TaskID, Util.UserId);
            if (objConnection.Success == false && !string.IsNullOrEmpty(objConnection.Value))
            {
                ArchiveMessageBox.Show(objConnection.Value);

                // write to the log
                using (System.IO.StreamWriter s = new System.IO.StreamWriter("IntegrationDLLException.txt", true))
                {
                    s.WriteLine(objConnection.Value);
                    s.WriteLine(DateTime.Now);
                }

            }

            return objConnection.Success;
        }



    }

}
