// Stand-in for the JPush push-notification SDK (JPush.JPushBinding): no push service; it only keeps the stopped flag.
namespace JPush
{
    public static class JPushBinding
    {
        static bool stopped;
        public static void Init(string gameObject) { }
        public static void SetDebug(bool enable) { }
        public static bool IsPushStopped() { return stopped; }
        public static void AddLocalNotification(int builderId, string content, string title, int notificationId, int broadcastTime, string extrasStr) { }
        public static void RemoveLocalNotification(int notificationId) { }
        public static void ClearLocalNotifications() { }
        public static void StopPush() { stopped = true; }
        public static void ResumePush() { stopped = false; }
    }
}
