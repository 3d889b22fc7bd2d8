/*
 * Keeps the view's TextMesh in step with the spin cycle: a luck message on SPIN, a win caption
 * when the win display starts, and an empty text on NOT_WIN or TAKE_WIN. At registration it
 * restores the text from the recovered or current game state.
 */
using static GamesEvent;
using strange.extensions.mediation.impl;
using System;
using UnityEngine;


public class CenterMsgMediator : CommonMediator
{
	[Inject]
	public CenterMsgView view			{get;set;}

	[Inject]
	public ILineData lData 				{get;set;}

	[Inject]
	public IMathRNG rng					{get;set;}

	[Inject]
	public IGameData game				{get;set;}

	[Inject]
	public IRecoveryGameState recoveryState		{ get; set; }

	private TextMesh txt;

	public override void OnRegister ()
	{
		txt = view.GetComponent<TextMesh> ();

		Listen (true);

		initObjData ();

	}

	public override void OnRemove ()
	{
		txt = null;
		Listen (false);
	}
		
	private void Listen(bool IsListen)
	{
		view.dispatcher.UpdateListener(IsListen, GameEvents.ON_DESTROY, OnRemove);
		dispatcher.UpdateListener(IsListen, GameEvents.SPIN, showSpinMsg);
		dispatcher.UpdateListener(IsListen, GameEvents.NOT_WIN, gameEnd);
		dispatcher.UpdateListener(IsListen, GameEvents.START_LISTENER_SHOW_WIN_DONE, showLinesWin);
		dispatcher.UpdateListener(IsListen, GameEvents.TAKE_WIN, gameEnd);
	}

	private void showSpinMsg(){
		txt.text = getSpinMsgByLanguage ();
	}

	private void gameEnd() {
		txt.text = string.Empty;
	}

	private void showLinesWin(){
		txt.text = getLinesWinByLanguage ();
	}



	private void initObjData() {
		

		// On recovery only GAME_IDLE and REEL_ROLLING set the text; the recovered state is held as
		// an int, hence the casts.
		if(recoveryState.needRecovery){
			
			if(recoveryState.currentState == (int)GamesEvent.GameStates.GAME_IDLE){
				txt.text = string.Empty;
			}
			
			if(recoveryState.currentState == (int)GamesEvent.GameStates.REEL_ROLLING){
				txt.text = getSpinMsgByLanguage();
			}
			
			
		}else{
			// Outside recovery only GAME_IDLE and FREE_GAME clear the text; any other state keeps
			// whatever the TextMesh already holds.
			if (state.currentState == GamesEvent.GameStates.GAME_IDLE) {
				txt.text = string.Empty;
			} else if (state.currentState == GamesEvent.GameStates.FREE_GAME) {
				txt.text = string.Empty;
			}
		}
		
		
	}
	
	private string getSpinMsgByLanguage(){
		
		// Equals is case-sensitive, so only the exact value "tw" selects the Chinese text; "TW" or
		// any other value falls back to English.
		if (game.language.Equals ("tw")) {
			return "祝好運";
		} else {
			return "Good Luck";
		} 
	}
	


	/// <summary>
	/// Follows the same language rule as getSpinMsgByLanguage, for the caption shown when the line
	/// wins start.
	/// </summary>
	private string getLinesWinByLanguage(){

		if (game.language.Equals ("tw")) {
			return "遊戲中獎";
		} else {
			return "Game Pays";
		} 
	}



	
}
