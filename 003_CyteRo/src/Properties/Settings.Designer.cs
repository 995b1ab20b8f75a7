namespace CyteRo.Properties {
    
    
    /// <summary>
    /// The tool DLL's application settings: the address of the update web service (Service1).
    /// The default points at this machine; the host's .config file may name another.
    /// </summary>
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "16.10.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("http://localhost/UpdateService/Service1.asmx")]
        public string PelvalixIntegDll_UpdateService_Service1 {
            get {
                return ((string)(this["PelvalixIntegDll_UpdateService_Service1"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("http://localhost/PosOnlineWinService/PosService.asmx")]
        public string PelvalixIntegDll_PosOnlineWinService_PosService {
            get {
                return ((string)(this["PelvalixIntegDll_PosOnlineWinService_PosService"]));
            }
        }
    }
}
