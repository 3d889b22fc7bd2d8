/// <summary>
/// I EEPROM data.
/// </summary>
public interface IEEPROMData
{
	ulong MachineID{ get; set;}

	ulong GameID{ get; set;}

	/// <summary>
	/// Exposed as a raw byte array with no length set by this contract.
	/// </summary>
	byte[] GameDomSignature{ get; set;}
}
