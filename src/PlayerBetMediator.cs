//Signal
using strange.extensions.mediation.impl;
using strange.extensions.dispatcher.eventdispatcher.api;


public class PlayerBetMediator : CommonMediator {
	private UnityEngine.TextMesh bet;
	private UnityEngine.SpriteRenderer titleSr;
	/// <summary>
	/// Plays the max-bet sound when the view has an AudioSource.
	/// </summary>
	private UnityEngine.AudioSource audio;
	[Inject] public PlayerBetView view { get; set; }
	[Inject] public IBaseGameHistory baseHistory { get; set; }
	[Inject] public IFreeGameHistory freeHistory { get; set; }
	[Inject] public IRecoveryGameState recoveryState { get; set; }
	[Inject] public IBaseGameRecovery baseRecovery { get; set; }
	public override void OnRegister () {
		this.audio = view.GetComponent<UnityEngine.AudioSource>();
		// The clip is set only when an AudioSource exists; onMaxBet and OnRemove then use it
		// directly.
		if( this.audio ) {
			this.audio.loop = false;
			this.audio.clip = UnityEngine.Resources.Load<UnityEngine.AudioClip>( "Music/basegame/Maxbet" );
		}
		this.titleSr = view.GetComponent<UnityEngine.SpriteRenderer>();
		// The bet amount is drawn by the child named "txt", while the sprite on the view itself is
		// the title.
		this.bet = view.transform.FindChild("txt").GetComponent<UnityEngine.TextMesh>();

		this.Listen( true );
		
		this.initObjData ();
		// Flag on the shared objects marking that this display has registered.
		objs.playerBet = true;
	}
	private void Listen( bool IsListen ) {
		view.dispatcher.UpdateListener( IsListen , GamesEvent.GameEvents.ON_DESTROY , OnRemove );
		dispatcher.UpdateListener( IsListen , GamesEvent.GameEvents.CHANGE_BET , onChangeBet );
		dispatcher.UpdateListener( IsListen , GamesEvent.GameEvents.MAX_BET , onMaxBet );
	}
	public override void OnRemove () {
		this.Listen( false );
		this.bet = null;
		this.titleSr.sprite = null;
		this.titleSr = null;
		this.audio.Stop();
		this.audio.clip = null;
		this.audio = null;
	}
	private void onChangeBet () {
		// Formats with thousands separators, so a bet of 2500 shows as 2,500.
		this.bet.text = string.Format ("{0:#,0}",game.bet);
	}
	private void onMaxBet () {
		// The volume follows game.voiceLevel as it is at each play.
		this.audio.volume = game.voiceLevel;
		this.audio.Play();
	}
	private void initObjData() {
		UnityEngine.Texture2D tex = null;
		this.bet.text = string.Format ("{0:#,0}",game.bet);
		// A pending recovery takes the title from the recovered scene rather than the current one,
		// and sets objs.recoveryBet.
		if( recoveryState.needRecovery ) {
			objs.recoveryBet = true;
			if( recoveryState.currentScene == (int)GamesEvent.GameScenes.FREE_GAME ) {
				tex = objs.freeGameBundle.LoadAsset<UnityEngine.Texture2D>( "free_bet" );
			} else {
				tex = objs.baseGameBundle.LoadAsset<UnityEngine.Texture2D>( "base_bet" );
			}
		} else if( state.currentScene == GamesEvent.GameScenes.BASE_GAME ) {
			tex = objs.baseGameBundle.LoadAsset<UnityEngine.Texture2D>( "base_bet" );
		} else if( state.currentScene == GamesEvent.GameScenes.FREE_GAME ) {
			tex = objs.freeGameBundle.LoadAsset<UnityEngine.Texture2D>( "free_bet" );
		}
		// Every branch above has to have set tex, because its size is read here.
		this.titleSr.sprite = UnityEngine.Sprite.Create(tex , new UnityEngine.Rect(0,0 , tex.width , tex.height ) , new UnityEngine.Vector2(0.5f, 0.5f) );
		tex = null;
	}

}
