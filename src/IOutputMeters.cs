/// <summary>
/// Credit-out total and pushing flag, with setData overloads taking this interface or
/// strOutputMeters.
/// </summary>
public interface IOutputMeters
{
    ulong CreditOut { get; set; }
    bool CreditOutPushing { get; set; }
    void setData(IOutputMeters data);
    void setData(strOutputMeters data);
}
