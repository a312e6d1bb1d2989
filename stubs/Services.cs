// Stand-ins for two outside services that can't be had here: rewarded video ads, which play at once and
// report the reward to their caller, and the promotion-code server, which accepts no code; only a test's own
// call may register one.
using System;
using System.Collections.Generic;

namespace Services
{
	public static class RewardedVideo
	{
		public static void Show(Action onRewarded)
		{
			Console.WriteLine("[Ads] rewarded video played");
			onRewarded();
		}
	}

	public static class PromotionCodeServer
	{
		static readonly HashSet<string> codes = new HashSet<string>();

		/// <summary>For tests only: a code the server should accept.</summary>
		public static void Register(string code) { codes.Add(code); }

		public static bool Accepts(string code)
		{
			bool accepted = codes.Contains(code);
			Console.WriteLine("[Promotion server] code " + (accepted ? "accepted" : "refused"));
			return accepted;
		}
	}
}
