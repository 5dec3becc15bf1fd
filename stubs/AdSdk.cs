// Stand-in for the ad SDK (ByteDance.Union): no network and no ads. Loading keeps an ad under a
// handle, showing prints it, and a shown reward ad tells its listener that it was watched.
using System;
using System.Collections.Generic;

namespace ByteDance.Union
{
    public interface IDislikeInteractionListener { }

    /// <summary>Carries a dislike listener to the ad's Android object.</summary>
    public sealed class DislikeInteractionCallback
    {
        readonly IDislikeInteractionListener listener;
        public DislikeInteractionCallback(IDislikeInteractionListener listener) { this.listener = listener; }
    }

    public interface IRewardAdInteractionListener
    {
        void OnRewardVerify(bool rewardVerify);
    }

    public sealed class ExpressAd
    {
        public int handle;
        internal string codeId;
    }

    public sealed class NativeAdManager
    {
        static readonly NativeAdManager instance = new NativeAdManager();
        readonly Dictionary<int, ExpressAd> ads = new Dictionary<int, ExpressAd>();
        int lastHandle;

        public static NativeAdManager Instance() => instance;

        public ExpressAd LoadExpressAd(string codeId)
        {
            var ad = new ExpressAd { handle = ++lastHandle, codeId = codeId };
            ads[ad.handle] = ad;
            Console.WriteLine($"[ad] loaded {codeId} #{ad.handle}");
            return ad;
        }

        /// <summary>Prints a loaded ad; a reward listener then hears that it was watched.</summary>
        public void ShowExpressAd(ExpressAd ad, IRewardAdInteractionListener listener = null)
        {
            if (ad == null || !ads.ContainsKey(ad.handle)) { Console.WriteLine("[ad] nothing loaded to show"); return; }
            Console.WriteLine($"[ad] showing {ad.codeId} #{ad.handle}");
            listener?.OnRewardVerify(true);
        }

        public void DestoryExpressAd(int handle)
        {
            ads.Remove(handle);
            Console.WriteLine($"[ad] released #{handle}");
        }
    }
}
