/*
 * Defines an exception carrying a SignalExceptionType with its message; the parameterless
 * constructor leaves type at its default.
 */
using System;
using strange.extensions.signal.api;
namespace strange.extensions.signal.impl
{
	
	public class SignalException : Exception
	{
		public SignalException ()
		{
		}

		public SignalException(string message, SignalExceptionType exceptionType) : base(message)
		{
			type = exceptionType;
		}

		public SignalExceptionType type{ get; set;}
	}
}
