using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Hover highlight for general menu buttons; the highlight is not undone on exit.
/// </summary>
public class BtnFunText : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
{
   
	void Start ()
    {
	}
	
	void Update ()
    {

    }

   public  void OnPointerEnter(PointerEventData eventData)
   {
        this.GetComponentInChildren<Text>().color = Color.black;
        this.GetComponent<Image>().sprite = Resources.Load<Sprite>("Sprites/GameMenu/images/others/blue-back-c");
   }

    public void OnPointerExit(PointerEventData eventData)
    {
    }
}
