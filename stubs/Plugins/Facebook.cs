// Stand-in for the Facebook SDK for Unity, written from what the game's scripts call (FBholder,
// Notification, InApp_NoAds, Game_Complition): FB.Init/IsInitialized/ActivateApp, the app events
// (LogAppEvent with the named argument parameterDictionary:, LogPurchase), sign-in with
// LogInWithReadPermissions and AccessToken, ShareLink and AppRequest, and their result interfaces.
// It answers at once, as a device whose user is signed in and says yes: Init succeeds; sign-in gives a
// user with the permissions asked; a share is posted (PostId); an app request is sent, with the
// ResultDictionary keys that FBholder reads ("request", "to"). Events are not recorded.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Facebook.Unity {
	public delegate void InitDelegate();
	public delegate void HideUnityDelegate(bool isUnityShown);
	public delegate void FacebookDelegate<T>(T result) where T : IResult;

	public interface IResult {
		IDictionary<string, object> ResultDictionary { get; }
		string Error { get; }
		bool Cancelled { get; }
	}

	public interface ILoginResult : IResult {
	}

	public interface IShareResult : IResult {
		string PostId { get; }
	}

	public interface IAppRequestResult : IResult {
	}

	public class AccessToken {
		public static AccessToken CurrentAccessToken { get; internal set; }
		public string UserId { get; internal set; }
		public IEnumerable<string> Permissions { get; internal set; }
	}

	public static class FB {
		const string UserId = "100000000000001";
		static int requests;

		public static bool IsInitialized { get; private set; }

		public static bool IsLoggedIn {
			get { return AccessToken.CurrentAccessToken != null; }
		}

		public static void Init(InitDelegate onInitComplete = null, HideUnityDelegate onHideUnity = null, string authResponse = null) {
			IsInitialized = true;
			if (onInitComplete != null) onInitComplete();
		}

		public static void ActivateApp() {
		}

		public static void LogAppEvent(string logEvent, float? valueToSum = null, Dictionary<string, object> parameterDictionary = null) {
		}

		public static void LogPurchase(float logPurchase, string currency = null, Dictionary<string, object> parameters = null) {
		}

		public static void LogInWithReadPermissions(IEnumerable<string> permissions = null, FacebookDelegate<ILoginResult> callback = null) {
			List<string> granted = permissions == null ? new List<string>() : permissions.ToList();
			AccessToken.CurrentAccessToken = new AccessToken { UserId = UserId, Permissions = granted };
			Result result = new Result();
			result.ResultDictionary["user_id"] = UserId;
			result.ResultDictionary["granted_permissions"] = string.Join(",", granted.ToArray());
			if (callback != null) callback(result);
		}

		public static void ShareLink(Uri contentURL = null, string contentTitle = "", string contentDescription = "", Uri photoURL = null, FacebookDelegate<IShareResult> callback = null) {
			Result result = new Result();
			result.PostId = UserId + "_" + (++requests);
			result.ResultDictionary["id"] = result.PostId;
			if (callback != null) callback(result);
		}

		/// Sent to the people named in `to`, or to one stand-in friend.
		public static void AppRequest(string message, IEnumerable<string> to = null, IEnumerable<object> filters = null, IEnumerable<string> excludeIds = null, int? maxRecipients = null, string data = "", string title = "", FacebookDelegate<IAppRequestResult> callback = null) {
			Result result = new Result();
			result.ResultDictionary["request"] = (++requests).ToString();
			result.ResultDictionary["to"] = to == null ? "100000000000002" : string.Join(",", to.ToArray());
			if (callback != null) callback(result);
		}

		class Result : ILoginResult, IShareResult, IAppRequestResult {
			readonly Dictionary<string, object> values = new Dictionary<string, object>();
			public IDictionary<string, object> ResultDictionary { get { return values; } }
			public string Error { get { return null; } }
			public bool Cancelled { get { return false; } }
			public string PostId { get; set; }
		}
	}
}
