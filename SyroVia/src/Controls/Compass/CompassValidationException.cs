/*
 * A custom exception with no extra state. Its four constructors just forward to Exception,
 * including the protected one used when an instance is deserialized.
 */
using System;
using System.Runtime.Serialization;

namespace SyroVia.Controls.Compass
{
    public class CompassValidationException : Exception
    {
        public CompassValidationException()
        {
        }

        public CompassValidationException(string message) : base(message)
        {
        }

        public CompassValidationException(string message, Exception inner) : base(message, inner)
        {
        }

        protected CompassValidationException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
