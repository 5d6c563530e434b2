// Stand-in for the game's ad service (AdsManager: banners, interstitials and rewarded videos). It
// shows no ad: each call prints one line saying which ad was asked for. No rewarded video is ever
// available here, so no reward is granted.
using System;

public class AdsManager
{
    public static readonly AdsManager Instance = new AdsManager();

    public void ShowAdmobSmallBannerTopLeft() { Console.WriteLine("ad: small banner, top left"); }

    public void ShowAdmobInterstitial() { Console.WriteLine("ad: interstitial"); }

    public void GeneralAdd() { Console.WriteLine("ad: general"); }

    public void BackPress1() { Console.WriteLine("ad: back press"); }

    public void Vunglerewarded() { Console.WriteLine("ad: rewarded video for coins: none available, no reward"); }

    public void Vunglerewarded_Health() { Console.WriteLine("ad: rewarded video for health: none available, no reward"); }
}
