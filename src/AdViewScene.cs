using UnityEngine;
using AudienceNetwork;
using UnityEngine.SceneManagement;

public class AdViewScene : MonoBehaviour {
	/// <summary>
	/// Static, so it is shared across scenes. It is true once a panel has loaded the banner, which
	/// stops Update from reloading it every frame.
	/// </summary>
	public static bool fbbbannerload = false;
	private AdView adView;
	void OnDestroy() {
		if(this.adView)
			this.adView.Dispose();

		Debug.Log("AdViewTest was destroyed!");
	}

	// Use this for initialization
	void Start() {
		// Each scene start clears the flag so panels in this scene can load the banner again.
		fbbbannerload = false;
			if(Application.loadedLevel ==0 || Application.loadedLevel ==1)
			{
			// No banner is loaded if the Mode panel is already open at start.
			if(!mainmenu.instance.Mode.activeSelf)
				LoadBanner();
			}
	}

	public void LoadBanner() {
		// Dispose any earlier banner so only one native view exists at a time.
		if(this.adView)
			this.adView.Dispose();

		// Create banner ad at the top of the screen
		this.adView = new AdView("YOUR_BANNER_PLACEMENT_ID", AdSize.BANNER_HEIGHT_50);

		// Register the ad view for callbacks on the native side
		this.adView.Register(this.gameObject);
		// Matches the TOP used when the ad loads, so an orientation change restores it to the top.
		this.currentAdViewPosition = AdPosition.TOP;

		// Set delegates to get notified on changes or when the user interacts with the ad.
		this.adView.AdViewDidLoad = (delegate() {
			// This is the baseline that OnRectTransformDimensionsChange compares against.
			this.currentScreenOrientation = Screen.orientation;
			Debug.Log("Banner loaded.");
			adView.Show(AudienceNetwork.AdPosition.TOP);
		});
		this.adView.AdViewDidFailWithError = (delegate(string error) {
			Debug.Log("Banner failed to load with error: " + error);
		});
		this.adView.AdViewWillLogImpression = (delegate() {
			Debug.Log("Banner logged impression.");
		});
		this.adView.AdViewDidClick = (delegate() {
			Debug.Log("Banner clicked.");
		});

		// Initiate a request to load an ad.
		this.adView.LoadAd();
	}

	private AdPosition currentAdViewPosition;
	private ScreenOrientation currentScreenOrientation;

	/// Example: Change the adview position.
	public void ChangePosition() {
		// Cycles TOP, then BOTTOM, then CUSTOM, then back to TOP.
		switch (this.currentAdViewPosition) {
		case AdPosition.TOP:
			setAdViewPosition(AdPosition.BOTTOM);
			break;
		case AdPosition.BOTTOM:
			setAdViewPosition(AdPosition.CUSTOM);
			break;
		case AdPosition.CUSTOM:
			setAdViewPosition(AdPosition.TOP);
			break;
		}
	}

	void OnRectTransformDimensionsChange() {
		// if the screen orientation is changed, the position of the adview will be reset
		// and we need to reset the adview position to where it was
		if(this.adView && (Screen.orientation != this.currentScreenOrientation)) {
			setAdViewPosition(this.currentAdViewPosition);
			this.currentScreenOrientation = Screen.orientation;
		}
	}

	private void setAdViewPosition(AdPosition adPosition) {
		if(AdPosition.TOP == adPosition)
		{
			this.adView.Show(AdPosition.TOP);
			this.currentAdViewPosition = AdPosition.TOP;
		}
		else if(AdPosition.BOTTOM == adPosition)
		{
			this.adView.Show(AdPosition.BOTTOM);
			this.currentAdViewPosition = AdPosition.BOTTOM;
		}
		else if(AdPosition.CUSTOM == adPosition) {
			this.adView.Show(100); // you can use this to set the position of the ad in terms of y-axis of the screen
			this.currentAdViewPosition = AdPosition.CUSTOM;
		}
	}
	// Update is called once per frame
	public void Update()
	 
	{
		if(Application.loadedLevel == 2)
		{
			if(!AdViewScene.fbbbannerload)
			{
				if(GamePlay.instance.FailPannel.activeSelf)
				{
					LoadBanner();
					AdViewScene.fbbbannerload = true;
				}

				if (GamePlay.instance.PausePannel.activeSelf) {
					LoadBanner ();
					AdViewScene.fbbbannerload = true;
				}
				if(PlayerScript.instance.LevelCompletePanel.activeSelf)
				{
					LoadBanner();
					AdViewScene.fbbbannerload = true;
				}
			}

			// Returning to play hides the banner while the flag is set.
			if(AdViewScene.fbbbannerload)
			{
				if(GamePlay.instance.GamePlayPannel.activeSelf)
				{
					hide ();
				}
			}
		}

		if(Application.loadedLevel == 1)
		{
			if(!AdViewScene.fbbbannerload)
			{
				// In the menu scene, only the not-enough-coins panel loads a banner.
				if(mainmenu.instance.notEnoughCoinsPanel.activeSelf)
				{
					LoadBanner();
					AdViewScene.fbbbannerload = true;
				}
			}

			if(!AdViewScene.fbbbannerload)
			{
				if(mainmenu.instance.Mode.activeSelf)
				{
					hide();
					print("modeebnn");
				}
			}

			if(!AdViewScene.fbbbannerload)
			{
				if(mainmenu.instance.TruckSelectionPanel.activeSelf)
				{
					hide();
					print("trkbnn");
				}


			}
		}
	}


	public void hide()
	{
		if (this.adView) {
			this.adView.Dispose ();
			this.adView = null;

			// The flag stays set for one second after disposal before it is cleared, so the panel
			// checks above cannot reload the banner sooner.
			Invoke ("delay", 1);

		}
	}
	public void delay()
	{
		AdViewScene.fbbbannerload = false;
	}	
}
