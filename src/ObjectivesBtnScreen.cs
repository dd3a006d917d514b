/*
 * Shows the selected level's objective text, and hides the panel when OK is clicked.
 */
using UnityEngine;
using UnityEngine.UI;

public class ObjectivesBtnScreen : MonoBehaviour
{
	public Text _ObjectiveTxt;

	private void Start()
	{
		// Start runs once per component, so reactivating the panel won't refresh this text.
		_ObjectiveTxt.text = GTGameEconomy.ObjectiveTextsArr[GTSessionManager._selectedLvl];
	}

	public void ObjectivesOkBtnClicked()
	{
		gameObject.SetActive(false);
	}
}
