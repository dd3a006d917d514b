/// <summary>
/// Rate-us screen; its buttons report clicks through its own static event.
/// </summary>
public class GTRateUS : GTScreenButtons<GTRateUS>
{
}
