using System.Runtime.Serialization;

namespace ArchivingIntegrationDll.ServiceReference1
{
    /// <summary>The service's sample composite value (GetDataUsingDataContract).</summary>
    [DataContract(Name = "CompositeType", Namespace = "http://schemas.datacontract.org/2004/07/ArchiveWcfService")]
    public partial class CompositeType : IExtensibleDataObject
    {
        public ExtensionDataObject ExtensionData { get; set; }

        [DataMember]
        public bool BoolValue { get; set; }

        [DataMember]
        public string StringValue { get; set; }
    }

    /// <summary>A file the service returns (getFile); its members are kept as received.</summary>
    [DataContract(Name = "FileArch", Namespace = "http://schemas.datacontract.org/2004/07/ArchiveWcfService")]
    public partial class FileArch : IExtensibleDataObject
    {
        public ExtensionDataObject ExtensionData { get; set; }
    }

    /// <summary>The answer of the integration data source calls: whether it worked, and the value or the error.</summary>
    [DataContract(Name = "IntegCon", Namespace = "http://schemas.datacontract.org/2004/07/ArchiveWcfService")]
    public partial class IntegCon : IExtensibleDataObject
    {
        public ExtensionDataObject ExtensionData { get; set; }

        [DataMember]
        public bool Success { get; set; }

        [DataMember]
        public string Value { get; set; }
    }
}
