// Stand-in for the AdMob plug-in (GoogleMobileAds.Api): an interstitial loads at once and closes once shown.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api;

public class BannerView { }

public class AdRequest
{
    public class Builder
    {
        public AdRequest Build()
        {
            return new AdRequest();
        }
    }
}

public class AdFailedToLoadEventArgs : EventArgs
{
    public string Message;
}

public class InterstitialAd
{
    string adUnitId;
    bool loaded;
    public event EventHandler<EventArgs> AdClosed;

    public InterstitialAd(string adUnitId)
    {
        this.adUnitId = adUnitId;
    }

    /// <summary>
    /// The request is ignored here; the real plug-in uses it to fetch the ad asynchronously.
    /// </summary>
    public void LoadAd(AdRequest request)
    {
        loaded = true;
    }

    public bool IsLoaded()
    {
        return loaded;
    }

    public void Destroy()
    {
        loaded = false;
    }

    public void Show()
    {
        Debug.Log("AdMob interstitial shown: " + adUnitId);
        loaded = false;
        if (AdClosed != null)
        {
            AdClosed(this, EventArgs.Empty);
        }
    }
}
