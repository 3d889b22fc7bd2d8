using System.Collections;
using UnityEngine;
using strange.extensions.command.impl;
using strange.extensions.context.api;

/// <summary>
/// Counts a wash out on the key-out meter, one pulse of output AttendantKeyOutMeter per key-out
/// step paid, then clears the pending payout so that WashCreditCommand takes the next wash.
/// </summary>
public class BatchWashCreditCommand : EventCommand
{
	[Inject(ContextKeys.CONTEXT_VIEW)]
	public GameObject contextView { get; set; }

	[Inject]
	public IPlatFormService plat { get; set; }

	[Inject]
	public IOutputMeters outputMeter { get; set; }

	public override void Execute()
	{
		contextView.GetComponent<GameBootstrap>().StartCoroutine(pulseMeter());
	}

	private IEnumerator pulseMeter()
	{
		// WashCreditCommand pays only whole steps, so CreditOut divides evenly.
		ulong pulses = outputMeter.CreditOut / (ulong)plat.GetKeyOutValue(false);
		byte meter = (byte)IOButtonEvent.OutputButtonEvents.AttendantKeyOutMeter;
		for (ulong i = 0; i < pulses; i++)
		{
			// Same 4 ms pulse as the key-in meter (OpenCreditCommand).
			yield return new WaitForSeconds(0.004f * Time.timeScale);
			plat.SetButtonOutputByID(meter, 1);
			yield return new WaitForSeconds(0.004f * Time.timeScale);
			plat.SetButtonOutputByID(meter, 0);
		}
		outputMeter.CreditOut = 0;
		outputMeter.CreditOutPushing = false;
		plat.saveOutputMeterByFieldName("CreditOut");
		plat.saveOutputMeterByFieldName("CreditOutPushing");
	}
}
