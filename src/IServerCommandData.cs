/// <summary>
/// Pairs a server web page id with a GamesEvent.GameEvents event type.
/// </summary>
public interface IServerCommandData
{
    int webPageID { get; set; }
    GamesEvent.GameEvents eventType { get; set; }
}
