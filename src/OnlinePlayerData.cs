//单线版本&多线版本
/// <summary> 在線下的玩家補獲取的個人資訊,可自行使用場景的Onlne做使用 </summary>
public class OnlinePlayerData : IPlayerData
{
    public OnlinePlayerData() : base() { playerAccount = playerPassword = playerWebID = playerIP = string.Empty; }

    /// <summary> 遊戲會按照出場順序標號,以此做為韓網遊戲的辨別 </summary>
    public virtual string playGameID { get { return "3"; } set { } }

    /// <summary> 玩家帳號 </summary>
    public virtual string playerAccount { get; set; }

    /// <summary> 玩家密碼 </summary>
    public virtual string playerPassword { get; set; }

    /// <summary> 玩家網站ID </summary>
    public virtual string playerWebID { get; set; }

    /// <summary> 玩家IP </summary>
    public virtual string playerIP { get; set; }

    /// <summary> 玩家顯示器方向 </summary>
    public virtual string playerScreenDirection { get; set; }

    /// <summary> 玩家貨幣兌換比率 </summary>
    public virtual decimal playerCurrencyRatio { get; set; }

    /// <summary> 玩家是否要使用彩金 </summary>
    public virtual bool playerIsUseJackpot { get; set; }
}
