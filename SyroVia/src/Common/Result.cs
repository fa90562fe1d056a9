/*
 * Mutable holder that pairs a ResultStatus with a message. A new instance has the default status
 * and a null message.
 */
namespace SyroVia.Common
{
    public class Result
    {
        private ResultStatus _status;
        private string _message;

        public Result()
        {
        }

        public ResultStatus Status
        {
            get { return _status; }
            set { _status = value; }
        }

        public string Message
        {
            get { return _message; }
            set { _message = value; }
        }
    }
}
