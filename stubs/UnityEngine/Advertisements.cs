// Stand-in for Unity Ads (UnityEngine.Advertisements, not rebuilt): no ad is shown; a shown video always plays to the end.
using System;

namespace UnityEngine.Advertisements;

public enum ShowResult { Failed, Skipped, Finished }

public class ShowOptions
{
	public Action<ShowResult> resultCallback;
}

public static class Advertisement
{
	public static bool isSupported => true;
	public static bool isInitialized { get; private set; }
	internal static void Reset() => isInitialized = false;

	public static void Initialize(string appId, bool testMode = false) => isInitialized = true;
	public static bool IsReady() => isInitialized;
	public static void Show(string zoneId, ShowOptions options)
	{
		Debug.Log("Advertisement: " + (isInitialized ? "video shown" : "not initialized"));
		options?.resultCallback?.Invoke(isInitialized ? ShowResult.Finished : ShowResult.Failed);
	}
}
