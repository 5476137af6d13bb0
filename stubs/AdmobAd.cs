// Stand-in for the ad service: it loads nothing and prints a line where an ad would show.
using System;

public class AdmobAd
{
    private static readonly AdmobAd instance = new AdmobAd();

    public static AdmobAd Instance() => instance;

    public void LoadInterstitialAd(bool isHidden)
    {
    }

    public void ShowInterstitialAd() => Console.WriteLine("ShowInterstitialAd");
}
