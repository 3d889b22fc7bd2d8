using System.Runtime.InteropServices;

/// <summary>
/// Character array.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 4)]
public struct CharArray
{
	/// <summary>
	/// Marshalled inline as exactly seven characters. Changing SizeConst changes the unmanaged
	/// layout this struct is exchanged with.
	/// </summary>
	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
	public char[] GameRTP;
	// 超過 [7] 後將不顯示
}
