/*
 * Keeps the ad ID set in the Inspector and shows a Unity Ads ad on request. The SDK is initialized
 * on the first ShowUnityAds call, which returns false when ads are unsupported or none is ready.
 */
using UnityEngine;

public class UnityAdsPlacement : MonoBehaviour
{
	public static UnityAdsPlacement instance;

    private string unityAdsID;
    public string aSUnityAdsID;

	private bool initialized;


	
	void Start ()
	{
		instance = this;
		initialize();

	}
	
	/// <summary>
	/// Copies the ID only once, and later calls do nothing.
	/// </summary>
	private void initialize()
	{
		if (!initialized)
		{
			unityAdsID = aSUnityAdsID;
			initialized = true;
		}
	}

	private void initializeUnityAds()
	{
		if (UnityEngine.Advertisements.Advertisement.isSupported && !UnityEngine.Advertisements.Advertisement.isInitialized)
		{
			UnityEngine.Advertisements.Advertisement.Initialize(unityAdsID);
		}
	}

	public bool ShowUnityAds()
	{
		bool success = true;

		initializeUnityAds();

		if (UnityEngine.Advertisements.Advertisement.isSupported && UnityEngine.Advertisements.Advertisement.IsReady())
		{
			UnityEngine.Advertisements.Advertisement.Show();
		}
		else
		{
			success = false;
		}

		return success;
	}

}
