// Stand-in for the Unity engine's local notifications (Unity 4's iOS API): scheduled ones are kept in a list, none is shown.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum CalendarUnit { Day = 16 }

    public class LocalNotification
    {
        public DateTime fireDate;
        public string alertBody;
        public CalendarUnit repeatInterval;
    }

    public class NotificationServices
    {
        static readonly List<LocalNotification> scheduled = new List<LocalNotification>();

        public static LocalNotification[] scheduledLocalNotifications { get { return scheduled.ToArray(); } }
        public static void ScheduleLocalNotification(LocalNotification notification) { scheduled.Add(notification); }
        public static void CancelAllLocalNotifications() { scheduled.Clear(); }
    }
}
