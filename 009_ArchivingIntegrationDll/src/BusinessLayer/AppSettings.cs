/*
 * Names the AppSettings stored procedures and runs them through BusinessBase.Run, which asks the
 * database for each procedure's parameters and fills them by position from the values given. The
 * second partial part only adds two enums.
 */
using System.Data;
using ELNONO_DB_Classes;

namespace BusinessLayer
{
    /// <summary>The archive database's AppSettings: its stored procedures.</summary>
    public static partial class AppSettings
    {
        /// <summary>
        /// Each member's ToString() is sent as the procedure name, so a member must match the
        /// database procedure's spelling exactly; a mismatch fails at run time, not at compile
        /// time.
        /// </summary>
        public enum StoreProcedures
        {
            ASGetByKey,
            AllAppSettings,
            AppSettings_Select1,
            AppSettings_SelectByAppSettingTyprID,
            GetAppSettingByID,
            GetAppsettingsInfo,
            GetBool_AppsettingsInfo,
            GetByID,
            GetData,
            GetPageByID,
            GetSettingByID,
            GetSettingkeyvalues,
            GetUIDSettingValue,
            Select_ByUserId_ByKeyId,
            StoredProcedure1,
            StoredProcedure3,
            StoredProcedure5,
            _SP_ArchivingSetting_GetSetting,
            appsettings_GetDataBy_Name,
            getSP_Setting,
            spGetShearedFolderPathSetting,
            sp_GetPath,
            sp_GetSettingValueByCode,
            usp_getAppSttingsPathStore
        }

        public static DataTable GetData(ELNONO_Connection con, StoreProcedures sp, bool debug, ELNONO_Transaction trans, int userId, params object[] values)
        {
            return BusinessBase.Run(con, sp.ToString(), null, debug, trans, userId, values);
        }

        /// <summary>
        /// A non-empty whereText is put before the values, so it fills the procedure's first
        /// parameter; null or "" behaves like the overload above.
        /// </summary>
        public static DataTable GetData(ELNONO_Connection con, StoreProcedures sp, string whereText, bool debug, ELNONO_Transaction trans, int userId, params object[] values)
        {
            return BusinessBase.Run(con, sp.ToString(), whereText, debug, trans, userId, values);
        }
    }
}

namespace BusinessLayer
{
    public static partial class AppSettings
    {
        /// <summary>How ImportDoc inserts: a new document or an edit (insertMode's values).</summary>
        /// <summary>Ids of the setting types (AppSettings_SelectByAppSettingTyprID).</summary>
        public enum enAppSettingTypesIDs
        {
            /// <summary>
            /// The value is set to 1 explicitly, so adding or reordering members does not change
            /// it.
            /// </summary>
            UnifiedDocumentsFolderAddress = 1
        }

        /// <summary>
        /// Insert is 0 and Edit is 1 only by their position, so reordering these members changes
        /// their numeric values.
        /// </summary>
        public enum enInsertModeType
        {
            Insert,
            Edit
        }
    }
}
