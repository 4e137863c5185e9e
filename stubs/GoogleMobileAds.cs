// Stand-in for Google Mobile Ads (interstitial ads): an interstitial loads at once, and showing it
// says so in the output and reports it opened, then closed.
using System;
using UnityEngine;

namespace GoogleMobileAds
{
	public static class MobileAds { }
}

namespace GoogleMobileAds.Api
{
	public enum Gender { Unknown, Male, Female }

	public class AdFailedToLoadEventArgs : EventArgs
	{
		public string Message = "";
	}

	public class AdRequest
	{
		public class Builder
		{
			/// <summary>
			/// Each builder method ignores its argument here, so Build gives an empty request,
			/// while the plugin's builder records test devices, keywords and targeting in it.
			/// </summary>
			public Builder AddTestDevice(string deviceId) { return this; }
			public Builder AddKeyword(string keyword) { return this; }
			public Builder SetGender(Gender gender) { return this; }
			public Builder SetBirthday(DateTime birthday) { return this; }
			public Builder TagForChildDirectedTreatment(bool tag) { return this; }
			public Builder AddExtra(string key, string value) { return this; }
			public AdRequest Build() { return new AdRequest(); }
		}
	}

	public class InterstitialAd
	{
		bool loaded;
		public event EventHandler<EventArgs> AdLoaded;
		public event EventHandler<AdFailedToLoadEventArgs> AdFailedToLoad;
		public event EventHandler<EventArgs> AdOpened;
		public event EventHandler<EventArgs> AdClosing;
		public event EventHandler<EventArgs> AdClosed;
		public event EventHandler<EventArgs> AdLeftApplication;

		public InterstitialAd(string adUnitId) { }

		public void LoadAd(AdRequest request)
		{
			loaded = true;
			if (AdLoaded != null)
				AdLoaded(this, EventArgs.Empty);
		}

		public bool IsLoaded() { return loaded; }

		public void Show()
		{
			Engine.Log("Interstitial ad shown");
			if (AdOpened != null)
				AdOpened(this, EventArgs.Empty);
			if (AdClosed != null)
				AdClosed(this, EventArgs.Empty);
		}

		public void Destroy() { loaded = false; }
	}
}
