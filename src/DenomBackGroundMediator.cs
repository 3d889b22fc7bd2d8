/*
 * Shows the denomination screen's background. It loads "denom_background" from objs.screenBundle
 * once when the mediator registers and clears the sprite reference again on removal.
 */
using UnityEngine;
using strange.extensions.mediation.impl;
using strange.extensions.dispatcher.api;
using strange.extensions.dispatcher.eventdispatcher.api;

public class DenomBackGroundMediator : CommonMediator
{
  private SpriteRenderer sp;
  
  public DenomBackGroundMediator() : base()
  {
  }

  //
  // Property
  //
  [Inject]
  public DenomBackGroundView view { get; set; }
  
  //
  // Override Methods
  //
  public override void OnRegister()
  {
    sp = view.GetComponent<SpriteRenderer>();
    Texture2D p = objs.screenBundle.LoadAsset<Texture2D>("denom_background");
    // The sprite is built over the whole texture with a centre pivot, so it sits centred on the
    // view's transform.
    sp.sprite = Sprite.Create(p, new Rect(0f, 0f, p.width, p.height), new Vector2(0.5f, 0.5f));
    p = null;
  }

  public override void OnRemove()
  {
    sp.sprite = null;
    sp = null;
  }
}
