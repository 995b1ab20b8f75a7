namespace CyteRo.Properties {
    
    
    /// <summary>
    /// The tool DLL's application settings: the addresses of the update web service (Service1),
    /// the POS online web service and the CRM API.
    /// The web services' defaults point at this machine, the CRM API's at the hosts the code named;
    /// the host's .config file may name others.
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

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://crmapi.example:5000")]
        public string CrmApi {
            get {
                return ((string)(this["CrmApi"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://tms.example")]
        public string CrmCancelApi {
            get {
                return ((string)(this["CrmCancelApi"]));
            }
        }
    }
}
