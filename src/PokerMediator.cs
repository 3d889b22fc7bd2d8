/*
 * Animates and voices the single gamble card. initData sets the starting pose: flying in face down
 * for a new round, or jumped to the opened pose with a known suit when reconnecting or replaying
 * history. Afterwards, ON_GET_GAMBLE_POKER deals a new card and ON_GET_GAMBLE_WIN_RESULT opens it.
 * CHANGE_POKER_COLOR from the view swaps the face to the suit taken from rng.
 */
using UnityEngine;
using strange.extensions.mediation.impl;
using strange.extensions.dispatcher.eventdispatcher.api;

public class PokerMediator : CommonMediator
{
	[Inject]
	public PokerView view { get; set; }
	
	[Inject]
	public IMathRNG rng {get;set;}
	
	[Inject]
	public IGambleGameHistory gambleHistory {get;set;}

	[Inject]
	public IRecoveryGameState recoveryState {get;set;}

	[Inject]
	public IGambleRecovery gambleRecovery { get; set; }

	private Animator animator;
	private SpriteRenderer sr;
	private AudioSource audio;
	private AudioClip flyAudio;
	private AudioClip openAudio;

	
	public override void OnRegister()
	{
		flyAudio = Resources.Load<AudioClip>("Music/gamble/FlyCard");
		openAudio = Resources.Load<AudioClip>("Music/gamble/OpenCard");

		animator = view.GetComponent<Animator>();
		audio = view.GetComponent<AudioSource>();
	
		sr = view.GetComponent<SpriteRenderer>();

		// Listeners are attached before initData sets the card's starting pose.
		Listen(true);

		initData();

	}
	

	/// <summary>
	/// Runs on ON_DESTROY: stops the sound and clears references, then unsubscribes.
	/// </summary>
	public override void OnRemove ()
	{
		flyAudio = null;
		openAudio = null;

		animator = null;
		audio.Stop();
		audio.clip = null;
		audio =  null;
		sr = null;

		Listen(false);
	}

	private void Listen(bool IsListen)
	{
		view.dispatcher.UpdateListener(IsListen,GamesEvent.GameEvents.ON_DESTROY,OnRemove);
		view.dispatcher.UpdateListener(IsListen,GamesEvent.GameEvents.CHANGE_POKER_COLOR,onChangeColor);

		dispatcher.UpdateListener(IsListen,GamesEvent.GameEvents.ON_GET_GAMBLE_POKER,startPlay);
		dispatcher.UpdateListener(IsListen,GamesEvent.GameEvents.ON_GET_GAMBLE_WIN_RESULT,onSelect);
	}
	
	/// <summary>
	/// Ignored while layer 0 is already in the PokerIn state, so a repeated event does not restart
	/// the fly-in. Otherwise the card turns face down and the fly sound plays.
	/// </summary>
	private void startPlay()
	{
		if(!animator.GetCurrentAnimatorStateInfo(0).IsName("PokerIn"))
		{
			sr.sprite = view.back;

			animator.SetTrigger("fly");
			audio.clip = flyAudio;
			audio.volume = game.voiceLevel;
			audio.Play();
		}
	}
	
	private void onSelect(IEvent evt)
	{
		Debug.Log("open carded....");
		animator.SetTrigger("open");
		audio.clip = openAudio;
		audio.volume = game.voiceLevel;
		audio.Play();

	}
	
	/// <summary>
	/// Maps rng.gamblePokerColor[0] to a suit sprite in the same order as GambleMediator: 0 spade,
	/// 1 heart, 2 diamond, 3 club. Any other value leaves the current sprite unchanged.
	/// </summary>
	private void onChangeColor()
	{
		switch(rng.gamblePokerColor[0])
		{
			case 0:
				sr.sprite = view.spade;
				break;
			case 1:
				sr.sprite = view.heart;
				break;
			case 2:
				sr.sprite = view.diamond;
				break;
			case 3:
				sr.sprite = view.club;
				break;
		}
	}

	private void initData()
	{
		if(recoveryState.needRecovery)
		{
			if(gambleRecovery.gambleState == (int)GamesEvent.GambleEvents.INIT)      //获奖重新开始小游戏
			{
				sr.sprite = view.back;
				
				animator.SetTrigger("fly");
				audio.clip = flyAudio;
				audio.volume = game.voiceLevel;
				audio.Play();
			}
			else if(gambleRecovery.gambleState == (int)GamesEvent.GambleEvents.GAMBLEING) 		 //中途重连
			{
				// With layer -1, Animator.Play uses the first layer holding PokerOpenDone, jumping
				// straight to the opened pose without the fly and open transitions.
				animator.Play("PokerOpenDone",-1);
			}
			else if(gambleRecovery.gambleState == (int)GamesEvent.GambleEvents.SHOW_RESULT)       //打开牌重连
			{
				animator.Play("PokerOpenDone",-1);
				
				switch(gambleRecovery.cardColor)
				{
				case 0:
					sr.sprite = view.spade;
					break;
				case 1:
					sr.sprite = view.heart;
					break;
				case 2:
					sr.sprite = view.diamond;
					break;
				case 3:
					sr.sprite = view.club;
					break;
				}
			}
		}
		else
		if(state.currentState == GamesEvent.GameStates.GAMBLE)
		{
			sr.sprite = view.back;

			animator.SetTrigger("fly");
			audio.clip = flyAudio;
			audio.volume = game.voiceLevel;
			audio.Play();


		}
		else
		{
			// Replays a saved round: the card appears already opened, showing the suit stored in
			// gambleHistory.
			animator.Play("PokerOpenDone",-1);

			switch(gambleHistory.cardColor)
			{
				case 0:
					sr.sprite = view.spade;
					break;
				case 1:
					sr.sprite = view.heart;
					break;
				case 2:
					sr.sprite = view.diamond;
					break;
				case 3:
					sr.sprite = view.club;
					break;
			}
		}
	}
	
}
