/// <summary>
/// Pause screen; its button clicks go to a static event of its own.
/// </summary>
public class GTPause : GTScreenButtons<GTPause>
{
}
