/*
 * Toggles the game's voice level between muted and full on each press, keeping game.voiceIndex and
 * game.voiceLevel in step and showing the matching sprite. Other buttons read game.voiceLevel when
 * they play their sounds, and CHANG_VOICE is dispatched only after the new level has been stored.
 */
using UnityEngine;
using strange.extensions.mediation.impl;
using strange.extensions.dispatcher.eventdispatcher.api;

public class VoiceButtonMediator:CommonMediator
{
	[Inject]
	public VoiceButtonView view { get; set;}
	
	private Sprite[] voiceLevel;
	private AudioClip[] voiceAudio;
	private SpriteRenderer sp;
	private AudioSource audio;
	/// <summary>
	/// Volume for each voice index: index 0 gives 0 and index 1 gives 1.
	/// </summary>
	private float[] levles;
	
	public VoiceButtonMediator()
	{
	}
	
	public override void OnRegister()
	{
		levles = new float[]{0,1f};
		voiceLevel = new Sprite[2];
		voiceAudio = new AudioClip[2];
		for(byte i = 0;i<voiceLevel.Length;i++)
		{
			voiceLevel[i] = Resources.Load<Sprite>("Sprites/Basegame/voice_"+i);
			// Index 0 gets no clip because it is the muted level.
			if(i > 0)
			{
				voiceAudio[i] = Resources.Load<AudioClip>("Music/basegame/Voice"+i);
			}
		}
		
		sp = view.transform.FindChild("text").GetComponent<SpriteRenderer>();
		audio = view.GetComponent<AudioSource>();

		// The sprite starts from the stored voiceIndex, so the button matches a level chosen
		// earlier.
		sp.sprite = voiceLevel[game.voiceIndex];
		
		Listen(true);
	}
	
	public override void OnRemove()
	{
		levles = null;
		for(byte i = 0;i<voiceLevel.Length;i++)
		{
			voiceLevel[i] = null;
			voiceAudio[i] = null;
		}
		sp.sprite = null;
		sp = null;
		
		audio.Stop();
		audio.clip = null;
		audio = null;
		Listen(false);
	}
	
	private void Listen(bool IsListen)
	{
		view.dispatcher.UpdateListener(IsListen,GamesEvent.GameEvents.ON_DESTROY,OnRemove);
		view.dispatcher.UpdateListener(IsListen,ButtonEvent.ButtonEvents.AUTO_BUTTON_ON_CLICK,onClick);
	}
	
	private void onClick()
	{
		game.voiceIndex ++;
		
		// With two levels, index 1 plus one gives 2, which wraps to 0.
		if(game.voiceIndex >= voiceLevel.Length)
		{
			game.voiceIndex = 0;
		}
		
		sp.sprite = voiceLevel[game.voiceIndex];
		
		game.voiceLevel = levles[game.voiceIndex];
		
		// No confirmation sound is played when switching to the muted level.
		if(game.voiceIndex != 0)
		{
	        audio.clip = voiceAudio[game.voiceIndex];
	        audio.volume = game.voiceLevel;       
	        audio.Play();
		}
        
        
        dispatcher.Dispatch(ButtonEvent.ButtonEvents.CHANG_VOICE);
		
	}
}
