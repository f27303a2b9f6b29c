// Stand-in for the Google Mobile Ads SDK (GoogleMobileAds.Api): no ad network. Each request is answered
// at once, with a test ad while AdServer.ServesAds is on, else with a failure; a shown ad is used up
// before its events are raised. Only what the game's scripts call.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    /// <summary>
    /// The stand-in's one switch (not SDK API): whether requests are filled.
    /// </summary>
    public static class AdServer
    {
        public static bool ServesAds = true;

        /// <summary>
        /// Answers a request at once: loaded while ads are served, else failed.
        /// </summary>
        internal static void Answer(object ad, string what, AdRequest request, EventHandler<EventArgs> loaded, EventHandler<AdFailedToLoadEventArgs> failed)
        {
            Debug.Log("Ads: " + what + " request" + request + (ServesAds ? ", loaded" : ", no fill"));
            if (ServesAds)
            {
                loaded?.Invoke(ad, EventArgs.Empty);
            }
            else
            {
                failed?.Invoke(ad, new AdFailedToLoadEventArgs { Message = "No fill" });
            }
        }
    }

    public class AdRequest
    {
        readonly Dictionary<string, string> extras;

        AdRequest(Dictionary<string, string> extras)
        {
            this.extras = extras;
        }

        public override string ToString()
        {
            string s = string.Empty;
            foreach (KeyValuePair<string, string> e in extras)
            {
                s += " " + e.Key + "=" + e.Value;
            }
            return s;
        }

        public class Builder
        {
            readonly Dictionary<string, string> extras = new Dictionary<string, string>();

            public Builder AddExtra(string key, string value)
            {
                extras[key] = value;
                return this;
            }

            public AdRequest Build() => new AdRequest(new Dictionary<string, string>(extras));
        }
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
        public string Message { get; set; }
    }

    public class Reward : EventArgs
    {
    }

    public class AdSize
    {
    }

    public class CustomNativeEventArgs : EventArgs
    {
    }

    public class InterstitialAd
    {
        readonly string adUnitId;
        bool loaded;

        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        public event EventHandler<EventArgs> OnAdClosed;

        public InterstitialAd(string adUnitId)
        {
            this.adUnitId = adUnitId;
        }

        public void LoadAd(AdRequest request)
        {
            loaded = AdServer.ServesAds;
            AdServer.Answer(this, "interstitial " + adUnitId, request, OnAdLoaded, OnAdFailedToLoad);
        }

        public bool IsLoaded() => loaded;

        public void Show()
        {
            if (loaded)
            {
                loaded = false;
                Debug.Log("Ads: interstitial shown");
                OnAdClosed?.Invoke(this, EventArgs.Empty);
            }
        }

        public void Destroy() => loaded = false;
    }

    public class RewardBasedVideoAd
    {
        static RewardBasedVideoAd instance;
        bool loaded;

        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        public event EventHandler<Reward> OnAdRewarded;
        public event EventHandler<EventArgs> OnAdClosed;

        public static RewardBasedVideoAd Instance => instance ?? (instance = new RewardBasedVideoAd());

        internal static void Reset() => instance = null;

        public void LoadAd(AdRequest request, string adUnitId)
        {
            loaded = AdServer.ServesAds;
            AdServer.Answer(this, "rewarded video " + adUnitId, request, OnAdLoaded, OnAdFailedToLoad);
        }

        public bool IsLoaded() => loaded;

        /// <summary>
        /// The video is watched to its end: rewarded, then closed.
        /// </summary>
        public void Show()
        {
            if (loaded)
            {
                loaded = false;
                Debug.Log("Ads: rewarded video shown");
                OnAdRewarded?.Invoke(this, new Reward());
                OnAdClosed?.Invoke(this, EventArgs.Empty);
            }
        }
    }
}
