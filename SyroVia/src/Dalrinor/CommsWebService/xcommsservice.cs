[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.ServiceModel.ServiceContractAttribute(ConfigurationName="IXCommsService")]
public interface IXCommsService {
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IXCommsService/Hello", ReplyAction="http://tempuri.org/IXCommsService/HelloResponse")]
    Dalrinor.CommsWebService.HelloReturnType Hello(Dalrinor.CommsWebService.HelloType value);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IXCommsService/Hello", ReplyAction="http://tempuri.org/IXCommsService/HelloResponse")]
    System.Threading.Tasks.Task<Dalrinor.CommsWebService.HelloReturnType> HelloAsync(Dalrinor.CommsWebService.HelloType value);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IXCommsService/InitialiseDevice", ReplyAction="http://tempuri.org/IXCommsService/InitialiseDeviceResponse")]
    Dalrinor.CommsWebService.InitialiseDeviceReturnType InitialiseDevice(Dalrinor.CommsWebService.InitialiseDeviceType value);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IXCommsService/InitialiseDevice", ReplyAction="http://tempuri.org/IXCommsService/InitialiseDeviceResponse")]
    System.Threading.Tasks.Task<Dalrinor.CommsWebService.InitialiseDeviceReturnType> InitialiseDeviceAsync(Dalrinor.CommsWebService.InitialiseDeviceType value);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IXCommsService/GetDetails", ReplyAction="http://tempuri.org/IXCommsService/GetDetailsResponse")]
    Dalrinor.CommsWebService.DetailsReturnType GetDetails(int transactionID, int otherTransactionID, string name);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IXCommsService/GetDetails", ReplyAction="http://tempuri.org/IXCommsService/GetDetailsResponse")]
    System.Threading.Tasks.Task<Dalrinor.CommsWebService.DetailsReturnType> GetDetailsAsync(int transactionID, int otherTransactionID, string name);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IXCommsService/GetCompletedFiles", ReplyAction="http://tempuri.org/IXCommsService/GetCompletedFilesResponse")]
    Dalrinor.CommsWebService.CompletedReturnType GetCompletedFiles(string[] files, string name);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IXCommsService/GetCompletedFiles", ReplyAction="http://tempuri.org/IXCommsService/GetCompletedFilesResponse")]
    System.Threading.Tasks.Task<Dalrinor.CommsWebService.CompletedReturnType> GetCompletedFilesAsync(string[] files, string name);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IXCommsService/GetData", ReplyAction="http://tempuri.org/IXCommsService/GetDataResponse")]
    Dalrinor.CommsWebService.DataReturnType GetData(int transactionID, string name);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IXCommsService/GetData", ReplyAction="http://tempuri.org/IXCommsService/GetDataResponse")]
    System.Threading.Tasks.Task<Dalrinor.CommsWebService.DataReturnType> GetDataAsync(int transactionID, string name);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IXCommsService/GetFile", ReplyAction="http://tempuri.org/IXCommsService/GetFileResponse")]
    Dalrinor.CommsWebService.DataReturnType GetFile(string fileName, string name);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IXCommsService/GetFile", ReplyAction="http://tempuri.org/IXCommsService/GetFileResponse")]
    System.Threading.Tasks.Task<Dalrinor.CommsWebService.DataReturnType> GetFileAsync(string fileName, string name);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IXCommsService/GetFormVersion", ReplyAction="http://tempuri.org/IXCommsService/GetFormVersionResponse")]
    Dalrinor.CommsWebService.FormVersionReturnType GetFormVersion(int formVersionID, string name);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IXCommsService/GetFormVersion", ReplyAction="http://tempuri.org/IXCommsService/GetFormVersionResponse")]
    System.Threading.Tasks.Task<Dalrinor.CommsWebService.FormVersionReturnType> GetFormVersionAsync(int formVersionID, string name);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IXCommsService/GetFormVersion2", ReplyAction="http://tempuri.org/IXCommsService/GetFormVersion2Response")]
    Dalrinor.CommsWebService.FormVersionReturnType GetFormVersion2(string formID, int version, string name);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IXCommsService/GetFormVersion2", ReplyAction="http://tempuri.org/IXCommsService/GetFormVersion2Response")]
    System.Threading.Tasks.Task<Dalrinor.CommsWebService.FormVersionReturnType> GetFormVersion2Async(string formID, int version, string name);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IXCommsService/GetFormCatalog", ReplyAction="http://tempuri.org/IXCommsService/GetFormCatalogResponse")]
    Dalrinor.CommsWebService.FormCatalogReturnType GetFormCatalog(string formID, string name);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IXCommsService/GetFormCatalog", ReplyAction="http://tempuri.org/IXCommsService/GetFormCatalogResponse")]
    System.Threading.Tasks.Task<Dalrinor.CommsWebService.FormCatalogReturnType> GetFormCatalogAsync(string formID, string name);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IXCommsService/GetFormData", ReplyAction="http://tempuri.org/IXCommsService/GetFormDataResponse")]
    Dalrinor.CommsWebService.FormDataReturnType GetFormData(int formDataID, string name, int[] knownFormVersionIDs);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IXCommsService/GetFormData", ReplyAction="http://tempuri.org/IXCommsService/GetFormDataResponse")]
    System.Threading.Tasks.Task<Dalrinor.CommsWebService.FormDataReturnType> GetFormDataAsync(int formDataID, string name, int[] knownFormVersionIDs);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IXCommsService/GetRecordIDs", ReplyAction="http://tempuri.org/IXCommsService/GetRecordIDsResponse")]
    Dalrinor.CommsWebService.RecordIDsReturnType GetRecordIDs(string name);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IXCommsService/GetRecordIDs", ReplyAction="http://tempuri.org/IXCommsService/GetRecordIDsResponse")]
    System.Threading.Tasks.Task<Dalrinor.CommsWebService.RecordIDsReturnType> GetRecordIDsAsync(string name);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IXCommsService/GetRecordPacket", ReplyAction="http://tempuri.org/IXCommsService/GetRecordPacketResponse")]
    Dalrinor.CommsWebService.RecordPacketReturnType GetRecordPacket(int recordID, string name, bool light, int[] knownFormVersionIDs);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IXCommsService/GetRecordPacket", ReplyAction="http://tempuri.org/IXCommsService/GetRecordPacketResponse")]
    System.Threading.Tasks.Task<Dalrinor.CommsWebService.RecordPacketReturnType> GetRecordPacketAsync(int recordID, string name, bool light, int[] knownFormVersionIDs);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IXCommsService/GetInfrastructure", ReplyAction="http://tempuri.org/IXCommsService/GetInfrastructureResponse")]
    Dalrinor.CommsWebService.InfrastructureReturnType GetInfrastructure(string name);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IXCommsService/GetInfrastructure", ReplyAction="http://tempuri.org/IXCommsService/GetInfrastructureResponse")]
    System.Threading.Tasks.Task<Dalrinor.CommsWebService.InfrastructureReturnType> GetInfrastructureAsync(string name);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IXCommsService/GetSecurity", ReplyAction="http://tempuri.org/IXCommsService/GetSecurityResponse")]
    Dalrinor.CommsWebService.SecurityReturnType GetSecurity(string name);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IXCommsService/GetSecurity", ReplyAction="http://tempuri.org/IXCommsService/GetSecurityResponse")]
    System.Threading.Tasks.Task<Dalrinor.CommsWebService.SecurityReturnType> GetSecurityAsync(string name);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IXCommsService/SetPin", ReplyAction="http://tempuri.org/IXCommsService/SetPinResponse")]
    Dalrinor.CommsWebService.SecurityReturnType SetPin(string newPin, string oldPin, string name);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IXCommsService/SetPin", ReplyAction="http://tempuri.org/IXCommsService/SetPinResponse")]
    System.Threading.Tasks.Task<Dalrinor.CommsWebService.SecurityReturnType> SetPinAsync(string newPin, string oldPin, string name);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IXCommsService/SendData", ReplyAction="http://tempuri.org/IXCommsService/SendDataResponse")]
    Dalrinor.CommsWebService.SendReturnType SendData(Dalrinor.CommsWebService.SendDataType value);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IXCommsService/SendData", ReplyAction="http://tempuri.org/IXCommsService/SendDataResponse")]
    System.Threading.Tasks.Task<Dalrinor.CommsWebService.SendReturnType> SendDataAsync(Dalrinor.CommsWebService.SendDataType value);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IXCommsService/ServerSendData", ReplyAction="http://tempuri.org/IXCommsService/ServerSendDataResponse")]
    Dalrinor.CommsWebService.SendReturnType ServerSendData(Dalrinor.CommsWebService.SendDataType value, bool portal);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IXCommsService/ServerSendData", ReplyAction="http://tempuri.org/IXCommsService/ServerSendDataResponse")]
    System.Threading.Tasks.Task<Dalrinor.CommsWebService.SendReturnType> ServerSendDataAsync(Dalrinor.CommsWebService.SendDataType value, bool portal);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IXCommsService/SendPushNotification", ReplyAction="http://tempuri.org/IXCommsService/SendPushNotificationResponse")]
    Dalrinor.CommsWebService.SendPushNotificationReturnType SendPushNotification(string name, int recordId, string actionUiValue);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IXCommsService/SendPushNotification", ReplyAction="http://tempuri.org/IXCommsService/SendPushNotificationResponse")]
    System.Threading.Tasks.Task<Dalrinor.CommsWebService.SendPushNotificationReturnType> SendPushNotificationAsync(string name, int recordId, string actionUiValue);
}

