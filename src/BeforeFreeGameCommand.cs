using strange.extensions.command.impl;

/// <summary>
/// Base of the preparation run on entering the free game (INTO_FREE_GAME); the Gem game overrides it.
/// </summary>
public class BeforeFreeGameCommand : EventCommand
{
}
