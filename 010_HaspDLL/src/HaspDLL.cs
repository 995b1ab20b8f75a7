/*
 * Wraps the Aladdin HASP licensing API so callers can log in to a local or network key, read and
 * write its memory, and query key, session and detach information, reporting each outcome as a
 * bool plus, in most methods, the status text. A login method must run first: LogIn, Net_LogIn and
 * Net_Remote_Login each replace the shared hasp handle, and every memory and session method then
 * works on whichever handle the latest login created. Byte addresses below 48 go to the key's Main
 * file and higher addresses to the License file, shifted down by 48. Read_Net_Hasp combines these
 * reads into a HaspStruct and a text report, and HaspStruct and DateTimeStruct carry BStr
 * marshaling attributes for strings.
 */
using System;
using System.Linq;
using System.Text;
using System.IO;
using System.Runtime.InteropServices;
using System.Xml;

namespace HaspDLL
{
    /// <summary>
    /// Holds one key handle at a time, so calls on the same instance share login state and the last
    /// status.
    /// </summary>
    public class HaspDLL
    {
        #region Variables And Constants

        #region hasp variables

        /// <summary>
        /// Replaced on every login call; the constructor's instance is not logged in, so memory and
        /// session calls need a login first.
        /// </summary>
        private Aladdin.HASP.Hasp hasp;
        private Aladdin.HASP.HaspFeature haspFeature;
        /// <summary>
        /// Last status from a member method; methods that declare a local status (Net_Remote_Login,
        /// Net_ReadInfo and others) leave this field unchanged.
        /// </summary>
        private Aladdin.HASP.HaspStatus status;

        /// <summary>
        /// Settings stored by SetVarValue; of these, only Network is read in this class, by LogIn.
        /// </summary>
        private int ProgNum = 1;
        private int ExeVersion = 1;
        private int HaspOffs = 0;
        private int NetOffs = 0;
        private bool Network = false;
        private bool Demo = false;
        private int Version = 1;
        private int IdleTime = 3000;

        /// <summary>
        /// Empty means Net_LogIn and Net_ReadInfo build no license_manager scope and let the API
        /// search by itself.
        /// </summary>
        private string HostName = "";

        /// <summary>
        /// Used by LogIn when Network is false, and by ReadInfo, GetHaspId and ReadSession.
        /// </summary>
        private string vendorCode = "VENDOR_CODE_PLACEHOLDER";

        /// <summary>
        /// Used by the network methods and by LogIn when Network is true.
        /// </summary>
        private string vendorCodeNet = "VENDOR_CODE_NET_PLACEHOLDER";

        /// <summary>
        /// Only Net_Remote_Login logs in with this code.
        /// </summary>
        private string vendor_code_Remote = "VENDOR_CODE_REMOTE_PLACEHOLDER";

        #endregion hasp variables

        #endregion Variables And Constants

        #region public functions

        /// <summary>
        /// Hasp Class Constructor
        /// </summary>
        public HaspDLL()
        {
            // Default feature handle, replaced by the next login call.
            haspFeature = Aladdin.HASP.HaspFeature.Default;
            hasp = new Aladdin.HASP.Hasp(haspFeature);
        }

        public void SetHostName(string hostName)
        {
            // Takes effect on the next Net_LogIn or Net_ReadInfo call, which insert the name into
            // the scope XML as it is.
            HostName = hostName;
        }


        /// <summary>
        /// Stores the settings as given, with only idleTime range-checked.
        /// </summary>
        public void SetVarValue(int progNum, int exeVersion, int haspOffs, int netOffs, bool network, bool demo, int version, int idleTime)
        {
            ProgNum = progNum;
            ExeVersion = exeVersion;
            HaspOffs = haspOffs;
            NetOffs = netOffs;
            Network = network;
            Demo = demo;
            Version = version;

            // Out-of-range values fall back to 60, not to the field's 3000 default; for example -5
            // or 300000 becomes 60, while 0 and 250000 are kept.
            if (idleTime < 0 || idleTime > 250000)
                idleTime = 60;

            IdleTime = idleTime;
        }


