using UnityEngine;
using System;
using GameAnalyticsSDK;
using MiniJSON;
#if !NO_ADS
using GoogleMobileAds.Api;
#endif
using UnityEngine.SocialPlatforms;

public class AdManager
{
   
    #region ADCONFIG

    public const string AD_COUNT_PREFERENCE = "AD_COUNT_PREFERENCE";
    public static int AD_COUNT_SESSION = 0;
    public static int AD_COUNT
    {
        get
        {
            return PlayerPrefs.GetInt(AdManager.AD_COUNT_PREFERENCE, 0);
        }
        set
        {
            PlayerPrefs.SetInt(AdManager.AD_COUNT_PREFERENCE, value);
        }
    }
    public const int SKIP_AD_TILL = 0;

    //Tapjoy App Secret Key
    public const string TAPJOY_APP_SECRET_KEY = "YOUR_TAPJOY_APP_SECRET_KEY";

    //Tapjoy App Identifier
    public const string TAPJOY_APP_ID = "YOUR_TAPJOY_APP_ID";

    //Tapjoy Connect ID
    public const string TAPJOY_RECONNECT_ID = "YOUR_TAPJOY_RECONNECT_ID";
    public static bool TAPJOY_INIT = false;

    //Chartboost
    public const string CB_APPID = "YOUR_CHARTBOOST_APP_ID";
    public const string CB_APPSIGNATURE = "YOUR_CHARTBOOST_APP_SIGNATURE";

    //Admob
    public const string AdMob_BannerAd = "YOUR_ADMOB_BANNER_AD_UNIT_ID";
    public const string AdMob_AllInterstitial = "YOUR_ADMOB_INTERSTITIAL_AD_UNIT_ID";

    //Placement Hive
    public const string PH_GAMELAUNCH = "game_launch";
    public const string PH_LEVEL_SELECT = "level_select";
    public const string PH_GAMERESUME = "game_resume";
    public const string PH_LEVELCOMPLETE = "level_complete";
    public const string PH_STOREOPEN = "store_open";
    public const string PH_MAINMENU = "main_menu";
    public const string PH_INAPPOPEN = "iap_open";


    

    //Upsight

    public const int P_ANDROID = 0, P_AMAZON = 1, PLATFORM = 0;

    //MOPUB
    public const string MP_BannerAd = "YOUR_MOPUB_BANNER_AD_UNIT_ID";
    public const string MP_AllInterstitial = "YOUR_MOPUB_INTERSTITIAL_AD_UNIT_ID";
    public const string MP_VIDEO = "YOUR_MOPUB_VIDEO_AD_UNIT_ID";


    #endregion

    #region ADMOB

    public static BannerView bannerView;
    public static InterstitialAd interstitial;

    private static EventHandler<EventArgs> adEventHandler; 


    public static void RequestAdMobInterstitial()
    {
        #if !NO_ADS
        if (PreferenceManager.AdsRemoved)
        {
            
            return;
        }

        if (interstitial != null)
        {
            interstitial.Destroy();
        }
        interstitial = new GoogleMobileAds.Api.InterstitialAd(AdMob_AllInterstitial);
        AdRequest request = new AdRequest.Builder().Build();
        interstitial.LoadAd(request);
        #endif
        Debug.Log("RequestAdMobInterstitial");
    }

    public static void ShowAdmobInterstitial()
    {
        #if !NO_ADS
        if (PreferenceManager.AdsRemoved)
        {
            return;
        }
        if (interstitial != null && interstitial.IsLoaded())
        {
            interstitial.AdClosed += (sender, e) => { RequestAdMobInterstitial(); };
            interstitial.Show();
            Debug.Log("ShowAdmonInterstitial");
        }
        else
        {
            RequestAdMobInterstitial();
        }
        #endif
    }

    // Called when an ad request has successfully loaded.
    public void HandleAdLoaded(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleAdLoaded event received.");
    }

