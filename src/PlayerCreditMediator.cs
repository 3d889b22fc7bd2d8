/*
 * Shows the player's credit as cash divided by the denomination, and animates it with iTween when
 * gamble winnings or a jackpot hit are paid. showLinesWin and showJPWin start named value tweens
 * on the view object, and their update callback writes the floored value into the TextMesh.
 * haveTween records that a tween is running, so OnRemove and jumpToEnd can stop it by name. A
 * finished jackpot tween dispatches SHOW_HIT_JP_DONE, CANCEL_SHOW_WIN jumps the text to the final
 * gamble total, and CHANGE_CREDIT redraws the value from game.cash at any time.
 */
using System;

//Signal
using strange.extensions.mediation.impl;
using strange.extensions.dispatcher.eventdispatcher.api;


public class PlayerCreditMediator : CommonMediator {
	private UnityEngine.TextMesh credit;
	/// <summary>
	/// True from the start of a tween until its oncomplete callback runs or it is stopped.
	/// </summary>
	private bool haveTween;
	private UnityEngine.SpriteRenderer titleSr;
	[Inject] public PlayerCreditView view { get; set; }
	[Inject] public IMathRNG rng { get; set; }
	[Inject] public IRollWinTime rollTime { get; set; }
	[Inject] public IBaseGameHistory baseHistory { get; set; }
	[Inject] public IFreeGameHistory freeHistory { get; set; }
	[Inject] public IGambleGameHistory gambleHistory { get; set; }
	[Inject] public IRecoveryGameState recoveryState { get; set; }
	[Inject] public IBaseGameRecovery baseRecovery { get; set; }

	[Inject] public IJPPoolsData jpPools { get; set; }
	public override void OnRegister () {
		this.haveTween = false;
		this.titleSr = view.GetComponent<UnityEngine.SpriteRenderer>();
		this.credit = view.transform.FindChild("txt").GetComponent<UnityEngine.TextMesh>();
		this.credit.text = "0";
		this.Listen( true );
		
		this.initObjData ();
		// Flag on the shared objects marking that the credit display has registered.
		objs.playerCredit = true;
	}
	public override void OnRemove () {
		if( haveTween ) {
			haveTween = false;
			// Both names are stopped, since either tween may be the one running.
			iTween.StopByName( "runWinCreditItween" );
			iTween.StopByName( "runJpWinCreditItween" );
		}
		this.credit = null;
		this.titleSr.sprite = null;
		this.titleSr = null;
		this.Listen( false );
	}
	private void Listen( bool IsListen ) {
		view.dispatcher.UpdateListener( IsListen , GamesEvent.GameEvents.ON_DESTROY , OnRemove );
		dispatcher.UpdateListener( IsListen , GamesEvent.GameEvents.CHANGE_CREDIT , onChangeCredit );
		dispatcher.UpdateListener( IsListen , GamesEvent.GameEvents.START_LISTENER_SHOW_WIN_DONE , showLinesWin );
		dispatcher.UpdateListener( IsListen , GamesEvent.GameEvents.SHOW_HIT_JP , showJPWin );
		dispatcher.UpdateListener( IsListen , GamesEvent.GameEvents.CANCEL_SHOW_WIN , jumpToEnd );
	}
	private void onChangeCredit () {
		// The denomination is rounded to 3 places and the quotient to 4 before flooring; cash
		// 1234.5 with denom 0.1 gives 12345 even if the division lands just below it.
		this.credit.text = string.Format ("{0:#,0}",System.Math.Floor(System.Math.Round(game.cash/System.Math.Round(game.denom,3),4)));
	}
	public void showLinesWin () {
		// Animates only after a gamble with a positive win sum; otherwise the text is left
		// unchanged.
		if (game.havePlayGamble && rng.sumWinAmount > 0) {
			System.Collections.Hashtable tweenArg = new System.Collections.Hashtable ();
			double currentShowCredit = System.Math.Round(game.cash/System.Math.Round(game.denom,3),4);
			tweenArg.Add( "from" , currentShowCredit );
			// With no gamble amount the tween adds the win sum, for example shown 1000 plus 200
			// runs 1000 to 1200; otherwise it adds the gamble sum. The duration comes from
			// IRollWinTime for that amount.
			if (rng.sumGambleAmount == 0) {
				tweenArg.Add( "to" , currentShowCredit + rng.sumWinAmount );
				tweenArg.Add( "time" , rollTime.getRollingTimeByWinAmount (rng.sumWinAmount));
			} else {
				tweenArg.Add( "to" , currentShowCredit + rng.sumGambleAmount );
				tweenArg.Add( "time" , rollTime.getRollingTimeByWinAmount (rng.sumGambleAmount));
			}
			// iTween calls these callbacks by name on view.gameObject, so the private methods
			// below must keep these exact names.
			tweenArg.Add( "onupdate" , "tweenOnUpdateCallBack" );
			tweenArg.Add( "easetype" , iTween.EaseType.linear );
			tweenArg.Add( "name" , "runWinCreditItween" );
			tweenArg.Add ("oncomplete", "tweenOnCompleteCallBack");
			iTween.ValueTo( view.gameObject , tweenArg );
			haveTween = true;
		}
	}
	public void showJPWin () {
		double currentShowCredit = System.Math.Round(game.cash/System.Math.Round(game.denom,3),4);

		System.Collections.Hashtable tweenArg = new System.Collections.Hashtable ();
		tweenArg.Add( "from" , currentShowCredit );
		// The target is cash plus the jackpot pool amount, divided by the rounded denomination,
		// reached over a fixed 3 seconds.
		tweenArg.Add( "to" , System.Math.Round((game.cash + System.Convert.ToDouble(jpPools.currentShowHit.PoolAmt))/System.Math.Round(game.denom,3),4 ));
		tweenArg.Add( "time" , 3 );
		tweenArg.Add( "onupdate" , "tweenOnUpdateCallBack" );
		tweenArg.Add( "easetype" , iTween.EaseType.linear );
		tweenArg.Add( "name" , "runJpWinCreditItween" );
		tweenArg.Add ("oncomplete", "tweenJpOnCompleteCallBack");
		iTween.ValueTo( view.gameObject , tweenArg );
		haveTween = true;
	}
	private void tweenOnUpdateCallBack( float x ) {
		// Floors each step so the text shows only whole credits.
		credit.text = string.Format ("{0:#,0}",System.Math.Floor((double)x));
	}
	private void tweenOnCompleteCallBack(){
		haveTween = false;
	}
	private void tweenJpOnCompleteCallBack() {
		haveTween = false;
		// Signals that the jackpot display has finished; the line-win tween dispatches nothing
		// when done.
		this.dispatcher.Dispatch (GamesEvent.GameEvents.SHOW_HIT_JP_DONE);
	}

