/*
 * Holds password-menu state: admin and user passwords as char arrays, the current key-in mode as
 * an int, a wait flag and two login flags. setData and the struct constructors copy only the two
 * passwords between this class and a fixed-layout struct used for marshaling. The mode, wait and
 * login fields exist only in the class. PasswordSettingState exposes PasswordStates ordinals as
 * int constants so currentState can be compared without casts.
 */
using UnityEngine;



using System.Runtime.InteropServices;

public class MenuPasswordSettingState : IMenuPasswordSettingState
{
	public char[] PwdAdmin{get;set;}
	public char[] PwdUser{get;set;}
	
	public int currentState{get;set;}
	public bool waitThreadOutState{get;set;}
	
	public bool isAdminSuccessLogin{get;set;}
	
	public bool isUserSuccessLogin{get;set;}
	
	/// <summary>
	/// Arrays are assigned by reference, so the class and the struct share the same password
	/// buffers.
	/// </summary>
	public void setData(strMenuPasswordSettingState data)
	{
		PwdAdmin = data.PwdAdmin;
		PwdUser = data.PwdUser;
	}

	/// <summary>
	/// The currentState values as int constants, the same numbers as PasswordSettingButtonEvent.PasswordStates.
	/// </summary>
	public static class PasswordSettingState
	{
		/// <summary>
		/// Each constant is its enum value's ordinal (NORMAL is 0, USER_CHANG_KEYIN is 4), so
		/// reordering PasswordStates changes all of them.
		/// </summary>
		public const int None = (int)PasswordSettingButtonEvent.PasswordStates.NORMAL;
		public const int PwdAdminOriginKeyin = (int)PasswordSettingButtonEvent.PasswordStates.ADMIN_ORG_KEYIN;
		public const int PwdAdminChangeKeyin = (int)PasswordSettingButtonEvent.PasswordStates.ADMIN_CHANG_KEYIN;
		public const int PwdUserOriginKeyin = (int)PasswordSettingButtonEvent.PasswordStates.USER_ORG_KEYIN;
		public const int PwdUserChangeKeyin = (int)PasswordSettingButtonEvent.PasswordStates.USER_CHANG_KEYIN;
	}
}

[StructLayout(LayoutKind.Sequential, Pack=4)]
public struct strMenuPasswordSettingState
{
	/// <summary>
	/// Marshaled inline as 8 chars; with the struct's default Ansi character set each char takes
	/// one byte.
	/// </summary>
	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)] 
    public char[] PwdAdmin;
	
	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)] 
    public char[] PwdUser;
	
	public strMenuPasswordSettingState(
	
		char[] PwdAdmin , 
		
		char[] PwdUser
		
	)
	{
		
		this.PwdAdmin = PwdAdmin;
			
		this.PwdUser = PwdUser;
	
	}
	
	/// <summary>
	/// Copies only the two passwords from the interface; arrays are shared, not cloned.
	/// </summary>
	public strMenuPasswordSettingState(IMenuPasswordSettingState data)
	{
		
		PwdAdmin = data.PwdAdmin;
		
		PwdUser = data.PwdUser;
		
	}
}
