using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Core
{
    /// <summary>
    /// The program's message log. Every notification is kept in raising order, so a page opened
    /// later can replay them, and is passed to the Notification subscribers. Safe to call from
    /// timer threads.
    /// </summary>
    public static class NotificationLog
    {
        [Flags]
        public enum NotificationLevel
        {
            Debug = 1,
            Info = 2,
            Warn = 4,
            Error = 8
        }

        public class NotificationEventArgs : EventArgs
        {
            public NotificationEventArgs(NotificationLevel level, string senderName, string message)
            {
                Level = level;
                SenderName = senderName;
                Message = message;
            }

            public NotificationLevel Level { get; private set; }
            public string SenderName { get; private set; }
            public string Message { get; private set; }
        }

        private static readonly object m_lock = new object();
        private static readonly List<NotificationEventArgs> m_notifications = new List<NotificationEventArgs>();

        public static event EventHandler<NotificationEventArgs> Notification;

        /// <summary>
        /// The main window: handlers of a notification raised on another thread run on its thread,
        /// as under Mono a balloon tip gets its window on the thread that shows it.
        /// </summary>
        public static Control Window { get; set; }

        /// <summary>
        /// A copy of every notification raised so far, oldest first.
        /// </summary>
        public static IList<NotificationEventArgs> Notifications
        {
            get
            {
                lock (m_lock)
                    return m_notifications.ToArray();
            }
        }

        /// <summary>
        /// Logs the message, then raises Notification with the given sender. The handlers run
        /// outside the lock: one that waits for the UI thread must not block a UI thread that
        /// reads Notifications.
        /// </summary>
        public static void RaiseNotifyEvent(object sender, string senderName, NotificationLevel level, string message)
        {
            NotificationEventArgs args = new NotificationEventArgs(level, senderName, message);
            lock (m_lock)
                m_notifications.Add(args);
            EventHandler<NotificationEventArgs> handler = Notification;
            if (handler == null)
                return;
            Control window = Window;
            if (window != null && window.InvokeRequired)
            {
                try
                {
                    window.BeginInvoke(handler, sender, args);
                }
                catch (InvalidOperationException)
                {
                    // The window is closing.
                }
                return;
            }
            handler(sender, args);
        }
    }
}
