using UnityEngine;

/// <summary>
/// Sits on the neighbour: the player caught in its sight dies.
/// </summary>
public class LineOfSight : MonoBehaviour
{
    public delegate void PlayerDeath();
    public static event PlayerDeath onPlayerDeath;

    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == GTConstants.kTagPlayer)
        {
            if (onPlayerDeath != null)
            {
                onPlayerDeath();
            }
        }
    }
}
