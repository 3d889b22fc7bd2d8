using strange.extensions.command.impl;

/// <summary>
/// Sets the auto-play switch from evt.data (true on, false off) before SambaAutoPlayCommand, which
/// starts the loop when it is on; a running loop stops itself once it finds the switch off.
/// </summary>
public class ChangeAutoPlayCommand : EventCommand
{
	[Inject]
	public IGameState state { get; set; }

	public override void Execute()
	{
		state.autoPlayState = (bool)evt.data ? GamesEvent.AutoPlayStates.AUTO_PLAY_ON : GamesEvent.AutoPlayStates.AUTO_PLAY_OFF;
	}
}
