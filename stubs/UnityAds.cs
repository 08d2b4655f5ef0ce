// Stand-in for the Unity Ads SDK (UnityEngine.Advertisements), which is not here and reaches no ad
// network: an ad is ready once the SDK is initialized, and showing one prints a line and reports it
// watched to the end.
using System;

namespace UnityEngine.Advertisements {

	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions {
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement {
		internal static bool initialized;

		/// <summary>
		/// A test sets this false to have no ad ready; EngineHost.Reset sets it back.
		/// </summary>
		public static bool adsAvailable = true;

		public static void Initialize (string gameId, bool testMode) => initialized = true;

		public static bool IsReady () => initialized && adsAvailable;

		public static bool IsReady (string placementId) => IsReady ();

		public static void Show () => Console.WriteLine ("Unity ad shown");

		public static void Show (string placementId, ShowOptions showOptions) {
			Console.WriteLine ("Unity ad " + placementId + " shown");
			showOptions.resultCallback?.Invoke (ShowResult.Finished);
		}
	}
}