    // Called when an ad request failed to load.
    public void HandleAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        MonoBehaviour.print("HandleFailedToReceiveAd event received with message: "
                            + args.Message);
    }

    // Called when an ad is clicked.
    public void HandleAdOpened(object sender, System.EventArgs args)
    {
        MonoBehaviour.print("HandleAdOpened event received");
    }

    // Called when the user is about to return to the app after tapping on an ad.
    void HandleAdClosing(object sender, System.EventArgs args)
    {
        MonoBehaviour.print("HandleAdClosing event received");
    }

    // Called when the user returned from the app after an ad click.
    public void HandleAdClosed(object sender, System.EventArgs args)
    {
        MonoBehaviour.print("HandleAdClosed event received");
    }

    // Called when the ad click caused the user to leave the application.
    public void HandleAdLeftApplication(object sender, System.EventArgs args)
    {
        MonoBehaviour.print("HandleAdLeftApplication event received");
    }

    #endregion

    #region Interstitial callback handlers

    // Called when an ad request has successfully loaded.
    public void HandleInterstitialLoaded(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleInterstitialLoaded event received.");
    }

    // Called when an ad request failed to load.
    public void HandleInterstitialFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        MonoBehaviour.print("HandleInterstitialFailedToLoad event received with message: " + args.Message);
    }

    // Called when an ad is shown.
    public void HandleInterstitialOpened(object sender, System.EventArgs args)
    {
        MonoBehaviour.print("HandleInterstitialOpened event received");
    }

    // Called when the ad is closed.
    void HandleInterstitialClosing(object sender, System.EventArgs args)
    {
        MonoBehaviour.print("HandleInterstitialClosing event received");
    }

    // Called when the user returned from the app after an ad click.
    public void HandleInterstitialClosed(object sender, System.EventArgs args)
    {
        MonoBehaviour.print("HandleInterstitialClosed event received");
    }

    // Called when the ad click caused the user to leave the application.
    public void HandleInterstitialLeftApplication(object sender, System.EventArgs args)
    {
        MonoBehaviour.print("HandleInterstitialLeftApplication event received");
    }

    #endregion


    #region UPSIGHT

    public static UpsightAdmanager upSightAdmanager
    {
        get
        {
            return GameObject.FindGameObjectWithTag("UpsightManager").GetComponent<UpsightAdmanager>();
        }
    }
    #endregion

    #region PH

    public static void ShowPHContent(string tag)
    {
        #if !NO_ADS
        if (PreferenceManager.AdsRemoved)
        {
            return;
        }
       
        #endif
    }
    #endregion

    #region MOPUB
    // The unit last requested: MoPubManager's state is shared by both units.
    static string mopubUnit;

    public static void ShowMopub()
    {
        Debug.Log("AD_LOG: ADManager.ShowMopub");
        ShowMopubContent();
    }

    static void ShowMopubContent()
    {
        Debug.Log("AD_LOG: ADManager.ShowMopubContent");
        if (PreferenceManager.AdsRemoved)
        {
            
            return;

        }
            Debug.Log("AD_LOG: Mopub full show");
        if(AD_COUNT %3 ==0)
        {
            if (MoPubManager.INTERSTITIAL_AD_STATE == MoPubManager.INTERSTITIAL_STATES.LOADED && mopubUnit == MP_VIDEO)
            {
                MoPubAndroid.showInterstitialAd(MP_VIDEO);
                MoPubManager.INTERSTITIAL_AD_STATE = MoPubManager.INTERSTITIAL_STATES.SHOWING;
                GAManager.LogDesignEvent("VideoAdsOpen:" + Constants.Return_Game_Mode() + "Lvl" + Constants.Selected_Level);
            }
            else
            {
                Debug.Log("AD_LOG: Ad is not ready. Ad State: " + MoPubManager.INTERSTITIAL_AD_STATE);
                GAManager.LogDesignEvent("AdsFailed:" + Constants.Return_Game_Mode() + "Lvl" + Constants.Selected_Level);
            }
                
        }
        else
        {
                if (MoPubManager.INTERSTITIAL_AD_STATE == MoPubManager.INTERSTITIAL_STATES.LOADED && mopubUnit == MP_AllInterstitial)
                {
                    MoPubAndroid.showInterstitialAd(MP_AllInterstitial);
                    MoPubManager.INTERSTITIAL_AD_STATE = MoPubManager.INTERSTITIAL_STATES.SHOWING;
                    GAManager.LogDesignEvent("AdsOpen:" + Constants.Return_Game_Mode() + "Lvl" + Constants.Selected_Level);
                }
                else
                {
                    Debug.Log("AD_LOG: Ad is not ready. Ad State: " + MoPubManager.INTERSTITIAL_AD_STATE);
                    GAManager.LogDesignEvent("AdsFailed:" + Constants.Return_Game_Mode() + "Lvl" + Constants.Selected_Level);
                }
        }
        

        
    }

    public static void LoadMopub()
    {
        Debug.Log("AD_LOG: ADManager.LoadMopub");
        AD_COUNT ++;
        if (AD_COUNT > SKIP_AD_TILL)
        {

            if (AD_COUNT % 3 == 0)
            {
                Debug.Log("AD_LOG: ADManager.LoadMopub -> LoadMopubVideo");
                LoadMopubVideo();
            }
            else
            {
                Debug.Log("AD_LOG: ADManager.LoadMopub -> LoadMopubInterstitial");
                LoadMopubInterstitial();
            }
        }
    }

    static void LoadMopubInterstitial()
    {
       Debug.Log("AD_LOG: ADManager.LoadMopubInterstitial");
       if (PreferenceManager.AdsRemoved)
        {
            return;

        }

        
        if (MoPubManager.INTERSTITIAL_AD_STATE != MoPubManager.INTERSTITIAL_STATES.LOADED && MoPubManager.INTERSTITIAL_AD_STATE != MoPubManager.INTERSTITIAL_STATES.LOADING)
        {
            Debug.Log("AD_LOG: Loading Interstitial. Ad State: " + MoPubManager.INTERSTITIAL_AD_STATE);
            
            MoPubAndroid.requestInterstitialAd(MP_AllInterstitial);
            mopubUnit = MP_AllInterstitial;
            MoPubManager.INTERSTITIAL_AD_STATE = MoPubManager.INTERSTITIAL_STATES.LOADING;
            GAManager.LogDesignEvent("AdsLoad:Mod:" + Constants.Return_Game_Mode() + "Lvl" + Constants.Selected_Level);
        }
        else
        {
            Debug.Log("AD_LOG: Interstitial is already laoded. Ad State: " + MoPubManager.INTERSTITIAL_AD_STATE);
        }
    }


    static void LoadMopubVideo()
    {
        Debug.Log("AD_LOG: ADManager.LoadMopubVideo");
        if (PreferenceManager.AdsRemoved)
        {
            return;

        }

        if (MoPubManager.INTERSTITIAL_AD_STATE != MoPubManager.INTERSTITIAL_STATES.LOADED && MoPubManager.INTERSTITIAL_AD_STATE != MoPubManager.INTERSTITIAL_STATES.LOADING)
        {
            Debug.Log("AD_LOG: Loading Interstitial. Ad State: " + MoPubManager.INTERSTITIAL_AD_STATE);

            MoPubAndroid.requestInterstitialAd(MP_VIDEO);
            mopubUnit = MP_VIDEO;
            MoPubManager.INTERSTITIAL_AD_STATE = MoPubManager.INTERSTITIAL_STATES.LOADING;
            GAManager.LogDesignEvent("VideoAdsLoad:" + Constants.Return_Game_Mode() + "Lvl" + Constants.Selected_Level);
        }
        else
        {
            Debug.Log("AD_LOG: Interstitial is already laoded. Ad State: " + MoPubManager.INTERSTITIAL_AD_STATE);
        }
    }
    #endregion
}
