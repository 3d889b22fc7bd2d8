/*
 * Drives a single message line. SPIN and CHANGE_BET show the spin hint (lines times bet), NOT_WIN
 * and TAKE_WIN show "Game End" in the base game, and showing wins blanks the line. A language of
 * "tw" selects Chinese text; anything else selects English. initObjData sets the starting text
 * from the resumed or current state.
 */
using UnityEngine;
using static GamesEvent;
using strange.extensions.mediation.impl;

public class RightMsgMediator : CommonMediator
{
	[Inject]public RightMsgView view{ get; set;}
	[Inject]public ILineData lData{ get; set;}
	[Inject]public IMathRNG rng{ get; set;}
	[Inject]public IGameData game {get; set;}
	[Inject]public IRecoveryGameState recoveryState {get;set;}

	private TextMesh txt;
	public override void OnRegister()
	{
		txt = view.GetComponent<TextMesh> ();
		Listen (true);
		initObjData ();
	}

	public override void OnRemove()
	{
		Listen (false);
		txt = null;
	}

	private void Listen(bool IsListen){
		view.dispatcher.UpdateListener(IsListen,GameEvents.ON_DESTROY,OnRemove);
		dispatcher.UpdateListener(IsListen,GameEvents.SPIN,showSpinMsg);
		dispatcher.UpdateListener(IsListen,GameEvents.NOT_WIN,gameEnd);
		dispatcher.UpdateListener(IsListen,GameEvents.START_LISTENER_SHOW_WIN_DONE,showLinesWin);
		dispatcher.UpdateListener(IsListen,GameEvents.CHANGE_BET,showSpinMsg);
		dispatcher.UpdateListener(IsListen,GameEvents.TAKE_WIN,gameEnd);
	}

	private void showSpinMsg(){
		txt.text = getSpinMsgByLanguage();
	}

    private void gameEnd(){
		// Outside the base game, both end events clear the text instead.
		if(state.currentScene == GameScenes.BASE_GAME){
			txt.text = getGameEndByLanguage();
        }
        else
        {
			txt.text = string.Empty;
		}
	}

	private void showLinesWin(){
		txt.text = string.Empty;
	}

	/// <summary>
	/// On resume, the spin hint is only shown for the REEL_ROLLING and NO_FIVE_SYMBOL_IN_SCREEN
	/// saved states. Any other state leaves the text as authored.
	/// </summary>
	private void initObjData(){
		if (recoveryState.needRecovery) {
			if(recoveryState.currentState == (int)GameStates.REEL_ROLLING){
				txt.text = getSpinMsgByLanguage();
			}else if(recoveryState.currentState == (int)GameStates.NO_FIVE_SYMBOL_IN_SCREEN)
			{
				txt.text = getSpinMsgByLanguage();
			}
		}else{
			// Without recovery, the hint shows when the current state is REEL_ROLLING or
			// FREE_GAME.
			if(state.currentState == GameStates.REEL_ROLLING){
				txt.text = getSpinMsgByLanguage();
			}else if(state.currentState == GameStates.FREE_GAME)
			{
				txt.text = getSpinMsgByLanguage();
			}
		}
	}

	private string getSpinMsgByLanguage()
	{
		// The language match is exact and case-sensitive, so any other value, null included,
		// yields English.
		if(game.language == "tw"){
			// lineIndex and betIndex must be valid for their lists. A line value of 25 with a bet
			// of 2 gives "Play 25 points X 2".
			return "玩"+game.lineList[game.lineIndex]+"分 X "+game.betList[game.betIndex];
		}else
		{
			return "Play "+game.lineList[game.lineIndex]+" points X "+game.betList[game.betIndex];
		}
	}

	private string getGameEndByLanguage()
	{
		if(game.language == "tw"){
			return "遊戲結束";
		}else
		{
			return "Game End";
		}
	}
}
