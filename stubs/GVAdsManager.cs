// Stand-in for the ad network: no ad is fetched or shown; it prints the one it would show.
public class GVAdsManager
{
    public static GVAdsManager instance = new GVAdsManager();

    public void ShowInterstitial()
    {
        System.Console.WriteLine("Ad: interstitial");
    }
}
