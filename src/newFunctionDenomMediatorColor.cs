// newFunctionDenomMediator, continued: the colour of a denomination button.
using UnityEngine;

public partial class newFunctionDenomMediator
{
    /// <summary>
    /// A selected denomination shows in yellow, an unselected one in white.
    /// </summary>
    void ChangeColor(bool isHighLight)
    {
        myText.color = isHighLight ? Color.yellow : Color.white;
    }
}
