/*
 * Carries the game's function settings in two forms: a managed class behind IFunctionSetting, and
 * a fixed-layout struct shaped for marshaling. setData copies struct to class, and the struct's
 * constructors build it from the interface or from separate values. Each copy assigns the arrays
 * by reference, so after a copy both sides share the same GameRTPArray, Denom and DenomSelection
 * instances. mathName lives only in the class and is not carried by any of these copies.
 */
using UnityEngine;



using System.Runtime.InteropServices;

public class FunctionSetting : IFunctionSetting
{
	
	public string mathName{get;set;}
	
	
    public uint GameRTPCount{get;set;}
	
	
    public CharArray[] GameRTPArray{get;set;}
	
    public int SelectedGameRTP{get;set;}
	
	public ulong MaxCentLimit{get;set;}
	
    public ulong MaxDoubleUpCentLimit{get;set;}
	
    public ulong MaxtHandPayCentLimit{get;set;}
	
    public double[] Denom{get;set;}
    public bool[] DenomSelection{get;set;}
	
	/// <summary>
	/// Copies every struct field; mathName is left as it was.
	/// </summary>
	public void setData(strFunctionSetting data)
	{
		GameRTPCount = data.GameRTPCount;
		GameRTPArray = data.GameRTPArray;
		SelectedGameRTP = data.SelectedGameRTP;
		MaxCentLimit = data.MaxCentLimit;
		MaxDoubleUpCentLimit = data.MaxDoubleUpCentLimit;
		MaxtHandPayCentLimit = data.MaxtHandPayCentLimit;
		Denom = data.Denom;
		DenomSelection = data.DenomSelection;
	
		
	}
}

/// <summary>
/// Sequential layout with 4-byte packing fixes the field order and alignment used when marshaling,
/// so reordering these fields changes the binary layout.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack=4)]
public struct strFunctionSetting
{
    public uint GameRTPCount;
	
	
	/// <summary>
	/// Marshaled inline as a fixed block of 10 elements rather than as a pointer.
	/// </summary>
	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
    public CharArray[] GameRTPArray;
	
    public int SelectedGameRTP;
	
    public ulong MaxCentLimit;
	
    public ulong MaxDoubleUpCentLimit;
	
    public ulong MaxtHandPayCentLimit;
	
    /// <summary>
    /// Denom and DenomSelection are also fixed 10-element inline blocks, read as parallel slots.
    /// </summary>
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
    public double[] Denom;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
    public bool[] DenomSelection;
	
	
	
	/// <summary>
	/// Copies all fields the struct has from the interface; arrays are shared with data, not
	/// cloned.
	/// </summary>
	public strFunctionSetting(IFunctionSetting data)
	{
		GameRTPCount = data.GameRTPCount;
		GameRTPArray = data.GameRTPArray;
		SelectedGameRTP = data.SelectedGameRTP;
		MaxCentLimit = data.MaxCentLimit;
		MaxDoubleUpCentLimit = data.MaxDoubleUpCentLimit;
		MaxtHandPayCentLimit = data.MaxtHandPayCentLimit;
		Denom = data.Denom;
		DenomSelection = data.DenomSelection;
	
		
	}
	
	/// <summary>
	/// The GameRTP parameter feeds GameRTPArray; every other parameter maps to the field of the
	/// same name.
	/// </summary>
	public strFunctionSetting(
		
		uint GameRTPCount, 
	    CharArray[] GameRTP, 
		int SelectedGameRTP, 
		ulong MaxCentLimit, 
		ulong MaxDoubleUpCentLimit, 
		ulong MaxtHandPayCentLimit, 
		double[] Denom, 
		bool[] DenomSelection
	
	)
	{
		this.GameRTPCount = GameRTPCount;
		this.GameRTPArray = GameRTP;
		this.SelectedGameRTP = SelectedGameRTP;
		this.MaxCentLimit = MaxCentLimit;
		this.MaxDoubleUpCentLimit = MaxDoubleUpCentLimit;
		this.MaxtHandPayCentLimit = MaxtHandPayCentLimit;
		this.Denom = Denom;
		this.DenomSelection = DenomSelection;
		
	}
	
	
}
