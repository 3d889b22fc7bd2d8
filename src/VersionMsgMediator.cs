/*
 * Writes "V" followed by game.gameVersion into the view's TextMesh once, at registration.
 * ON_DESTROY is its only listener, and it is used to unsubscribe.
 */
using UnityEngine;
using static GamesEvent;
using strange.extensions.mediation.impl;

public class VersionMsgMediator : CommonMediator
{
	[Inject]public VersionMsgView view{ get; set;}
	[Inject]public IGameData game {get;set;}

	private TextMesh txt;
	public override void OnRegister()
	{
		txt = view.GetComponent<TextMesh> ();
		txt.text = "V"+game.gameVersion;
		Listen (true);
	}

	public override void OnRemove()
	{
		Listen (false);
	}

	private void Listen(bool IsListen){
		view.dispatcher.UpdateListener(IsListen,GameEvents.ON_DESTROY,OnRemove);
	}
}