namespace Dalrinor.CommsWebService {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ClientType", Namespace="http://schemas.datacontract.org/2004/07/Dalrinor.CommsWebService")]
    public enum ClientType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Normal = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DCLight = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SuperLight = 2,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ControlState", Namespace="http://schemas.datacontract.org/2004/07/Dalrinor.CommsWebService")]
    public enum ControlState : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Normal = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ForceRefresh = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ForceShutdown = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ForceNewData = 3,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="GPSError", Namespace="http://schemas.datacontract.org/2004/07/Dalrinor.CommsWebService")]
    public enum GPSError : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PositionUnavailable = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Unauthorized = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NoError = 2,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="StatusCode", Namespace="http://schemas.datacontract.org/2004/07/Dalrinor.CommsWebService")]
    public enum StatusCode : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Healthy = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Warning = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Minor = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Major = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Critical = 4,
    }
}

namespace SyroVia {
    internal enum DataState {
        
        Empty,
        
        DownloadingData,
        
        ProcessingData,
        
        PreparingData,
        
        Ready,
    }
    
    [System.FlagsAttribute()]
    public enum DeviceOrientations {
        
        Portrait = 2,

        PortraitUpsideDown = 4,

        LandscapeRight = 8,

        LandscapeLeft = 16,

        Landscape = 24,

