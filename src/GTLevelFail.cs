/// <summary>
/// Level-fail screen; its button clicks reach an event separate from other screens'.
/// </summary>
public class GTLevelFail : GTScreenButtons<GTLevelFail>
{
}
