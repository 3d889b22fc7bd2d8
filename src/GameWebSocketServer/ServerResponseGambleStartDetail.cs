/*
 * Holds the detail of a gamble start reply. ServerResponseGambleStart carries it as its Msg
 * property, and it has no logic of its own.
 */
namespace GameWebSocketServer
{
    public class ServerResponseGambleStartDetail
    {
        public ServerResponseGambleStartDetail()
        {

        }

        public string GameSerialNumber { get; set; }

        /// <summary>
        /// 開出牌
        /// </summary>
        public uint Card { get; set; }

        /// <summary>
        /// 遊戲結果
        /// </summary>
        public bool Result { get; set; }

        /// <summary>
        /// 派彩
        /// </summary>
        public long TotalWin { get; set; }

    }
}
