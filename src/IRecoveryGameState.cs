  /// <summary>
  /// Saved flow state and scene as ints, a needRecovery flag, and setData.
  /// </summary>
  public interface IRecoveryGameState
    {
		int currentState { get; set; }
		int currentScene { get; set; }
		bool needRecovery { get; set; }
		void setData ( IRecoveryGameState data );
    }
