/*
 * Fetches a contact list from a web service into a static DataTable, passing the static Lang and
 * country fields as the query arguments.
 */
using System;
using System.Data;

namespace BradaVan
{
    class Vendors
    {
        public static String Lang;
        public static String country;
        public static DataTable dataTable;

        public static bool finish;

        /// <summary>
        /// Creating an instance resets the shared static state.
        /// </summary>
        public Vendors()
        {
            finish = false;
            country = "";
            Lang = "";
            dataTable = null;
        }

        public static void GetAllVendors()
        {
            try
            {
                // Exceptions are swallowed, so on failure dataTable keeps its previous value.
                UpdateService.Service1 s = new UpdateService.Service1();
                dataTable = s.GetContactUs(Lang, country);
            }
            catch (Exception)
            {
            }
        }
    }
}
