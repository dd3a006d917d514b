/// <summary>
/// What the current play session has chosen. The level selection sets it and the gameplay scene
/// reads it.
/// </summary>
public class GTSessionManager
{
    // The zero-based level in play.
    public static int _selectedLvl = 0;
}
