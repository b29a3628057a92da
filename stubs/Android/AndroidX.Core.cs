// Stand-in for AndroidX.Core's NotificationCompat.
using Android.App;
using Android.Content;

namespace AndroidX.Core.App
{
    public static class NotificationCompat
    {
        public const int PriorityHigh = 1;

        public class Builder : Java.Lang.Object
        {
            readonly Notification notification = new Notification();

            public Builder(Context context, string channelId) => notification.ChannelId = channelId;

            public Builder SetContentTitle(string title)
            {
                notification.Title = title;
                return this;
            }

            public Builder SetContentText(string text)
            {
                notification.Text = text;
                return this;
            }

            public Builder SetContentIntent(PendingIntent intent)
            {
                notification.ContentIntent = intent;
                return this;
            }

            public Builder SetSmallIcon(int icon)
            {
                notification.SmallIcon = icon;
                return this;
            }

            public Builder SetChannelId(string channelId)
            {
                notification.ChannelId = channelId;
                return this;
            }

            /// <summary>
            /// In this stub these four setters ignore their argument, unlike AndroidX, which stores
            /// color, priority, ongoing and auto-cancel in the notification it builds.
            /// </summary>
            public Builder SetColor(int argb) => this;

            public Builder SetPriority(int priority) => this;

            public Builder SetOngoing(bool ongoing) => this;

            public Builder SetAutoCancel(bool autoCancel) => this;

            public Notification Build() => notification;
        }
    }
}