        /// <summary>
        /// Login to A local HASP
        /// </summary>
        public bool LogIn(ref string strStatus)
        {
            // Feature for program number 0, the same one Net_LogIn uses when no host name is set.
            Aladdin.HASP.HaspFeature Fet = Aladdin.HASP.HaspFeature.FromProgNum(0);
            hasp = new Aladdin.HASP.Hasp(Fet);

            // The Network flag from SetVarValue picks the vendor code, so SetVarValue must run
            // before LogIn to log in to a network key this way.
            if (Network == false)
            status = hasp.Login(vendorCode);
            else
            status =  hasp.Login(vendorCodeNet);

            // The status text is returned on success as well as on failure.
            strStatus = status.ToString();

            if (status != Aladdin.HASP.HaspStatus.StatusOk)//Login error
            {
                return false;
            }
            else
            {
                return true;
            }

        }

        /// <summary>
        /// Logout from HASP
        /// </summary>
        public bool LogOut(ref string strStatus)
        {
            // Logs out the handle from the most recent login.
            status = hasp.Logout();
            strStatus = status.ToString();
            if (status != Aladdin.HASP.HaspStatus.StatusOk)
                return false;
            return true;
        }


        public int MemorySize()
        {
            // The starting 20 is overwritten by FileSize on success; on failure the method returns
            // 0 instead.
            Int32 size = 20;
            status = hasp.GetFile().FileSize(ref size);
            if (status != Aladdin.HASP.HaspStatus.StatusOk)
                size = 0;//not valid
            return size;
        }


        /// <summary>
        /// Writes the UTF-8 bytes of value starting at address; addresses 48 and above go to the
        /// License file, so address 50 writes at License position 2.
        /// </summary>
        public bool WriteToHasp(int address, string value, ref string strStatus)
        {
            Aladdin.HASP.HaspFile file;
            if (!(address >= 48))
                file = hasp.GetFile(Aladdin.HASP.HaspFileId.Main);
            else
            {
                file = hasp.GetFile(Aladdin.HASP.HaspFileId.License);
                address -= 48;
            }

            // Non-ASCII characters take several bytes each, so the span written can be longer than
            // value.Length.
            var valueBytes = Encoding.UTF8.GetBytes(value);

            // Update data file
            file.FilePos = address;
            // Writes one byte at a time, moving the file position after each byte.
            for (int i = 0; i < valueBytes.Length; i++)
            {
                status = file.Write(valueBytes[i]);
                file.FilePos += 1;
            }
            // The reported status is the one from the last byte written.
            strStatus = status.ToString();
            if (status != Aladdin.HASP.HaspStatus.StatusOk)
                return false;
            return true;
        }


        /// <summary>
        /// Reads len bytes from the Main file only, with no 48 split, and appends each byte as one
        /// character to whatever value already holds, so callers pass an empty string for a clean
        /// result.
        /// </summary>
        public bool ReadFromHasp(int address, ref string value, int len)
        {
            Aladdin.HASP.HaspFile file;
            file = hasp.GetFile(Aladdin.HASP.HaspFileId.Main);

            file.FilePos = address;
            byte b = 0;
            for (int i = 0; i < len; i++)
            {
                status = file.Read(ref b);
                // Each byte maps to the character with that code, so byte 65 becomes 'A'; this is
                // not UTF-8 decoding, unlike WriteToHasp.
                value = value + Convert.ToChar(b);
                file.FilePos += 1;
            }

            // Each read is appended to the trace file through writeLog.
            writeLog("ReadFromHasp:" + value);

            // Only the status of the final read decides the result; with len 0 no read runs and
            // the status left by an earlier call is used.
            if (status != Aladdin.HASP.HaspStatus.StatusOk)
                return false;
            return true;
        }


        /// <summary>
        /// Writes one short at address, using the same Main/License split at 48 as WriteToHasp.
        /// </summary>
        public bool WriteMemo(int address, short value, ref string strStatus)
        {
            Aladdin.HASP.HaspFile file;
            if (!(address >= 48))
                file = hasp.GetFile(Aladdin.HASP.HaspFileId.Main);
            else
            {
                file = hasp.GetFile(Aladdin.HASP.HaspFileId.License);
                address -= 48;
            }

            // Update data file
            file.FilePos = address;
            status = file.Write(value);
            strStatus = status.ToString();
            if (status != Aladdin.HASP.HaspStatus.StatusOk)
                return false;
            return true;
        }


