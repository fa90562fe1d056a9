using System.Runtime.Serialization;

namespace Dalrinor.CommsWebService
{
    [System.CodeDom.Compiler.GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "DetailsReturnType", Namespace = "http://schemas.datacontract.org/2004/07/Dalrinor.CommsWebService")]
    [System.Diagnostics.DebuggerStepThrough]
    public class DetailsReturnType
    {
        private int[] actionListField;
        private ErrorReturnType errorField;
        private string[] fileNameListField;
        private int highestTransactionIDField;
        private int[] securityListField;

        public DetailsReturnType()
        {
        }

        [DataMember]
        public int[] ActionList
        {
            get { return actionListField; }
            set { actionListField = value; }
        }

        [DataMember]
        public ErrorReturnType Error
        {
            get { return errorField; }
            set { errorField = value; }
        }

        [DataMember]
        public string[] FileNameList
        {
            get { return fileNameListField; }
            set { fileNameListField = value; }
        }

        [DataMember]
        public int HighestTransactionID
        {
            get { return highestTransactionIDField; }
            set { highestTransactionIDField = value; }
        }

        [DataMember]
        public int[] SecurityList
        {
            get { return securityListField; }
            set { securityListField = value; }
        }
    }
}
