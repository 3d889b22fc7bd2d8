using System.Collections.Generic;
using UnityEngine;
using System.Collections;
using strange.extensions.context.api;
using strange.extensions.dispatcher.eventdispatcher.api;

///<summary>
///class of expect  a mediator, control the expect of reels
///</summary>
public class ReelExpectMeidator:CommonMediator {

    [Inject(ContextKeys.CONTEXT_DISPATCHER)]
	public IEventDispatcher dispatcher{ get; set;}//params of dispatcher
	[Inject]
	public ReelExpectView view{get;set;}//parans of view

	protected Animator animator;//params of animator
	protected SpriteRenderer sr;//params of spriterender
	protected ParticleSystem partic;//params of particlesystem
	protected AudioSource[] audio;//params of AudioSource
	protected AudioClip lightOnAudio;//params of onAudio clip
	protected AudioClip stopAudio;//params of stopAudio clip
	protected byte index;//params of index
	///<summary>
	///override  method of OnRegister
	///</summary>
	public override void OnRegister(){
		// The reel number is read from the 12th character of the object name, so names must keep
		// that digit at position 11.
		index=byte.Parse(view.name.Substring(11,1));
		animator=view.gameObject.GetComponent<Animator>();
		sr=view.gameObject.GetComponent<SpriteRenderer>();
		audio=view.gameObject.GetComponents<AudioSource>();
		lightOnAudio=Resources.Load<AudioClip>("Music/common/expectlight");
		stopAudio=Resources.Load<AudioClip>("Music/common/expect_speed_up");
		Transform cloudParticle=view.transform.FindChild("cloudParticle");
		if (cloudParticle!=null){
			partic= cloudParticle.GetComponent<ParticleSystem>();
		}
		Listen(true);
	}

	///<summary>
	///override  method of OnRemove
	///</summary>
	public override void OnRemove(){
		animator=null;
		sr=null;
		if (partic!=null){
			partic.Stop();
			partic.Clear();
		}
		partic=null;
		audio=null;
		lightOnAudio=null;
		stopAudio=null;
		Listen(false);
	}

	///<summary>
	///method of listen
	///</summary>
	protected void Listen(bool IsListen){
		// Unsubscribes through the view when it is destroyed, so no handler runs on a released
		// view.
		view.dispatcher.UpdateListener(IsListen,GamesEvent.GameEvents.ON_DESTROY,OnRemove);
		dispatcher.UpdateListener(IsListen,ReelEvent.ReelEvents.STOP_RELL_ONE_BY_ONE_AND_SLOW, onFlickOneTime);
		dispatcher.UpdateListener(IsListen,ReelEvent.ReelEvents.ON_REEL_IS_STOPED,displayLine);  
	}

	///<summary>
	///method of onFlickOneTime
	///</summary>
	protected virtual void onFlickOneTime(IEvent evt){
		// Only reel 4 shows the glow, particles and light sound; reel 2 plays just the speed-up
		// sound.
		if (index==byte.Parse(evt.data.ToString()) && index==4){
			sr.enabled=true;
			animator.SetBool("showExpect",true);
			// partic is null when there is no cloudParticle child, so reel 4 needs that child.
			partic.Play();
			partic.enableEmission=true;
			audio[0].clip=lightOnAudio;
			audio[0].loop=false;
			audio[0].volume=game.voiceLevel;
			audio[0].Play();
			view.StartCoroutine(delaPlayAudio());
		}else if (index==byte.Parse(evt.data.ToString()) && index==2){
			audio[1].clip=stopAudio;
			audio[1].loop=false;
			audio[1].volume=game.voiceLevel;
			// Play(ulong) takes a delay in output samples; 8820 is 0.2 s at 44.1 kHz.
			audio[1].Play(8820);
		}
	}

	///<summary>
	///method of displayLine
	///</summary>
	protected void displayLine(IEvent evt){
		// Turns the effect off only when the stopped reel is this one.
		if((int)evt.data==index ){
			sr.enabled=false;
			animator.SetBool("showExpect",false);
			if (partic!=null){
				partic.Stop();
				partic.enableEmission=false;
				partic.Clear();
			}
			audio[0].Stop();
			audio[1].Stop();     
		}
	}

	///<summary>
	///method of delaPlayAudio
	///</summary>
	protected IEnumerator delaPlayAudio(){
		// The speed-up sound starts half a second after the light sound.
		yield return new WaitForSeconds(0.5f);
		audio[1].clip=stopAudio;
		audio[1].loop=false;
		audio[1].volume=game.voiceLevel;
		audio[1].Play();
	}
}
