/// <summary>
/// Button input contract: status reset, fixed button count, state peek by byte index, key-out hash.
/// </summary>
public interface IIOButtons
{
	void InitStatus();
	int MAX_BTN_NUM
	{
		get;
	}
	int peekBtnState(byte index);
	int AttendantKeyOutEventHash{ get; set;}
}
