// Stand-in for the Unity Ads service (namespace UnityEngine.Advertisements): no network. An ad is ready once
// the service is initialized; a shown ad is a line on standard output and finishes at once.
using System;

namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		// Whether the device supports Unity Ads, as the host sets it.
		public static bool isSupported { get; set; } = true;
		public static bool isInitialized { get; private set; }

		public static void Initialize (string gameId, bool testMode) { isInitialized = true; }

		public static bool IsReady (string placementId) { return isInitialized; }

		public static void Show (string placementId) { Show (placementId, new ShowOptions ()); }

		public static void Show (string placementId, ShowOptions showOptions)
		{
			Console.WriteLine ("Unity Ads: " + placementId + " shown");
			showOptions.resultCallback?.Invoke (ShowResult.Finished);
		}
	}

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}

	public enum ShowResult { Failed, Skipped, Finished }
}
