/*
 * Shows the game sequence number from the RNG data in a TextMesh after reel results arrive and on
 * return to the base game, and blanks it when a spin starts.
 */
using static GamesEvent;
using strange.extensions.mediation.impl;
using UnityEngine;


public class GameSeqMsgMediator : CommonMediator
{
	[Inject]
	public GameSeqMsgView view			{get;set;}

	[Inject]
	public IMathRNG rng					{get;set;}
		
	private TextMesh txt;

	public override void OnRegister ()
	{
		txt = view.GetComponent<TextMesh> ();
		// Starts blank so no stale number shows before the first reel result.
		txt.text = string.Empty;
		Listen (true);
	}

	public override void OnRemove ()
	{

		Listen (false);
	}
		
	private void Listen(bool IsListen)
	{
		view.dispatcher.UpdateListener(IsListen,  GameEvents.ON_DESTROY, OnRemove);
		dispatcher.UpdateListener(IsListen,  ReelEvent.ReelEvents.GET_REEL_RNG, showSpinMsg);
		dispatcher.UpdateListener(IsListen,  GameEvents.SPIN, hideSpinMsg);
		dispatcher.UpdateListener(IsListen,  GameEvents.ON_BASE_GAME, showSpinMsg);
	}

	private void showSpinMsg(){
		txt.text = rng.gameSeqNum;
	}

	private void hideSpinMsg(){
		txt.text = string.Empty;		
	}

}
