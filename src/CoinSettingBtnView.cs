/*
 * Button view that reports clicks on the context dispatcher, with its GameObject name as data, and
 * changes its look while the pointer is over it. Entering saves the current look in m_look, then
 * sets black text and a highlight sprite. Leaving restores the look saved on entry.
 */
using strange.extensions.context.api;
using strange.extensions.dispatcher.api;
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.mediation.impl;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;


public class CoinSettingBtnView : View, IPointerEnterHandler, IPointerExitHandler
{

    [Inject(ContextKeys.CONTEXT_DISPATCHER)]
    public IEventDispatcher contextdispatcher { get; set; }

    ~CoinSettingBtnView()
    {
        Debug.Log("~CoinSettingBtnView");
    }
    /// <summary>
    /// 通知按鈕被按壓
    /// </summary>
    public void isOnClick()
    {
        // The name sent is the string CoinSettingTextMediator compares with its own view name to
        // decide which value text to refresh.
        contextdispatcher.Dispatch(CoinSettingButtonEvent.ButtonEvents.CLICK_BUTTON, base.name);

    }

    // The look before the pointer entered, put back when it leaves.
    ButtonLook m_look;

    /// <summary>
    /// 按鈕被選擇的狀態樣式
    /// </summary>
    /// <param name="eventData"></param>
    public void OnPointerEnter(PointerEventData eventData)
    {
        m_look = new ButtonLook(this);
        //鼠标移动进来时改变color
        this.GetComponentInChildren<Text>().color = Color.black;
        // The sprite is loaded again on every pointer entry.
        this.GetComponent<Image>().sprite = Resources.Load<Sprite>("Sprites/GameMenu/images/others/blue-back2-c");
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        Color color = new Color(255f / 255, 255f / 255f, 5f / 255);
        // Puts back the look captured by OnPointerEnter.
        m_look.PutBack(this);
    }
}
