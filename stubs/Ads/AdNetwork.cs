// Stand-in for an ad network SDK: no ad is ever ready unless a test calls MakeReady.
using System;

namespace Ads
{
    /// <summary>
    /// Рекламная сеть: показ отвечает сразу.
    /// </summary>
    public static class AdNetwork
    {
        private static bool ready;

        private static bool watched;

        /// <summary>
        /// For tests: one ad is ready; watched: whether it is watched to the end.
        /// </summary>
        public static void MakeReady(bool watched)
        {
            ready = true;
            AdNetwork.watched = watched;
        }

        public static bool IsReady()
        {
            return ready;
        }

        /// <summary>
        /// Показывает готовую рекламу; onClosed(досмотрена). Без рекламы — onClosed(false).
        /// </summary>
        public static void Show(Action<bool> onClosed)
        {
            bool result = ready && watched;
            ready = false;
            onClosed(result);
        }
    }
}
