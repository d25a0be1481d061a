// Stand-in for the ads plug-in (AdvertisementHandler): keeps whether ads are enabled and whether the
// banner is shown, and prints each change. No ad network is contacted and nothing is drawn.
using System;

public static class AdvertisementHandler
{
	/// <summary>Ads are enabled (serving); set by EnableAds, cleared by DisableAds.</summary>
	public static bool Enabled { get; private set; }

	/// <summary>The banner is up; EnableAds and ShowAds put it up, DisableAds and HideAds take it down.</summary>
	public static bool Shown { get; private set; }

	// The game enables or disables only when connectivity changes, so these always print.
	public static void EnableAds()
	{
		Set(true, true, true);
	}

	public static void DisableAds()
	{
		Set(false, false, true);
	}

	// In forced mode the game shows or hides every frame, so these print only a change.
	public static void ShowAds()
	{
		Set(Enabled, true, false);
	}

	public static void HideAds()
	{
		Set(Enabled, false, false);
	}

	private static void Set(bool enabled, bool shown, bool always)
	{
		if (!always && enabled == Enabled && shown == Shown)
			return;
		Enabled = enabled;
		Shown = shown;
		Console.WriteLine("[Ads] " + (Enabled ? "enabled" : "disabled") + ", " + (Shown ? "shown" : "hidden"));
	}
}
