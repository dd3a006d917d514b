using UnityEngine;

/// <summary>
/// Sits on each level's root object. Awake runs when GTGamePlayManager activates the level, so
/// instance is the level in play.
/// </summary>
public class VELevelParameters : MonoBehaviour
{
    public static VELevelParameters instance = null;

    public GameObject _Granny;
    public Transform _playerPos;
    public bool _haveCutScene;
    public GameObject _cutScene;
    public int cutSceneTime;

    void Awake()
    {
        instance = this;
    }
}