        All = 30,

        AllButUpsideDown = 26,
    }
    
    public interface IAppLifecycleOverrider {
        
        bool CanResume { get; }
        
        bool CanSleep { get; }
    }
    
    public interface IExternalDeviceCaptureService {
        
        void RegisterCaptureTarget(string id, Dalrinor.Protobuf.XBluetooth bluetoothDeviceType, IExternalDeviceCaptureTarget captureTarget);
        
        System.Threading.Tasks.Task ShowCaptureSettingsAsync();
        
        System.Threading.Tasks.Task ShowDeviceCaptureSettingsAsync();
        
        System.Threading.Tasks.Task StartCaptureAsync(IKeyValuePairProvider parameterProvider);
        
        System.Threading.Tasks.Task StartAutomatedCaptureAsync(IKeyValuePairProvider parameterProvider);
        
        void StopCapture(bool clearTargets);
    }
    
    public interface IExternalDeviceCaptureTarget {
        
        void OnMeasurementTaken(object reading);
    }
    
    public interface IKeyValuePairProvider {
        
        System.Collections.Generic.IDictionary<string, object> Provide();
    }
    
    public interface IMmdcDeviceService {
        
        System.Threading.Tasks.Task ShowDeviceSettingsAsync();
    }
    
    internal enum SessionState {
        
