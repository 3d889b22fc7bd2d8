/*
 * Flashes each win line once in quick succession from a coroutine on the bootstrap. After a
 * half-second pause it starts the show-win-done listening and the wild animation, and reports that
 * the flicker is done.
 */
using System.Collections.Generic;
using strange.extensions.command.impl;
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.mediation.api;
using strange.extensions.context.api;
using UnityEngine;
using System.Collections;

public class ShowAllLinesCommand : EventCommand
{
	[Inject(ContextKeys.CONTEXT_VIEW)]
	public GameObject contextView { get; set;}

	[Inject]
	public IMathStrips strips{ get; set; }

	[Inject]
	public IMathRNG rng{ get; set; }
	public override void Execute ()
	{

		rng.nowShowIndex = 0;
		MonoBehaviour root = contextView.GetComponent<GameBootstrap>();
		root.StartCoroutine(delayMathod());
	}
	protected IEnumerator delayMathod() {
		float waitTime = 0.66f;
		// The 0.66 s is shared among the lines: three lines wait 0.22 s each, and one line keeps
		// the full 0.66 s. With no lines the loop is skipped and only the half-second pause runs.
		if (rng.winLineDatas.Count > 1) {
			waitTime /= rng.winLineDatas.Count;
		}
		for(int i=0;i<rng.winLineDatas.Count;i++){
			GameWebSocketServer.ServerResponseWinLineDetail slotWinLine = rng.nextWinData (); 
			dispatcher.Dispatch (LineEvent.LineEvents.SHOW_LINE, slotWinLine);
			yield return new WaitForSeconds(waitTime);
		}
		yield return new WaitForSeconds(0.5f); //延遲0.5秒
		dispatcher.Dispatch (GamesEvent.GameEvents.START_LISTENER_SHOW_WIN_DONE);
		dispatcher.Dispatch (LineEvent.LineEvents.START_PLAY_WILD_ANIMATION);
		// nowShowIndex is zeroed again before FLICKER_THREE_TIME_DONE goes out.
		rng.nowShowIndex = 0;
		dispatcher.Dispatch (LineEvent.LineEvents.FLICKER_THREE_TIME_DONE);
			
	}

}
