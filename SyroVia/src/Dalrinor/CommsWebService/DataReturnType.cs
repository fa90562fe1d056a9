using System;
using System.Runtime.Serialization;

namespace Dalrinor.CommsWebService
{
    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "DataReturnType", Namespace = "http://schemas.datacontract.org/2004/07/Dalrinor.CommsWebService")]
    public class DataReturnType
    {
        private actionType actionField;
        private byte[] dataField;
        private dataType dataTypeField;
        private Guid deviceIDField;
        private ErrorReturnType errorField;
        private string fileNameField;
        private DateTime lastEditField;
        private int? otherTransactionIDField;
        private int primaryKeyField;
        private Guid primaryKey2Field;
        private int transactionIDField;

        public DataReturnType()
        {
        }

        [DataMember]
        public actionType Action
        {
            get { return actionField; }
            set { actionField = value; }
        }

        [DataMember]
        public byte[] Data
        {
            get { return dataField; }
            set { dataField = value; }
        }

        [DataMember]
        public dataType DataType
        {
            get { return dataTypeField; }
            set { dataTypeField = value; }
        }

        [DataMember]
        public Guid DeviceID
        {
            get { return deviceIDField; }
            set { deviceIDField = value; }
        }

        [DataMember]
        public ErrorReturnType Error
        {
            get { return errorField; }
            set { errorField = value; }
        }

        [DataMember]
        public string FileName
        {
            get { return fileNameField; }
            set { fileNameField = value; }
        }

        [DataMember]
        public DateTime LastEdit
        {
            get { return lastEditField; }
            set { lastEditField = value; }
        }

        [DataMember]
        public int? OtherTransactionID
        {
            get { return otherTransactionIDField; }
            set { otherTransactionIDField = value; }
        }

        [DataMember]
        public int PrimaryKey
        {
            get { return primaryKeyField; }
            set { primaryKeyField = value; }
        }

        [DataMember]
        public Guid PrimaryKey2
        {
            get { return primaryKey2Field; }
            set { primaryKey2Field = value; }
        }

        [DataMember]
        public int TransactionID
        {
            get { return transactionIDField; }
            set { transactionIDField = value; }
        }

        [System.CodeDom.Compiler.GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
        [DataContract(Name = "DataReturnType.actionType", Namespace = "http://schemas.datacontract.org/2004/07/Dalrinor.CommsWebService")]
        public enum actionType : int
        {
            [EnumMember]
            Insert = 0,
            [EnumMember]
            Update = 1,
            [EnumMember]
            Delete = 2,
            [EnumMember]
            Rejection = 3,
            [EnumMember]
            Adjust = 4,
        }

        [System.CodeDom.Compiler.GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
        [DataContract(Name = "DataReturnType.dataType", Namespace = "http://schemas.datacontract.org/2004/07/Dalrinor.CommsWebService")]
        public enum dataType : int
        {
            [EnumMember]
            Unknown = 0,
            [EnumMember]
            Packet = 1,
            [EnumMember]
            File = 2,
        }
    }
}
