// Stand-in for the ad service: it loads and shows nothing.
public class AdmobAd
{
    private static readonly AdmobAd instance = new AdmobAd();

    public static AdmobAd Instance() => instance;

    public void LoadInterstitialAd(bool isHidden)
    {
    }

    public void ShowInterstitialAd()
    {
    }
}
