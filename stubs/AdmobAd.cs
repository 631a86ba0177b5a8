// Stand-in for the AdMob plug-in: there is no ad network; it prints what it is asked.
using UnityEngine;

public class AdmobAd
{
    public enum BannerAdType { SmartBanner }

    public enum AdLayout { top, Bottom_Center }

    static AdmobAd instance;

    public static AdmobAd Instance() => instance ??= new AdmobAd();

    void Ask(string what) => Engine.Out.WriteLine("ad: " + what);

    public void LoadBannerAd(BannerAdType type, AdLayout layout, bool show) => Ask("load banner " + type + " " + layout);
    public void ShowBannerAd() => Ask("show banner");
    public void HideBannerAd() => Ask("hide banner");
    public void RefreshBannerAd() => Ask("refresh banner");
    public void RepositionBannerAd(AdLayout layout, int x, int y) => Ask("move banner " + layout);
    public void LoadInterstitialAd(bool show) => Ask("load interstitial");
}
