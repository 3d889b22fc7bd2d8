/*
 * Runs the gamble screen. OnRegister finds the child text and sprite objects, loads their textures
 * from objs.gambleBundle and the suit sprites from Resources, then fills them through initData
 * from one of three sources: recovery data, the live rng state, or a saved gambleHistory record.
 * After that the screen reacts to dispatched events. START_PLAY_GAMBLE copies current values into
 * gambleHistory. POKER_OPENED refreshes the ten history slots and the win texts. A finished round
 * waits two seconds before asking to return to the base game. OnRemove releases references and
 * unsubscribes.
 */
using UnityEngine;
using strange.extensions.mediation.impl;
using strange.extensions.dispatcher.eventdispatcher.api;
using System.Collections;

public class GambleMediator : CommonMediator
{
	[Inject]
	public GambleView view { get; set;}

	[Inject]
	public IMathRNG rng { get; set;}

	[Inject]
	public IRecoveryGameState recoveryState {get;set;}

	[Inject]
	public IGambleGameHistory gambleHistory { get; set;}

	[Inject]
	public IGambleRecovery gambleRecovery { get; set; }

	/// <summary>
	/// Text fields for the current stake, its doubled value and the two limits, formatted with
	/// "{0:#,0}", which groups digits, so 1234567 shows as 1,234,567 under a culture that uses
	/// commas.
	/// </summary>
	private TextMesh currentWin;
	private TextMesh doubleWin;
	private TextMesh timeLimitText;
	private TextMesh winLimitText;

	/// <summary>
	/// Suit sprites indexed by card value: 0 spade, 1 heart, 2 diamond, 3 club. PokerMediator maps
	/// values to its own sprites in the same order, so both show the same suit for a value.
	/// </summary>
	private Sprite[] symbolSprites;
	private Sprite[] startMsgs;
	/// <summary>
	/// History slot renderers created by initData; setHistory only toggles and re-skins them, so
	/// initData must have run first.
	/// </summary>
	private SpriteRenderer[] historys;

	private SpriteRenderer historyTitle;

	private SpriteRenderer startMsg;
	private SpriteRenderer selectMsg;
	private SpriteRenderer gameOverMsg;
	private SpriteRenderer doubleWinTitle;
	private SpriteRenderer currentWinTitle;
	private SpriteRenderer help;

	private AudioSource overAudio;

	/// <summary>
	/// Loaded in OnRegister and instantiated once per history slot.
	/// </summary>
	private Object prefab;

	/// <summary>
	/// Which of the two startMsgs frames loopStartMsg is showing; it flips between 0 and 1.
	/// </summary>
	private int index = 0;

	/// <summary>
	/// Keeps loopStartMsg running; the LOCK event and OnRemove clear it, which ends the coroutine
	/// after its current wait.
	/// </summary>
	private bool needLoop;
	

