using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A menu button's look, its text colour and image sprite, taken as the pointer enters and put back
/// as it leaves.
/// </summary>
public struct ButtonLook
{
    Color color;
    Sprite sprite;

    public ButtonLook(Component button)
    {
        color = button.GetComponentInChildren<Text>().color;
        sprite = button.GetComponent<Image>().sprite;
    }

    public void PutBack(Component button)
    {
        button.GetComponentInChildren<Text>().color = color;
        button.GetComponent<Image>().sprite = sprite;
    }
}
