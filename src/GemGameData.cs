/*
 * Pins GameData values for this game. Each override returns a constant and its setter discards the
 * value, so assignments have no effect.
 */
using System;
using UnityEngine;
using System.Security.Cryptography;

public class GemGameData : GameData
{
    public GemGameData()
        : base()
    {
    }

    public override string gameVersion { get { return "23"; } set { } }
    public override string gameID { get { return "2"; } set { } }
    public override byte helpPageCount { get { return 3; } set { } }
    public override UInt32 freegameTimesLimit { get { return 20; } set { } }
    public override byte logoPageCount { get { return 2; } set { } }
}
