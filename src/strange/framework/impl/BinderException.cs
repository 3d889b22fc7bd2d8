/*
 * Defines an exception whose type property holds a BinderExceptionType, set only by the
 * two-argument constructor.
 */
using System;
using strange.framework.api;

namespace strange.framework.impl
{
	public class BinderException : Exception
	{
		public BinderException ()
		{
		}

		public BinderException(string message, BinderExceptionType exceptionType) : base(message)
		{
			type = exceptionType;
		}

		public BinderExceptionType type{ get; set;}
	}
}
