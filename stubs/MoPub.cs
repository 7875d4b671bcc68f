// Stand-in for the MoPub plug-in: a requested unit counts as loaded in the next frame, as its callback would say.
using UnityEngine;

public class MoPubAndroid
{
    public static void requestInterstitialAd(string adUnitId)
    {
        Debug.Log("MoPub request: " + adUnitId);
    }

    public static void showInterstitialAd(string adUnitId)
    {
        Debug.Log("MoPub shown: " + adUnitId);
    }
}

public class MoPubManager : MonoBehaviour
{
    public enum INTERSTITIAL_STATES
    {
        NONE, LOADING, LOADED, SHOWING
    }
    public static INTERSTITIAL_STATES INTERSTITIAL_AD_STATE;

    void Awake()
    {
        DontDestroyOnLoad(this);
    }

    void Update()
    {
        if (INTERSTITIAL_AD_STATE == INTERSTITIAL_STATES.LOADING)
        {
            INTERSTITIAL_AD_STATE = INTERSTITIAL_STATES.LOADED;
        }
    }
}
