using ByteDance.Union;

namespace Example
{
    /// <summary>
    /// The game's ad glue: loads and shows the full-screen video, the express banner and the
    /// express reward ad. A watched reward ad pays the doubled coins through the results shop.
    /// </summary>
    public static class GuanGao
    {
        public static ExpressAd mExpressBannerAd;
        private static ExpressAd mFullScreenVideoAd;
        private static ExpressAd mExpressRewardAd;

        public static void LoadFullScreenVideoAd()
        {
            mFullScreenVideoAd = NativeAdManager.Instance().LoadExpressAd("full-screen video");
        }

        public static void ShowFullScreenVideoAd()
        {
            NativeAdManager.Instance().ShowExpressAd(mFullScreenVideoAd);
        }

        public static void LoadExpressBannerAd()
        {
            mExpressBannerAd = NativeAdManager.Instance().LoadExpressAd("express banner");
        }

        public static void ShowExpressBannerAd()
        {
            NativeAdManager.Instance().ShowExpressAd(mExpressBannerAd);
        }

        public static void LoadExpressRewardAd()
        {
            mExpressRewardAd = NativeAdManager.Instance().LoadExpressAd("express reward");
        }

        public static void ShowExpressRewardAd()
        {
            NativeAdManager.Instance().ShowExpressAd(mExpressRewardAd, new JiangLi());
        }

        /// <summary>Pays once the reward video was watched to the end.</summary>
        private class JiangLi : IRewardAdInteractionListener
        {
            public void OnRewardVerify(bool rewardVerify)
            {
                if (rewardVerify)
                {
                    WuTIManager.wuTIManager.SPJL.JLSP_jianLi();
                }
            }
        }
    }
}
