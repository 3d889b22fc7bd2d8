/*
 * Shows the jackpot win panel. When a hit is waiting, it picks the pool's title sprite, counts the
 * amount up from 0 over three seconds while the text grows, runs two coin particle systems and
 * loops the jackpot sound. The haveTween flag marks the count as running, and clicks are ignored
 * while it is set. When the count ends, the collider is enabled. A click then dispatches
 * AFTER_TAKE_WIN_OVER in the JACKPOT state, or hides the panel when idle. Spin, denom and help
 * events also hide the panel.
 */
using UnityEngine;
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.mediation.impl;
using System.Collections;
using System;
using LitJson;

public class JPwinMediator:CommonMediator
{	
	/// <summary>
	/// Text put into the amount field whenever the panel is hidden.
	/// </summary>
	private string noneText = string.Empty;
	
	[Inject]
	public JPwinView view { get; set;}
	
	[Inject]
    public IMathRNG rng { get; set; }

    [Inject]
    public IRollWinTime rollTime { get; set; }
    
    [Inject]
    public IJPPoolsData jpPools { get; set; }
    
    private TextMesh currentWin;
    
    private MeshRenderer currentWinRenderer;
    
    private SpriteRenderer title;
    
    private SpriteRenderer txt;
    
    private SpriteRenderer mask;
    
    private ParticleSystem partic;
    
    private ParticleSystem particRight;
    
    private AudioSource audio;
	
	private AudioClip scoring;
	
	private AudioClip scoringEnd;
	
    /// <summary>
    /// Set from the start of the count until its completion callback, hideBigWin or OnRemove clears
    /// it; it blocks clicks and tells those methods there are named tweens to stop.
    /// </summary>
    private bool haveTween;
	
	/// <summary>
	/// Title sprites in the same order as jpPools.PoolID, built by initData.
	/// </summary>
	private Sprite[] poolTxts;
	
    protected BoxCollider2D collider;

	public JPwinMediator()
	{
	}
	
	public override void OnRegister()
	{
		collider = view.GetComponent<BoxCollider2D>();
        // Kept off until the count finishes, because Unity sends OnMouseDown only through an
        // enabled collider.
        collider.enabled = false;
        
        title = view.GetComponent<SpriteRenderer>();
		
		scoring = Resources.Load<AudioClip>("Music/basegame/HitJackpot");
		
		scoringEnd = Resources.Load<AudioClip>("Music/basegame/top_award_end");
		
		audio = view.GetComponent<AudioSource>();
		
        txt = view.transform.FindChild("txt").GetComponent<SpriteRenderer>();
        
        mask = view.transform.FindChild("mask").GetComponent<SpriteRenderer>();
        
        currentWin = view.transform.FindChild("amount").GetComponent<TextMesh>();
       
        currentWinRenderer = view.transform.FindChild("amount").GetComponent<MeshRenderer>();
        
        partic = view.transform.FindChild("CoinParticleSystem").GetComponent<ParticleSystem>();
        
        particRight = view.transform.FindChild("CoinParticleSystem_right").GetComponent<ParticleSystem>();
        
        
		initData();
		
		Listen(true);
		
	}
	
	public override void OnRemove()
	{
		if(haveTween)
		{
			haveTween = false;

			// Stops both tweens by the names given in startPlay, so their callbacks no longer
			// touch the fields set to null below.
			iTween.StopByName("runJPWinSizeItween");
			iTween.StopByName("runJPWinItween");
		}
		
        collider = null;
        title = null;
		scoring = scoringEnd = null;
		audio = null;
		mask = null;
		txt = null;
        currentWin = null;
        currentWinRenderer = null;
        // Particles are stopped and cleared before their references are dropped, so no coins stay
        // on screen.
        partic.Stop();
        partic.Clear();
        partic = null;
        particRight.Stop();
        particRight.Clear();
        particRight = null;
        
		Listen(false);
	}
	
	private void Listen(bool IsListen)
	{
		view.dispatcher.UpdateListener(IsListen,GamesEvent.GameEvents.ON_DESTROY,OnRemove);
		// NOT_WIN and SHOW_HIT_JP both lead to startPlay, which does its own scene, state and
		// pending hit checks.
		dispatcher.UpdateListener(IsListen,GamesEvent.GameEvents.NOT_WIN,startPlay);
		dispatcher.UpdateListener(IsListen,GamesEvent.GameEvents.SHOW_HIT_JP,startPlay);
		dispatcher.UpdateListener(IsListen,GamesEvent.GameEvents.CHECK_SPIN,hideBigWin);
		dispatcher.UpdateListener(IsListen,GamesEvent.GameEvents.CHANGE_TO_DENOM,hideBigWin);
		dispatcher.UpdateListener(IsListen,GamesEvent.GameEvents.CREATE_HELP,hideBigWin);
		view.dispatcher.UpdateListener(IsListen,ButtonEvent.ButtonEvents.AUTO_BUTTON_ON_CLICK,onClick);
	}
	
