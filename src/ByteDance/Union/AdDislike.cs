/*
 * Wraps an Android-side ad object so Unity code can open its dislike dialog and register a
 * listener.
 */
using UnityEngine;

namespace ByteDance.Union
{
    /// <summary>
    /// 广告关闭事件。
    /// </summary>
    public sealed class AdDislike
    {
        private readonly AndroidJavaObject ad;

        internal AdDislike(AndroidJavaObject ad)
        {
            this.ad = ad;
        }

        /// <summary>
        /// 展示关闭广告说明窗口。
        /// </summary>
        public void ShowDislikeDialog()
        {
            ad.Call("showDislikeDialog");
        }

        /// <summary>
        /// 设置关闭事件监听。
        /// 需要与showDislikeDialog配合使用。
        /// </summary>
        public void SetDislikeInteractionCallback(IDislikeInteractionListener listener)
        {
            // The C# listener is adapted into a DislikeInteractionCallback before being handed to
            // the Java object.
            var callback = new DislikeInteractionCallback(listener);
            ad.Call("setDislikeInteractionCallback", callback);
        }
    }
}
