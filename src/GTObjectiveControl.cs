using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The objective screen shown before a level starts; its OK button starts the level.
/// </summary>
public class GTObjectiveControl : MonoBehaviour
{
    public Text _ObjectiveTxt;

    public delegate void OKClicked();
    public static event OKClicked OnOKClicked;

    void Start()
    {
        _ObjectiveTxt.text = GTGameEconomy.ObjectiveTextsArr[GTSessionManager._selectedLvl];
    }

    public void OKBtnClicked()
    {
        if (OnOKClicked != null)
        {
            OnOKClicked();
        }
    }
}
