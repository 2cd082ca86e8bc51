/*
 * Defines the exception type the AutoMAG API raises. Its constructors take a plain message, a
 * message with an inner exception, or a composite format filled with two or three arguments
 * through string.Format, and it keeps the serialization constructor.
 */
using System;
using System.Runtime.Serialization;

namespace Think.Renmedor.AutoMAG.API
{
	public class AutoMAGException : Exception
	{
		public AutoMAGException()
		{
		}

		public AutoMAGException(string message)
			: base(message)
		{
		}

		public AutoMAGException(string format, object arg0, object arg1)
			: base(string.Format(format, arg0, arg1))
		{
		}

		public AutoMAGException(string format, object arg0, object arg1, object arg2)
			: base(string.Format(format, arg0, arg1, arg2))
		{
		}

		public AutoMAGException(string message, Exception innerException)
			: base(message, innerException)
		{
		}

		protected AutoMAGException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
	}
}
