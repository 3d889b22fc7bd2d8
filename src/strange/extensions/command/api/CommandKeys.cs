/*
 * Holds one key, COMMAND_POOL, which has the value 0.
 */
namespace strange.extensions.command.api
{
	public enum CommandKeys
	{
		COMMAND_POOL
	}
}
