/*
 * Cycles the game speed through Time.timeScale values 1, 2 and 3 on each press, then shows the
 * sprite and plays the voice clip for the new level. Sprites come from the base or free game
 * bundle, depending on the scene at registration. The starting sprite is taken from the current
 * timeScale, so the button matches a speed set earlier. Presses count only in the free game, or in
 * the base game while it is idle.
 */
using UnityEngine;
using strange.extensions.mediation.impl;
using strange.extensions.dispatcher.eventdispatcher.api;

public class SpeedButtonMediator:CommonMediator
{
	[Inject]
	public SpeedButtonView view { get; set;}
	
	protected Sprite[] speedLevel;
	
	protected AudioClip[] speedAudio;
	
	protected SpriteRenderer sp;
	
	protected AudioSource audio;
	
	public SpeedButtonMediator()
	{
	}
	
	public override void OnRegister()
	{
		sp = view.GetComponent<SpriteRenderer>();
		audio = view.GetComponent<AudioSource>();
		Listen(true);
		
		if(state.currentScene == GamesEvent.GameScenes.FREE_GAME)
		{
			objs.speedBtn = true;
		}
		
		initObjData();
	}
	
	public override void OnRemove()
	{
		for(byte i = 0;i<speedLevel.Length;i++)
		{
			Destroy(speedLevel[i]);
			speedLevel[i] = null;
			speedAudio[i] = null;
		}
		sp.sprite = null;
		sp = null;
		audio.Stop();
		audio.clip = null;
		audio = null;
		Listen(false);
	}
	
	protected void Listen(bool IsListen)
	{
		view.dispatcher.UpdateListener(IsListen,GamesEvent.GameEvents.ON_DESTROY,OnRemove);
		view.dispatcher.UpdateListener(IsListen,ButtonEvent.ButtonEvents.AUTO_BUTTON_ON_CLICK,onClick);
	}
	
	protected virtual void onClick()
	{
		if(state.currentScene == GamesEvent.GameScenes.FREE_GAME 
		|| (state.currentScene == GamesEvent.GameScenes.BASE_GAME && state.currentState == GamesEvent.GameStates.GAME_IDLE))
		{
			byte cur = System.Convert.ToByte(Time.timeScale);
	        
	        // With timeScale 3 the level becomes 4, which wraps to 1; with timeScale 1 it becomes
	        // 2.
	        cur ++;
	        
	        if(cur >= 4)
	        {
	        	cur = 1;
	        }
	        
			Time.timeScale = cur;
			
			// Time.timeScale is set before the sprite and clip, which share the same index.
			sp.sprite = speedLevel[cur];
			
			audio.clip = speedAudio[cur];
	        audio.volume = game.voiceLevel;       
	        audio.Play();
		}
	}
	
	protected virtual void initObjData()
	{
		speedLevel = new Sprite[4];//0为不加速，1-3为3种加速
		
		speedAudio = new AudioClip[4];//0为不加速，1-3为3种加速
		
		Texture2D t;
		
		for(byte i = 1;i<speedLevel.Length;i++)
		{
			if(state.currentScene == GamesEvent.GameScenes.BASE_GAME)
			{
				t = objs.baseGameBundle.LoadAsset<Texture2D>("speed_"+i);
				
			}else 
			{
				t = objs.freeGameBundle.LoadAsset<Texture2D>("free_speed_"+i);
			}
			
			// A pivot of (0,1) anchors each sprite at its top left corner.
			speedLevel[i] = Sprite.Create(t, new Rect(0,0,t.width,t.height), new Vector2(0,1f));
			
			speedAudio[i] = Resources.Load<AudioClip>("Music/basegame/Voice"+i);
		}		
		
		// A timeScale of 4 or more has no matching slot, so the sprite is left unchanged.
		if(System.Convert.ToByte(Time.timeScale) < 4)
		{
			sp.sprite = speedLevel[System.Convert.ToByte(Time.timeScale)];//0为不加速，1-3为3种加速
		}
		
		t = null;
	}
}
