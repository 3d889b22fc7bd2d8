/*
 * Shows a lock overlay on one reel. When SPIN fires and reelData marks this reel as locked, every
 * overlay sprite is shown; any of the three flicker events hides them again. The reel index comes
 * from the view's name.
 */
using UnityEngine;
using static GamesEvent;
using strange.extensions.mediation.impl;

public class ReelLockMediator : CommonMediator
{
	[Inject]public ReelLockView view{ get; set;}
	[Inject]public IReelData reelData { get; set;}
	[Inject]public IMathStrips strips{ get; set;}

	protected int reelNum;
	protected SpriteRenderer[] symbols;
	public override void OnRegister()
	{
		// The index is the single character at position 4 of the name: "reel3" gives 3. A shorter
		// name throws ArgumentOutOfRangeException and a non-digit throws FormatException.
		reelNum = int.Parse (view.name.Substring(4,1));

		// There is one renderer per row, from children "w0", "w1" and so on up to reelYCount - 1,
		// and all are hidden at the start.
		symbols = new SpriteRenderer[strips.reelYCount];
		for (byte i = 0; i < symbols.Length; i++) {
			symbols[i] = view.transform.FindChild("w"+i).GetComponent<SpriteRenderer>();
			symbols [i].enabled = false;
		}
		initObjData ();
		Listen (true);
	}

	public override void OnRemove()
	{
		Listen (false);
	}

	protected void Listen(bool IsListen){
		view.dispatcher.UpdateListener(IsListen,GameEvents.ON_DESTROY,OnRemove);
		dispatcher.UpdateListener(IsListen, GameEvents.SPIN, reelGoLock);
		dispatcher.UpdateListener(IsListen,LineEvent.LineEvents.FLICKER_ALL_THE_TIME, reelLockHiden);
		dispatcher.UpdateListener(IsListen,LineEvent.LineEvents.FLICKER_ONE_TIME, reelLockHiden);
		dispatcher.UpdateListener(IsListen,LineEvent.LineEvents.FLICKER_THREE_TIME, reelLockHiden);
		dispatcher.UpdateListener(IsListen,GameEvents.LOCK,locked);
	}

	protected void reelGoLock()
	{
		if (reelData.reelLocked[reelNum])
		{
			for (byte i = 0; i < symbols.Length; i++) {
				symbols [i].enabled = true;
			}
		}
	}

	protected void reelLockHiden()
	{
		if (reelData.reelLocked[reelNum]) {
			for (byte i = 0; i < symbols.Length; i++) {
				symbols [i].enabled = false;
			}
		}
	}

	protected void locked ()
	{
	}

	protected void initObjData()
	{
	}
}
