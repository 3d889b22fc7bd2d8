/// <summary>
/// Plain holder of a machine ID, a game ID and a signature byte array.
/// </summary>
public class EEPROMData : IEEPROMData
{
    public ulong MachineID { get; set; }
    public ulong GameID { get; set; }
    public byte[] GameDomSignature { get; set; }
}
