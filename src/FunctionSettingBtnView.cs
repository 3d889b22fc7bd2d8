/*
 * Function-setting button view. A click dispatches CLICK_FUNCTION_SCENE on the context dispatcher
 * with the game object's name. FunctionSettingTextMediator instances compare that name with their
 * own to decide which one refreshes. Hover changes the look: pointer enter saves the current look,
 * turns the label black and swaps the sprite. Pointer exit puts the saved look back.
 */
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.mediation.impl;

using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

//**********************************************************************
//**********************************************************************	
public class FunctionSettingBtnView : View , IPointerEnterHandler, IPointerExitHandler
{
	#region 參數型態
	/// <summary>
	/// This property is named dispatcher but is injected with the context key, so clicks reach
	/// listeners across the whole context.
	/// </summary>
	[Inject(strange.extensions.context.api.ContextKeys.CONTEXT_DISPATCHER)]
	public IEventDispatcher dispatcher { get; set; }	
	#endregion

	~FunctionSettingBtnView()
	{
		Debug.Log("~FunctionSettingBtnView");
	}	

	public void isOnClick()
	{		
		// The name is the payload, so it must equal a setting key such as "GameRTP" for a text
		// mediator to react.
		this.dispatcher.Dispatch (FunctionSettingButtonEvent.ButtonEvents.CLICK_FUNCTION_SCENE, this.name);
	}
    // The look before the pointer entered, put back when it leaves.
    ButtonLook m_look;
    //-----------------------------------------------------------
    // 滑鼠移入事件 
    public void OnPointerEnter(PointerEventData eventData)
    {
        Text t = this.GetComponentInChildren<Text>();
        // The snapshot is taken before the colour and sprite change, so PutBack restores the look
        // from before the hover.
        m_look = new ButtonLook(this);
        t.color = Color.black;
        Image img = this.GetComponent<Image>();
        // Resources.Load returns null for a missing path, which would leave the image with no
        // sprite.
        img.sprite= Resources.Load<Sprite>("Sprites/GameMenu/images/others/blue-back-c") ;
    }
    //-----------------------------------------------------------
    // 滑鼠離開
    public void OnPointerExit(PointerEventData eventData)
    {
        m_look.PutBack(this);
    }    
}
