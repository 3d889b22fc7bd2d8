/*
 * Shows a jackpot-hit mark for hits taken from jpPools.hitJPQueue, with currentShowHit and
 * showingHitJp in jpPools as shared state. ON_GET_HIT_JP dequeues a hit and shows the mark; the
 * HitJp animation and SHOW_HIT_JP follow later on NOT_WIN or AFTER_TAKE_WIN_OVER. SHOW_HIT_JP_DONE
 * hides the mark, and every step acts only in the base game scene.
 */
using static GamesEvent;
using GameWebSocketServer;
using strange.extensions.mediation.impl;
using UnityEngine;

public class JpHitMarkMediator : CommonMediator
{

	[Inject] 
	public JpHitMarkView view { get; set; }

	[Inject]
	public IBaseGameHistory baseHistory	{ get; set; }

	[Inject]
	public IRecoveryGameState recoveryState		{get;set;}

	[Inject]
	public IJPPoolsData jpPools { get; set; }

	protected SpriteRenderer titleSr;
	protected Animator animator;

	public override void OnRegister ()
	{
		titleSr = view.GetComponent<SpriteRenderer> ();
		animator = this.gameObject.GetComponent<Animator> ();
		Listen (true);

		initObjData ();
	}

	public override void OnRemove ()
	{
		titleSr.sprite = null;
		animator = null;
		titleSr = null;
		Listen (false);
	}

	private void Listen(bool IsListen)
	{
		view.dispatcher.UpdateListener(IsListen, GamesEvent.GameEvents.ON_DESTROY, OnRemove);
		dispatcher.UpdateListener(IsListen, GamesEvent.GameEvents.ON_GET_HIT_JP, showHitJpMark);
		dispatcher.UpdateListener(IsListen, GamesEvent.GameEvents.SHOW_HIT_JP_DONE, hideHitJpMark);

		dispatcher.UpdateListener(IsListen, GamesEvent.GameEvents.NOT_WIN, startShowHitJp);
		dispatcher.UpdateListener(IsListen, GamesEvent.GameEvents.AFTER_TAKE_WIN_OVER, startShowHitJp);

		dispatcher.UpdateListener(IsListen, GamesEvent.GameEvents.LOCK, locked);

	}
		

	public void showHitJpMark(){
		// A second hit is not dequeued while one is pending or showing, so it stays in the queue.
		if (state.currentScene == GameScenes.BASE_GAME && jpPools.currentShowHit == null && !jpPools.showingHitJp) {
			jpPools.currentShowHit = (ServerRequestJackpotHit)jpPools.hitJPQueue.Dequeue ();
			titleSr.enabled = true;

			// In GAME_IDLE or JACKPOT the mark plays at once; otherwise it waits for NOT_WIN or
			// AFTER_TAKE_WIN_OVER.
			if ((state.currentState == GamesEvent.GameStates.GAME_IDLE)
				|| state.currentState == GameStates.JACKPOT) {
				startShowHitJp ();
			}
		}
	}

	public void startShowHitJp(){
		if (state.currentScene == GameScenes.BASE_GAME && jpPools.currentShowHit != null && !jpPools.showingHitJp) {
			animator.PlayInFixedTime ("HitJp",-1);
			dispatcher.Dispatch (GamesEvent.GameEvents.SHOW_HIT_JP);
			// showingHitJp blocks both further dequeues and replays, and this mediator never
			// clears it.
			jpPools.showingHitJp = true;		
		}
	}

	public void hideHitJpMark(){
		// Only the sprite and animator are reset; currentShowHit and showingHitJp keep their
		// values.
		if (state.currentScene == GameScenes.BASE_GAME) {
			titleSr.enabled = false;
			animator.PlayInFixedTime ("Idle",-1);
		}
	}
		

	private void initObjData(){

		// A hit taken but not yet played shows the mark again when the mediator is recreated;
		// playback then waits for a later trigger.
		if (jpPools.currentShowHit != null && !jpPools.showingHitJp) {
			titleSr.enabled = true;
		} 
	}

	private void locked(){
		
	}

}
