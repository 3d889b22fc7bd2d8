using UnityEngine;
using strange.extensions.signal.impl;

/// <summary>
/// Connect state.
/// </summary>
public enum ConnectState
{
	/// <summary>
	/// The numeric values follow declaration order, starting at zero. DISCONNECT is also the
	/// default of an unset field.
	/// </summary>
	DISCONNECT,
	CONNECTING,
	CONNECTED
}
