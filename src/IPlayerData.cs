/// <summary>
/// Player session identity: game id, account, password, web id, IP, screen direction, decimal
/// currency ratio and jackpot use flag.
/// </summary>
public interface IPlayerData
{
    string playGameID { get; set;}

    string playerAccount { get; set; }
    string playerPassword { get; set; }
    string playerWebID { get; set; }
    string playerIP { get; set; }
    string playerScreenDirection { get; set; }
    decimal playerCurrencyRatio { get; set; }

    bool playerIsUseJackpot { get; set; }
}
