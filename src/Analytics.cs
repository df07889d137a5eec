/*
 * Keeps the analytics component for other scripts. On a device it compares the Wi-Fi MAC address
 * with one fixed value and sets isTestDevice on a match, and Game.GameOver then skips logging.
 */
using UnityEngine;
 
public class Analytics : MonoBehaviour
{
	public static GoogleAnalyticsV4 googleAnalytics = null;
	public static bool isTestDevice;

	private AndroidJavaObject mWiFiManager;

	private void Awake()
	{
		googleAnalytics = GetComponent<GoogleAnalyticsV4>();
	}

	private void Start()
	{
		if (Application.isEditor)
		{
			return;
		}

		string macAddress = GetMacAddress();
		if (macAddress == "00:00:5e:00:53:01")
		{
			isTestDevice = true;
			Debug.Log("This is a test device. Not Analytics.");
			Debug.Log(macAddress);
		}
	}

	private string GetMacAddress()
	{
		// The Wi-Fi service is fetched once and cached in the field, and later calls reuse it.
		if (mWiFiManager == null)
		{
			using (AndroidJavaObject activity = new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity"))
			{
				mWiFiManager = activity.Call<AndroidJavaObject>("getSystemService", "wifi");
			}
		}
		AndroidJavaObject connectionInfo = mWiFiManager.Call<AndroidJavaObject>("getConnectionInfo");
		return connectionInfo.Call<string>("getMacAddress");
	}
}
