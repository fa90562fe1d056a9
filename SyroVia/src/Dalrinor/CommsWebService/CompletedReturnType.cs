using System.Runtime.Serialization;

namespace Dalrinor.CommsWebService
{
    [System.CodeDom.Compiler.GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [DataContract(Name = "CompletedReturnType", Namespace = "http://schemas.datacontract.org/2004/07/Dalrinor.CommsWebService")]
    public class CompletedReturnType
    {
        private string[] completedFileListField;
        private ErrorReturnType errorField;

        public CompletedReturnType()
        {
        }

        [DataMember]
        public string[] CompletedFileList
        {
            get { return completedFileListField; }
            set { completedFileListField = value; }
        }

        [DataMember]
        public ErrorReturnType Error
        {
            get { return errorField; }
            set { errorField = value; }
        }
    }
}
