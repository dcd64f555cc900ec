// Android native plugin stand-in: AndroidAdMobController (no ads are shown; each call is logged) and AndroidMessage (a logged popup).
using UnityEngine;

public class AndroidAdMobController : SA_Singleton<AndroidAdMobController>
{
    public void Init(string adUnitId) => Debug.Log("AdMob: Init " + adUnitId);
    public void SetInterstisialsUnitID(string adUnitId) => Debug.Log("AdMob: SetInterstisialsUnitID " + adUnitId);
    public void LoadInterstitialAd() => Debug.Log("AdMob: LoadInterstitialAd");
    public void ShowInterstitialAd() => Debug.Log("AdMob: ShowInterstitialAd");
}

public class AndroidMessage
{
    public static void Create(string title, string message) => Debug.Log("AndroidMessage: " + title + ": " + message);
}
