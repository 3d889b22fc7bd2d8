/*
 * Drives a text line that shows the current win message. On any of the three flicker events it
 * restarts the FlickerMsg animation and writes a score string, chosen from the gamble, free-bonus
 * or symbol-win data, tinted by the color for that symbol. On spin, take-win, check-take-win or a
 * bet change it blanks the text, restores the normal color and stops the animation. OnRegister
 * caches the view's Animation and TextMesh before subscribing, and OnRemove, run when the view
 * dispatches ON_DESTROY, drops them and unsubscribes.
 */
using System;

//Signal
using strange.extensions.mediation.impl;
using strange.extensions.dispatcher.eventdispatcher.api;

//###[include]###
using GameWebSocketServer;
//###[end]###
public class LeftMsgMediator : CommonMediator {
	private UnityEngine.Animation animation;
	private UnityEngine.TextMesh win;
	/// <summary>
	/// Empty text written by displayLine to blank the message.
	/// </summary>
	private string noneText = string.Empty;

	[Inject] public LeftMsgView view { get; set; }
	[Inject] public ILineData lData {get; set;}
	[Inject] public IMathRNG rng { get; set; }
	[Inject] public IGameData game { get; set; }
	[Inject] public IFreeGameHistory freeHistory {get; set;}
	public override void OnRegister () {
		this.animation = view.gameObject.GetComponent<UnityEngine.Animation>();
		this.win = view.GetComponent<UnityEngine.TextMesh>();
		this.Listen( true );
		this.initObjData();
	}
	public override void OnRemove () {
		this.animation.Stop();
		this.animation = null;
		this.win = null;
		this.Listen( false );
	}
	private void Listen( bool IsListen ) {
		// ON_DESTROY comes from the view's own dispatcher, so OnRemove runs when the view object
		// is destroyed.
		view.dispatcher.UpdateListener( IsListen , GamesEvent.GameEvents.ON_DESTROY , OnRemove );
		// All three flicker modes share one handler, which restarts the same clip each time.
		dispatcher.UpdateListener( IsListen , LineEvent.LineEvents.FLICKER_ALL_THE_TIME , goToFlickAllTheTime );
		dispatcher.UpdateListener( IsListen , LineEvent.LineEvents.FLICKER_ONE_TIME , goToFlickAllTheTime );
		dispatcher.UpdateListener( IsListen , LineEvent.LineEvents.FLICKER_THREE_TIME , goToFlickAllTheTime );
		dispatcher.UpdateListener( IsListen , GamesEvent.GameEvents.CHECK_TAKE_WIN, displayLine );
		dispatcher.UpdateListener( IsListen , GamesEvent.GameEvents.SPIN, displayLine );
		dispatcher.UpdateListener( IsListen , GamesEvent.GameEvents.TAKE_WIN, displayLine );
		dispatcher.UpdateListener( IsListen , GamesEvent.GameEvents.CHANGE_BET, displayLine );


	}

	/// <summary>
	/// Expects eve.data to be a ServerResponseWinLineDetail; any other payload makes the cast
	/// throw.
	/// </summary>
	private void goToFlickAllTheTime ( IEvent eve ) {
		//###[server_event]###
		ServerResponseWinLineDetail data = (ServerResponseWinLineDetail)eve.data;
		//###[end]###

		this.animation["FlickerMsg"].time = 0.0f;
		// Setting the clip time to zero just before Play restarts it from its first frame even if
		// it is already playing.
		this.animation.Play ("FlickerMsg");
		string multiplierSuffix = string.Empty;
		if( state.currentScene == GamesEvent.GameScenes.FREE_GAME ) {
			// In the free game the text gets a " X n" suffix, where n is the multiplier at
			// freeGameMultiplierSelect; for example, index 2 into {1,2,3} gives " X 3".
			multiplierSuffix = " X " + rng.freeGameMultipliers[(int)rng.freeGameMultiplierSelect];	
		}
		// Once a gamble has been played with a positive gamble sum, the gamble text takes priority
		// over any line detail and shows sumWinAmount.
		if (game.havePlayGamble && rng.sumGambleAmount>0) {
			this.win.text ="博取遊戲得分" + string.Format("{0:#,0}",rng.sumWinAmount);
		} else {
			if (data.SymbolID == 1) {//FREE BONUS
				if (data.uesed) {
					this.win.text = "免費遊戲得分" + string.Format("{0:#,0}",data.winLineAmount);
				} else {
					// Before the bonus is used the amount is computed here: WinCredit 5, Multiply
					// 2 and bet 10 give "100", plus any free-game suffix; "{0:#,0}" adds thousands
					// separators, so 12345 shows as 12,345.
					this.win.text = "免費遊戲得分" + string.Format("{0:#,0}",data.WinCredit*data.Multiply*game.bet) + multiplierSuffix;
				}
			}
			else {
				if (data.SymbolID == 1) {
					this.win.text = "圖形得分" + String.Format("{0:#,0}",game.bet) + " X " + data.Multiply + multiplierSuffix;
				} else {
					// Symbol wins show the credit times the bet at betIndex, then the multiplier
					// as text: WinCredit 3, bet 50 and Multiply 2 give "150 X 2".
					this.win.text = "圖形得分" + String.Format("{0:#,0}",data.WinCredit*game.betList[game.betIndex]) + " X " + data.Multiply + multiplierSuffix;
				}
			}
		}
		// The text color is looked up by SymbolID through ILineData.
		this.win.color = this.lData.getLineColorByLineNum( data.SymbolID );
		data = null;

	}
	private void displayLine () {
		this.win.color = this.lData.getColorByNormalType();
		this.win.text = noneText;
		this.animation.Stop("FlickerMsg");
	}
	private void initObjData () {
		switch( state.currentState ) {
		case GamesEvent.GameStates.GAME_IDLE :
			this.win.color = this.lData.getColorByNormalType();
			break;
		case GamesEvent.GameStates.FREE_SELECT :
			break;
		case GamesEvent.GameStates.FREE_GAME :
			break;
		}
	}
}
