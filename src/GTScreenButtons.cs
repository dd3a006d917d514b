using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A screen whose buttons all call BtnClicked with themselves; the button's tag carries the code.
/// Each screen type T gets its own static OnBtnClicked.
/// </summary>
public class GTScreenButtons<T> : MonoBehaviour
{
    public delegate void BtnClickedAction(Button btn);
    public static event BtnClickedAction OnBtnClicked;

    public void BtnClicked(Button btn)
    {
        if (OnBtnClicked != null)
        {
            OnBtnClicked(btn);
        }
    }
}
