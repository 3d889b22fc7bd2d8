using UnityEngine;

/// <summary>
/// I accounting system state.
/// </summary>
public interface IAccountingSystemState
{
	int selectedIP {
		get;
		set;
	}

	/// <summary>
	/// Implementers decide when this flag is cleared. The interface does not define it.
	/// </summary>
	bool haveChanged {
		get;
		set;
	}

	string currenStateInfo {
		get;
		set;
	}
}
