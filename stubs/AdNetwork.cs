// Stand-in for the game's ad services: no ad is shown, each call only logs that it was asked for.
using UnityEngine;

public static class AdNetwork
{
    public static void showAdMobInterstitial() => Debug.Log("Ad asked for: AdMob interstitial");

    public static void Game_Over_Pause_Ads() => Debug.Log("Ad asked for: game over or pause");

    public static void Chartboost_Interstitial_Show() => Debug.Log("Ad asked for: Chartboost interstitial");
}
