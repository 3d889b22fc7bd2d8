/*
 * Declares function settings exposed as properties and filled together from a strFunctionSetting
 * through setData.
 */
using System;

/// <summary>
/// I function setting.
/// </summary>
public interface IFunctionSetting
{
	string mathName{ get; set;}
	double[] Denom { get; set;}
	bool[] DenomSelection { get; set;}
	UInt32 GameRTPCount{ get; set;}
	/// <summary>
	/// Each CharArray entry marshals as a fixed seven-char array.
	/// </summary>
	CharArray[] GameRTPArray{ get; set;}
	int SelectedGameRTP{ get; set;}
	UInt64 MaxCentLimit{ get; set;}
	UInt64 MaxDoubleUpCentLimit{ get; set;}
	UInt64 MaxtHandPayCentLimit{ get; set;}

	void setData(strFunctionSetting data);
}
