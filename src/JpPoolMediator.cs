/*
 * Displays one jackpot pool, picked by the number in the view's name, with its amount rolling up
 * on each ON_GET_JP_POOL. The pool's index into the parallel PoolID, PoolName and PoolAmt arrays
 * is found at registration or on the first update carrying its ID. Rises are animated by a
 * five-second iTween value tween from nowAmount toward the new amount, drops are shown at once,
 * and LOCK or removal stops a running tween.
 */
using System.Collections;
using static GamesEvent;
using System;
using strange.extensions.mediation.impl;
using UnityEngine;

public class JpPoolMediator : CommonMediator
{
	[Inject]
	public JpPoolView view { get; set; }

	[Inject]
	public IMathRNG rng					{get;set;}

	[Inject]
	public IRollWinTime rollTime		{get;set;}

	[Inject]
	public IBaseGameHistory baseHistory				{get;set;}

	[Inject]
	public IFreeGameHistory freeHistory				{get;set;}

	[Inject]
	public IGambleGameHistory gambleHistory			{get;set;}

	[Inject]
	public IRecoveryGameState recoveryState			{get;set;}

	[Inject]
	public IFreeGameRecovery freeRecovery			{get;set;}

	[Inject]
	public IJPPoolsData jpPools { get; set; }

	[Inject]
	public IPlayerData player { get; set; }

	private TextMesh pool;
	protected byte poolID;
	protected string poolName;
	/// <summary>
	/// poolIndex stays -1 until a matching ID is found, and every later lookup into the pool arrays
	/// depends on it.
	/// </summary>
	protected int poolIndex = -1;
	private Double nowAmount;
	private Double rollingAmount;
	private Double targetAmount;
	private Boolean haveTween;
	private SpriteRenderer titleSr;

	public override void OnRegister ()
	{

		titleSr = view.GetComponent <SpriteRenderer> ();

		pool = view.transform.FindChild ("txt").GetComponent<TextMesh> ();

		if (player.playerIsUseJackpot) {
			// The GameObject name must be a decimal number from 0 to 255, or Byte.Parse throws.
			poolID = Byte.Parse (view.name);
			if (jpPools.PoolID != null) {
				for (Byte i = 0; i < jpPools.PoolID.Length; i++) {
					if (jpPools.PoolID [i] == poolID) {
						poolIndex = i;
						poolName = jpPools.PoolName [i];
						// Amounts are held already scaled by playerCurrencyRatio, so the
						// comparisons in rollingPool work in displayed units.
						nowAmount = Convert.ToDouble (jpPools.PoolAmt [i] * player.playerCurrencyRatio);
						pool.text = string.Format("{0:#,0.##}",nowAmount);
						break;
					}
				}
				// Without a match the title waits for a pool update that brings the ID.
				if (poolIndex != -1) {
					initObjData ();
				}
			}else {
				nowAmount = 0;
				pool.text = string.Empty;
			}
			Listen (true);
		} else {
			titleSr.enabled = false;
			pool.text = string.Empty;
		}

	}


	public override void OnRemove ()
	{

		titleSr.sprite = null;
		titleSr = null;
		if (haveTween) {
			haveTween = false;
			iTween.StopByName ("runWinItween" + poolID);
		}
		pool = null;
		Listen (false);
	}

	private void Listen(bool IsListen)
	{
		view.dispatcher.UpdateListener(IsListen, GamesEvent.GameEvents.ON_DESTROY, OnRemove);
		dispatcher.UpdateListener(IsListen, GamesEvent.GameEvents.ON_GET_JP_POOL , rollingPool);
		dispatcher.UpdateListener(IsListen, GamesEvent.GameEvents.LOCK , locked);											
	}

	public void rollingPool(){		
		
		// Pools unknown at registration are resolved on the first update that sends their ID;
		// until then the view stays blank.
		if (poolIndex == -1) {
			for (Byte i = 0; i < jpPools.PoolID.Length; i++) {
				if (jpPools.PoolID [i] == poolID) {
					poolIndex = i;
					nowAmount = Convert.ToDouble (jpPools.PoolAmt [i] * player.playerCurrencyRatio);
					poolName = jpPools.PoolName [i];
					break;
				}
			}
			if (poolIndex == -1) {
				return;
			}
			pool.text = string.Format ("{0:#,0.##}", nowAmount);
			initObjData ();
		}

		// Example: nowAmount 1,000 and a new scaled amount of 1,250 give rollingAmount 250, so the
		// tween runs x from 0 to 250 and shows 1,000 up to 1,250. A new amount of 800 gives -250,
		// and the display jumps straight to 800.
		rollingAmount = Convert.ToDouble (jpPools.PoolAmt [poolIndex] * player.playerCurrencyRatio) - nowAmount;

		if (poolIndex != -1 && rollingAmount < 0) {
			nowAmount = Convert.ToDouble (jpPools.PoolAmt [poolIndex] * player.playerCurrencyRatio);
			rollingAmount = 0;
			pool.text = string.Format ("{0:#,0.##}", nowAmount);
		}

		// While a tween runs, further rises start no new tween; the next update after it ends
		// picks up the remaining difference.
		if (rollingAmount > 0 && !haveTween) {
			
			targetAmount = Convert.ToDouble (jpPools.PoolAmt [poolIndex] * player.playerCurrencyRatio);

			Hashtable ht = new Hashtable ();
			ht.Add ("from", 0);
			ht.Add ("to",rollingAmount);
			ht.Add ("time",5);
			// iTween calls the update and completion callbacks by name on the view's GameObject,
			// so renaming these methods stops them from being called.
			ht.Add ("onupdate","tweenOnUpdateCallBack");
			ht.Add ("easetype", iTween.EaseType.linear);
			// The name includes poolID so each pool's tween can be stopped on its own.
			ht.Add ("name","runWinItween"+poolID);
			ht.Add ("oncomplete","tweenOnCompleteCallBack");
			iTween.ValueTo (view.gameObject, ht);

			haveTween = true;

		}
	}

	private void tweenOnUpdateCallBack(Double x){
		pool.text = string.Format("{0:#,0.##}",nowAmount+x);
	}
		
	private void tweenOnCompleteCallBack(){
		haveTween = false;
		// nowAmount moves to the target once the tween ends (or a lock stops it), so a tween
		// stopped at removal leaves the display ahead of nowAmount.
		nowAmount = targetAmount;
	}

	#region 生命週期方法

	private void initObjData(){
		
		Texture2D tex2d = null;

		// The background texture name comes from the pool name in lower case, e.g. a pool named
		// ABC loads jp_abc_bg.
		tex2d = objs.baseGameBundle.LoadAsset<Texture2D> ("jp_" + poolName.ToLower() + "_bg");

		titleSr.sprite = Sprite.Create (tex2d, new Rect (0f, 0f, tex2d.width, tex2d.height), new Vector2 (0.5f, 0.5f));
		tex2d = null;
	}

	private void locked(){
		// Stopping skips the completion callback, so the amount is set to the target here.
		if (haveTween) {
			haveTween = false;
			iTween.StopByName ("runWinItween" + poolID);
			nowAmount = targetAmount;
			pool.text = string.Format ("{0:#,0.##}", nowAmount);
		}
	}
	#endregion
}
