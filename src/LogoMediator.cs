//UnityTween
using System.Collections;

//Signal
using strange.extensions.mediation.impl;
using strange.extensions.dispatcher.eventdispatcher.api;

public class LogoMediator : CommonMediator {
	/// <summary>
	/// One sprite per logo page, built from textures named logo_0, logo_1 and so on in the base
	/// game bundle.
	/// </summary>
	protected UnityEngine.Sprite[] logos;
	protected UnityEngine.SpriteRenderer sp;
	/// <summary>
	/// Index of the page shown, kept in 0..logoPageCount-1.
	/// </summary>
	protected byte index;
	/// <summary>
	/// Kept so OnRemove can stop the exact coroutine instance started in OnRegister.
	/// </summary>
	protected IEnumerator loop;
	[Inject] public LogoView view { get; set; }
	public override void OnRegister () {
		this.logos = new UnityEngine.Sprite[ game.logoPageCount ];
		this.sp = view.GetComponent<UnityEngine.SpriteRenderer>();
		for( byte i = 0 ; i < game.logoPageCount ; i++ ) {
			UnityEngine.Texture2D tex = objs.baseGameBundle.LoadAsset<UnityEngine.Texture2D>( "logo_" + i );
			// The pivot (0.5, 0.5) centres each sprite on the renderer, and the rect covers the
			// whole texture.
			this.logos[ i ] = UnityEngine.Sprite.Create(tex , new UnityEngine.Rect(0,0 , tex.width , tex.height ) , new UnityEngine.Vector2(0.5f, 0.5f) );
		}
		sp.sprite = this.logos[ 0 ];
		this.index = 0;
		this.Listen( true );
		this.loop = this.loopPlay();
		view.StartCoroutine( this.loop );
	}
	public override void OnRemove () {
		view.StopCoroutine( this.loop );
		for ( byte i = 0 ; i < this.logos.Length ; i++ ) this.logos[ i ] = null;
		this.logos = null;
		this.sp.sprite = null;
		this.sp = null;
		this.Listen( false );
	}
	protected void Listen( bool IsListen ) {
		view.dispatcher.UpdateListener( IsListen , GamesEvent.GameEvents.ON_DESTROY , OnRemove );
		dispatcher.UpdateListener( IsListen , ButtonEvent.ButtonEvents.CHANG_LANGUAGE , this.onChangeLanguage );
	}

	protected IEnumerator loopPlay () {
		while( true ) {
			yield return new UnityEngine.WaitForSeconds( 3 );
			// Advances every 3 seconds and wraps: with 3 pages the index runs 0, 1, 2, 0.
			if( ( ++this.index ) >= game.logoPageCount ) this.index = 0;
			sp.sprite = this.logos[ this.index ];
		}
	}
	protected void onChangeLanguage () {
		// The new language's bundle is read once its download is done.
		if( objs.baseGameBundle == null ) {
			view.StartCoroutine( this.afterDownload() );
			return;
		}
		// Rebuilds every page in place from the new bundle and restarts at page 0; the running
		// loop shows the new sprites on its next step.
		for( byte i = 0 ; i < game.logoPageCount ; i++ ) {
			UnityEngine.Texture2D tex = objs.baseGameBundle.LoadAsset<UnityEngine.Texture2D>( "logo_" + i );
			this.logos[ i ] = UnityEngine.Sprite.Create(tex , new UnityEngine.Rect(0,0 , tex.width , tex.height ) , new UnityEngine.Vector2(0.5f, 0.5f) );
		}
		sp.sprite = this.logos[ 0 ];
		this.index = 0;
	}
	/// <summary>
	/// Polls once per frame until the bundle is set, then reruns onChangeLanguage, which then takes
	/// the loading path.
	/// </summary>
	protected IEnumerator afterDownload () {
		while( objs.baseGameBundle == null ) yield return null;
		this.onChangeLanguage();
	}
}
