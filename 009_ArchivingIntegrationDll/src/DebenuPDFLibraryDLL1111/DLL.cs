/*
 * Appends integer instance IDs to a list that is shared state of the partial DLL class, one entry
 * per RegisterForShutdown call.
 */
using System.Collections.Generic;
using System.Windows.Forms;

using System.Data.SqlClient;
using Microsoft.Win32;




using System.Runtime.Serialization.Json;
using System.Net.Sockets;




using System.IO.Compression;
using System.Security.Policy;

using System.Runtime.Remoting;

using System.ServiceModel;
using System.ServiceModel.Channels;

using System.Runtime.Remoting.Lifetime;

using System.ServiceModel.Description;

using System.ServiceModel.Configuration;

using System.Runtime.Serialization.Formatters;


using System.Data.Odbc;






namespace DebenuPDFLibraryDLL1111
{
    internal partial class DLL
    {
        /// <summary>
        /// Holds the registered IDs in the order they were added.
        /// </summary>
        private List<int> shutDownList;

        public void RegisterForShutdown(int instanceID)
        {            
            // List.Add does not check for duplicates, so registering the same ID twice stores it
            // twice.
            shutDownList.Add(instanceID);
            
        }
    }
}
