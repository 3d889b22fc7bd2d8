/// <summary>
/// Current game flow: state, select state, current and previous scene, auto-play, big-win and
/// attendant key-out states from GamesEvent, plus requested and actual machine lock flags.
/// </summary>
public interface IGameState
{
    GamesEvent.GameStates currentState { get; set; }
    GamesEvent.GameSelectState gameSelectState { get; set; }
    GamesEvent.GameScenes currentScene { get; set; }
    GamesEvent.GameScenes lastScene { get; set; }
    GamesEvent.AutoPlayStates autoPlayState { get; set; }
    GamesEvent.BigwinStates bigwinState { get; set; }
	GamesEvent.AttendantKeyOutState AttendantKeyOutState { get; set; }
    bool machineWantLock { get; set; }
	bool machineLock { get; set; }
}
