// Stand-in for the analytics service: nothing is sent; it prints the event it would log.
public class GVAnalyticsManager
{
    public static GVAnalyticsManager instance = new GVAnalyticsManager();

    public void LogEvent(string name)
    {
        System.Console.WriteLine("Analytics: " + name);
    }
}
