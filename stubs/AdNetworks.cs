// Shared by the video ad stand-ins: the environment variable GAME_VIDEO_ADS names the networks that
// have a video ready, comma-separated among unityads, vungle and adcolony; unset means unityads
// only, and "none" means none.
using System;
using System.Linq;

static class AdNetworks
{
	public static bool Ready(string network)
	{
		string ready = Environment.GetEnvironmentVariable("GAME_VIDEO_ADS") ?? "unityads";
		return ready.Split(',').Select(s => s.Trim()).Contains(network);
	}
}