        Start,
        
        NoCommsInfo,
        
        Activating,
        
        WaitingForSecurity,
        
        WaitingForPin,
        
        Running,
        
        CommsOnly,
        
        WaitingForData,
    }
}

namespace SyroVia.Common {
    
    
    internal enum ConnectionState {
        
        None,
        
        Connecting,
        
        Connected,
        
        Disconnected,
        
        Insecure,
        
        DownloadingData,
        
        ConnectedUpToDate,
    }
    
    public enum ResultStatus {
        
        Success,

        Error,

        Expired,

        NoUserKeyPresent,

        WrongCustomerId,

        ErrorParsingQrCode,

        ErrorPin,

        NoRecordId,

        CancelledLogin,

        InsecureCommunications,
    }
}

namespace SyroVia.Comms {
    using Dalrinor.Protobuf;
    using SyroVia.Data.Models;
    using System.Collections.Generic;
    
    
    public enum CommsSpeed {
        
        Initial = 1,

        MoreData = 20,

        Quiet = 60,
    }
    
    public interface IHttpClientFactory {
        
        System.Net.Http.HttpClient Create();
    }
    
    public interface IOutgoingDirectoryHelper {
        
        System.Collections.Generic.IList<System.IO.FileInfo> GetPending();
    }
    
    public interface IServerCertificateValidator {
        
        bool ValidateServerCertificate(object sender, System.Security.Cryptography.X509Certificates.X509Certificate certificate, System.Security.Cryptography.X509Certificates.X509Chain chain, System.Net.Security.SslPolicyErrors sslPolicyErrors);
    }
    
    internal interface IServerLookup {
        
        System.Threading.Tasks.Task<Activation> GetActivationAsync(string id);
    }
}

namespace SyroVia.Comms.Rest {
    
    
    public interface IFileUpload : Dalrinor.IO.IRestApi {
        
        [Refit.PostAttribute("/FileUpload")]
        System.Threading.Tasks.Task<FileUploadResponse> Upload(System.Net.Http.MultipartFormDataContent content, [Refit.HeaderAttribute("DeviceName")] string deviceName);
    }

    public enum ResultCode {
        
        SuccessOk = 0,

        ErrorFail = -2147467259,

        ConnectionFailed = -2147220991,

        ParameterError = -2147220990,

        ExceptionError = -2147220989,

        NotRegistered = -2147220988,

        InvalidVersion = -2147220987,

        SourceNotRegistered = -2147220986,

        SourceAlreadyRegistered = -2147220985,

        SourceNotValid = -2147220984,

        WrongCustomerID = -2147220983,

        NotAuthorised = -2147220982,

        NotAssigned = -2147220981,

        IDNotFound = -2147220980,

        NotActive = -2147220979,

        DataRejected = -2147220978,
    }
}

namespace SyroVia.Comms.Handlers {
    using Dalrinor.Protobuf;
    using Google.Protobuf;
    using Google.Protobuf.Collections;
    using Google.Protobuf.Reflection;
    using System.Collections.Generic;


    internal interface IPacketHandler<TPacket> where TPacket : Google.Protobuf.IMessage {
        
        System.Threading.Tasks.Task HandleBulkImportAsync(System.Collections.Generic.IEnumerable<TPacket> entities);
        
        System.Threading.Tasks.Task<int> HandleDeleteAsync(string idString);
        
        System.Threading.Tasks.Task HandleInfrastructureAsync(Google.Protobuf.Collections.RepeatedField<TPacket> protoPackets);
        
        System.Threading.Tasks.Task<int> HandleInsertAsync(System.IO.Stream stream);
        
        System.Threading.Tasks.Task<int> HandleUpdateAsync(System.IO.Stream stream);
    }
    
    public interface ISetPinHandler {
        
        System.Threading.Tasks.Task<SetPinResponse> SetPinAsync(string oldPin, string newPin);
    }
}

namespace SyroVia.Controls.Compass {

    public interface ISave {
        
        System.Threading.Tasks.Task SaveAndView(string filename, string contentType, System.IO.MemoryStream stream);
    }
}

