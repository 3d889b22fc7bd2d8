using System;

namespace GameWebSocketServer
{
    /// <summary>
    /// The three arrays run in parallel: index i of PoolID, PoolName and PoolAmt describe one pool,
    /// for example 37700, "Mini" and 100.
    /// </summary>
    public class ServerRequestJackpotInfo
    {
        public ServerRequestJackpotInfo()
        {

        }

        /// <summary>
        /// 封包類型 請參考ServerRequestDefine 
        /// </summary>
        public string Type { get; set; }


        /// <summary>
        /// 獎池代號 UInt32陣列 
        /// 若超過1個請以逗號分隔 如:37700,47700,57700
        /// </summary>
        public int[] PoolID { get; set; }

        /// <summary>
        /// 獎池名 String陣列 若有1個用雙引號傳送如"Mini" 
        /// 若超過1個請以逗號分隔 如:"Mini","Maior","Grand"
        /// </summary>
        public string[] PoolName { get; set; }

        /// <summary>
        /// 獎池資訊 Int64陣列 若有1個用雙引號傳送如"100" 
        /// 若超過1個請以逗號分隔 如:"100","200","300"
        /// </summary>
        public decimal[] PoolAmt { get; set; }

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
