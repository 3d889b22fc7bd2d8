//Signal
using strange.extensions.mediation.impl;
using strange.extensions.dispatcher.eventdispatcher.api;


public class PlayerLineTypeJMediator : CommonMediator {
	private UnityEngine.SpriteRenderer line;
	private UnityEngine.SpriteRenderer txt;
	/// <summary>
	/// Line-count sprites indexed by game.lineIndex.
	/// </summary>
	private UnityEngine.Sprite[] lines;
	[Inject] public PlayerLineView view { get; set; }
	[Inject] public IBaseGameHistory baseHistory { get; set; }
	[Inject] public IFreeGameHistory freeHistory { get; set; }
	[Inject] public IRecoveryGameState recoveryState { get; set; }
	[Inject] public IBaseGameRecovery baseRecovery { get; set; }
	public override void OnRegister () {
		// initObjData replaces this array with the sprites loaded from Resources.
		this.lines = new UnityEngine.Sprite[ game.lineList.Length ];

		this.line = view.GetComponent<UnityEngine.SpriteRenderer>();
		// The first child holds the caption sprite; the view's own renderer holds the line sprite.
		this.txt = view.transform.GetChild(0).GetComponent<UnityEngine.SpriteRenderer>();

		this.Listen( true );
		
		this.initObjData ();
	}
	private void Listen( bool IsListen ) {
		view.dispatcher.UpdateListener( IsListen , GamesEvent.GameEvents.ON_DESTROY , OnRemove );
		dispatcher.UpdateListener( IsListen , GamesEvent.GameEvents.CHANGE_LINE , onChangeLine );
	}
	public override void OnRemove () {
		this.Listen( false );
		for( byte i = 0 ; i < this.lines.Length ; i++ ){
			this.lines[ i ] = null;
		}
		this.lines = null;
		this.line = null;
	}
	private void onChangeLine () {
		// Shows the sprite at lineIndex, so the loaded set must have at least lineIndex+1 entries.
		this.setLineText( game.lineIndex );
	}

	private void setLineText ( byte index ) {
		this.line.sprite = this.lines[ index ];
	}

	private void initObjData() {
		UnityEngine.Texture2D tex = null;
		// The base game uses the roll sprites and roll_text; every other scene uses the -F
		// free-game set.
		if( state.currentScene == GamesEvent.GameScenes.BASE_GAME ) {
			tex = objs.baseGameBundle.LoadAsset<UnityEngine.Texture2D>( "roll_text" );
			// Which line count each index shows follows the order in which Resources.LoadAll
			// returns the folder's sprites.
			this.lines = UnityEngine.Resources.LoadAll<UnityEngine.Sprite>( "Sprites/Basegame/roll" );
		} else {
			tex = objs.freeGameBundle.LoadAsset<UnityEngine.Texture2D>( "roll_text-F" );
			this.lines = UnityEngine.Resources.LoadAll<UnityEngine.Sprite>( "Sprites/Freegame/roll-F" );
		}
		// Builds the caption sprite over the whole texture with a centred pivot.
		txt.sprite = UnityEngine.Sprite.Create(tex , new UnityEngine.Rect(0,0 , tex.width , tex.height ) , new UnityEngine.Vector2(0.5f, 0.5f) );
		tex = null;
		// Shows the sprite for the current line count straight away instead of waiting for
		// CHANGE_LINE.
		this.onChangeLine();
	}

}
