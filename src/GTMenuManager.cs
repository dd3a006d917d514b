using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Runs the Menus scene: a level clicked in the level selection loads the gameplay scene.
/// </summary>
public class GTMenuManager : MonoBehaviour
{
    public GameObject _LoadingScreen;

    /// <summary>
    /// OnLvlClicked is static; unsubscribing keeps a reloaded scene from calling into this
    /// destroyed instance.
    /// </summary>
    private void OnDisable()
    {
        GTLevelSelection.OnLvlClicked -= GTLevelSelection_OnLvlClicked;
    }

    private void OnEnable()
    {
        GTLevelSelection.OnLvlClicked += GTLevelSelection_OnLvlClicked;
    }

    void GTLevelSelection_OnLvlClicked()
    {
        if (GTSoundManager.instance_ != null)
        {
            GTSoundManager.instance_.PlayMusic(GTSoundManager.SoundName.BTNClickSFX);
        }

        _LoadingScreen.SetActive(true);
        SceneManager.LoadSceneAsync(GTConstants.SceneNames.GAMEPLAY);
    }
}
