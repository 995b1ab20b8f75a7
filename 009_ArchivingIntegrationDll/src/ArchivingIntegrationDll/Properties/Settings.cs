/*
 * Keeps the per-user printing and scanning preferences through ApplicationSettingsBase. Each
 * property reads and writes its value by name in the settings store. A user with no saved value
 * gets the DefaultSettingValue text, converted to the property's type. Default is one synchronized
 * instance shared by the whole process, so a change made through it is seen everywhere, and it is
 * written to the user's settings only when Save is called on it.
 */
using System.Configuration;

namespace ArchivingIntegrationDll.Properties
{
    /// <summary>The part's user settings: printer, scanner and the remote scanner gateway.</summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        /// <summary>
        /// Synchronized wraps the instance so that access from several threads is serialized.
        /// </summary>
        private static readonly Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// UserScopedSetting makes the value writable and stored for each Windows user, unlike
        /// application-scoped settings, which are read-only at run time.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("")]
        public string PrinterName
        {
            get { return (string)this["PrinterName"]; }
            set { this["PrinterName"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("1")]
        public int PrinterColor
        {
            // The key string must match the property name exactly, or the indexer throws; the cast
            // assumes the stored value has the declared type.
            get { return (int)this["PrinterColor"]; }
            set { this["PrinterColor"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("1")]
        public int PrinterDPI
        {
            get { return (int)this["PrinterDPI"]; }
            set { this["PrinterDPI"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("1")]
        public int PrinterDuplex
        {
            get { return (int)this["PrinterDuplex"]; }
            set { this["PrinterDuplex"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("1")]
        public int PrinterNumberOfCopies
        {
            get { return (int)this["PrinterNumberOfCopies"]; }
            set { this["PrinterNumberOfCopies"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("1")]
        public int PrinterOrientation
        {
            get { return (int)this["PrinterOrientation"]; }
            set { this["PrinterOrientation"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("0")]
        public int ScannerNameIndex
        {
            get { return (int)this["ScannerNameIndex"]; }
            set { this["ScannerNameIndex"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("200")]
        public int ScannerDPI
        {
            get { return (int)this["ScannerDPI"]; }
            set { this["ScannerDPI"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("0")]
        public int ScannerColor
        {
            get { return (int)this["ScannerColor"]; }
            set { this["ScannerColor"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("0")]
        public int ScannerBrightness
        {
            get { return (int)this["ScannerBrightness"]; }
            set { this["ScannerBrightness"] = value; }
        }

        /// <summary>
        /// A bool default is written as the text "False" and converted on first read.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("False")]
        public bool DuplexScanning
        {
            get { return (bool)this["DuplexScanning"]; }
            set { this["DuplexScanning"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("100")]
        public int PdfRes
        {
            get { return (int)this["PdfRes"]; }
            set { this["PdfRes"] = value; }
        }

        /// <summary>Scan through the remote USB gateway instead of a local scanner.</summary>
        [UserScopedSetting, DefaultSettingValue("False")]
        public bool IsRemote
        {
            get { return (bool)this["IsRemote"]; }
            set { this["IsRemote"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("0")]
        public int PortNumber
        {
            get { return (int)this["PortNumber"]; }
            set { this["PortNumber"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("30")]
        public int TimeOut
        {
            get { return (int)this["TimeOut"]; }
            set { this["TimeOut"] = value; }
        }
    }
}
