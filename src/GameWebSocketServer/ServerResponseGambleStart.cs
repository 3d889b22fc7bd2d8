using System;

namespace GameWebSocketServer
{
    /// <summary>
    /// Unlike ServerRequestInfoMsg, Msg here is a nested object, so the JSON must carry an object
    /// in Msg, not a string.
    /// </summary>
    public class ServerResponseGambleStart
    {

        /// <summary>
        /// 回應封包類型 請參考ServerResponseDefine----NeedResponseComand----eOnlineNoNeedResponseComand類型 及 ServerRequestDefine
        /// </summary>
        public string Type { get; set; }

        /// <summary>
        /// 成功失敗旗標        
        /// </summary>
        public bool Success { get; set; }

        /// <summary>
        /// 錯誤碼 沒錯誤應該為null或是空白
        /// </summary>
        public string ErrCode { get; set; }

        /// <summary>
        /// 封包內容 (json格式) ----ServerResponseGambleStartDetail
        /// </summary>
        public ServerResponseGambleStartDetail Msg { get; set; }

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