	/// <summary>
	/// The order matters: initData reads every renderer, text and sprite array set up above, so it
	/// must come after them. Listeners are attached only at the end, once the screen is built.
	/// </summary>
	public override void OnRegister()
	{	
		prefab = Resources.Load<GameObject>("Prefabs/SlotGame/HistoryPokerSymbol");
		
		game.havePlayGamble = true;

		timeLimitText = view.transform.FindChild("TimeLimit").GetComponent<TextMesh>();
		winLimitText = view.transform.FindChild("WinLimit").GetComponent<TextMesh>();

		timeLimitText.text = game.gambleTimesLimit.ToString(); 
		winLimitText.text = string.Format("{0:#,0}",game.gambleWinLimit);
		
		historyTitle = view.transform.FindChild("history_title").GetComponent<SpriteRenderer>();
		Texture2D tex = objs.gambleBundle.LoadAsset<Texture2D>("history_title");
		historyTitle.sprite = Sprite.Create(tex,new Rect(0,0,tex.width,tex.height),new Vector2(.5f,.5f));

		currentWinTitle = view.transform.FindChild("current_win").GetComponent<SpriteRenderer>();
		tex = objs.gambleBundle.LoadAsset<Texture2D>("current_win");
		currentWinTitle.sprite = Sprite.Create(tex,new Rect(0,0,tex.width,tex.height),new Vector2(.5f,.5f));

		doubleWinTitle = view.transform.FindChild("double_win").GetComponent<SpriteRenderer>();
		tex = objs.gambleBundle.LoadAsset<Texture2D>("double_win");
		doubleWinTitle.sprite = Sprite.Create(tex,new Rect(0,0,tex.width,tex.height),new Vector2(.5f,.5f));
	
		help = view.transform.FindChild("gamble_help").GetComponent<SpriteRenderer>();
		tex = objs.gambleBundle.LoadAsset<Texture2D>("gamble_help");
		// The help image is pivoted at its top-left corner (0,1) rather than centred like the
		// other titles, so its transform position marks that corner.
		help.sprite = Sprite.Create(tex,new Rect(0,0,tex.width,tex.height),new Vector2(0,1));


		startMsg = view.transform.FindChild("start_game_msg").GetComponent<SpriteRenderer>();
		startMsgs = new Sprite[2];
		tex = objs.gambleBundle.LoadAsset<Texture2D>("start_game_msg_0");
		startMsgs[0] = Sprite.Create(tex,new Rect(0,0,tex.width,tex.height),new Vector2(.5f,.5f));
		tex = objs.gambleBundle.LoadAsset<Texture2D>("start_game_msg_1");
		startMsgs[1] = Sprite.Create(tex,new Rect(0,0,tex.width,tex.height),new Vector2(.5f,.5f));

		// The start message begins on frame 0; loopStartMsg alternates the frames once it is
		// started.
		startMsg.sprite = startMsgs[0];
		startMsg.enabled = true;

		selectMsg = view.transform.FindChild("select_msg").GetComponent<SpriteRenderer>();
		tex = objs.gambleBundle.LoadAsset<Texture2D>("select_msg");
		selectMsg.sprite = Sprite.Create(tex,new Rect(0,0,tex.width,tex.height),new Vector2(.5f,.5f));
		selectMsg.enabled = false;

		gameOverMsg = view.transform.FindChild("gameover_msg").GetComponent<SpriteRenderer>();
		overAudio = view.transform.FindChild("gameover_msg").GetComponent<AudioSource>();
		tex = objs.gambleBundle.LoadAsset<Texture2D>("gameover_msg_0");
		gameOverMsg.sprite = Sprite.Create(tex,new Rect(0,0,tex.width,tex.height),new Vector2(.5f,.5f));
		gameOverMsg.enabled = false;


		currentWin = view.transform.FindChild("CurrentWin").GetComponent<TextMesh>();
		doubleWin = view.transform.FindChild("DoubleWin").GetComponent<TextMesh>();

		symbolSprites = new Sprite[4];
		symbolSprites[0] = Resources.Load<Sprite>("Sprites/Gamble/Spade");
		symbolSprites[1] = Resources.Load<Sprite>("Sprites/Gamble/Heart");
		symbolSprites[2] = Resources.Load<Sprite>("Sprites/Gamble/Diamond");
		symbolSprites[3] = Resources.Load<Sprite>("Sprites/Gamble/Club");

		// Only the array is created here; its ten renderers come from prefab instances made in
		// initData.
		historys = new SpriteRenderer[10];

		initData();

		// Marks the gamble background as ready in objs and announces GAMBLE_BACKGROUND_INIT_DONE.
		objs.recoveryGambleBG = true;
		dispatcher.Dispatch(GamesEvent.GameEvents.GAMBLE_BACKGROUND_INIT_DONE);
		Listen (true);
	}

