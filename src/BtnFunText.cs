using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Hover highlight for general menu buttons; exit puts the look back.
/// </summary>
public class BtnFunText : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
{
   
	void Start ()
    {
	}
	
	void Update ()
    {

    }

    // The look before the pointer entered, put back when it leaves.
    ButtonLook m_look;

   public  void OnPointerEnter(PointerEventData eventData)
   {
        m_look = new ButtonLook(this);
        this.GetComponentInChildren<Text>().color = Color.black;
        this.GetComponent<Image>().sprite = Resources.Load<Sprite>("Sprites/GameMenu/images/others/blue-back-c");
   }

    public void OnPointerExit(PointerEventData eventData)
    {
        m_look.PutBack(this);
    }
}
