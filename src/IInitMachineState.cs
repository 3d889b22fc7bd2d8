/// <summary>
/// Startup flags for a worker-thread exit wait and for RAM clear completion.
/// </summary>
public interface IInitMachineState
{
	bool waitThreadOutState { get; set; }
	bool RAMClearDone { get; set; }
}
