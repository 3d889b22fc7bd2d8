/*
 * Bit flags for context startup, with AUTOMATIC at 0 and MANUAL_MAPPING | MANUAL_LAUNCH at 3.
 */
using System;

namespace strange.extensions.context.api
{
    [Flags]
	public enum ContextStartupFlags
	{	
		AUTOMATIC = 0,
		MANUAL_MAPPING = 1,
		MANUAL_LAUNCH = 2

	}
}
