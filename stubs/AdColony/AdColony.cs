// Stand-in for the AdColony ad plug-in: there is no ad network here, so no video is ever
// available unless a test calls MakeVideoAvailable; showing that one video raises OnV4VCResult
// once with the result the test set.
using System;

public static class AdColony {
	public static string AppVersion;
	public static string AppId;
	public static string[] ZoneIds = new string[0];

	public static Action<bool, string> OnAdAvailabilityChange;
	public static Action<bool, string, int> OnV4VCResult;

	// Test hook: the one video a test made available, and the result showing it gives.
	public static bool VideoAvailable;
	public static bool VideoSuccess;
	public static string VideoCurrencyName;
	public static int VideoAmount;

	public static void Configure(string appVersion, string appId, string[] zoneIds) {
		AppVersion = appVersion;
		AppId = appId;
		ZoneIds = zoneIds;
	}

	public static void MakeVideoAvailable(bool success, string currencyName, int amount) {
		VideoAvailable = true;
		VideoSuccess = success;
		VideoCurrencyName = currencyName;
		VideoAmount = amount;
	}

	public static bool IsVideoAvailable(string zoneId) {
		return VideoAvailable;
	}

	public static void ShowV4VC(bool showPopups, string zoneId) {
		if (!VideoAvailable) {
			return;
		}
		// A video is watched once; another needs another MakeVideoAvailable.
		VideoAvailable = false;
		if (OnV4VCResult != null) {
			OnV4VCResult(VideoSuccess, VideoCurrencyName, VideoAmount);
		}
	}
}