namespace SyroVia.Data {
    using System.Collections.Generic;
    using System;
    using System.Threading.Tasks;
    using System.Runtime.CompilerServices;


    internal enum DatabaseState {
        
        NoKey,
        
        NotCreated,
        
        UpdatesRequired,
        
        Ready,
        
        LoginFail,
        
        CriticalError,
    }

    public enum SortDirection {
        
        Ascending,

        Descending,
    }
}

namespace SyroVia.Data.Converters {
    using Dalrinor.Protobuf;
    using System;
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using Google.Protobuf;
    using SyroVia.Data.Models;


    public interface IModelToProtobufConverter<in TModel, out TProtoModel> where TProtoModel : IMessage {
        
        TProtoModel Convert(TModel model);
    }

    public interface IProtobufToModelConverter<in TProtoModel, out TModel> where TProtoModel : IMessage {
        
        TModel Convert(TProtoModel protoModel);
    }
}

namespace SyroVia.Data.Models {
    using System;
    using System.Collections.Generic;
    
    
    public enum ConfigurationKey {
        
        None = 0,

        /// <summary>
        /// Replaced by RecordType value
        /// </summary>
        [Obsolete("Replaced by RecordType value", true)]
        DefaultFormId = 1,

        SecurityMode = 2,

        OfflineTimeoutHours = 3,

        LogoutTimeoutMinutes = 4,

        InactivityTimeoutMinutes = 13,

        CanAddRecord = 5,

        /// <summary>
        /// Replaced by RecordType value
        /// </summary>
        [Obsolete("Replaced by RecordType value", true)]
        KeyFormId = 6,

        CanViewMessages = 7,

        CanScanRecordBarcodes = 8,

        RecordTitle = 9,

        IdNumberTitle = 10,

        GroupTitle = 11,

        StatusTitle = 12,

        LanguageControlId = 14,

        LanguageFormId = 15,
        /// <summary>
        /// IceLink support is being dropped
        /// </summary>
        [Obsolete("IceLink support is being dropped")]
        StunServer = 16,

        /// <summary>
        /// IceLink support is being dropped
        /// </summary>
        [Obsolete("IceLink support is being dropped")]
        TurnServer = 17,

        /// <summary>
        /// IceLink support is being dropped
        /// </summary>
        [Obsolete("IceLink support is being dropped")]
        WebSyncServer = 18,

        /// <summary>
        /// IceLink support is being dropped
        /// </summary>
        [Obsolete("IceLink support is being dropped")]
        IceServerUserName = 19,

        /// <summary>
        /// IceLink support is being dropped
        /// </summary>
        [Obsolete("IceLink support is being dropped")]
        IceServerPassword = 20,

        AllowRecordSelection = 21,

        HealthDevices = 22,

        MediaImageSizeLimit = 23,

        MediaFileSizeLimit = 24,

        StatusBarBackgroundColor = 25,

        StatusBarForegroundColor = 26,

        MenuContents = 27,

        MmdcAppConfiguration = 28,

        LocationPeriod = 29,
    }
    
    public enum FeatureKey {
        
        Default = 100,

        Print = 101,

        Lock = 102,

        Messages = 103,

        Summary = 104,

        Calendar = 200,
    }
    
    [System.FlagsAttribute()]
    public enum FeaturePermissions {
        
        None = 0,

        View = 1,

        Edit = 2,

        Create = 4,

        Delete = 8,

        Execute = 16,

        All = 31,
    }
    
    public enum FormDataDisplayMode {
        
        None = 0,

        Latest = 1,

        All = 2,

        Locked = 3,
    }
    
    public enum FormSaveOptions {
        
        Standard = 0,
        
        SingleLock = 1,
    }

    public enum RecordLoadedState {
        
        Light,

        Fetching,

        Full,

        SuperLight,
    }
    
    public enum UserActivityType {
        
        None = 0,

        ControlValueChanged = 101,

        ControlShown = 102,

        ControlHidden = 103,

        NavigationRequested = 104,

        FormLoadStarted = 201,

        FormLoadCompleted = 202,

        FormLoadError = 203,

