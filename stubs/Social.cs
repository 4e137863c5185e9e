// Stand-in for the platform's leaderboard behind Unity's Social API (a sign-in service): it keeps
// what is reported and says so in the output.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Social
	{
		public static readonly List<KeyValuePair<string, long>> reported = new List<KeyValuePair<string, long>>();

		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			reported.Add(new KeyValuePair<string, long>(board, score));
			Engine.Log("Leaderboard " + board + ": score " + score + " reported");
			callback(true);
		}
	}
}
