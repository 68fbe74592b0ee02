// Stand-in for the device's local notifications (used by PushNotifyController): records what was scheduled.
using System.Collections.Generic;

namespace Notifications
{
    /// <summary>
    /// Local notifications: scheduled ones are kept in a list instead of reaching the OS.
    /// </summary>
    public static class LocalNotifications
    {
        /// <summary>
        /// Scheduled notifications: delay in seconds and text.
        /// </summary>
        public static readonly List<(int seconds, string text)> Scheduled = new List<(int seconds, string text)>();

        public static void Schedule(int seconds, string text)
        {
            Scheduled.Add((seconds, text));
        }

        public static void CancelAll()
        {
            Scheduled.Clear();
        }
    }
}
