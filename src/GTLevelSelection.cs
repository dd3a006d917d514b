/*
 * Refreshes the level buttons every time the panel is enabled and turns a press into the session's
 * selected level. Children of _lvlsBtnsParent map to levels by index; a click stores the button's
 * tag as the level and raises OnLvlClicked.
 */
using UnityEngine;
using UnityEngine.UI;

public class GTLevelSelection : MonoBehaviour
{
    public delegate void ClickAction();
    public static event ClickAction OnLvlClicked;

    public GameObject _lvlsBtnsParent;
    public Sprite lvlButton;

    // Start is called before the first frame update
    void Start()
    {

    }

    private void OnEnable()
    {
        UpdateLevelsUI();
    }

    void UpdateLevelsUI()
    {

        //Update GUI For User
        int maxUnlockedLvl = PlayerPrefs.GetInt(GTConstants.kKEYMaxUnlockedLvl, 0);

        // Bounded by both the saved unlock index and the child count, so a saved max of 2 lights
        // buttons 1 to 3, and a max beyond the last child stops at it.
        for (int i = 0; i <= maxUnlockedLvl && i < _lvlsBtnsParent.transform.childCount; ++i)
        {
            Transform tBtn = _lvlsBtnsParent.transform.GetChild(i);

            Button lvlButton = tBtn.gameObject.GetComponent<Button>();
            lvlButton.interactable = true;
            lvlButton.GetComponent<Image>().sprite = this.lvlButton;

            lvlButton.transform.Find("Text").GetComponent<Text>().text = (i + 1).ToString();

            // A missing star key reads as 0, so no stars show; stars are found by the child names
            // Star1 up to StarN.
            int starCount = PlayerPrefs.GetInt(i + "_Star_");
            for (int j = 1; j <= starCount; j++)
            {
                lvlButton.transform.Find("Star" + j).gameObject.SetActive(true);
            }
        }

    }

    public void LvlButtonClick(Button btn)
    {
        if (!btn.IsInteractable())
            return;

        GTSessionManager._selectedLvl = int.Parse(btn.tag);
        if (OnLvlClicked != null)
        {
            OnLvlClicked();
        }
    }


}
