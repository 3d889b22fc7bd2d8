/// <summary>
/// Menu admin and user passwords as char arrays, login flags and a state value, plus an enum naming
/// the two password fields as 0 and 1.
/// </summary>
public interface IMenuPasswordSettingState
{
	char[] PwdAdmin { get; set; }
	char[] PwdUser { get; set; }
	int currentState { get; set; }
	bool waitThreadOutState { get; set; }
	bool isAdminSuccessLogin { get; set; }
	bool isUserSuccessLogin { get; set; }
}
public enum ParamCodeMenuPasswordSettingState
{
	PwdAdmin,
	PwdUser
}
