using System;

namespace ArchivingIntegrationDll.ServiceReference1
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName = "ServiceReference1.IService1")]
    public interface IService1
    {
        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IService1/GetData", ReplyAction = "http://tempuri.org/IService1/GetDataResponse")]
        string GetData(int value);
        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IService1/GetDataUsingDataContract", ReplyAction = "http://tempuri.org/IService1/GetDataUsingDataContractResponse")]
        CompositeType GetDataUsingDataContract(CompositeType composite);
        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IService1/UploadFile", ReplyAction = "http://tempuri.org/IService1/UploadFileResponse")]
        bool UploadFile(string FileName, byte[] buffer, long Offset);
        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IService1/CreateDir", ReplyAction = "http://tempuri.org/IService1/CreateDirResponse")]
        bool CreateDir(string fullPath, string auth);
        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IService1/getFile", ReplyAction = "http://tempuri.org/IService1/getFileResponse")]
        ArchivingIntegrationDll.ServiceReference1.FileArch getFile(string location, string aut);
        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IService1/SetupFile", ReplyAction = "http://tempuri.org/IService1/SetupFileResponse")]
        bool SetupFile(string FileName, string UserID);
        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IService1/DeleteFile", ReplyAction = "http://tempuri.org/IService1/DeleteFileResponse")]
        bool DeleteFile(string fullPath);
        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IService1/IfFileExist", ReplyAction = "http://tempuri.org/IService1/IfFileExistResponse")]
        bool IfFileExist(string Name);
        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IService1/IfFileExist2", ReplyAction = "http://tempuri.org/IService1/IfFileExist2Response")]
        string IfFileExist2(string Name);
        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IService1/GetMasterVersionValue", ReplyAction = "http://tempuri.org/IService1/GetMasterVersionValueResponse")]
        string GetMasterVersionValue();
        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IService1/GetDataSourceFiledValue", ReplyAction = "http://tempuri.org/IService1/GetDataSourceFiledValueResponse")]
        ArchivingIntegrationDll.ServiceReference1.IntegCon GetDataSourceFiledValue(string ConnectionString, string ValuesSoruceName, string ValueSourceField, string MasterKey, string MasterKeyValue, string OwnerName);
        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IService1/TestOdbcConnection", ReplyAction = "http://tempuri.org/IService1/TestOdbcConnectionResponse")]
        ArchivingIntegrationDll.ServiceReference1.IntegCon TestOdbcConnection(int TaskID, int UserID);
        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IService1/GetFolders", ReplyAction = "http://tempuri.org/IService1/GetFoldersResponse")]
        System.Data.DataSet GetFolders(string UserName, string EncPassword);
        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IService1/GetClasses", ReplyAction = "http://tempuri.org/IService1/GetClassesResponse")]
        System.Data.DataSet GetClasses(string UserName, string EncPassword, int FolderID);
        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IService1/GetPath", ReplyAction = "http://tempuri.org/IService1/GetPathResponse")]
        string GetPath();
        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IService1/checkConnected", ReplyAction = "http://tempuri.org/IService1/checkConnectedResponse")]
        bool checkConnected();
        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IService1/getcon", ReplyAction = "http://tempuri.org/IService1/getconResponse")]
        string getcon();
        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IService1/GetGrantUserID", ReplyAction = "http://tempuri.org/IService1/GetGrantUserIDResponse")]
        int GetGrantUserID(string UserName, string EncPassword);
        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IService1/GetClassInfo", ReplyAction = "http://tempuri.org/IService1/GetClassInfoResponse")]
        System.Data.DataSet GetClassInfo(string UserName, string EncPassword, int ClassID);
        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IService1/SaveDocument", ReplyAction = "http://tempuri.org/IService1/SaveDocumentResponse")]
        ArchivingIntegrationDll.ServiceReference1.SaveReturnValues SaveDocument(string UserName, string EncPassword, ArchivingIntegrationDll.ServiceReference1.Documentt Doc);
        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IService1/GetDocument", ReplyAction = "http://tempuri.org/IService1/GetDocumentResponse")]
        ArchivingIntegrationDll.ServiceReference1.RetreiveDocument GetDocument(string usernName, string EncPassword, int DocID);
        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IService1/test", ReplyAction = "http://tempuri.org/IService1/testResponse")]
        string test();
    }
}
