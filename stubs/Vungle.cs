// Stand-in for the Vungle video ad service. A ready video plays for a frame and is then reported
// through onAdViewedEvent, then onAdEndedEvent.
using System;
using UnityEngine;

public static class Vungle
{
	public static event Action onAdStartedEvent;
	public static event Action onAdEndedEvent;
	public static event Action<double, double> onAdViewedEvent;
	public static event Action onCachedAdAvailableEvent;

	public static void init(string androidAppId, string iosAppId) { }

	public static bool isAdvertAvailable() { return AdNetworks.Ready("vungle"); }

	public static void playAd()
	{
		if (!isAdvertAvailable())
			return;
		Engine.Log("Vungle: video playing");
		if (onAdStartedEvent != null)
			onAdStartedEvent();
		Engine.AfterNextFrame(() =>
		{
			Engine.Log("Vungle: video watched");
			if (onAdViewedEvent != null)
				onAdViewedEvent(30, 30);
			if (onAdEndedEvent != null)
				onAdEndedEvent();
		});
	}
}