	private void onClick()
	{
		// Clicks during the count do nothing.
		if(!haveTween)
        {
            if (state.currentState == GamesEvent.GameStates.JACKPOT)
            {
                if(jpPools.currentShowHit != null && !jpPools.showingHitJp)
                {
                    dispatcher.Dispatch(GamesEvent.GameEvents.AFTER_TAKE_WIN_OVER);
                }
            }
            else if (state.currentState == GamesEvent.GameStates.GAME_IDLE)
            {
                hideBigWin();
            }
        }
	}
	
	private void startPlay()
	{
		// Runs only in the base game, in the idle or jackpot state, and only when there is a hit
		// that is not flagged as already showing.
		if(state.currentScene == GamesEvent.GameScenes.BASE_GAME)
		{
			if(state.currentState == GamesEvent.GameStates.GAME_IDLE || state.currentState == GamesEvent.GameStates.JACKPOT)
			{
				if(jpPools.currentShowHit != null && !jpPools.showingHitJp)
				{
					// Looks for the hit's pool ID among PoolID and uses its position as the index
					// into poolTxts. If no ID matches, the previous text is kept.
					for(int i = 0; i < jpPools.PoolID.Length; i++)
					{
						if(jpPools.PoolID[i] == jpPools.currentShowHit.PoolID)
						{
							txt.sprite = poolTxts[i];
							break;
						}
					}
					
					txt.enabled = true;
                    // The amount renderer stays off until the first size update turns it on again
                    // together with the title and mask.
                    currentWinRenderer.enabled = false;
                    partic.Play();
                    partic.enableEmission = true;
                    particRight.Play();
                    particRight.enableEmission = true;
                    
                    Hashtable ht = new Hashtable();
                    ht.Add("from", 0);
                    // iTween calls the named callbacks on view.gameObject by message. The amount
                    // tween runs from 0 to the pool amount in 3 seconds, and its completion
                    // callback enables clicks.
                    ht.Add("to", Convert.ToDouble(jpPools.currentShowHit.PoolAmt));
                    ht.Add("time", 3);
                    ht.Add("onupdate", "tweenOnUpdateCallBack");
                    ht.Add("easetype", iTween.EaseType.easeOutCirc);
                    ht.Add("name", "runJPWinItween");
                    ht.Add("oncomplete", "tweenOnCompleteCallBack");
                    
                    iTween.ValueTo(view.gameObject, ht);
                    
                    Hashtable ht2 = new Hashtable();
                    // The size tween grows the character size from 0.3 to 0.4 over the same 3
                    // seconds; it has no completion callback, so only the amount tween ends the
                    // count.
                    ht2.Add("from", 0.3);
                    ht2.Add("to", 0.4);
                    ht2.Add("time", 3);
                    ht2.Add("onupdate", "tweenOnUpdateSizeCallBack");
                    ht2.Add("easetype", iTween.EaseType.easeOutCirc);
                    ht2.Add("name", "runJPWinSizeItween");
                    
                    iTween.ValueTo(view.gameObject, ht2);
					
					audio.clip = scoring;
                    // The jackpot sound loops until hideBigWin stops the source.
                    audio.loop = true;
                    audio.volume = game.voiceLevel;
					audio.Play();
					
					haveTween = true;
				}
			}
		}
	}
	
	private void hideBigWin()
	{
        // Also the only place that switches the title and mask off again after the size updates
        // have switched them on.
        collider.enabled = false;
		txt.enabled = false;
		currentWin.text = noneText;
		currentWinRenderer.enabled = false;
        if(haveTween)
		{
			haveTween = false;

			iTween.StopByName("runJPWinSizeItween");
			iTween.StopByName("runJPWinItween");
		}
		
		title.enabled = mask.enabled = false;

        partic.Stop();
        partic.enableEmission = false;
        particRight.Stop();
        particRight.enableEmission = false;

        audio.Stop();
	}
    
    private void tweenOnUpdateCallBack(float x){
        // Groups thousands and drops decimals, so 12345.6 shows as 12,346.
        currentWin.text = String.Format("{0:#,0}",x);
    }
    
    private void tweenOnCompleteCallBack()
    {
        // Clicks become possible only once the amount has reached its target.
        collider.enabled = true;
        haveTween = false;
    }

    private void tweenOnUpdateSizeCallBack(float x){
        // Runs on every size step, so the amount, title and mask all appear on the first frame of
        // the count.
        currentWinRenderer.enabled = true;
		title.enabled = mask.enabled = true;
        currentWin.characterSize = x;
    }
	
	private void initData()
	{
		Texture2D t = null;
		
		// When there are no pool IDs, poolTxts is never created.
		if(jpPools.PoolID != null)
		{
			poolTxts = new Sprite[jpPools.PoolID.Length];
			for(byte i =0;i<jpPools.PoolID.Length;i++)
			{
				// The texture name is the upper-cased pool name plus _JpWin_text, so a pool named
				// mini loads MINI_JpWin_text.
				t = objs.baseGameBundle.LoadAsset<Texture2D>(jpPools.PoolName[i].ToUpper()+"_JpWin_text");
				poolTxts[i] = Sprite.Create(t, new Rect(0,0,t.width,t.height), new Vector2(0.5f, 0.5f));
			}
		}
	}
}
