/*
 * Holds the card's back and suit sprites and relays its events. Destruction and changePoker
 * dispatch to the view-local dispatcher that PokerMediator listens on, while pokerOpenDone raises
 * POKER_OPENED on the context dispatcher.
 */
using UnityEngine;
using strange.extensions.mediation.impl;
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.context.api;


public class PokerView : View {

	public Sprite back;
	public Sprite club;
	public Sprite diamond;
	public Sprite spade;
	public Sprite heart;

	[Inject]
	public IEventDispatcher dispatcher { get; set;}
	
	[Inject(ContextKeys.CONTEXT_DISPATCHER)]
	public IEventDispatcher contextDispatcher { get; set; }
	

	private void OnDestroy()
	{
		dispatcher.Dispatch(GamesEvent.GameEvents.ON_DESTROY);
	}
	
	public void changePoker()
	{
		dispatcher.Dispatch(GamesEvent.GameEvents.CHANGE_POKER_COLOR);
	}
	
	public void pokerOpenDone()
	{
		contextDispatcher.Dispatch(GamesEvent.GameEvents.POKER_OPENED);
	}
}
