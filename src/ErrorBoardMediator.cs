/*
 * Fills a lock or error board from the event stored on its view: a fixed title per event type and
 * the event's text, reflowed to fit. Any of the three close events destroys the view's GameObject,
 * whose OnDestroy then raises ON_DESTROY and runs OnRemove.
 */
using static SystemEvent;
using strange.extensions.mediation.impl;
using System;
using UnityEngine;

public class ErrorBoardMediator : CommonMediator
{
	[Inject] 
	public ErrorBoardView view { get; set; }
	private TextMesh context;
	private TextMesh title;
	private SpriteRenderer sr;
	private MeshRenderer titleMr;
	private MeshRenderer textMr;

	public override void OnRegister ()
	{
		sr = view.GetComponent<SpriteRenderer> ();
		title = view.transform.FindChild ("title").GetComponent<TextMesh> ();
		context = view.transform.FindChild ("context").GetComponent<TextMesh> ();
		titleMr = view.transform.FindChild ("title").GetComponent<MeshRenderer> ();
		textMr = view.transform.FindChild ("context").GetComponent<MeshRenderer> ();
		Listen (true);
		initObjData ();
	}

	private void Listen(bool IsListen)
	{
		dispatcher.UpdateListener(IsListen, GamesEvent.GameEvents.SERVER_LOCK_CLOSE, displayBoard);
		dispatcher.UpdateListener(IsListen, GamesEvent.GameEvents.CASH_OVER_CLOSE, displayBoard);
		dispatcher.UpdateListener(IsListen, GamesEvent.GameEvents.HAND_PAY_CLOSE, displayBoard);
		view.dispatcher.UpdateListener(IsListen, GamesEvent.GameEvents.ON_DESTROY, OnRemove);
	}

	public override void OnRemove ()
	{
		Listen (false);
	}

	/// <summary>
	/// The handler does not check the board's own event type, so any of the close events removes
	/// whichever board is open.
	/// </summary>
	public void displayBoard(){
		GameObject.Destroy (view.gameObject);
	}

	#region 生命週期方法

	private void initObjData(){			
		// Event types without a case leave the title as authored in the scene.
		switch ((SystemEvent.EventTypes)view.evt.EventType) {
		case SystemEvent.EventTypes.CASH_OVER:
			title.text = "分數過大鎖定";
			break;
		case SystemEvent.EventTypes.HAND_PAY:
			title.text = "贏分過大鎖定";
			break;
		case SystemEvent.EventTypes.ERROR_LOCK:
			title.text = "機台鎖定";
			break;
		case SystemEvent.EventTypes.SERVER_LOCK:
			title.text = "後台鎖定";
			break;
		case SystemEvent.EventTypes.WEB_SOCKET_ERROR:
			title.text = "OFF LINE";
			break;
		}

		context.text = changeLine(view.evt.EventContext);
	}

	private string changeLine(string str){

		if (str != null && str.Length > 0) {
			System.Text.StringBuilder builder = new System.Text.StringBuilder(str);
			builder.Replace("\n", ",");
			// Each inserted newline counts toward the step, so the first line keeps 33 characters
			// and each later one 32; a 70-character text gets breaks after characters 33 and 65.
			for (int i = 33; i < builder.Length; i += 33) {
				builder.Insert(i, "\n");
			}

			// The 900-character cap counts the inserted newlines as well.
			if (builder.Length >= 900) {
				return builder.ToString (0, 900);
			} else {
				return builder.ToString ();
			}

		} else {
			return null;
		}
	}
	#endregion
}
