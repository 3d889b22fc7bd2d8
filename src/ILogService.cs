/// <summary>
/// Logging contract: connect, dispose, and two trace methods taking a message string.
/// </summary>
public interface ILogService
{
    void connect();

    void Dispose();

    void Trace(string Message);

    void ExTrace(string Message);
}
