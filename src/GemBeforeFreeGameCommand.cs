/*
 * Overrides the inherited before-free-game step with an Execute whose body is empty, so running it
 * changes no state.
 */
using UnityEngine;
using UnityEngine.UI;
using strange.extensions.command.api;
using strange.extensions.command.impl;
using strange.extensions.dispatcher.eventdispatcher.api;

public class GemBeforeFreeGameCommand : BeforeFreeGameCommand
{
	[Inject]
	public IMathRNG rng{ get;set; }

	public override void Execute()
	{
	}

}
