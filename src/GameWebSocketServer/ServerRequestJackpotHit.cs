using System;

namespace GameWebSocketServer
{
    /// <summary>
    /// Jackpot hit for one pool. PoolAmt is a decimal, so amounts with fractions survive parsing.
    /// </summary>
    public class ServerRequestJackpotHit
    {
        public ServerRequestJackpotHit()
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
        /// 是否有額外東西
        /// </summary>
        public bool HaveExtra { get; set; }

        /// <summary>
        /// 額外資料-沒有額外封包內容是null
        /// </summary>
        public string ExtraData { get; set; }
    }
}
