/// <summary>
/// I function state.
/// </summary>
public interface IFunctionState
{
	string SelectBtnName{ get; set;}
	bool NumberInputing { get; set;}
	/// <summary>
	/// A separate flag array from IFunctionSetting.DenomSelection, kept in this state object.
	/// </summary>
	bool[] DenomSelection { get; set;}
}
