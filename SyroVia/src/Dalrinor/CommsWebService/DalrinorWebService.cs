namespace Dalrinor.CommsWebService
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="ErrorReturnType", Namespace="http://schemas.datacontract.org/2004/07/Dalrinor.CommsWebService")]
    public class ErrorReturnType
    {
        
        private ErrorReturnType.ErrorCode codeField;
        
        private string errorMessageField;
        
        public ErrorReturnType()
        {
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ErrorReturnType.ErrorCode Code
        {
            get
            {
                return this.codeField;
            }
            set
            {
                this.codeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ErrorMessage
        {
            get
            {
                return this.errorMessageField;
            }
            set
            {
                this.errorMessageField = value;
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
        [System.Runtime.Serialization.DataContractAttribute(Name="ErrorReturnType.ErrorCode", Namespace="http://schemas.datacontract.org/2004/07/Dalrinor.CommsWebService")]
        public enum ErrorCode
        {
            
            [System.Runtime.Serialization.EnumMemberAttribute()]
            SuccessOk = 0,
            
            [System.Runtime.Serialization.EnumMemberAttribute()]
            ErrorFail = -2147467259,
            
            [System.Runtime.Serialization.EnumMemberAttribute()]
            ConnectionFailed = -2147220991,
            
            [System.Runtime.Serialization.EnumMemberAttribute()]
            ParameterError = -2147220990,
            
            [System.Runtime.Serialization.EnumMemberAttribute()]
            ExceptionError = -2147220989,
            
            [System.Runtime.Serialization.EnumMemberAttribute()]
            NotRegistered = -2147220988,
            
            [System.Runtime.Serialization.EnumMemberAttribute()]
            InvalidVersion = -2147220987,
            
            [System.Runtime.Serialization.EnumMemberAttribute()]
            SourceNotRegistered = -2147220986,
            
            [System.Runtime.Serialization.EnumMemberAttribute()]
            SourceAlreadyRegistered = -2147220985,
            
            [System.Runtime.Serialization.EnumMemberAttribute()]
            SourceNotValid = -2147220984,
            
            [System.Runtime.Serialization.EnumMemberAttribute()]
            WrongCustomerID = -2147220983,
            
            [System.Runtime.Serialization.EnumMemberAttribute()]
            NotAuthorised = -2147220982,
            
            [System.Runtime.Serialization.EnumMemberAttribute()]
            NotAssigned = -2147220981,
            
            [System.Runtime.Serialization.EnumMemberAttribute()]
            IDNotFound = -2147220980,
            
            [System.Runtime.Serialization.EnumMemberAttribute()]
            NotActive = -2147220979,
            
            [System.Runtime.Serialization.EnumMemberAttribute()]
            DataRejected = -2147220978,
            
            [System.Runtime.Serialization.EnumMemberAttribute()]
            AccountSuspended = -2147220977,
            
            [System.Runtime.Serialization.EnumMemberAttribute()]
            ClientActivationExpired = -2147220976,
        }
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="FormCatalogReturnType", Namespace="http://schemas.datacontract.org/2004/07/Dalrinor.CommsWebService")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public class FormCatalogReturnType
    {
        
        private byte[] dataField;
        
        private ErrorReturnType errorField;
        
        private byte[] formField;
        
        private int[] formDataIDListField;

        private int[] formVersionIDListField;
        
        public FormCatalogReturnType()
        {
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte[] Data
        {
            get
            {
                return this.dataField;
            }
            set
            {
                this.dataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ErrorReturnType Error
        {
            get
            {
                return this.errorField;
            }
            set
            {
                this.errorField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte[] Form
        {
            get
            {
                return this.formField;
            }
            set
            {
                this.formField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int[] FormDataIDList
        {
            get
            {
                return this.formDataIDListField;
            }
            set
            {
                this.formDataIDListField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int[] FormVersionIDList
        {
            get
            {
                return this.formVersionIDListField;
            }
            set
            {
                this.formVersionIDListField = value;
            }
        }
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="FormDataReturnType", Namespace="http://schemas.datacontract.org/2004/07/Dalrinor.CommsWebService")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public class FormDataReturnType
    {
        
        private byte[] dataField;
        
        private ErrorReturnType errorField;
        
        private string[] fileNameListField;
        
        private int formDataIDField;
        
        public FormDataReturnType()
        {
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte[] Data
        {
            get
            {
                return this.dataField;
            }
            set
            {
                this.dataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ErrorReturnType Error
        {
            get
            {
                return this.errorField;
            }
            set
            {
                this.errorField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string[] FileNameList
        {
            get
            {
                return this.fileNameListField;
            }
            set
            {
                this.fileNameListField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int FormDataID
        {
            get
            {
                return this.formDataIDField;
            }
            set
            {
                this.formDataIDField = value;
            }
        }
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="FormVersionReturnType", Namespace="http://schemas.datacontract.org/2004/07/Dalrinor.CommsWebService")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public class FormVersionReturnType
    {
        
        private byte[] dataField;
        
        private ErrorReturnType errorField;
        
        private string[] fileNameListField;
        
        private int formVersionIDField;
        
        public FormVersionReturnType()
        {
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte[] Data
        {
            get
            {
                return this.dataField;
            }
            set
            {
                this.dataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ErrorReturnType Error
        {
            get
            {
                return this.errorField;
            }
            set
            {
                this.errorField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string[] FileNameList
        {
            get
            {
                return this.fileNameListField;
            }
            set
            {
                this.fileNameListField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int FormVersionID
        {
            get
            {
                return this.formVersionIDField;
            }
            set
            {
                this.formVersionIDField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="HelloReturnType", Namespace="http://schemas.datacontract.org/2004/07/Dalrinor.CommsWebService")]
    public class HelloReturnType
    {
        
        private ControlState controlStateField;
        
        private ErrorReturnType errorField;
        
        private int highestTransactionIDField;
        
        private string minimumVersionField;
        
        private System.Nullable<int> otherTransactionIDField;
        
        private string securityModeField;
        
        private string targetVersionField;
        
        public HelloReturnType()
        {
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ControlState ControlState
        {
            get
            {
                return this.controlStateField;
            }
            set
            {
                this.controlStateField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ErrorReturnType Error
        {
            get
            {
                return this.errorField;
            }
            set
            {
                this.errorField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int HighestTransactionID
        {
            get
            {
                return this.highestTransactionIDField;
            }
            set
            {
                this.highestTransactionIDField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string MinimumVersion
        {
            get
            {
                return this.minimumVersionField;
            }
            set
            {
                this.minimumVersionField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> OtherTransactionID
        {
            get
            {
                return this.otherTransactionIDField;
            }
            set
            {
                this.otherTransactionIDField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TargetVersion
        {
            get
            {
                return this.targetVersionField;
            }
            set
            {
                this.targetVersionField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SecurityMode
        {
            get
            {
                return this.securityModeField;
            }
            set
            {
                this.securityModeField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="HelloType", Namespace="http://schemas.datacontract.org/2004/07/Dalrinor.CommsWebService")]
    public class HelloType
    {
        
        private int batteryStateField;
        
        private string clientOSField;
        
        private string clientOSVersionField;
        
        private string clientVersionField;
        
        private int gpsAccuracyField;
        
        private GPSError gpsErrorField;
        
        private System.DateTime gpsTimeField;
        
        private int highestTransactionIDField;
        
        private double latitudeField;
        
        private double longitudeField;
        
        private string nameField;
        
        private int otherTransactionIDField;
        
        private int outstandingCountField;
        
        private string pushNotificationsTokenField;
        
        private StatusCode statusField;
        
        private string statusStringField;
        
        public HelloType()
        {
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int BatteryState
        {
            get
            {
                return this.batteryStateField;
            }
            set
            {
                this.batteryStateField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ClientOS
        {
            get
            {
                return this.clientOSField;
            }
            set
            {
                this.clientOSField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ClientOSVersion
        {
            get
            {
                return this.clientOSVersionField;
            }
            set
            {
                this.clientOSVersionField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ClientVersion
        {
            get
            {
                return this.clientVersionField;
            }
            set
            {
                this.clientVersionField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int GPSAccuracy
        {
            get
            {
                return this.gpsAccuracyField;
            }
            set
            {
                this.gpsAccuracyField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public GPSError GPSError
        {
            get
            {
                return this.gpsErrorField;
            }
            set
            {
                this.gpsErrorField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime GPSTime
        {
            get
            {
                return this.gpsTimeField;
            }
            set
            {
                this.gpsTimeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int HighestTransactionID
        {
            get
            {
                return this.highestTransactionIDField;
            }
            set
            {
                this.highestTransactionIDField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double Latitude
        {
            get
            {
                return this.latitudeField;
            }
            set
            {
                this.latitudeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double Longitude
        {
            get
            {
                return this.longitudeField;
            }
            set
            {
                this.longitudeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name
        {
            get
            {
                return this.nameField;
            }
            set
            {
                this.nameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int OtherTransactionID
        {
            get
            {
                return this.otherTransactionIDField;
            }
            set
            {
                this.otherTransactionIDField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int OutstandingCount
        {
            get
            {
                return this.outstandingCountField;
            }
            set
            {
                this.outstandingCountField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PushNotificationsToken
        {
            get
            {
                return this.pushNotificationsTokenField;
            }
            set
            {
                this.pushNotificationsTokenField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public StatusCode Status
        {
            get
            {
                return this.statusField;
            }
            set
            {
                this.statusField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string StatusString
        {
            get
            {
                return this.statusStringField;
            }
            set
            {
                this.statusStringField = value;
            }
        }
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="InfrastructureReturnType", Namespace="http://schemas.datacontract.org/2004/07/Dalrinor.CommsWebService")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public class InfrastructureReturnType
    {
        
        private byte[] dataField;
        
        private ErrorReturnType errorField;
        
        private string[] serverListField;
        
        public InfrastructureReturnType()
        {
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte[] Data
        {
            get
            {
                return this.dataField;
            }
            set
            {
                this.dataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ErrorReturnType Error
        {
            get
            {
                return this.errorField;
            }
            set
            {
                this.errorField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string[] ServerList
        {
            get
            {
                return this.serverListField;
            }
            set
            {
                this.serverListField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="InitialiseDeviceReturnType", Namespace="http://schemas.datacontract.org/2004/07/Dalrinor.CommsWebService")]
    public class InitialiseDeviceReturnType
    {
        
        private ClientType clientTypeField;
        
        private ErrorReturnType errorField;
        
        private string qrCodeField;
        
        private string securityModeField;
        
        public InitialiseDeviceReturnType()
        {
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ClientType ClientType
        {
            get
            {
                return this.clientTypeField;
            }
            set
            {
                this.clientTypeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ErrorReturnType Error
        {
            get
            {
                return this.errorField;
            }
            set
            {
                this.errorField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string QRCode
        {
            get
            {
                return this.qrCodeField;
            }
            set
            {
                this.qrCodeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SecurityMode
        {
            get
            {
                return this.securityModeField;
            }
            set
            {
                this.securityModeField = value;
            }
        }
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="InitialiseDeviceType", Namespace="http://schemas.datacontract.org/2004/07/Dalrinor.CommsWebService")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public class InitialiseDeviceType
    {
        
        private ClientType clientTypeField;
        
        private System.Guid customerIDField;
        
        private int heightField;
        
        private double latitudeField;
        
        private double longitudeField;
        
        private string nameField;
        
        private string pushNotificationsTokenField;
        
        private string shortcodeField;
        
        private StatusCode statusField;
        
        private Size[] supportedSizesField;

        private System.Guid userIDField;
        
        private int widthField;
        
        public InitialiseDeviceType()
        {
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ClientType ClientType
        {
            get
            {
                return this.clientTypeField;
            }
            set
            {
                this.clientTypeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid CustomerID
        {
            get
            {
                return this.customerIDField;
            }
            set
            {
                this.customerIDField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Height
        {
            get
            {
                return this.heightField;
            }
            set
            {
                this.heightField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double Latitude
        {
            get
            {
                return this.latitudeField;
            }
            set
            {
                this.latitudeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double Longitude
        {
            get
            {
                return this.longitudeField;
            }
            set
            {
                this.longitudeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name
        {
            get
            {
                return this.nameField;
            }
            set
            {
                this.nameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PushNotificationsToken
        {
            get
            {
                return this.pushNotificationsTokenField;
            }
            set
            {
                this.pushNotificationsTokenField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Shortcode
        {
            get
            {
                return this.shortcodeField;
            }
            set
            {
                this.shortcodeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public StatusCode Status
        {
            get
            {
                return this.statusField;
            }
            set
            {
                this.statusField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Size[] SupportedSizes
        {
            get
            {
                return this.supportedSizesField;
            }
            set
            {
                this.supportedSizesField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid UserID
        {
            get
            {
                return this.userIDField;
            }
            set
            {
                this.userIDField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Width
        {
            get
            {
                return this.widthField;
            }
            set
            {
                this.widthField = value;
            }
        }
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="RecordIDsReturnType", Namespace="http://schemas.datacontract.org/2004/07/Dalrinor.CommsWebService")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public class RecordIDsReturnType
    {
        
        private ErrorReturnType errorField;
        
        private int[] recordIDListField;
        
        public RecordIDsReturnType()
        {
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ErrorReturnType Error
        {
            get
            {
                return this.errorField;
            }
            set
            {
                this.errorField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int[] RecordIDList
        {
            get
            {
                return this.recordIDListField;
            }
            set
            {
                this.recordIDListField = value;
            }
        }
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="RecordPacketReturnType", Namespace="http://schemas.datacontract.org/2004/07/Dalrinor.CommsWebService")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public class RecordPacketReturnType
    {
        
        private byte[] dataField;
        
        private ErrorReturnType errorField;
        
        private string[] fileNameListField;
        
        private int[] formVersionIDListField;
        
        public RecordPacketReturnType()
        {
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte[] Data
        {
            get
            {
                return this.dataField;
            }
            set
            {
                this.dataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ErrorReturnType Error
        {
            get
            {
                return this.errorField;
            }
            set
            {
                this.errorField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string[] FileNameList
        {
            get
            {
                return this.fileNameListField;
            }
            set
            {
                this.fileNameListField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int[] FormVersionIDList
        {
            get
            {
                return this.formVersionIDListField;
            }
            set
            {
                this.formVersionIDListField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="SecurityReturnType", Namespace="http://schemas.datacontract.org/2004/07/Dalrinor.CommsWebService")]
    public class SecurityReturnType
    {
        
        private byte[] dataField;
        
        private ErrorReturnType errorField;
        
        private int highestTransactionIDField;
        
        public SecurityReturnType()
        {
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte[] Data
        {
            get
            {
                return this.dataField;
            }
            set
            {
                this.dataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ErrorReturnType Error
        {
            get
            {
                return this.errorField;
            }
            set
            {
                this.errorField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int HighestTransactionID
        {
            get
            {
                return this.highestTransactionIDField;
            }
            set
            {
                this.highestTransactionIDField = value;
            }
        }
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="SendDataType", Namespace="http://schemas.datacontract.org/2004/07/Dalrinor.CommsWebService")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public class SendDataType
    {
        
        private byte[] dataField;
        
        private string fileNameField;
        
        private string nameField;
        
        private int transactionIDField;
        
        public SendDataType()
        {
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte[] Data
        {
            get
            {
                return this.dataField;
            }
            set
            {
                this.dataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FileName
        {
            get
            {
                return this.fileNameField;
            }
            set
            {
                this.fileNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name
        {
            get
            {
                return this.nameField;
            }
            set
            {
                this.nameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int TransactionID
        {
            get
            {
                return this.transactionIDField;
            }
            set
            {
                this.transactionIDField = value;
            }
        }
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="SendPushNotificationReturnType", Namespace="http://schemas.datacontract.org/2004/07/Dalrinor.CommsWebService")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public class SendPushNotificationReturnType
    {
        
        private ErrorReturnType errorField;
        
        private System.Nullable<int> statusField;
        
        public SendPushNotificationReturnType()
        {
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ErrorReturnType Error
        {
            get
            {
                return this.errorField;
            }
            set
            {
                this.errorField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> Status
        {
            get
            {
                return this.statusField;
            }
            set
            {
                this.statusField = value;
            }
        }
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="SendReturnType", Namespace="http://schemas.datacontract.org/2004/07/Dalrinor.CommsWebService")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public class SendReturnType
    {
        
        private ErrorReturnType errorField;
        
        private string[] serverListField;
        
        private int transactionIDField;

        private System.Tuple<int, System.Nullable<int>>[] transactionListField;

        public SendReturnType()
        {
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ErrorReturnType Error
        {
            get
            {
                return this.errorField;
            }
            set
            {
                this.errorField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string[] ServerList
        {
            get
            {
                return this.serverListField;
            }
            set
            {
                this.serverListField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int TransactionID
        {
            get
            {
                return this.transactionIDField;
            }
            set
            {
                this.transactionIDField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Tuple<int, System.Nullable<int>>[] TransactionList
        {
            get
            {
                return this.transactionListField;
            }
            set
            {
                this.transactionListField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="Size", Namespace="http://schemas.datacontract.org/2004/07/Dalrinor.CommsWebService")]
    public struct Size
    {
        
        private int heightField;
        
        private int widthField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Height
        {
            get
            {
                return this.heightField;
            }
            set
            {
                this.heightField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Width
        {
            get
            {
                return this.widthField;
            }
            set
            {
                this.widthField = value;
            }
        }
    }
}
