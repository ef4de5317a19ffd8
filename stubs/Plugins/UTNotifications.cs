// Stand-in for the UTNotifications plug-in (local notifications), written from what Notification.cs and
// NotificationToggle.cs call: Manager.Instance, Initialize, SetBadge/GetBadge, ScheduleNotification,
// ScheduleNotificationRepeating, CancelAllNotifications and the events OnNotificationClicked and
// OnNotificationsReceived. Nothing is shown and no time passes for the notifications: the Manager keeps
// what was scheduled (Scheduled) and what was cancelled (Cancelled), and the host opens one with
// Manager.Instance.Open(id), as the user tapping it.
using System.Collections.Generic;

namespace UTNotifications {
	public class ReceivedNotification {
		public readonly int id;
		public readonly string title;
		public readonly string text;
		public readonly IDictionary<string, string> userData;

		public ReceivedNotification(int id, string title, string text, IDictionary<string, string> userData) {
			this.id = id;
			this.title = title;
			this.text = text;
			this.userData = userData;
		}
	}

	/// A notification as it was scheduled; intervalSeconds is 0 when it does not repeat.
	public class ScheduledNotification {
		public int id;
		public string title;
		public string text;
		public IDictionary<string, string> userData;
		public int triggerInSeconds;
		public int intervalSeconds;
		public string notificationProfile;
		public int badgeNumber;
	}

	public class Manager {
		public delegate void OnNotificationClickHandler(ReceivedNotification notification);
		public delegate void OnNotificationsReceivedHandler(IList<ReceivedNotification> receivedNotifications);

		static Manager instance = new Manager();
		int badge;

		public static Manager Instance {
			get { return instance; }
		}
		/// A new run of the game (Host.Reset) starts with a new manager, as a new process does.
		internal static void Reset() { instance = new Manager(); }

		public readonly List<ScheduledNotification> Scheduled = new List<ScheduledNotification>();
		public readonly List<ScheduledNotification> Cancelled = new List<ScheduledNotification>();

#pragma warning disable CS0067 // some of these events the stand-in never raises
		public event OnNotificationClickHandler OnNotificationClicked;
		public event OnNotificationsReceivedHandler OnNotificationsReceived;
#pragma warning restore CS0067

		public bool Initialize(bool willHandleReceivedNotifications, int startId = 0, bool incrementalId = false) {
			return true;
		}

		public void SetBadge(int badgeNumber) {
			badge = badgeNumber;
		}

		public int GetBadge() {
			return badge;
		}

		public void ScheduleNotification(int triggerInSeconds, string title, string text, int id, IDictionary<string, string> userData = null, string notificationProfile = null, int badgeNumber = -1) {
			Schedule(new ScheduledNotification { id = id, title = title, text = text, userData = userData, triggerInSeconds = triggerInSeconds, notificationProfile = notificationProfile, badgeNumber = badgeNumber });
		}

		public void ScheduleNotificationRepeating(int firstTriggerInSeconds, int intervalSeconds, string title, string text, int id, IDictionary<string, string> userData = null, string notificationProfile = null, int badgeNumber = -1) {
			Schedule(new ScheduledNotification { id = id, title = title, text = text, userData = userData, triggerInSeconds = firstTriggerInSeconds, intervalSeconds = intervalSeconds, notificationProfile = notificationProfile, badgeNumber = badgeNumber });
		}

		/// A notification with the id of one already scheduled replaces it.
		void Schedule(ScheduledNotification notification) {
			Scheduled.RemoveAll(n => n.id == notification.id);
			Scheduled.Add(notification);
		}

		public void CancelAllNotifications() {
			Cancelled.AddRange(Scheduled);
			Scheduled.Clear();
		}

		/// For the host: the scheduled notification with this id is shown (its badge number, if it has one,
		/// goes on the icon) and the user taps it, which raises OnNotificationClicked. A notification that
		/// does not repeat is then no longer scheduled. False if none with this id is scheduled.
		public bool Open(int id) {
			ScheduledNotification found = Scheduled.Find(n => n.id == id);
			if (found == null) return false;
			if (found.intervalSeconds <= 0) Scheduled.Remove(found);
			if (found.badgeNumber >= 0) badge = found.badgeNumber;
			if (OnNotificationClicked != null) OnNotificationClicked(new ReceivedNotification(found.id, found.title, found.text, found.userData));
			return true;
		}
	}
}
