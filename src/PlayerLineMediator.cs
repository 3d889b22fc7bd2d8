//Signal
using strange.extensions.mediation.impl;
using strange.extensions.dispatcher.eventdispatcher.api;


public class PlayerLineMediator : CommonMediator {
	/// <summary>
	/// TextMesh on the view that shows the line count.
	/// </summary>
	private UnityEngine.TextMesh line;

	[Inject] public PlayerLineView view { get; set; }
	[Inject] public IBaseGameHistory baseHistory { get; set; }
	[Inject] public IFreeGameHistory freeHistory { get; set; }
	[Inject] public IRecoveryGameState recoveryState { get; set; }
	[Inject] public IBaseGameRecovery baseRecovery { get; set; }
	public override void OnRegister () {
		this.line = view.GetComponent<UnityEngine.TextMesh>();

		this.Listen( true );
		
		this.initObjData ();
	}
	private void Listen( bool IsListen ) {
		// Both subscriptions are dropped in OnRemove, which the view's ON_DESTROY triggers.
		view.dispatcher.UpdateListener( IsListen , GamesEvent.GameEvents.ON_DESTROY , OnRemove );
		dispatcher.UpdateListener( IsListen , GamesEvent.GameEvents.CHANGE_LINE , onChangeLine );
	}
	public override void OnRemove () {
		this.Listen( false );
		this.line = null;
	}
	private void onChangeLine () {
		// Appending string.Empty turns the number into text, so 25 becomes "25".
		this.line.text = game.line + string.Empty;
	}
	private void initObjData() {
		// Shows the current value at registration instead of waiting for CHANGE_LINE.
		onChangeLine ();
	}

}
