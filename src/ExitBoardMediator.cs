/*
 * Shows the exit-game board: it builds the title sprite from the base game bundle's exit_game_text
 * texture and sets objs.playerBet once the board is up; OnRemove releases that sprite.
 */
using static GamesEvent;
using strange.extensions.mediation.impl;
using UnityEngine;

public class ExitBoardMediator : CommonMediator
{
	private SpriteRenderer titleSr;

	[Inject] 
	public ExitBoardView view { get; set; }

	public override void OnRegister ()
	{
		titleSr = view.transform.FindChild ("txt").GetComponent<SpriteRenderer>();
		Listen (true);
		initObjData ();
		objs.playerBet = true;
	}

	private void Listen(bool IsListen)
	{
		view.dispatcher.UpdateListener(IsListen, GamesEvent.GameEvents.ON_DESTROY, OnRemove);
	}

	public override void OnRemove ()
	{
		Listen (false);
		titleSr.sprite = null;
		titleSr = null;
	}
		

#region 生命週期方法

	private void initObjData(){

		Texture2D tex2d = null;

		tex2d = objs.baseGameBundle.LoadAsset<Texture2D> ("exit_game_text");
		// The sprite spans the whole texture with its pivot at the center.
		titleSr.sprite = Sprite.Create (tex2d, new Rect (0f, 0f, tex2d.width, tex2d.height), new Vector2 (0.5f, 0.5f));
		tex2d = null;
	}
#endregion
}
