/*
 * Defines an exception pairing its message with a SequencerExceptionType; the parameterless
 * constructor leaves type at the enum's default value.
 */
using System;
using strange.extensions.sequencer.api;

namespace strange.extensions.sequencer.impl
{
	public class SequencerException : Exception
	{
		public SequencerException ()
		{
		}

		public SequencerException(string message, SequencerExceptionType exceptionType) : base(message)
		{
			type = exceptionType;
		}

		public SequencerExceptionType type{ get; set;}
	}
}
