/*
 * Vendors keeps static query inputs and the resulting table for a contact lookup through
 * UpdateService. ContactUs opens one of several forms without blocking the caller. Each of its
 * methods returns a ParamStruct that says only whether creating and showing the form threw, with
 * the exception text in status when it did.
 */
using System;
using System.Windows.Forms;
using System.IO;
namespace CyteRo
{
    /// <summary>
    /// All state is static, so every user of the class shares one set of values.
    /// </summary>
    class Vendors
    {
       
        public static string Lang;
        public static string country;
        public static System.Data.DataTable dataTable;
        public  static bool finish;
        /// <summary>
        /// Creating any instance resets the shared statics, which clears a table loaded earlier.
        /// </summary>
        public Vendors ()
        {
            finish = false;
            country = "";
            Lang ="";
            dataTable = null;
        }

        /// <summary>
        /// Reads Lang and country, so set them before calling. Any exception is swallowed, and
        /// dataTable keeps its previous value (null after the constructor).
        /// </summary>
        public static void GetAllVendors()

        {
            try
            {
                UpdateService.Service1 objPackage1 = new UpdateService.Service1();
                dataTable = objPackage1.GetContactUs(Lang, country);

            }
            catch (Exception)
            {
             

            }

        }
    }

    public class ContactUs : IContactUs
    {
        /// <summary>
        /// Returns the first line of LastVersion.txt in the startup folder, or null if the file is
        /// empty. On any error it shows the exception in a message box and returns null.
        /// </summary>
        private string GetVersionFromLastVersionFile()
        {
            StreamReader myFile = null;
            try
            {
                myFile = new StreamReader(Application.StartupPath + "\\LastVersion.txt");
                string ln = myFile.ReadLine();
                myFile.Close();
                return ln;
            }
            catch (Exception e)
            {
                MessageBox.Show(e.ToString());
                return null;
            }

        }

        /// <summary>
        /// Show is non-modal and returns at once, so success means only that the form opened, not
        /// anything the user did.
        /// </summary>
        public ParamStruct CallContactUs(string lang, string country, string defaultVendorList)
        {
            ParamStruct GRet = new ParamStruct();

            try
            {
                frmContactUs frmRs = new frmContactUs(defaultVendorList, lang, country);
                frmRs.Show();
               
            
                GRet.success = true;
                return GRet;
            }

            catch (Exception ex)
            {
                GRet.success = false;
                GRet.status = ex.ToString();
             
                return GRet;
            }

        }

        /// <summary>
        /// Same pattern as CallContactUs, using the upgrade form with the licence and user details.
        /// </summary>
        public ParamStruct UpgradeVersion(string haspCode, string userName, int userID,string productName, string release)
        {
            ParamStruct GRet = new ParamStruct();

            try
            {
                frmUpgrade frmRs = new frmUpgrade(haspCode,userName, userID,productName,release);
                frmRs.Show();
              
                GRet.success = true;
                return GRet;
            }

            catch (Exception ex)
            {
                GRet.success = false;
                GRet.status = ex.ToString();
            
                return GRet;
            }

        }        
        /// <summary>
        /// Same pattern, using the feedback entry form.
        /// </summary>
        public ParamStruct SendNewRequest(string haspCode, string userName, int userID, string productName, string release)
        {
            ParamStruct GRet = new ParamStruct();

            try
            {
                frmFeedBack frmRs = new frmFeedBack(haspCode, userName, userID, productName, release);
                frmRs.Show();
               
                GRet.success = true;
                return GRet;
            }

            catch (Exception ex)
            {
                GRet.success = false;
                GRet.status = ex.ToString();
              
                return GRet;
            }

        }
        /// <summary>
        /// Same pattern, using the form that lists earlier requests.
        /// </summary>
        public ParamStruct TraceMyRequests(string haspCode, string userName, int userID, string productName, string release)
        {
            ParamStruct GRet = new ParamStruct();

            try
            {
                frmFeedBackList frmRs = new frmFeedBackList(haspCode, userName, userID, productName, release);
                frmRs.Show();
              
                GRet.success = true;
                return GRet;
            }

            catch (Exception ex)
            {
                GRet.success = false;
                GRet.status = ex.ToString();
            
                return GRet;
            }

        }
        /// <summary>
        /// Same pattern, using the form that lists all updates.
        /// </summary>
        public ParamStruct WhatsNew(string haspCode, string userName, int userID, string productName, string release)
        {
            ParamStruct GRet = new ParamStruct();

            try
            {
                frmAllUpdatesList frmRs = new frmAllUpdatesList(haspCode, userName, userID, productName, release);
                frmRs.Show();
               
                GRet.success = true;
                return GRet;
            }

            catch (Exception ex)
            {
                GRet.success = false;
                GRet.status = ex.ToString();
              
                return GRet;
            }

        }

    }
}
