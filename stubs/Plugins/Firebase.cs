// Stand-in for the Firebase plug-ins, written from what the game's scripts use.
// Firebase.Analytics: FirebaseAnalytics.LogEvent(name, params Parameter[]), Parameter (string or long
// value) and the event and parameter names used; the events go nowhere.
// Firebase.Messaging: the static events TokenReceived and MessageReceived (FirebaseMessageTracker) and the
// message a push carries (From, Notification.Title/Body, Data). No push comes by itself: the host delivers
// one with FirebaseMessaging.Deliver(data, title, body). No token is ever received.
using System;
using System.Collections.Generic;

namespace Firebase.Analytics {
	public class Parameter {
		public Parameter(string parameterName, string parameterValue) {
		}

		public Parameter(string parameterName, long parameterValue) {
		}
	}

	public static class FirebaseAnalytics {
		public static string EventLevelStart { get { return "level_start"; } }
		public static string EventSelectContent { get { return "select_content"; } }
		public static string EventUnlockAchievement { get { return "unlock_achievement"; } }
		public static string ParameterItemId { get { return "item_id"; } }
		public static string ParameterItemName { get { return "item_name"; } }
		public static string ParameterLevel { get { return "level"; } }

		public static void LogEvent(string name, params Parameter[] parameters) {
		}
	}
}

namespace Firebase.Messaging {
	public class FirebaseNotification {
		public string Title { get; internal set; }
		public string Body { get; internal set; }
	}

	public class FirebaseMessage {
		public string From { get; internal set; }
		public FirebaseNotification Notification { get; internal set; }
		public IDictionary<string, string> Data { get; internal set; }
	}

	public class MessageReceivedEventArgs : EventArgs {
		public FirebaseMessage Message { get; private set; }

		public MessageReceivedEventArgs(FirebaseMessage message) {
			Message = message;
		}
	}

	public class TokenReceivedEventArgs : EventArgs {
		public string Token { get; private set; }

		public TokenReceivedEventArgs(string token) {
			Token = token;
		}
	}

	public static class FirebaseMessaging {
#pragma warning disable CS0067 // some of these events the stand-in never raises
		public static event EventHandler<TokenReceivedEventArgs> TokenReceived;
		public static event EventHandler<MessageReceivedEventArgs> MessageReceived;
#pragma warning restore CS0067

		/// For the host: a push message arrives, from the app's topic. With no title and no body it is a
		/// data-only message (Notification is null); Data is never null.
		public static void Deliver(IDictionary<string, string> data, string title, string body) {
			FirebaseMessage message = new FirebaseMessage {
				From = "/topics/all",
				Notification = title == null && body == null ? null : new FirebaseNotification { Title = title, Body = body },
				Data = data ?? new Dictionary<string, string>()
			};
			if (MessageReceived != null) MessageReceived(null, new MessageReceivedEventArgs(message));
		}
	}
}
