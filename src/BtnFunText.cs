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
    Color m_color;
    Sprite m_sprite;

   public  void OnPointerEnter(PointerEventData eventData)
   {
        m_color = this.GetComponentInChildren<Text>().color;
        m_sprite = this.GetComponent<Image>().sprite;
        this.GetComponentInChildren<Text>().color = Color.black;
        this.GetComponent<Image>().sprite = Resources.Load<Sprite>("Sprites/GameMenu/images/others/blue-back-c");
   }

    public void OnPointerExit(PointerEventData eventData)
    {
        this.GetComponentInChildren<Text>().color = m_color;
        this.GetComponent<Image>().sprite = m_sprite;
    }
}