	/// <summary>
	/// Runs on the view's ON_DESTROY event. It stops the game-over sound, drops sprites and
	/// references, and stops the start-message loop through needLoop. It then removes every handler
	/// that Listen(true) added.
	/// </summary>
	public override void OnRemove ()
	{
		timeLimitText = null;
		winLimitText = null;

		historyTitle.sprite = null;
		historyTitle = null;

		currentWinTitle.sprite = null;
		currentWinTitle = null;

		doubleWinTitle.sprite = null;
		doubleWinTitle = null;

		help.sprite = null;
		help = null;

		startMsg.sprite = null; startMsg = null;
		startMsgs[0] = null;startMsgs[1] = null;

		selectMsg.sprite = null;selectMsg = null;

		gameOverMsg.sprite = null;gameOverMsg = null;

		overAudio.Stop();
		overAudio.clip = null;
		overAudio = null;

		currentWin = null;
		doubleWin = null;
		needLoop = false;
		for(byte i = 0; i<symbolSprites.Length; i++)
		{
			symbolSprites[i] = null;
		}
		symbolSprites = null;
	
		for(byte i = 0;i<historys.Length;i++)
		{
			historys[i] = null;
		}
		historys = null;
		prefab = null;
		
		Listen(false);
	}

	/// <summary>
	/// Adds (true) or removes (false) the same five handlers, so registration and removal stay
	/// symmetric. ON_DESTROY comes from the view's own dispatcher; the rest come from the shared
	/// one.
	/// </summary>
	private void Listen(bool IsListen)
	{
		view.dispatcher.UpdateListener(IsListen,GamesEvent.GameEvents.ON_DESTROY,OnRemove);
		dispatcher.UpdateListener(IsListen,GamesEvent.GameEvents.START_PLAY_GAMBLE,startPlay);
		dispatcher.UpdateListener(IsListen,ButtonEvent.ButtonEvents.GAMBLE_ON_SELECT,onSelect);
		dispatcher.UpdateListener(IsListen,GamesEvent.GameEvents.POKER_OPENED,onGetResult);
		dispatcher.UpdateListener(IsListen,GamesEvent.GameEvents.LOCK,locked);
	}

#region listeners

	/// <summary>
	/// Swaps the start prompt for the selection prompt. It copies the limit, credit, base win,
	/// denomination and gamble total into gambleHistory, which initData's replay branch reads back
	/// later.
	/// </summary>
	private void startPlay()
	{	
		selectMsg.enabled = true;
		startMsg.enabled = false;

		timeLimitText.text = game.gambleTimesLimit.ToString(); 

		gambleHistory.gambleTimeLimit = game.gambleTimesLimit;
		// System.Convert throws OverflowException for negative or too-large values instead of
		// wrapping.
		gambleHistory.credit = System.Convert.ToUInt64(game.credit);
		gambleHistory.win = System.Convert.ToUInt32(rng.sumWinAmount);
		gambleHistory.denom = game.denom;
		gambleHistory.gambleWin = System.Convert.ToUInt32(rng.sumGambleAmount);
		
	}
	
	private void onSelect(IEvent evt)
	{
		selectMsg.enabled = false;
	}

	/// <summary>
	/// Handles POKER_OPENED: refreshes the history row, then either continues or schedules the
	/// return. Example: a win with gambleTimesLimit 3, sumGambleAmount 500 and gambleWinLimit 1000
	/// keeps playing and shows 500 and 1,000. The same win with sumGambleAmount 1000 reaches the
	/// limit, so it shows 1,000 with an empty double field and returns after two seconds.
	/// </summary>
	private void onGetResult()
	{
		setHistory();
		
		if(rng.gambleResult)  
		{
			if(game.gambleTimesLimit > 0 && rng.sumGambleAmount < game.gambleWinLimit)
			{
				startMsg.enabled = true;
				currentWin.text = string.Format("{0:#,0}",rng.sumGambleAmount);
				doubleWin.text = string.Format("{0:#,0}",rng.sumGambleAmount * 2);
			}
			else
			{
				view.StartCoroutine(delayBackBaseGameMathod());
				currentWin.text = string.Format("{0:#,0}",rng.sumGambleAmount);
				doubleWin.text = string.Empty;		
			}
		}
		else       
		{
			// A loss clears both amounts, shows the game-over image and plays its sound at
			// game.voiceLevel.
			currentWin.text = string.Empty;
			doubleWin.text = string.Empty;

			gameOverMsg.enabled = true;
			view.StartCoroutine(delayBackBaseGameMathod());
			overAudio.volume = game.voiceLevel;
			overAudio.Play();

		}
	}