        /// <summary>
        /// Same as the short overload but writes a ushort.
        /// </summary>
        public bool WriteMemo(int address, ushort value1, ref string strStatus)
        {
            Aladdin.HASP.HaspFile file;
            if (!(address >= 48))
                file = hasp.GetFile(Aladdin.HASP.HaspFileId.Main);
            else
            {
                file = hasp.GetFile(Aladdin.HASP.HaspFileId.License);
                address -= 48;
            }

            // Update data file
            file.FilePos = address;
            status = file.Write(value1);
            strStatus = status.ToString();
            if (status != Aladdin.HASP.HaspStatus.StatusOk)
                return false;
            return true;
        }


        /// <summary>
        /// Reads one ushort at address; len is not used. Addresses 48 and above read from the
        /// License file at address minus 48.
        /// </summary>
        public bool ReadMemo(int address, ref ushort value, int len)
        {
            Aladdin.HASP.HaspFile file;
            if (!(address >= 48))
                file = hasp.GetFile(Aladdin.HASP.HaspFileId.Main);
            else
            {
                file = hasp.GetFile(Aladdin.HASP.HaspFileId.License);
                address -= 48;
            }

            file.FilePos = address;
            status = file.Read(ref value);

            if (status != Aladdin.HASP.HaspStatus.StatusOk)
                return false;
            return true;
        }


