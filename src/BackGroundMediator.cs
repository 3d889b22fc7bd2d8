/*
 * Shows the scene's full-screen background by loading a texture from objs.screenBundle and
 * wrapping it in a centre-pivoted sprite on the view's SpriteRenderer. The free-game scene gets
 * "free_game_bg" and every other scene gets "base_game_bg". OnRemove clears the sprite.
 */
using UnityEngine;
using strange.extensions.mediation.impl;
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.dispatcher.api;

public class BackGroundMediator : CommonMediator
{
  private SpriteRenderer sp;
  public BackGroundMediator() : base()
  {
  }
  
  [Inject]
  public BackGroundView view { get; set; }

  
  public override void OnRegister()
  {
    
    
    sp = view.GetComponent<SpriteRenderer>();
    Texture2D p = null;
    if(state.currentScene == GamesEvent.GameScenes.FREE_GAME){
      p = objs.screenBundle.LoadAsset<Texture2D>("free_game_bg");
    }else{
      p = objs.screenBundle.LoadAsset<Texture2D>("base_game_bg");
    }
    // The rect covers the whole texture, and the (0.5, 0.5) pivot centres the sprite on the view's
    // transform.
    sp.sprite = Sprite.Create(p, new Rect(0f, 0f, p.width, p.height), new Vector2(0.5f, 0.5f));
    p = null;
    
  }

  public override void OnRemove()
  {
    sp.sprite = null;
    sp = null;
  }
}
