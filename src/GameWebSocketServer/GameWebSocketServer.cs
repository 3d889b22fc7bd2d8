/*
 * Defines the message shapes exchanged with the game server: requests from the player side,
 * responses back, and detail objects nested under the Msg fields. Every top-level request and
 * response carries a Type string. Every response also adds Success, ErrCode, HaveExtra and an
 * ExtraData string. The call order is listed in the ProtocalData notes. These classes hold data
 * only, so nothing here enforces that order or checks any field value.
 */
using System;
using System.Collections.Generic;

namespace GameWebSocketServer
{
    /// <summary>
    /// Has no members and only carries the step notes below.
    /// </summary>
    class ProtocalData
    {
        /// <summary>
        /// 步驟   
        /// Client -> Server 登入 Logon 
        /// Server -> Client 伺服器資料 : 以確認登入是否成功 
        /// Client -> Server 拉左方轉輪圖 : RequestStrip 
        /// Server -> Client 轉輪圖 
        /// 
        /// (若非 試玩版將略過直接拉 轉派)
        /// Client -> Server 執行遊戲到某個動作 : RequestGameStart 
        /// Server -> Client 伺服器上的遊戲亂源與過程 
        ///
        /// Client -> Server 大轉盤選新遊戲   RequestLuckyGameSelect
        /// Server -> Client 具體轉盤回應 
        /// 
        /// Client -> Server 遊戲過程的回報(餘額加減) : RequestBalance 
        /// 
        /// Client -> Server Gamble開始         : RequestGambleGameStart
        /// Client -> Server Gamble結束回報金額  : RequestGambleGameEnd
        /// 
        /// Client -> Server 遊戲過程的玩家輸贏.... : RequestGameEnd 
        /// Server -> Client 確認收到過程 : ResponseGameEnd 
        /// </summary>

    }
    /// <summary>
    /// Has only Type, the one field every top-level request and response here shares, so it can
    /// hold that field from any of them.
    /// </summary>
    public class CommandType
    {

        public string Type { get; set; }

    }

    /// <summary>
    /// All fields are strings, including GameVer, GameID and WebID, and nothing here checks them.
    /// </summary>
    public class PlayerReqestLogin
    { 
        public string Type { get; set; }
        public string Account { get; set; }
        public string Password { get; set; }
        public string GameVer { get; set; }
        public string GameID { get; set; }
        public string WebID { get; set; }
        public string ClientIP { get; set; }
    }

    /// <summary>
    /// Asks for strips by GameID alone, and ServerResponseStrip is the matching reply.
    /// </summary>
    public class PlayerRequestStrip
    {
        public string Type { get; set; }
        public string GameID { get; set; }  

    }
    /// <summary>
    /// Credit and Denom are double, while Line and Bet are int.
    /// </summary>
    public class PlayerRequestGameStart
    { 
        public string Type { get; set; } 
        public string MathName { get; set; }
        public double Credit { get; set; }
        public int Line { get; set; }
        public int Bet { get; set; }
        public double Denom { get; set; } 
        public bool HaveExtra { get; set; } 
        public string ExtraData { get; set; } 
        
    }
    /// <summary>
    /// Has the same fields as PlayerRequestGameStart plus RNG, a uint[] of the same element type as
    /// the RNG in ServerResponseGameStartDetail.
    /// </summary>
    public class PlayerRequestGameStartForTest
    {
        public string Type { get; set; }
        public string MathName { get; set; }
        public double Credit { get; set; }
        public int Line { get; set; }
        public int Bet { get; set; }
        public uint[] RNG { get; set; } 
        public double Denom { get; set; }
        public bool HaveExtra { get; set; }
        public string ExtraData { get; set; }

    }


    /// <summary>
    /// Credit and Win are whole Int64 values here, while the game start requests carry Credit as
    /// double.
    /// </summary>
    public class PlayerRequestGameEnd
    {
        public string Type { get; set; }
        public Int64 Credit { get; set; } 
        public Int64 Win { get; set; }
    }

    
public class PlayerRequestLuckyGameSelect
    {
        public string Type { get; set; }
        public double Credit { get; set; }

        //  Free1 freespin
        //  Free2 freespin
        public string SelectType { get; set; }
        public int SelectIndex { get; set; }

    }
    public class PlayerRequestGambleStart
    {
        public string Type { get; set; }
        public string MathName { get; set; }
        public Int64 Credit { get; set; } 
        public Int64 Win { get; set; }
        public string Select { get; set; }
    }

    /// <summary>
    /// Credit is a string here, unlike the Int64 Credit of PlayerRequestGambleStart.
    /// </summary>
    public class PlayerRequestGambleEnd
    { 
        public string Type { get; set; } 
        public string Credit { get; set; }
        public Int64 Win { get; set; }
    }


    /// <summary>
    /// Success and ErrCode report the login result, and Msg carries the table settings and the
    /// starting credit.
    /// </summary>
    public class ServerResponseLogin
    {
        public string Type { get; set; }
        public bool Success { get; set; }
        public string ErrCode { get; set; }
        
        public ServerResponseLoginMsgDetail Msg { get; set; }

        public ServerRequestJackpotInfo JackpotInfo { get; set; }

        public bool HaveExtra { get; set; }
        public string ExtraData { get; set; }
        
        //中獎公布欄訊息，即時更新
        //單獎跑馬燈(派彩比率百分比)
        //Jackpot跑馬燈(Jackpot遊玩金額倍率)
        public bool isUseJackpot { get; set; }

