using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Threading.Tasks;
using Dalrinor.CommsWebService;

[System.Diagnostics.DebuggerStepThrough]
[System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
public class XCommsServiceClient : ClientBase<IXCommsService>, IXCommsService
{
    public XCommsServiceClient()
    {
    }

#if NETFRAMEWORK // endpoint configuration files are read by WCF on .NET Framework only
    public XCommsServiceClient(string endpointConfigurationName) : base(endpointConfigurationName)
    {
    }

    public XCommsServiceClient(string endpointConfigurationName, string remoteAddress) : base(endpointConfigurationName, remoteAddress)
    {
    }

    public XCommsServiceClient(string endpointConfigurationName, EndpointAddress remoteAddress) : base(endpointConfigurationName, remoteAddress)
    {
    }
#endif

    public XCommsServiceClient(Binding binding, EndpointAddress remoteAddress) : base(binding, remoteAddress)
    {
    }

    public HelloReturnType Hello(HelloType value)
    {
        return base.Channel.Hello(value);
    }

    public Task<HelloReturnType> HelloAsync(HelloType value)
    {
        return base.Channel.HelloAsync(value);
    }

    public InitialiseDeviceReturnType InitialiseDevice(InitialiseDeviceType value)
    {
        return base.Channel.InitialiseDevice(value);
    }

    public Task<InitialiseDeviceReturnType> InitialiseDeviceAsync(InitialiseDeviceType value)
    {
        return base.Channel.InitialiseDeviceAsync(value);
    }

    public DetailsReturnType GetDetails(int transactionID, int otherTransactionID, string name)
    {
        return base.Channel.GetDetails(transactionID, otherTransactionID, name);
    }

    public Task<DetailsReturnType> GetDetailsAsync(int transactionID, int otherTransactionID, string name)
    {
        return base.Channel.GetDetailsAsync(transactionID, otherTransactionID, name);
    }

    public CompletedReturnType GetCompletedFiles(string[] files, string name)
    {
        return base.Channel.GetCompletedFiles(files, name);
    }

    public Task<CompletedReturnType> GetCompletedFilesAsync(string[] files, string name)
    {
        return base.Channel.GetCompletedFilesAsync(files, name);
    }

    public DataReturnType GetData(int transactionID, string name)
    {
        return base.Channel.GetData(transactionID, name);
    }

    public Task<DataReturnType> GetDataAsync(int transactionID, string name)
    {
        return base.Channel.GetDataAsync(transactionID, name);
    }

    public DataReturnType GetFile(string fileName, string name)
    {
        return base.Channel.GetFile(fileName, name);
    }

    public Task<DataReturnType> GetFileAsync(string fileName, string name)
    {
        return base.Channel.GetFileAsync(fileName, name);
    }

    public FormVersionReturnType GetFormVersion(int formVersionID, string name)
    {
        return base.Channel.GetFormVersion(formVersionID, name);
    }

    public Task<FormVersionReturnType> GetFormVersionAsync(int formVersionID, string name)
    {
        return base.Channel.GetFormVersionAsync(formVersionID, name);
    }

    public FormVersionReturnType GetFormVersion2(string formID, int version, string name)
    {
        return base.Channel.GetFormVersion2(formID, version, name);
    }

    public Task<FormVersionReturnType> GetFormVersion2Async(string formID, int version, string name)
    {
        return base.Channel.GetFormVersion2Async(formID, version, name);
    }

    public FormCatalogReturnType GetFormCatalog(string formID, string name)
    {
        return base.Channel.GetFormCatalog(formID, name);
    }

    public Task<FormCatalogReturnType> GetFormCatalogAsync(string formID, string name)
    {
        return base.Channel.GetFormCatalogAsync(formID, name);
    }

    public FormDataReturnType GetFormData(int formDataID, string name, int[] knownFormVersionIDs)
    {
        return base.Channel.GetFormData(formDataID, name, knownFormVersionIDs);
    }

    public Task<FormDataReturnType> GetFormDataAsync(int formDataID, string name, int[] knownFormVersionIDs)
    {
        return base.Channel.GetFormDataAsync(formDataID, name, knownFormVersionIDs);
    }

    public RecordIDsReturnType GetRecordIDs(string name)
    {
        return base.Channel.GetRecordIDs(name);
    }

    public Task<RecordIDsReturnType> GetRecordIDsAsync(string name)
    {
        return base.Channel.GetRecordIDsAsync(name);
    }

    public RecordPacketReturnType GetRecordPacket(int recordID, string name, bool light, int[] knownFormVersionIDs)
    {
        return base.Channel.GetRecordPacket(recordID, name, light, knownFormVersionIDs);
    }

    public Task<RecordPacketReturnType> GetRecordPacketAsync(int recordID, string name, bool light, int[] knownFormVersionIDs)
    {
        return base.Channel.GetRecordPacketAsync(recordID, name, light, knownFormVersionIDs);
    }

    public InfrastructureReturnType GetInfrastructure(string name)
    {
        return base.Channel.GetInfrastructure(name);
    }

    public Task<InfrastructureReturnType> GetInfrastructureAsync(string name)
    {
        return base.Channel.GetInfrastructureAsync(name);
    }

    public SecurityReturnType GetSecurity(string name)
    {
        return base.Channel.GetSecurity(name);
    }

    public Task<SecurityReturnType> GetSecurityAsync(string name)
    {
        return base.Channel.GetSecurityAsync(name);
    }

    public SecurityReturnType SetPin(string newPin, string oldPin, string name)
    {
        return base.Channel.SetPin(newPin, oldPin, name);
    }

    public Task<SecurityReturnType> SetPinAsync(string newPin, string oldPin, string name)
    {
        return base.Channel.SetPinAsync(newPin, oldPin, name);
    }

    public SendReturnType SendData(SendDataType value)
    {
        return base.Channel.SendData(value);
    }

    public Task<SendReturnType> SendDataAsync(SendDataType value)
    {
        return base.Channel.SendDataAsync(value);
    }

    public SendReturnType ServerSendData(SendDataType value, bool portal)
    {
        return base.Channel.ServerSendData(value, portal);
    }

    public Task<SendReturnType> ServerSendDataAsync(SendDataType value, bool portal)
    {
        return base.Channel.ServerSendDataAsync(value, portal);
    }

    public SendPushNotificationReturnType SendPushNotification(string name, int recordId, string actionUiValue)
    {
        return base.Channel.SendPushNotification(name, recordId, actionUiValue);
    }

    public Task<SendPushNotificationReturnType> SendPushNotificationAsync(string name, int recordId, string actionUiValue)
    {
        return base.Channel.SendPushNotificationAsync(name, recordId, actionUiValue);
    }
}
