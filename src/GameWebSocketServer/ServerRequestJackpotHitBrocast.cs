using System;

namespace GameWebSocketServer
{
    /// <summary>
    /// Jackpot hit that also names the player, web site and game server involved. PoolAmt is a
    /// decimal, so fractions are kept.
    /// </summary>
    public class ServerRequestJackpotHitBrocast
    {
        public ServerRequestJackpotHitBrocast()
        {

        }

        /// <summary>
        /// 封包類型 請參考ServerRequestDefine 
        /// </summary>
        public string Type { get; set; }


        /// <summary>
        /// 獎池代號 Int32
        /// </summary>
        public int PoolID { get; set; }

        /// <summary>
        /// 獎池名 String
        /// </summary>
        public string PoolName { get; set; }

        /// <summary>
        /// 獎池金額 Int64
        /// </summary>
        public decimal PoolAmt { get; set; }


        /// <summary>
        /// 玩家帳號 String
        /// </summary>
        public string PlayerID { get; set; }

        /// <summary>
        /// 玩家名稱 String
        /// </summary>
        public string PlayerName { get; set; }

        /// <summary>
        /// 網站代號 String
        /// </summary>
        public string WebID { get; set; }

        /// <summary>
        /// 遊戲伺服器代號(機台編號) String
        /// </summary>
        public string GameServerID { get; set; }

        /// <summary>
        /// 是否有額外東西
        /// </summary>
        public bool HaveExtra { get; set; }

        /// <summary>
        /// 額外資料-沒有額外封包內容是null
        /// </summary>
        public string ExtraData { get; set; }
    }
}