        FormSaveStarted = 204,

        FormSaveCompleted = 205,

        FormSaveCanceled = 206,

        FormSealStarted = 207,

        FormSealCompleted = 208,

        FormSealCanceled = 209,

        FormClearStarted = 210,

        FormClearCompleted = 211,

        FormClearCanceled = 212,

        LogoutMessageDisplayed = 301,

        LogoutMessageAnswered = 302,

        ClearMessageDisplayed = 303,

        ClearMessageAnswered = 304,

        SaveChangesMessageDisplayed = 305,

        SaveChangesMessageAnswered = 306,

        MessageViewDisplayed = 307,

        MessageViewDismissed = 308,

        MediaViewDisplayed = 309,

        MediaViewDismissed = 310,

        AddMediaViewDisplayed = 311,

        AddMediaViewDismissed = 312,

        DiagnosticsViewDisplayed = 313,

        DiagnosticsViewDismissed = 314,

        ApplicationMovedToBackground = 315,

        ApplicationMovedToForeground = 316,

        GroupSelectViewDisplayed = 317,

        GroupSelectViewDismissed = 318,

        PdfViewDisplayed = 319,

        PdfViewDismissed = 320,

        MediaItemPlayed = 321,

        MediaItemStopped = 322,

        DocumentViewDisplayed = 323,

        DocumentViewDismissed = 324,
    }
}

namespace SyroVia.Data.Repositories {
    
    using System;
    using SyroVia.Data.Models;
    using System.Collections.Generic;
    using Dalrinor.Protobuf;
    
    
    public interface IConfigurationRepository {
        
        System.Threading.Tasks.Task<bool> GetBoolAsync(SyroVia.Data.Models.ConfigurationKey configurationKey, bool defaultValue = false);

        System.Threading.Tasks.Task<System.Guid> GetGuidAsync(SyroVia.Data.Models.ConfigurationKey configurationKey, System.Guid defaultValue = default(System.Guid));

        System.Threading.Tasks.Task<int> GetIntAsync(SyroVia.Data.Models.ConfigurationKey configurationKey, int defaultValue = 0);

        System.Threading.Tasks.Task<string> GetStringAsync(SyroVia.Data.Models.ConfigurationKey configurationKey, string defaultValue = null);

        System.Threading.Tasks.Task SaveStringAsync(SyroVia.Data.Models.ConfigurationKey key, string value);

        System.Threading.Tasks.Task CreateAllAsync(System.Collections.Generic.IEnumerable<Dalrinor.Protobuf.XConfiguration> configurations);

        System.Threading.Tasks.Task<bool> CreateAsync(Dalrinor.Protobuf.XConfiguration configuration);

        System.Threading.Tasks.Task<bool> DeleteAsync(Dalrinor.Protobuf.XKey key);
    }
    
    public interface IDictionaryRepository {
        
        System.Threading.Tasks.Task<SyroVia.Data.Models.Dictionary> ReadGlobalAsync(string name);
        
        System.Threading.Tasks.Task<SyroVia.Data.Models.Dictionary> ReadRecordAsync(int recordId, string name);
        
        System.Threading.Tasks.Task<SyroVia.Data.Models.Dictionary> ReadUserAsync(System.Guid userId, string name);
        
        System.Threading.Tasks.Task<SyroVia.Data.Models.Dictionary> ReadByUniqueId(System.Guid uniqueId);
        
        System.Threading.Tasks.Task<bool> SaveAsync(int recordId, System.Guid userId, string name, string value, XDataType dataType, string userName);
    }
    
    public interface IFormDataRepository {
        
        System.Threading.Tasks.Task<System.Collections.Generic.List<FormData>> LoadAllAsync(System.Guid formId, int recordIndexId);
        
        System.Threading.Tasks.Task<System.Collections.Generic.List<FormData>> LoadAllLockedAsync(System.Guid formId, int recordIndexId);
        
        System.Threading.Tasks.Task<SyroVia.Data.Models.FormData> LoadLatestAsync(System.Guid formId, int recordIndexId);
    }

    internal interface IFormRepository {
        
