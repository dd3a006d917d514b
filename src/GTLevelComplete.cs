/// <summary>
/// Level-complete screen whose buttons raise its own static OnBtnClicked event.
/// </summary>
public class GTLevelComplete : GTScreenButtons<GTLevelComplete>
{
}
