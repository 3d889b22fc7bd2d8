 /// <summary>
 /// Snapshot of an in-progress gamble round: state, card history, colors, time limit, card, result
 /// and win, with setData taking another instance to load from.
 /// </summary>
 public interface IGambleRecovery
    {
        int gambleState { get; set; }
		byte[] cardHistory { get; set; }
		bool gambleResult { get; set; }
		bool openCardColorIsBlack { get; set; }
		bool playerSelectColorIsBlack { get; set; }
		byte gambleTimeLimit { get; set; }
		byte cardNumber { get; set; }
		byte cardColor { get; set; }
		uint gambleWin { get; set; }
		void setData ( IGambleRecovery data );
    }