        /// <summary>
        /// Uses decimal rather than double like the credit and denomination fields, so the ratio
        /// keeps exact decimal digits.
        /// </summary>
        public decimal CurrencyRatio { get; set; }
    }
    public class ServerResponseLoginMsgDetail
    {
        public string Language { get; set; }                   //  顯示語言設定  
        public double[] Denoms { get; set; }                    //  面額 
        public int DefaultDenomIndex { get; set; }              //  面額預設0
        public int[] Bets { get; set; }                         //  下注(線活數對應) 
        public int DefaultBetIndex { get; set; }                //  下注預設3 
        public int[] Lines { get; set; }                        //  線數
        public int DefaultLineIndex { get; set; }    // 線數預設0 
        public bool AutoPlayEnable { get; set; }                // 是否啟動Auto按鈕 
        public bool RecoveryEnable { get; set; }                //  是否啟動Recovery機制 
        public bool GambleEnable { get; set; }                  // 是否啟動Gamble 
        public int GambleTimes { get; set; }                    // Gamble可以進入幾次
        /// <summary>
        /// The three limits are unsigned 64-bit values, so they cannot be negative, unlike the
        /// double PlayerCredit.
        /// </summary>
        public UInt64 GambleLimit { get; set; }                 // Gamble 金額上限
        public UInt64 CreditLimit { get; set; }                 // 餘額上限 
        public UInt64 WinLimit { get; set; }                    // 贏分上限  
        public double AccountingUnit { get; set; }              // 每倍賠率是多少 
        public double PlayerCredit { get; set; }                // 玩家帳戶餘額 
        
    }
    public class ServerResponseStrip
    {
        public string Type { get; set; }
        public bool Success { get; set; }
        public string ErrCode { get; set; }
        public ServerResponseStripDetail Msg { get; set; }
        public bool HaveExtra { get; set; }
        public string ExtraData { get; set; }

    }
    public class ServerResponseStripDetail
    {
        public string RTP { get; set; }                     //  RTP回報
        public string MathName { get; set; }                // MathModel name
        public string[] SymbolID { get; set; }              //  圖騰編號 
        public int StripCount { get; set; }                 //  轉輪數 
        /// <summary>
        /// Each uint[] matches the type WebMathStrips casts its list entries back to. StripCount is
        /// a separate value and is not derived from Strips.Count.
        /// </summary>
        public List<uint[]> Strips { get; set; }            // 表 
    }
    public class ServerResponseGameStart
    {
        public string Type { get; set; }
        public bool Success { get; set; }
        public string ErrCode { get; set; }
        public ServerResponseGameStartDetail Msg { get; set; }
        public bool HaveExtra { get; set; }
        public string ExtraData { get; set; }

    }
    /// <summary>
    /// Matches ServerResponseGameStart field for field, including the shared detail type.
    /// </summary>
    public class ServerResponseGameStartForTest
    {
        public string Type { get; set; }
        public bool Success { get; set; }
        public string ErrCode { get; set; }
        public ServerResponseGameStartDetail Msg { get; set; }
        public bool HaveExtra { get; set; }
        public string ExtraData { get; set; }

    } 
    
    /// <summary>
    /// Shared by both game start responses, so the test reply and the normal reply have the same
    /// payload.
    /// </summary>
    public class ServerResponseGameStartDetail
    {
        public string GameSerialNumber { get; set; } // 遊戲的流水號 
        public uint[] RNG { get; set; }                 //  記錄亂數 定義在.h文件 
        public string MathName { get; set; }            // 數學模型: 對應 兩態 單態 
        /// <summary>
        /// Sent separately from WinLines, and nothing here keeps it equal to WinLines.Count.
        /// </summary>
        public int WinLineCount { get; set; } 
        /// <summary>
        /// MathRNG keeps a list of this same detail type in winLineDatas and walks it with
        /// nextWinData.
        /// </summary>
        public List<ServerResponseWinLineDetail> WinLines { get; set; } 
    } 
    /// <summary>
    /// One entry per winning line. LineNo, SymbolID, SymbolCount and Multiply describe the hit, and
    /// WinCredit is an int while winLineAmount is a double.
    /// </summary>
    public class ServerResponseWinLineDetail
    {
        public int WinType { get; set; }                 // 獎項種類
        public int LineNo { get; set; }                 // 幾號線  中幾號線
        public int WinCredit { get; set; } 
        public int SymbolID { get; set; }               // 中的圖騰編號 
        public int SymbolCount { get; set; }            // 中的數量 
        public float Multiply { get; set; }             // 中的倍數 
        public List<int[]> Position { get; set; }       // 該線中圖騰所在位置:每個xy  
        public bool HaveExtra { get; set; }
        public string ExtraData { get; set; }

        public bool uesed { get; set; }
        public double winLineAmount { get; set; }
        public int[] firstWinSymbolIndex { get; set; }
    }

    /// <summary>
    /// Carries only the status fields and the extra payload, with no Msg detail.
    /// </summary>
    public class ServerResponseGameEnd
    {
        public string Type { get; set; }
        public bool Success { get; set; }
        public string ErrCode { get; set; }

        public bool HaveExtra { get; set; }
        public string ExtraData { get; set; }
    }

    public class ServerResponseLuckyGameSelect
    {
        public string Type { get; set; }
        public bool Success { get; set; }
        public string ErrCode { get; set; }

        public ServerResponseLuckyGameSelectDetail Msg { get; set; }
        public bool HaveExtra { get; set; }
        public string ExtraData { get; set; }
    }


}
