/*
 * Variant of the free times mediator that also caches the "multiplierTxt" sprite renderer. Removal
 * additionally clears that reference.
 */
using UnityEngine;

public class FreeTimesTypeJMediator : FreeTimesMediator 
{
	protected SpriteRenderer multiplierTxt;
	
	/// <summary>
	/// This does not call base.OnRegister and repeats its steps in the same order, so changes there
	/// must be copied here.
	/// </summary>
	public override void OnRegister()
	{
		multiplierTxt = view.transform.FindChild("multiplierTxt").GetComponent<SpriteRenderer>();
		multiplierText = view.transform.FindChild("multiplier").GetComponent<TextMesh>();
		timesText = view.transform.FindChild("times").GetComponent<TextMesh>();
		maxTimesText = view.transform.FindChild("maxTimes").GetComponent<TextMesh>();
		
		times = view.GetComponent<SpriteRenderer>();
		Texture2D tex = objs.freeGameBundle.LoadAsset<Texture2D>("free_time_title");
		times.sprite = Sprite.Create(tex, new Rect(0,0, tex.width,tex.height), new Vector2( 0.5f,0.5f));
		tex = null;
		
		Listen(true);
		
		initObjData();
		
		objs.freeTimes = true;
	}
	
	public override void OnRemove()
	{
		multiplierText = timesText = maxTimesText = null;
		Object.Destroy(times.sprite);
		times.sprite = null;
		multiplierTxt = null;
		times = null;
		Listen(false);
	}
}
