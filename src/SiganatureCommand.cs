using System.IO;
using System.Linq;
using System.Security.Cryptography;
using strange.extensions.command.impl;

/// <summary>
/// CACLUTE_SIGANATURE: the game image's signature (SHA-256 of the game assembly) against the one
/// kept in the EEPROM; the check is ready only when they agree.
/// </summary>
public class SiganatureCommand : EventCommand
{
    [Inject]
    public IEEPROMData eeprom { get; set; }

    [Inject]
    public ISystemObj systemobj { get; set; }

    public override void Execute()
    {
        byte[] signature = SHA256.HashData(File.ReadAllBytes(typeof(SiganatureCommand).Assembly.Location));
        systemobj.SiganatureCheckReady = eeprom.GameDomSignature != null && signature.SequenceEqual(eeprom.GameDomSignature);
    }
}
