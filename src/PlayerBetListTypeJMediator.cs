//Signal
using strange.extensions.mediation.impl;
using strange.extensions.dispatcher.eventdispatcher.api;


public class PlayerBetListTypeJMediator : CommonMediator {
	private UnityEngine.SpriteRenderer bet;
	private UnityEngine.SpriteRenderer txt;
	/// <summary>
	/// Bet sprites indexed by game.betIndex.
	/// </summary>
	private UnityEngine.Sprite[] bets;
	[Inject] public PlayerBetListView view { get; set; }
	[Inject] public IBaseGameHistory baseHistory { get; set; }
	[Inject] public IFreeGameHistory freeHistory { get; set; }
	[Inject] public IRecoveryGameState recoveryState { get; set; }
	[Inject] public IBaseGameRecovery baseRecovery { get; set; }
	public override void OnRegister () {
		// initObjData replaces this array with the sprites loaded from Resources.
		this.bets = new UnityEngine.Sprite[ game.lineList.Length ];

		this.bet = view.GetComponent<UnityEngine.SpriteRenderer>();
		// The first child holds the caption sprite; the view's own renderer holds the bet sprite.
		this.txt = view.transform.GetChild(0).GetComponent<UnityEngine.SpriteRenderer>();

		this.Listen( true );
		
		this.initObjData ();
	}
	private void Listen( bool IsListen ) {
		view.dispatcher.UpdateListener( IsListen , GamesEvent.GameEvents.ON_DESTROY , OnRemove );
		dispatcher.UpdateListener( IsListen , GamesEvent.GameEvents.CHANGE_BET , onChangeBet );
	}
	public override void OnRemove () {
		this.Listen( false );
		for( byte i = 0 ; i < this.bets.Length ; i++ ){
			this.bets[ i ] = null;
		}
		this.bets = null;
		this.bet = null;
	}
	private void onChangeBet () {
		// Shows the sprite at betIndex in the loaded set, so that folder must hold at least
		// betIndex+1 sprites.
		this.setBetSprite( game.betIndex );
	}

	private void setBetSprite ( byte index ) {
		this.bet.sprite = this.bets[ index ];
	}

	private void initObjData() {
		UnityEngine.Texture2D tex = null;
		// Any scene other than BASE_GAME uses the free-game bundle and the -F sprite folder.
		if( state.currentScene == GamesEvent.GameScenes.BASE_GAME ) {
			tex = objs.baseGameBundle.LoadAsset<UnityEngine.Texture2D>( "bet_text" );
			this.bets = UnityEngine.Resources.LoadAll<UnityEngine.Sprite>( "Sprites/Basegame/bet" );
		} else {
			tex = objs.freeGameBundle.LoadAsset<UnityEngine.Texture2D>( "bet_text-F" );
			this.bets = UnityEngine.Resources.LoadAll<UnityEngine.Sprite>( "Sprites/Freegame/bet-F" );
		}
		// Builds the caption sprite over the whole texture with a centred pivot.
		txt.sprite = UnityEngine.Sprite.Create(tex , new UnityEngine.Rect(0,0 , tex.width , tex.height ) , new UnityEngine.Vector2(0.5f, 0.5f) );
		tex = null;
		// Shows the sprite for the current bet straight away instead of waiting for CHANGE_BET.
		this.onChangeBet();
	}

}