	/// <summary>
	/// Shows the first pokerHistory.Count slots with their suit sprites and hides the rest. With 3
	/// entries, slots 0–2 are shown and 3–9 hidden; entries past the tenth are not shown.
	/// </summary>
	private void setHistory()
	{
		for(byte i = 0;i<10;i++)
		{	
			if (i < rng.pokerHistory.Count)
			{
				historys[i].enabled = true;
				historys[i].sprite = symbolSprites[rng.pokerHistory[i]]; 
			}
			else
			{
				historys[i].enabled = false;
			}
		}
	}

#endregion


	/// <summary>
	/// Waits two seconds, then dispatches the return with rng.gambleResult, read at that moment, as
	/// the payload. If the state has left GAMBLE in the meantime, nothing is dispatched.
	/// </summary>
	private IEnumerator delayBackBaseGameMathod()
	{         
		yield return new WaitForSeconds(2f);
		if(state.currentState == GamesEvent.GameStates.GAMBLE)
		{
			if(rng.gambleResult)
			{
				dispatcher.Dispatch(GamesEvent.GameEvents.RETURN_TO_BASE_GAME_FROM_GAMBLE,true);
			}
			else
			{
				dispatcher.Dispatch(GamesEvent.GameEvents.RETURN_TO_BASE_GAME_FROM_GAMBLE,false);
			}
		}
	}

	/// <summary>
	/// Flips the start message every half second. index = ++index%2 pre-increments and wraps: from
	/// 0 it yields 1, and from 1 it yields 2%2 = 0.
	/// </summary>
	private IEnumerator loopStartMsg()
	{
		needLoop = true;
		while(needLoop)
		{
			yield return new WaitForSeconds(0.5f);
			startMsg.sprite = startMsgs[index = ++index%2];
		}
	}

