namespace ArchivingIntegrationDll.ServiceReference1 {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Documentt", Namespace="http://schemas.datacontract.org/2004/07/ArchiveWcfService")]
    [System.SerializableAttribute()]
    public partial class Documentt : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Data.DataSet ClassAttachsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Data.DataSet ClassFieldsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int ClassIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DocDescrField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DocExtField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DocNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Data.DataSet KeywordsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int ParentFolderIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Data.DataSet maindocumentField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Data.DataSet ClassAttachs {
            get {
                return this.ClassAttachsField;
            }
            set {
                if ((object.ReferenceEquals(this.ClassAttachsField, value) != true)) {
                    this.ClassAttachsField = value;
                    this.RaisePropertyChanged("ClassAttachs");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Data.DataSet ClassFields {
            get {
                return this.ClassFieldsField;
            }
            set {
                if ((object.ReferenceEquals(this.ClassFieldsField, value) != true)) {
                    this.ClassFieldsField = value;
                    this.RaisePropertyChanged("ClassFields");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ClassID {
            get {
                return this.ClassIDField;
            }
            set {
                if ((this.ClassIDField.Equals(value) != true)) {
                    this.ClassIDField = value;
                    this.RaisePropertyChanged("ClassID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DocDescr {
            get {
                return this.DocDescrField;
            }
            set {
                if ((object.ReferenceEquals(this.DocDescrField, value) != true)) {
                    this.DocDescrField = value;
                    this.RaisePropertyChanged("DocDescr");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DocExt {
            get {
                return this.DocExtField;
            }
            set {
                if ((object.ReferenceEquals(this.DocExtField, value) != true)) {
                    this.DocExtField = value;
                    this.RaisePropertyChanged("DocExt");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DocName {
            get {
                return this.DocNameField;
            }
            set {
                if ((object.ReferenceEquals(this.DocNameField, value) != true)) {
                    this.DocNameField = value;
                    this.RaisePropertyChanged("DocName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Data.DataSet Keywords {
            get {
                return this.KeywordsField;
            }
            set {
                if ((object.ReferenceEquals(this.KeywordsField, value) != true)) {
                    this.KeywordsField = value;
                    this.RaisePropertyChanged("Keywords");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ParentFolderID {
            get {
                return this.ParentFolderIDField;
            }
            set {
                if ((this.ParentFolderIDField.Equals(value) != true)) {
                    this.ParentFolderIDField = value;
                    this.RaisePropertyChanged("ParentFolderID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Data.DataSet maindocument {
            get {
                return this.maindocumentField;
            }
            set {
                if ((object.ReferenceEquals(this.maindocumentField, value) != true)) {
                    this.maindocumentField = value;
                    this.RaisePropertyChanged("maindocument");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SaveReturnValues", Namespace="http://schemas.datacontract.org/2004/07/ArchiveWcfService")]
    [System.SerializableAttribute()]
    public partial class SaveReturnValues : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FileIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool successField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string validationMesssageField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FileID {
            get {
                return this.FileIDField;
            }
            set {
                if ((object.ReferenceEquals(this.FileIDField, value) != true)) {
                    this.FileIDField = value;
                    this.RaisePropertyChanged("FileID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool success {
            get {
                return this.successField;
            }
            set {
                if ((this.successField.Equals(value) != true)) {
                    this.successField = value;
                    this.RaisePropertyChanged("success");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string validationMesssage {
            get {
                return this.validationMesssageField;
            }
            set {
                if ((object.ReferenceEquals(this.validationMesssageField, value) != true)) {
                    this.validationMesssageField = value;
                    this.RaisePropertyChanged("validationMesssage");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="RetreiveDocument", Namespace="http://schemas.datacontract.org/2004/07/ArchiveWcfService")]
    [System.SerializableAttribute()]
    public partial class RetreiveDocument : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private ArchivingIntegrationDll.ServiceReference1.Documentt OriginalDocField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private ArchivingIntegrationDll.ServiceReference1.Documentt PdfField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ArchivingIntegrationDll.ServiceReference1.Documentt OriginalDoc {
            get {
                return this.OriginalDocField;
            }
            set {
                if ((object.ReferenceEquals(this.OriginalDocField, value) != true)) {
                    this.OriginalDocField = value;
                    this.RaisePropertyChanged("OriginalDoc");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ArchivingIntegrationDll.ServiceReference1.Documentt Pdf {
            get {
                return this.PdfField;
            }
            set {
                if ((object.ReferenceEquals(this.PdfField, value) != true)) {
                    this.PdfField = value;
                    this.RaisePropertyChanged("Pdf");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class Service1Client : System.ServiceModel.ClientBase<ArchivingIntegrationDll.ServiceReference1.IService1>, ArchivingIntegrationDll.ServiceReference1.IService1 {
        
        public Service1Client() {
        }
        
        public Service1Client(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public Service1Client(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public Service1Client(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public Service1Client(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public string GetData(int value) {
            return base.Channel.GetData(value);
        }
        
        public ArchivingIntegrationDll.ServiceReference1.CompositeType GetDataUsingDataContract(ArchivingIntegrationDll.ServiceReference1.CompositeType composite) {
            return base.Channel.GetDataUsingDataContract(composite);
        }
        
        public bool UploadFile(string FileName, byte[] buffer, long Offset) {
            return base.Channel.UploadFile(FileName, buffer, Offset);
        }
        
        public bool CreateDir(string fullPath, string auth) {
            return base.Channel.CreateDir(fullPath, auth);
        }
        
        public ArchivingIntegrationDll.ServiceReference1.FileArch getFile(string location, string aut) {
            return base.Channel.getFile(location, aut);
        }
        
        public bool SetupFile(string FileName, string UserID) {
            return base.Channel.SetupFile(FileName, UserID);
        }
        
        public bool DeleteFile(string fullPath) {
            return base.Channel.DeleteFile(fullPath);
        }
        
        public bool IfFileExist(string Name) {
            return base.Channel.IfFileExist(Name);
        }
        
        public string IfFileExist2(string Name) {
            return base.Channel.IfFileExist2(Name);
        }
        
        public string GetMasterVersionValue() {
            return base.Channel.GetMasterVersionValue();
        }
        
        public ArchivingIntegrationDll.ServiceReference1.IntegCon GetDataSourceFiledValue(string ConnectionString, string ValuesSoruceName, string ValueSourceField, string MasterKey, string MasterKeyValue, string OwnerName) {
            return base.Channel.GetDataSourceFiledValue(ConnectionString, ValuesSoruceName, ValueSourceField, MasterKey, MasterKeyValue, OwnerName);
        }
        
        public ArchivingIntegrationDll.ServiceReference1.IntegCon TestOdbcConnection(int TaskID, int UserID) {
            return base.Channel.TestOdbcConnection(TaskID, UserID);
        }
        
        public System.Data.DataSet GetFolders(string UserName, string EncPassword) {
            return base.Channel.GetFolders(UserName, EncPassword);
        }
        
        public System.Data.DataSet GetClasses(string UserName, string EncPassword, int FolderID) {
            return base.Channel.GetClasses(UserName, EncPassword, FolderID);
        }
        
        public string GetPath() {
            return base.Channel.GetPath();
        }
        
        public bool checkConnected() {
            return base.Channel.checkConnected();
        }
        
        public string getcon() {
            return base.Channel.getcon();
        }
        
        public int GetGrantUserID(string UserName, string EncPassword) {
            return base.Channel.GetGrantUserID(UserName, EncPassword);
        }
        
        public System.Data.DataSet GetClassInfo(string UserName, string EncPassword, int ClassID) {
            return base.Channel.GetClassInfo(UserName, EncPassword, ClassID);
        }
        
        public ArchivingIntegrationDll.ServiceReference1.SaveReturnValues SaveDocument(string UserName, string EncPassword, ArchivingIntegrationDll.ServiceReference1.Documentt Doc) {
            return base.Channel.SaveDocument(UserName, EncPassword, Doc);
        }
        
        public ArchivingIntegrationDll.ServiceReference1.RetreiveDocument GetDocument(string usernName, string EncPassword, int DocID) {
            return base.Channel.GetDocument(usernName, EncPassword, DocID);
        }

        public string test()
        {
            return base.Channel.test();
        }


    }
}
