// Stand-in for the AdColony video ad service. A ready video plays for a frame and is then reported
// through OnV4VCResult(true, ...).
using System;
using UnityEngine;

public static class AdColony
{
	public static Action<bool, string> OnAdAvailabilityChange;
	public static Action<bool, string, int> OnV4VCResult;

	public static void Configure(string appVersion, string appId, params string[] zoneIds) { }

	public static bool IsVideoAvailable(string zoneId) { return AdNetworks.Ready("adcolony"); }

	public static bool ShowV4VC(bool showPopup, string zoneId)
	{
		if (!IsVideoAvailable(zoneId))
			return false;
		Engine.Log("AdColony: video playing");
		Engine.AfterNextFrame(() =>
		{
			Engine.Log("AdColony: video watched");
			if (OnV4VCResult != null)
				OnV4VCResult(true, "", 0);
		});
		return true;
	}
}
