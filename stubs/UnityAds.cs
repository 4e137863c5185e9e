// Stand-in for Unity Ads (UnityEngine.Advertisements), a video ad service. A ready video plays for a
// frame and is then reported watched through ShowOptions.resultCallback.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		public static bool isShowing { get; private set; }

		public static void Initialize(string gameId) { }

		public static bool isReady(string zone = null) { return AdNetworks.Ready("unityads"); }

		public static bool IsReady(string zone = null) { return isReady(zone); }

		public static void Show(string zone, ShowOptions options)
		{
			if (!isReady(zone))
				return;
			isShowing = true;
			Engine.Log("Unity Ads: video playing");
			Engine.AfterNextFrame(() =>
			{
				isShowing = false;
				Engine.Log("Unity Ads: video watched");
				if (options != null && options.resultCallback != null)
					options.resultCallback(ShowResult.Finished);
			});
		}
	}
}