	/// <summary>
	/// Stops only the line-win tween and writes its end value directly, using the same target that
	/// showLinesWin computes.
	/// </summary>
	private void jumpToEnd () {
		if( haveTween ) {
			haveTween = false;
			iTween.StopByName( "runWinCreditItween" );
		}
		double currentShowCredit = System.Math.Round(game.cash/System.Math.Round(game.denom,3),4);

		// Without a gamble the text is left as it is.
		if ( game.havePlayGamble ) {
			if(rng.sumGambleAmount == 0) {
				credit.text = string.Format ("{0:#,0}",System.Math.Floor(currentShowCredit + rng.sumWinAmount));
			} else {
				credit.text = string.Format ("{0:#,0}",System.Math.Floor(currentShowCredit + rng.sumGambleAmount));
			}
		}
	}

	private void initObjData() {
		UnityEngine.Texture2D tex = null;

		// Uses the same rounding and flooring as onChangeCredit.
		credit.text =  string.Format ("{0:#,0}",System.Math.Floor(System.Math.Round(game.cash/System.Math.Round(game.denom,3),4)));
		// When recovering, the title comes from the recovered scene; otherwise it comes from the
		// current one. The gamble scene reads from gambleBundle.
		if( recoveryState.needRecovery ) {
			objs.recoveryCredit = true;
			if( recoveryState.currentScene == (int)GamesEvent.GameScenes.BASE_GAME ) {
				tex = objs.baseGameBundle.LoadAsset<UnityEngine.Texture2D>( "base_credit" );
			} else if( recoveryState.currentScene == (int)GamesEvent.GameScenes.FREE_GAME ) {
				tex = objs.freeGameBundle.LoadAsset<UnityEngine.Texture2D>( "free_credit" );
			} else if( recoveryState.currentScene == (int)GamesEvent.GameScenes.GAMBLE ) {
				tex = objs.gambleBundle.LoadAsset<UnityEngine.Texture2D>( "gamble_credit" );
			}
		} else if( state.currentScene == GamesEvent.GameScenes.BASE_GAME ) {
			tex = objs.baseGameBundle.LoadAsset<UnityEngine.Texture2D>( "base_credit" );
		} else if( state.currentScene == GamesEvent.GameScenes.FREE_GAME ) {
			tex = objs.freeGameBundle.LoadAsset<UnityEngine.Texture2D>( "free_credit" );
		} else if( state.currentScene == GamesEvent.GameScenes.GAMBLE ) {
			tex = objs.gambleBundle.LoadAsset<UnityEngine.Texture2D>( "gamble_credit" );
		}
		this.titleSr.sprite = UnityEngine.Sprite.Create(tex , new UnityEngine.Rect(0,0 , tex.width , tex.height ) , new UnityEngine.Vector2(0.5f, 0.5f) );
		tex = null;
	}

}
