/*
 * Shows jackpot-hit broadcasts one at a time from the shared jpPools.brocastJPQueue. Each
 * ON_GET_JP_BROCAST takes the next entry only when none is showing, writes its message, restarts
 * the animation and starts a five-second coroutine; hideHitJpMark then clears the current entry
 * and raises ON_GET_JP_BROCAST again while entries remain. Nothing is set up unless the player
 * uses jackpots.
 */
using System.Collections;
using System.Collections.Generic;
using static GamesEvent;
using GameWebSocketServer;
using strange.extensions.mediation.impl;
using UnityEngine;

public class JpHitBrocastMediator : CommonMediator
{

	[Inject] 
	public JpHitBrocastView view { get; set; }

	[Inject]
	public IBaseGameHistory baseHistory	{ get; set; }

	[Inject]
	public IRecoveryGameState recoveryState		{get;set;}

	[Inject]
	public IJPPoolsData jpPools { get; set; }

	[Inject]
	public IPlayerData player { get; set; }

	protected SpriteRenderer titleSr;
	protected Animation animation;
	protected TextMesh msg;
	protected IEnumerator loop;
	protected Vector3 zero;

	public override void OnRegister ()
	{

		if(player.playerIsUseJackpot){
			titleSr = view.GetComponent<SpriteRenderer> ();
			animation = this.gameObject.GetComponent<Animation> ();

			msg = view.transform.FindChild ("txt").GetComponent<TextMesh> ();

			// zero holds a 90-degree turn about X that hideHitJpMark adds to the view's rotation
			// each time it runs.
			zero = new Vector3 (90f, 0f, 0f);

			Listen (true);

			initObjData ();
		}
	}

	public override void OnRemove ()
	{

		titleSr.sprite = null;
		animation = null;
		titleSr = null;
		Listen (false);
		if (loop != null) {
			view.StopCoroutine (loop);
		}
	}

	private void Listen(bool IsListen)
	{
		view.dispatcher.UpdateListener(IsListen, GamesEvent.GameEvents.ON_DESTROY, OnRemove);
		dispatcher.UpdateListener(IsListen, GamesEvent.GameEvents.ON_GET_JP_BROCAST, startShowHitJp);
		dispatcher.UpdateListener(IsListen, GamesEvent.GameEvents.LOCK, locked);

	}
		

	public void startShowHitJp(){
		if (jpPools.brocastJPQueue.Count() > 0 && jpPools.currentShowJPBrocast == null) {
			jpPools.currentShowJPBrocast = (ServerRequestJackpotHitBrocast)jpPools.brocastJPQueue.Dequeue ();

			// The amount is scaled by playerCurrencyRatio and formatted with group separators and
			// up to two decimals, e.g. 12345.678 at ratio 1 shows as 12,345.68.
			msg.text = "Jackpot Winner " + jpPools.currentShowJPBrocast.PlayerName + " win " + jpPools.currentShowJPBrocast.PoolName + " " + string.Format("{0:#,0.##}", jpPools.currentShowJPBrocast.PoolAmt * player.playerCurrencyRatio);
		
			// Setting the clip time to zero before Play restarts the animation from its first
			// frame even if it was already playing.
			animation ["JPBrocastAnimation"].time = 0.0f;
			animation.Play ("JPBrocastAnimation");
			// loop keeps the coroutine so OnRemove can stop it before it calls hideHitJpMark on a
			// removed mediator.
			loop = timeOver ();
			view.StartCoroutine (loop);
		} 
	}
		

	public void hideHitJpMark(){

		titleSr.enabled = false;

		animation.Stop ();

		view.transform.Rotate (zero);
		jpPools.currentShowJPBrocast = null;


		if (jpPools.brocastJPQueue.Count () > 0) {
			dispatcher.Dispatch (GameEvents.ON_GET_JP_BROCAST);
		}
	}


	protected IEnumerator timeOver() {

		yield return new WaitForSeconds (5.0f);

		hideHitJpMark ();
	}

	private void initObjData(){

		// Listen has already run, so the ON_GET_JP_BROCAST raised here reaches this mediator's own
		// startShowHitJp; an entry already marked current is replayed from the start instead.
		if (jpPools.brocastJPQueue != null && jpPools.brocastJPQueue.Count() > 0 && jpPools.currentShowJPBrocast == null) {
			dispatcher.Dispatch (GameEvents.ON_GET_JP_BROCAST);
		} else if(jpPools.currentShowJPBrocast != null) {
			msg.text = "Jackpot Winner " + jpPools.currentShowJPBrocast.PlayerName + " win " + jpPools.currentShowJPBrocast.PoolName + " " + string.Format("{0:#,0.##}", jpPools.currentShowJPBrocast.PoolAmt * player.playerCurrencyRatio);

			animation ["JPBrocastAnimation"].time = 0.0f;
			animation.Play ("JPBrocastAnimation");
			loop = timeOver ();
			view.StartCoroutine (loop);
		}
	}

	private void locked(){
		
	}

}
