/// <summary>
/// Fixes playGameID to "2", the same as GemGameData.gameID, while account, password and web ID stay
/// freely settable.
/// </summary>
public class GemOnlinePlayerData : OnlinePlayerData
{

    public override string playGameID { get { return "2"; } set{ } }

    public override string playerAccount { get; set; }

    public override string playerPassword { get; set; }

    public override string playerWebID { get; set; }
}
