/*
 * Shows the gamble limits on two TextMesh children, TimeLimit and WinLimit, which are found under
 * the view at registration. They start with the current gamble count and win limit.
 * SHOW_GAMBLE_LIMIT on the shared dispatcher refreshes the text and enables both meshes, and
 * HIDE_GAMBLE_LIMIT disables them.
 */
using static GamesEvent;
using strange.extensions.dispatcher.eventdispatcher.api;
using UnityEngine;

public class HelpGambleMediator : CommonMediator
{
	[Inject]
	public HelpGambleView view{ get; set; }

	private TextMesh timeLimitText;
	private TextMesh winLimitText;
	private MeshRenderer timeLimitMesh;
	private MeshRenderer winLimitMesh;

	public override void OnRegister ()
	{
		Transform t = view.transform.FindChild ("TimeLimit");
		timeLimitText = t.GetComponent<TextMesh> ();
		timeLimitMesh = t.GetComponent<MeshRenderer> ();
		t = view.transform.FindChild ("WinLimit");
		winLimitText = t.GetComponent<TextMesh> ();
		winLimitMesh = t.GetComponent<MeshRenderer> ();
		timeLimitText.text = game.gambleTimesLimit.ToString();
		// The "#,0" format groups thousands and keeps at least one digit; with a comma separator,
		// 1234567 becomes "1,234,567" and 0 becomes "0".
		winLimitText.text = string.Format ("{0:#,0}", game.gambleWinLimit);
		Listen (true);
	}

	public override void OnRemove ()
	{
		timeLimitText = null;
		winLimitText = null;
		Listen (false);
	}

	private void onShow ()
	{
		// Registration shows gambleTimesLimit, but this refresh shows gambleMaxTimesLimit.
		timeLimitText.text = game.gambleMaxTimesLimit.ToString();
		winLimitText.text = string.Format ("{0:#,0}", game.gambleWinLimit);
		timeLimitMesh.enabled = true;
		winLimitMesh.enabled = true;
	}

	private void onHide ()
	{
		timeLimitMesh.enabled = false;
		winLimitMesh.enabled = false;
	}

	private void Listen (bool IsListen)
	{
		view.dispatcher.UpdateListener (IsListen, GameEvents.ON_DESTROY, OnRemove);
		dispatcher.UpdateListener (IsListen, HelpEvents.SHOW_GAMBLE_LIMIT, onShow);
		dispatcher.UpdateListener (IsListen, HelpEvents.HIDE_GAMBLE_LIMIT, onHide);
	}
}
