/// <summary>
/// Holds only a flag for waiting on a worker thread to exit.
/// </summary>
public interface IMeterState
{
		bool waitThreadOutState { get; set; }
}
