using UnityEngine;
using AudienceNetwork;
using UnityEngine.SceneManagement;

public class InterstitialAdScene : MonoBehaviour {
	/// <summary>
	/// Static flag that is set once the fail panel has triggered a show, so Update tries only once.
	/// </summary>
	public static bool interstitialld = false;
	private InterstitialAd interstitialAd;
	private bool isLoaded;
	private bool didClose;

	// Use this for initialization
	void Start() {
		LoadInterstitial();
		// Cleared after each scene start, giving one show attempt per scene load.
		interstitialld = false;
	}

	public void LoadInterstitial() {
		// Create the interstitial unit with a placement ID (generate your own on the Facebook app settings).
		// Use different ID for each ad placement in your game.
		this.interstitialAd = new InterstitialAd("YOUR_INTERSTITIAL_PLACEMENT_ID");

		// Register the ad instance for callbacks on the native side.
		this.interstitialAd.Register(this.gameObject);

		// Set delegates to get notified on changes or when the user interacts with the ad.
		this.interstitialAd.InterstitialAdDidLoad = (delegate() {
			Debug.Log("Interstitial ad loaded.");
			this.isLoaded = true;
			this.didClose = false;
		});
		this.interstitialAd.InterstitialAdDidFailWithError = (delegate(string error) {
			Debug.Log("Interstitial ad failed to load with error: " + error);
		});
		this.interstitialAd.InterstitialAdWillLogImpression = (delegate() {
			Debug.Log("Interstitial ad logged impression.");
		});
		this.interstitialAd.InterstitialAdDidClick = (delegate() {
			Debug.Log("Interstitial ad clicked.");
		});
		this.interstitialAd.interstitialAdDidClose = (delegate() {
			Debug.Log("Interstitial ad did close.");
			// Marks a normal close so the activity-destroyed handler can tell the two cases apart.
			this.didClose = true;
			if (this.interstitialAd != null) {
				this.interstitialAd.Dispose();
			}
		});
		this.interstitialAd.interstitialAdActivityDestroyed = (delegate() {
			// This delegate should be called when the ad view activity is destroyed (i.e. when the user closes the ad).
			// It can be used for example to resume a game that was paused while the ad was presented.
			if (!this.didClose) {
				Debug.Log("Interstitial activity destroyed without being closed first.");
				Debug.Log("Game should resume.");
			}
		});

		// Initiate a request to load an ad.
		this.interstitialAd.LoadAd();
	}

	/// Example to show an interstitial.
	public void ShowInterstitial() {

		// Check if ad is loaded and ready to be displayed
		if (this.isLoaded) {
			// Show the ad
			this.interstitialAd.Show();
			// Cleared so the same ad is not shown twice. No new ad is requested here, so later
			// calls do nothing until LoadInterstitial runs again.
			this.isLoaded = false;
		}
	}
	// Update is called once per frame

	void Update()

	{
		if(Application.loadedLevel == 2)
		{
			if(!InterstitialAdScene.interstitialld)
			{
				if(GamePlay.instance.FailPannel.activeSelf)
				{
					this.ShowInterstitial();
					// Set even when no ad had loaded yet, so a failure that comes before loading
					// finishes shows no ad in this scene.
					InterstitialAdScene.interstitialld = true;
				}
			}
		}
	}

	void OnDestroy() {
		if(this.interstitialAd != null) {
			this.interstitialAd.Dispose();
		}

		Debug.Log("InterstitialAdTest was destroyed!");
	}

}
