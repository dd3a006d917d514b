/*
 * Remembers the door trigger the player stands in, and raises onPlayerRached when a destination
 * trigger is entered. Entering a door shows the door prompt text and its button. The next Update
 * consumes the opendoorCALL flag: it hides the remembered door and the prompt, or does nothing if
 * no door is remembered.
 */
using UnityEngine;

/// <summary>
/// Sits on the player. Reports reaching the level's destination, and opens the door at hand when
/// the door button asks.
/// </summary>
public class VEPlayerTriggerHandler : MonoBehaviour
{
    public static VEPlayerTriggerHandler instance = null;

    public delegate void PlayerReached();
    public static event PlayerReached onPlayerRached;

    public GTGamePlayUIManager _gpUIManager;
    // Set by GTGamePlayUIManager.DoorBtnClicked; Update clears it.
    public bool opendoorCALL;

    GameObject _door = null;

    void Awake()
    {
        instance = this;
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == GTConstants.kTagDestination)
        {
            if (onPlayerRached != null)
            {
                onPlayerRached();
            }
        }
        else if (other.tag == GTConstants.kTagDoor)
        {
            _door = other.gameObject;
            ShowDoorPrompt(true);
        }
    }

    private void OnTriggerExit(Collider other)
    {
        // Only leaving the remembered door hides the prompt; leaving any other trigger changes
        // nothing.
        if (other.gameObject == _door)
        {
            _door = null;
            ShowDoorPrompt(false);
        }
    }

    void Update()
    {
        if (opendoorCALL)
        {
            opendoorCALL = false;
            if (_door != null)
            {
                _door.SetActive(false);
                _door = null;
                ShowDoorPrompt(false);
            }
        }
    }

    void ShowDoorPrompt(bool show)
    {
        _gpUIManager._DoorInteractiveText.SetActive(show);
        _gpUIManager._DoorInvisibleButton.SetActive(show);
    }
}
