/*
 * Gives the print engine its own serializable exception type with the usual set of constructors.
 * The protected constructor taking SerializationInfo and StreamingContext lets the runtime rebuild
 * the exception when it is deserialized, for example across application domains.
 */
using System;
using System.Runtime.Serialization;

namespace PrintEngine.Common
{
    /// <summary>
    /// See http://msdn.microsoft.com/library/system.runtime.serialization.runtimeserializationprinciples.aspx
    /// </summary>
    [Serializable]
	public class PrintEngineException : Exception
	{
        public PrintEngineException()
        {
        }

        public PrintEngineException(string message) 
            : base(message)
        {
        }

        public PrintEngineException(string message, Exception innerException) 
            : base(message, innerException)
        {
        }

        protected PrintEngineException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
	}
}
