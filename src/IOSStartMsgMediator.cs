/*
 * Shows or hides a start board chosen by game.iosStartMsg: "fun" and "real" each reveal the
 * background with their own sprite and enable the cancel hit area, and any other value hides the
 * whole board. HIDE_IOS_START_BOARD hides it later; removal clears the sprites.
 */
using static SystemEvent;
using static GamesEvent;
using strange.extensions.mediation.impl;
using UnityEngine;

public class IOSStartMsgMediator : CommonMediator
{

	[Inject] 
	public IOSStartMsgView view { get; set; }

	private SpriteRenderer sr;
	private SpriteRenderer funSr;
	private SpriteRenderer realSr;
	private SpriteRenderer cancelSr;
	private CircleCollider2D cancelCollider;

	public override void OnRegister ()
	{
		dispatcher.Dispatch (SystemEvents.INIT_LOG, "IOSStartMsgMediator OnRegister");
		sr = view.transform.GetComponent<SpriteRenderer> ();
		funSr = view.transform.FindChild ("fun").GetComponent<SpriteRenderer> ();
		realSr = view.transform.FindChild ("real").GetComponent<SpriteRenderer> ();
		cancelSr = view.transform.FindChild ("Cancel").GetComponent<SpriteRenderer> ();
		cancelCollider = view.transform.FindChild ("Cancel").GetComponent<CircleCollider2D> ();
		Listen (true);
		initObjData ();
	}

	private void Listen(bool IsListen)
	{
		view.dispatcher.UpdateListener(IsListen, GamesEvent.GameEvents.ON_DESTROY, OnRemove);
		dispatcher.UpdateListener (IsListen, SystemEvents.HIDE_IOS_START_BOARD, hideBoard);
	}

	public override void OnRemove ()
	{
		Listen (false);
		sr.sprite = null;
		funSr.sprite = null;
		realSr.sprite = null;
		sr = null;
		funSr = null;
		realSr = null;
		cancelSr = null;
		cancelCollider = null;
	}

	private void hideBoard(){
		// The chained assignment sets all five components, the collider included, to false in one
		// statement.
		cancelCollider.enabled = sr.enabled = funSr.enabled = cancelSr.enabled = realSr.enabled = false;
	}

	private void initObjData(){
		
		// The null checks keep Equals from being called on a missing value.
		if (game.iosStartMsg != null && game.iosStartMsg.Equals ("fun")) {
			sr.enabled = funSr.enabled = true;
			cancelSr.enabled = true;
			cancelCollider.enabled = true;
		} else if (game.iosStartMsg != null && game.iosStartMsg.Equals ("real")) {
			sr.enabled = realSr.enabled = true;
			cancelCollider.enabled = true;
		} else {
			hideBoard ();
		}
	}

}
