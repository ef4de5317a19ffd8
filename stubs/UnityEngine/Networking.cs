// Part of the stand-in for the Unity engine: WWW and UnityEngine.Networking's UnityWebRequest and download
// handlers. There is no network: a URL names a file below Host.WebFolder (its host, then its path), and a
// request is finished as soon as it is made (WWW) or sent (UnityWebRequest), with the file's bytes or, when
// there is no such file or no folder, with an error as a device without network gives.
using System;
using System.IO;
using System.Text;
using UnityEngine.Networking;

namespace UnityEngine {
	/// Host.WebFolder stands in for the web.
	static class LocalWeb {
		internal const string NoHost = "Cannot resolve destination host";

		/// The bytes of the file that the URL names, or null with the error.
		internal static byte[] Fetch(string url, out string error) {
			error = NoHost;
			Uri uri;
			if (Host.WebFolder == null || url == null || !Uri.TryCreate(url, UriKind.Absolute, out uri) || uri.Host.Length == 0)
				return null;
			string file = Path.Combine(Host.WebFolder, uri.Host + Uri.UnescapeDataString(uri.AbsolutePath));
			if (!File.Exists(file)) return null;
			error = null;
			return File.ReadAllBytes(file);
		}
	}

	public class WWW : CustomYieldInstruction, IDisposable {
		readonly byte[] data;
		readonly string failure;

		public WWW(string url) {
			data = LocalWeb.Fetch(url, out failure) ?? new byte[0];
		}

		public override bool keepWaiting { get { return !isDone; } }
		public bool isDone { get { return true; } }
		/// Null when the file was found.
		public string error { get { return failure; } }
		/// As Unity: empty, not null, after an error.
		public byte[] bytes { get { return data; } }
		public string text { get { return Encoding.UTF8.GetString(data); } }
		public void Dispose() { }

		/// As Unity: a space becomes '+', the other reserved and non-ASCII bytes %xx in lower case.
		public static string EscapeURL(string s) {
			if (s == null) return null;
			const string forbidden = "@&;:<>=?\"'/\\!#%+$,{}|^[]`";
			StringBuilder sb = new StringBuilder();
			foreach (byte b in Encoding.UTF8.GetBytes(s)) {
				if (b == ' ') sb.Append('+');
				else if (b < 32 || b > 126 || forbidden.IndexOf((char)b) >= 0) sb.Append('%').Append(b.ToString("x2"));
				else sb.Append((char)b);
			}
			return sb.ToString();
		}
	}
}

namespace UnityEngine.Networking {
	public class DownloadHandler : IDisposable {
		internal byte[] received;

		public byte[] data { get { return received; } }
		public void Dispose() { }
	}

	public sealed class DownloadHandlerBuffer : DownloadHandler { }

	public class UnityWebRequest : IDisposable {
		string url;
		bool sent;
		string failure;

		public DownloadHandler downloadHandler { get; set; }

		public static UnityWebRequest GetAssetBundle(string uri) {
			return new UnityWebRequest { url = uri };
		}

		/// Fetches the file at once; the operation is already done.
		public AsyncOperation Send() {
			byte[] bytes = LocalWeb.Fetch(url, out failure);
			if (downloadHandler != null) downloadHandler.received = bytes ?? new byte[0];
			sent = true;
			return new AsyncOperation { isDone = true, progress = 1f };
		}

		public bool isDone { get { return sent; } }
		public bool isError { get { return failure != null; } }
		public string error { get { return failure; } }
		public float downloadProgress { get { return sent ? 1f : 0f; } }
		public void Dispose() { }
	}
}