        System.Threading.Tasks.Task<SyroVia.Data.Models.Form> LoadByNameOrNullAsync(string name);
    }
    
    public interface IFormVersionRepository {
        
        System.Threading.Tasks.Task<SyroVia.Data.Models.FormVersion> LoadFormAsync(string formName);
        
        System.Threading.Tasks.Task<SyroVia.Data.Models.FormVersion> LoadFormAsync(System.Guid guid);
    }
    
    public interface IMediaAlbumRepository : IRepository<MediaAlbum> {
        
        System.Threading.Tasks.Task CreateAllAsync(System.Collections.Generic.IEnumerable<SyroVia.Data.Models.MediaAlbum> mediaAlbums, bool clearExisting);
        
        System.Threading.Tasks.Task<int> DeleteAsync(int serverId);
        
        System.Threading.Tasks.Task<System.Collections.Generic.List<MediaAlbum>> ListForGroupAsync(int groupId);
        
        System.Threading.Tasks.Task<System.Collections.Generic.List<MediaAlbum>> ListForRecordIndexAsync(int recordIndexId);
        
        System.Threading.Tasks.Task<System.Collections.Generic.List<MediaAlbum>> ListForUserAsync(System.Guid userId);
        
        System.Threading.Tasks.Task<System.Collections.Generic.List<MediaAlbum>> ListGlobalAsync();
        
        System.Threading.Tasks.Task<MediaAlbum> LoadByServerIdAsync(int serverId);
        
        System.Threading.Tasks.Task<MediaAlbum> LoadByTemporaryIdAsync(System.Guid temporaryId);
    }
    
    public interface IMediaFileRepository : IRepository<MediaFile> {
        
        System.Threading.Tasks.Task CreateAllAsync(System.Collections.Generic.ICollection<SyroVia.Data.Models.MediaFile> mediaFiles, bool clearExisting);
        
        System.Threading.Tasks.Task<int> DeleteAsync(int serverId);
        
        System.Threading.Tasks.Task<System.Collections.Generic.List<MediaFile>> ListForGroupAsync(int groupId);
        
        System.Threading.Tasks.Task<System.Collections.Generic.List<MediaFile>> ListForRecordIndexAsync(int recordIndexId);
        
        System.Threading.Tasks.Task<System.Collections.Generic.List<MediaFile>> ListForUserAsync(System.Guid userId);
        
        System.Threading.Tasks.Task<System.Collections.Generic.List<MediaFile>> ListGlobalAsync();
        
        System.Threading.Tasks.Task<MediaFile> LoadByFileIdAsync(string fileId);
        
        System.Threading.Tasks.Task<MediaFile> LoadByServerIdAsync(int serverId);
        
        System.Threading.Tasks.Task<MediaFile> LoadByTemporaryIdAsync(System.Guid temporaryId);
    }
    
    public interface IRecordIndexRepository {
        
        System.Threading.Tasks.Task<System.Collections.Generic.List<RecordIndex>> ListAsync(System.Guid userId, System.Collections.Generic.IEnumerable<int> recordTypeIds, ColumnSort columnSort = default(ColumnSort));
        
        System.Threading.Tasks.Task<RecordIndex[]> ListAsync(System.Guid userId);
        
        System.Threading.Tasks.Task<RecordIndex> LoadByServerIdAsync(int serverRecordIndexId);

        System.Threading.Tasks.Task<RecordIndex> LoadAsync(int recordIndexId);
    }
    
    public interface IRepository<in TModel> where TModel : EntityBase {
        
        System.Threading.Tasks.Task<int> InsertAsync(TModel model);
        
        System.Threading.Tasks.Task<int> UpdateAsync(TModel model);
    }
}

namespace SyroVia.Diagnostics {
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Threading.Tasks;


    public interface ILogger {
        
        void Log(string message, LogLevel levelToLog, Exception ex = null);

        bool CanProvideLog { get; }

        Task<IEnumerable<string>> GetLogAsync(int maximumCount);
    }
    
    public enum LogLevel {
        
        All,

        Debug,

        Info,

        Warn,

        Error,

        Fatal,

        Off,
    }
}
