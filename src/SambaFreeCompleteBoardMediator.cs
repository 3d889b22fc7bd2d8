/*
 * Free-game complete board with a Start sprite and a FreeTimes mesh added. Its win sprite comes
 * from the free-game bundle. Clicks come from the auto button on the view dispatcher and from
 * START_PLAY_FREE_GAME on the shared dispatcher, and both go to onClick. While Start is visible, a
 * click hides the board and turns auto on. After that, a click only returns to the base game once
 * the backToBase coroutine exists and the state is SHOW_WIN_DONE.
 */
using UnityEngine;
using static GamesEvent;

public class SambaFreeCompleteBoardMediator : FreeCompleteBoardMediator
{
	protected SpriteRenderer start;
	protected MeshRenderer timesR;

	public override void OnRegister()
	{
		collider = view.GetComponent<BoxCollider2D>();
		audio = view.GetComponent<AudioSource>();
		board = view.GetComponent<SpriteRenderer> ();
		winText = view.transform.FindChild("FreeGameWin").GetComponent<TextMesh>();
		timesR = view.transform.FindChild("FreeTimes").GetComponent<MeshRenderer>();
		complete = view.transform.FindChild("Complete").GetComponent<SpriteRenderer> ();
		win = view.transform.FindChild("Win").GetComponent<SpriteRenderer> ();
		start = view.transform.FindChild ("Start").GetComponent<SpriteRenderer> ();
		Texture2D tex2d = objs.freeGameBundle.LoadAsset<Texture2D> ("free_end_win");
		// The pivot (0, 1) anchors the sprite at its top-left corner.
		win.sprite = Sprite.Create (tex2d, new Rect (0, 0, tex2d.width, tex2d.height), new Vector2 (0, 1));
		tex2d = null;
		Listen (true);
		initObjData ();
	}

	public override void OnRemove()
	{
		collider = null;
		start = null;
		audio.Stop();
		audio.clip = null;
		audio = null;
		winText = null;
		timesR = null;
		// The chained assignment clears the board, win and complete renderers together.
		board = win = complete = null;
		Listen (false);
	}

	protected override void onClick()
	{
		if(start.enabled){
			if(canClick){
				start.enabled = false;
				// Clearing canClick makes further clicks do nothing until it is set again.
				canClick = false;
				board.enabled = false;
				collider.enabled = false;
				timesR.enabled = false;
				dispatcher.Dispatch(GameEvents.CHANGE_AUTO_SWITCH,true);
			}
		}else
		{
			if(canClick)
			{
				if(backToBase != null && state.currentState == GameStates.SHOW_WIN_DONE){
					canClick = false;
					// The backToBase coroutine is stopped before RETURN_TO_BASE_GAME is dispatched
					// directly.
					view.StopCoroutine(backToBase);
					dispatcher.Dispatch(GameEvents.RETURN_TO_BASE_GAME,true);
				}
			}
		}
	}

	private void Listen(bool IsListen){
		view.dispatcher.UpdateListener(IsListen,GameEvents.ON_DESTROY,OnRemove);
		view.dispatcher.UpdateListener(IsListen,ButtonEvent.ButtonEvents.AUTO_BUTTON_ON_CLICK,onClick);

		dispatcher.UpdateListener(IsListen, GameEvents.START_PLAY_FREE_GAME, onClick);
		dispatcher.UpdateListener(IsListen,GameEvents.FREE_GAME_COMPLETED,onShowComplete);
	}
}
