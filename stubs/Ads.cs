// Ad stand-in: there is no ad network. Loading an interstitial raises
// OnFailedToReceiveAdInterstitial; showing one shows nothing.
using System;

namespace GoogleMobileAds { }

public class AdmobAd
{
    static readonly AdmobAd instance = new AdmobAd();
    public static AdmobAd Instance() { return instance; }
    public void LoadInterstitialAd(bool isHidden) { AdmobAdAgent.Failed("no ad network"); }
    public void ShowInterstitialAd() { UnityEngine.Debug.Log("No ad to show"); }
}

public static class AdmobAdAgent
{
    public static event Action OnReceiveAd, OnReceiveAdInterstitial, OnDismissScreenInterstitial, OnLeaveApplicationInterstitial;
    public static event Action<string> OnFailedToReceiveAdInterstitial;
    internal static void Failed(string error) { if (OnFailedToReceiveAdInterstitial != null) OnFailedToReceiveAdInterstitial(error); }
}
