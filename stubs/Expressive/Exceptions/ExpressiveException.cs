// Stands in for the Expressive library's exception types.
using System;

namespace Expressive.Exceptions
{
    public class ExpressiveException : Exception
    {
        public ExpressiveException(string message) : base(message)
        {
        }

        public ExpressiveException(Exception innerException) : base(innerException.Message, innerException)
        {
        }
    }

    public class ParameterCountMismatchException : ExpressiveException
    {
        public ParameterCountMismatchException(string message) : base(message)
        {
        }
    }

    public class FunctionNameAlreadyRegisteredException : ExpressiveException
    {
        public FunctionNameAlreadyRegisteredException(string functionName) : base($"A function named '{functionName}' is already registered.")
        {
        }
    }
}
