// Stand-in for the ad service (UnityEngine.Advertisements): no ad is fetched or shown. Show
// reports Failed before Initialize and Finished after it.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public bool pause;
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		public static bool isSupported = true;
		public static bool allowPrecache;
		public static string gameId;
		public static bool testMode;

		public static void Initialize(string appId, bool testMode)
		{
			gameId = appId;
			Advertisement.testMode = testMode;
		}

		public static void Show(string zoneId, ShowOptions options)
		{
			if (options != null && options.resultCallback != null) options.resultCallback(gameId == null ? ShowResult.Failed : ShowResult.Finished);
		}
	}
}