	/// <summary>
	/// Picks one of three setups. Recovery after a reconnect uses rng and gambleRecovery. A fresh
	/// entry in GAMBLE state uses rng, with the base-game win as the stake. Any other state replays
	/// the saved gambleHistory record without the blinking prompt.
	/// </summary>
	private void initData()
	{
		GameObject cell;

		if(recoveryState.needRecovery)
		{
			timeLimitText.text = game.gambleTimesLimit.ToString(); 
			currentWin.text = string.Format("{0:#,0}",rng.sumGambleAmount);
			doubleWin.text = string.Format("{0:#,0}",rng.sumGambleAmount * 2);

			for(byte i = 0;i<10;i++)
			{
				
				cell = Object.Instantiate(prefab) as GameObject;
				
				cell.transform.parent = view.transform;
				cell.name = "history_" + i;
				// Slots sit 0.5 units apart from x = -3.1, so slot 0 is at -3.1 and slot 9 at 1.4,
				// all at y 1.4 and z -1.
				cell.transform.localPosition = new Vector3(-3.1f + 0.5f * i, 1.4f,-1f);
				
				historys[i] = cell.GetComponent<SpriteRenderer>();

				if (i < rng.pokerHistory.Count)
				{
					historys[i].enabled = true;
					historys[i].sprite = symbolSprites[rng.pokerHistory[i]]; 
				}
				else
				{
					historys[i].enabled = false;
				}
			}

			view.StartCoroutine(loopStartMsg());

			// gambleState INIT needs nothing beyond the shared setup above.
			if(gambleRecovery.gambleState == (int)GamesEvent.GambleEvents.INIT)              //获奖重新开始小游戏
			{
			}
			else if(gambleRecovery.gambleState == (int)GamesEvent.GambleEvents.GAMBLEING)         //中途重连
			{
				// A reconnect while a choice is pending goes straight to the selection prompt.
				timeLimitText.text = game.gambleTimesLimit.ToString(); 
				selectMsg.enabled = true;
				startMsg.enabled = false;
			}
			else if(gambleRecovery.gambleState == (int)GamesEvent.GambleEvents.SHOW_RESULT)		//打开牌重连
			{
				if(gambleRecovery.gambleResult) 				//赢
				{
					if(game.gambleTimesLimit > 0 && rng.sumGambleAmount < game.gambleWinLimit)  //可继续游戏
					{
						startMsg.enabled = true;
					}
					else																		//返回Basegame
					{
						doubleWin.text = string.Empty;
						view.StartCoroutine(delayBackBaseGameMathod());
					}
				}
				else											//赌输
				{
					currentWin.text = string.Empty;
					doubleWin.text = string.Empty;
					
					gameOverMsg.enabled = true;
					startMsg.enabled = false;
					view.StartCoroutine(delayBackBaseGameMathod());
				}
			}
		}
		else
		if(state.currentState == GamesEvent.GameStates.GAMBLE)
		{
			// A fresh entry stakes the base-game win, so a win of 250 shows 250 and 500.
			currentWin.text = string.Format("{0:#,0}",rng.sumWinAmount);
			doubleWin.text = string.Format("{0:#,0}",rng.sumWinAmount * 2);

			startMsg.enabled = true;

			for(byte i = 0;i<10;i++)
			{

				cell = Object.Instantiate(prefab) as GameObject;

				cell.transform.parent = view.transform;
				cell.name = "history_" + i;
				cell.transform.localPosition = new Vector3(-3.1f + 0.5f * i, 1.4f,-1f);

				historys[i] = cell.GetComponent<SpriteRenderer>();

				if (i < rng.pokerHistory.Count)
				{
					historys[i].enabled = true;
					historys[i].sprite = symbolSprites[rng.pokerHistory[i]];
				}
				else
				{
					historys[i].enabled = false;
				}
			}

			view.StartCoroutine(loopStartMsg());
		}
		else
		{
			startMsg.enabled = false;

			// One slot per saved card. A card value of 255 leaves its slot hidden; any other value
			// indexes symbolSprites.
			for(byte i =0;i<gambleHistory.cardHistory.Length;i++)
			{
				cell = Object.Instantiate(prefab) as GameObject;

				cell.transform.parent = view.transform;
				cell.name = "history_" + i;
				cell.transform.localPosition = new Vector3(-3.1f + 0.5f * i, 1.4f,-1f);

				historys[i] = cell.GetComponent<SpriteRenderer>();

				if(gambleHistory.cardHistory[i] == 255)
				{
					historys[i].enabled = false;
				}
				else
				{
					historys[i].enabled = true;
					historys[i].sprite = symbolSprites[gambleHistory.cardHistory[i]];
				}
			}

			// Limits come from the saved record here, replacing the live values written in
			// OnRegister.
			timeLimitText.text = gambleHistory.gambleTimeLimit.ToString(); 
			winLimitText.text = string.Format("{0:#,0}",gambleHistory.gambleWinLimit);

			if(gambleHistory.gambleResult)
			{
				currentWin.text = string.Format("{0:#,0}",gambleHistory.gambleWin);
				doubleWin.text = string.Format("{0:#,0}",gambleHistory.gambleWin * 2);
			}
			else
			{
				currentWin.text = string.Empty;
				doubleWin.text = string.Empty;

				gameOverMsg.enabled = true;
			}
		}
	}

	/// <summary>
	/// Handles LOCK by stopping the start-message loop; the sprite stays on whichever frame it last
	/// showed.
	/// </summary>
	private void locked()
	{
		needLoop = false;
	}

}