        public bool ReadInfo(ref string value)
        {
            // An empty haspscope puts no limit on which keys GetInfo looks at.
            string scope = "<?xml version=\"1.0\" encoding=\"UTF-8\" ?>" +
                        "<haspscope/>";

            // Asks for each key's id and type and the id of each feature, under a hasp_info root.
            string format =
                "<?xml version=\"1.0\" encoding=\"UTF-8\" ?>" +
                "<haspformat root=\"hasp_info\">" +
                "    <hasp>" +
                "        <attribute name=\"id\" />" +
                "        <attribute name=\"type\" />" +
                "        <feature>" +
                "            <attribute name=\"id\" />" +
                "        </feature>" +
                "    </hasp>" +
                "</haspformat>";

            string format1 = null;

            // Static call with vendorCode that does not use the logged-in handle, so it works
            // before any login.
            status = Aladdin.HASP.Hasp.GetInfo(scope, format, vendorCode, ref format1);

            value = format1;

            if (status != Aladdin.HASP.HaspStatus.StatusOk)
                return false;
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Extracts the key id from the first element in the GetInfo output that the XML lookup
        /// finds.
        /// </summary>
        public bool GetHaspId(ref string idValue)
        {
            string scope1 = "<?xml version=\"1.0\" encoding=\"UTF-8\" ?>" +
                        "<haspscope/>";

            string format =
                "<?xml version=\"1.0\" encoding=\"UTF-8\" ?>" +
                "<haspformat root=\"hasp_info\">" +
                "    <hasp>" +
                "        <attribute name=\"id\" />" +
                "        <attribute name=\"type\" />" +
                "        <feature>" +
                "            <attribute name=\"id\" />" +
                "        </feature>" +
                "    </hasp>" +
                "</haspformat>";

            string outXML = null;

            status = Aladdin.HASP.Hasp.GetInfo(scope1, format, vendorCode, ref outXML);

            if (status != Aladdin.HASP.HaspStatus.StatusOk)
            {
                // On failure idValue is set to empty so callers do not see a previous value.
                idValue = "";
                return false;
            }
            else
            {
                XmlDocument oXML = new XmlDocument();
                oXML.LoadXml(outXML);
                // Looks first for elements named attribute; when the output has none, the
                // XmlNodeList indexer gives null and the hasp elements are used instead.
                XmlNodeList lst = oXML.GetElementsByTagName("attribute");
                if (lst[0] == null)
                    lst = oXML.GetElementsByTagName("hasp");
                string id;
                // The chosen element must carry an id attribute, otherwise this line throws and
                // the exception reaches the caller, since nothing here catches it.
                id = (lst[0].Attributes["id"]).Value.ToString();
                idValue = id;
                return true;
            }
        }

        /// <summary>
        /// Asks the logged-in handle for its session details in the same hasp_info format as
        /// ReadInfo.
        /// </summary>
        public bool GetSessionInfo(ref string value)
        {
            string FormatInfo = null;
            string FormatXML = "<?xml version=\"1.0\" encoding=\"UTF-8\" ?>" +
            "<haspformat root=\"hasp_info\">" +
            "    <hasp>" +
            "        <attribute name=\"id\" />" +
            "        <attribute name=\"type\" />" +
            "        <feature>" +
            "            <attribute name=\"id\" />" +
            "        </feature>" +
            "    </hasp>" +
            "</haspformat>";

            status = hasp.GetSessionInfo(FormatXML, ref FormatInfo);

            value = FormatInfo;

            if (status != Aladdin.HASP.HaspStatus.StatusOk)
                return false;
            return true;
        }


        /// <summary>
        /// Requests a detached license through the static Detach call with vendorCode and returns
        /// the produced code text in value.
        /// </summary>
        public bool ReadSession(ref string value)
        {
            // Detach request for one fixed product with a duration of 600 seconds; the product id
            // is written into the XML as it is.
            string ScopeInfo =
                "<?xml version=\"1.0\" encoding=\"UTF-8\" ?>" +
                "<detach>" +
                        "<product id=\"123\">" +
                        "<duration>" + 600 + "</duration>" + 					// duration = 600 sec.
                        "</product>" +
                 "</detach>";

            string ScopeTemplate =
            "<?xml version=\"1.0\" encoding=\"UTF-8\" ?>" +
            "<haspscope>" +
            "</haspscope>";

            // Passed to Detach as an empty string.
            string ScopeDetachInfo = "";

            string SessionCode = null;
            status = Aladdin.HASP.Hasp.Detach(ScopeInfo, ScopeTemplate, vendorCode, ScopeDetachInfo, ref SessionCode);

            value = SessionCode;


            if (status != Aladdin.HASP.HaspStatus.StatusOk)
                return false;
            return true;
        }

        /// <summary>
        /// Logs in with the remote vendor code; strStatus is not set here, and the local status
        /// leaves the status field unchanged.
        /// </summary>
        public bool Net_Remote_Login(ref string strStatus)
        {
            Aladdin.HASP.HaspFeature haspFeature;
            haspFeature = Aladdin.HASP.HaspFeature.ProgNumDefault;
            hasp = new Aladdin.HASP.Hasp(haspFeature);
            Aladdin.HASP.HaspStatus status = hasp.Login(vendor_code_Remote);
            if (status != Aladdin.HASP.HaspStatus.StatusOk)//Login error
                return false;
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Login to A NET HASP
        /// </summary>
        public bool Net_LogIn(ref string strStatus)
        {
            // Local feature variable that shadows the haspFeature field, which keeps its
            // constructor value.
            Aladdin.HASP.HaspFeature haspFeature;

            // Scope text is only sent to Login when HostName is set; with no host name the closing
            // tag is still appended but the text is never used.
            string scope = "<?xml version=\"1.0\" encoding=\"UTF-8\"?>";
            if (HostName != string.Empty)
            {
                // With a host name the scope points at that license manager and the Default
                // feature is used; otherwise program number 0, the same as LogIn.
                scope = scope + "<haspscope><license_manager hostname=\"" + HostName + "\"/>";
                haspFeature = Aladdin.HASP.HaspFeature.Default;
            }
            else
                haspFeature = Aladdin.HASP.HaspFeature.FromProgNum(0);

            scope = scope + "</haspscope>";
            Aladdin.HASP.HaspStatus status;
            // Replaces the shared handle, so later memory and session calls go to this network
            // login.
            hasp = new Aladdin.HASP.Hasp(haspFeature);
            if (HostName != string.Empty)
            {
                status = hasp.Login(vendorCodeNet, scope);
            }
            else
            {
                status = hasp.Login(vendorCodeNet);
            }
            strStatus = status.ToString();
            if (status != Aladdin.HASP.HaspStatus.StatusOk)//Login error
                return false;
            else
            {
                return true;
            }
        }


        /// <summary>
        /// Same query as ReadInfo but with the network vendor code and, when HostName is set, a
        /// scope naming that license manager.
        /// </summary>
        public bool Net_ReadInfo(ref string value)
        {
            string scope = "<?xml version=\"1.0\" encoding=\"UTF-8\"?>";

            if (HostName != string.Empty)
            {
                // HostName is inserted between quotes as it is, so the XML stays well formed only
                // if the name has no quote or angle-bracket characters.
                scope = scope + "<haspscope><license_manager hostname=\"" + HostName + "\"/></haspscope>";
            }
            else
                scope = scope + "<haspscope/>";

            string format =
                "<?xml version=\"1.0\" encoding=\"UTF-8\" ?>" +
                "<haspformat root=\"hasp_info\">" +
                "    <hasp>" +
                "        <attribute name=\"id\" />" +
                "        <attribute name=\"type\" />" +
                "        <feature>" +
                "            <attribute name=\"id\" />" +
                "        </feature>" +
                "    </hasp>" +
                "</haspformat>";

            string format1 = null;

            Aladdin.HASP.HaspStatus status = Aladdin.HASP.Hasp.GetInfo(scope, format, vendorCodeNet, ref format1);

            value = format1;

            if (status != Aladdin.HASP.HaspStatus.StatusOk)
                return false;
            else
            {
                return true;
            }
        }


        /// <summary>
        /// Read id from HASP
        /// </summary>
        public bool Net_GetHaspId(ref string idValue)
        {
            string scope1 = "<?xml version=\"1.0\" encoding=\"UTF-8\" ?>" +
                        "<haspscope/>";

            string format =
                "<?xml version=\"1.0\" encoding=\"UTF-8\" ?>" +
                "<haspformat root=\"hasp_info\">" +
                "    <hasp>" +
                "        <attribute name=\"id\" />" +
                "        <attribute name=\"type\" />" +
                "        <feature>" +
                "            <attribute name=\"id\" />" +
                "        </feature>" +
                "    </hasp>" +
                "</haspformat>";

            string outXML = null;

            Aladdin.HASP.HaspStatus status = Aladdin.HASP.Hasp.GetInfo(scope1, format, vendorCodeNet, ref outXML);

            if (status != Aladdin.HASP.HaspStatus.StatusOk)
            {
                idValue = "";
                return false;
            }
            else
            {
                XmlDocument oXML = new XmlDocument();
                oXML.LoadXml(outXML);
                XmlNodeList lst = oXML.GetElementsByTagName("attribute");
                if (lst[0] == null)
                {
                    lst = oXML.GetElementsByTagName("hasp");
                    // Both branches read the id attribute of the first element found, so a missing
                    // id throws just as in GetHaspId.
                    idValue = (lst[0].Attributes["id"]).Value.ToString();
                }
                else
                    idValue = (lst[0].Attributes["id"]).Value.ToString();
                return true;
            }
        }

        /// <summary>
        /// Network-code version of ReadSession with the same fixed product and 600-second duration.
        /// </summary>
        public bool Net_ReadSession(ref string value)
        {
            string ScopeInfo = "<?xml version=\"1.0\" encoding=\"UTF-8\" ?>" +
                        "<detach>" +
                        "<product id=\"123\">" +
                        "<duration>" + 600 + "</duration>" +                                   // duration = 600 sec.
                        "</product>" +
                 "</detach>";

            string ScopeTemplate = "<?xml version=\"1.0\" encoding=\"UTF-8\" ?>" +
                                    "<haspscope>" +
                                    "</haspscope>";

            string ScopeDetachInfo = "";

            string SessionCode = null;

            Aladdin.HASP.HaspStatus status = Aladdin.HASP.Hasp.Detach(ScopeInfo, ScopeTemplate,
                                            vendorCodeNet, ScopeDetachInfo, ref SessionCode);

            value = SessionCode;

            if (status != Aladdin.HASP.HaspStatus.StatusOk)
                return false;
            return true;
        }

        /// <summary>
        /// Returns the id attribute of the first child of the root, which for the hasp_info format
        /// is the first hasp element.
        /// </summary>
        private string GetHaspSerial(string XmlCode)
        {
            XmlDocument haspXml = new XmlDocument();
            haspXml.LoadXml(XmlCode);
            XmlElement root = haspXml.DocumentElement;
            // Throws if the text is null or not XML, or if that first child has no id attribute;
            // Read_Net_Hasp relies on its catch for this.
            return root.ChildNodes[0].Attributes["id"].InnerText;
        }

        /// <summary>
        /// Reads owner code, version and two ushort values at a slot chosen by HaspOffset, appends
        /// a labelled report to ReturnMessage, and fills a HaspStruct.
        /// </summary>
        public HaspStruct Read_Net_Hasp(ref string ReturnMessage, string HaspOffset)
        {
            // Uses the parameterless constructor, so unset numeric fields are 0 and strings are
            // null, not the -1 and empty values of HaspStruct(bool).
            HaspStruct h = new HaspStruct();



            try
            {
                string Hasp_Owner_Code = "";
                string szTemp = "";
                ushort wTemp = 0;
                ushort wMemory = 0;
                ushort wSubProg = 0;

                string Hasp_Serial1 = "";

                if (Hasp_Owner_Code != "HaspDotNetDllBroken" & Hasp_Owner_Code != "ContainerNotFound")
                {
                    // HaspOffset is doubled to a byte address: "3" gives 6, so the owner code is
                    // read from bytes 6 to 11 and the ushorts from 12, 14 and 16; text that is not
                    // a number throws FormatException and lands in the catch.
                    int int_NetOffset = int.Parse(HaspOffset);
                    int_NetOffset *= 2;
                    // ReadFromHasp always reads the Main file, while ReadMemo switches to the
                    // License file at 48, so offset "20" (byte 40) reads the ushort at 48 from
                    // License position 0.
                    ReadFromHasp(int_NetOffset, ref Hasp_Owner_Code, 6);
                    // The bool results of these reads are not checked; a failed read leaves the
                    // value at 0.
                    ReadMemo(6 + int_NetOffset, ref wTemp, 2);
                    ReadMemo(8 + int_NetOffset, ref wMemory, 2);
                    ReadMemo(10 + int_NetOffset, ref wSubProg, 2);


                    // If Net_ReadInfo fails, Hasp_Serial1 is null and GetHaspSerial throws, which
                    // sends the method to the catch.
                    Net_ReadInfo(ref Hasp_Serial1);
                    Hasp_Serial1 = GetHaspSerial(Hasp_Serial1);


                    ReturnMessage = ReturnMessage + Environment.NewLine + "Net_Hasp_Owner_Code:" + Hasp_Owner_Code.ToString();

                    ReturnMessage = ReturnMessage + Environment.NewLine + "Net_Hasp_VersionID:" + wTemp.ToString();

                    // wMemory is reported as SubProg and wSubProg as SubProg2, matching SubProg1
                    // and SubProg2 in the struct.
                    ReturnMessage = ReturnMessage + Environment.NewLine + "Net_Hasp_SubProg:" + wMemory.ToString();

                    ReturnMessage = ReturnMessage + Environment.NewLine + "Net_Hasp_SubProg2:" + wSubProg.ToString();


                    // szTemp is never assigned, so this label is always followed by an empty
                    // value.
                    ReturnMessage = ReturnMessage + Environment.NewLine + "Net_Hasp_N_Station:" + szTemp;

                    ReturnMessage = ReturnMessage + Environment.NewLine + "Net_Hasp_Serial:" + Hasp_Serial1.ToString();

                    h.OwnerCode = Hasp_Owner_Code;
                    h.Version = wTemp;
                    h.SubProg1 = wMemory;
                    h.SubProg2 = wSubProg;
                    h.HaspSerial = Hasp_Serial1;

                    return h;


                }
            }

            catch (Exception e)
            {
                // Replaces ReturnMessage instead of appending to it, so any report built before
                // the exception is lost, and h is returned with whatever fields were already set.
                ReturnMessage = "Error: Hasp Not Connected Or Position -" + HaspOffset + "- Empty ";
                return h;
            }
            return h;
        }

        /// <summary>
        /// Appends the message and a separator line to a fixed trace file, creating the folder if
        /// needed; any I/O error is swallowed so logging never stops a read.
        /// </summary>
        private void writeLog(string message)
        {
            try
            {
                if (!Directory.Exists("C:\\Trace"))
                    Directory.CreateDirectory("C:\\Trace");

                string path = "C:\\Trace\\Log.txt";
                File.AppendAllText(path, "HaspDLL: " + message + Environment.NewLine + "===============" + Environment.NewLine);
            }
            catch
            { }
        }

        #endregion

    }



    /// <summary>
    /// Result record for one key read; the BStr attributes set how the strings are marshaled when
    /// the struct crosses to unmanaged code.
    /// </summary>
    public struct HaspStruct
    {
        public int NetWork;
        public int Prog;
        public int Version;
        public int Demo;

        [MarshalAs(UnmanagedType.BStr)]
        public string MaxTrans1;

        [MarshalAs(UnmanagedType.BStr)]
        public string MaxTrans2;

        [MarshalAs(UnmanagedType.BStr)]
        public string MaxTrans3;

        [MarshalAs(UnmanagedType.BStr)]
        public string MaxTrans4;

        [MarshalAs(UnmanagedType.BStr)]
        public string MaxTrans5;

        [MarshalAs(UnmanagedType.BStr)]
        public string MaxTrans6;

        [MarshalAs(UnmanagedType.BStr)]
        public string MaxTrans7;

        [MarshalAs(UnmanagedType.BStr)]
        public string MaxTrans8;

        [MarshalAs(UnmanagedType.BStr)]
        public string MaxTrans9;

        [MarshalAs(UnmanagedType.BStr)]
        public string MaxTrans10;

        [MarshalAs(UnmanagedType.BStr)]
        public string MaxTrans11;

        [MarshalAs(UnmanagedType.BStr)]
        public string MaxTrans12;
        public int SubProg1;
        public int SubProg2;
        public int SubProg3;
        public int SubProg4;
        public bool isSL;

        [MarshalAs(UnmanagedType.BStr)]
        public string OwnerCode;
        /// <summary>
        /// Private, so only the constructor below sets it.
        /// </summary>
        int Status;

        [MarshalAs(UnmanagedType.BStr)]
        public string HaspSerial;

        [MarshalAs(UnmanagedType.BStr)]
        public string Hasp_HW_Serial;
        /// <summary>
        /// The only string field here without a BStr attribute.
        /// </summary>
        public string HaspOffset;
        /// <summary>
        /// Private, like Status, and set only in the constructor.
        /// </summary>
        int N_station;

        public int Not_Active;

        [MarshalAs(UnmanagedType.BStr)]
        public string ParentOwnerCode;
        public DateTimeStruct HighestDate;
        public DateTimeStruct LowestDate;


        public string HaspReadingProcessReturnMessage;
        public bool HaspReadingProcessSuccess;


        /// <summary>
        /// The bool argument is not read; the constructor exists to set every field to a sentinel,
        /// -1 for numbers, empty strings and false, so callers can tell unset values from real
        /// zeros.
        /// </summary>
        public HaspStruct(bool _success)
        {
            NetWork = -1;
            Prog = -1;
            Version = -1;
            Demo = -1;
            SubProg3 = -1;
            SubProg4 = -1;
            MaxTrans1 = "";
            MaxTrans2 = "";
            MaxTrans3 = "";
            MaxTrans4 = "";
            MaxTrans5 = "";
            MaxTrans6 = "";
            MaxTrans7 = "";
            MaxTrans8 = "";
            MaxTrans9 = "";
            MaxTrans10 = "";
            MaxTrans11 = "";
            MaxTrans12 = "";
            SubProg1 = -1;
            SubProg2 = -1;
            OwnerCode = "";
            Status = -1;
            HaspSerial = "";
            Hasp_HW_Serial = "";
            HaspOffset = "";
            N_station = -1;
            Not_Active = -1;
            isSL = false;
            HaspReadingProcessReturnMessage = "";
            ParentOwnerCode = "";
            HaspReadingProcessSuccess = false;
            // Both dates start with -1 day, month and year.
            HighestDate = new DateTimeStruct(true);
            LowestDate = new DateTimeStruct(true);
        }
    }

    /// <summary>
    /// Date held as three separate ints, with -1 in each part meaning not set when built through
    /// the bool constructor.
    /// </summary>
    public struct DateTimeStruct
    {
        public int Day;
        public int Month;
        public int Year;
        /// <summary>
        /// The bool argument is not read; all three parts are set to -1.
        /// </summary>
        public DateTimeStruct(bool _success)
        {
            Day = -1;
            Month = -1;
            Year = -1;
        }
    }
}
