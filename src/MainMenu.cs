/*
 * Runs the main menu. Taps are raycast from HudCamera and handed, by collider tag, to the play,
 * exit-dialog, more-apps, remove-ads and restore actions, and Escape opens the exit dialog. Ads
 * are shown only while the MoPubAds._RemoveAdPrefs preference is not 1. A successful remove-ads
 * purchase sets that preference, destroys the banner and hides the button. Start resets game state
 * and fills in missing preferences each time the menu scene opens.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour {
	
	public GameObject ExitBackGround;
	public GameObject PlayButton,MoreApps,removeAds,restoreButton;
    public GameObject YesButton;
    public GameObject NoButton;
    public GameObject RemoveAdsAnim;
	
	public Sprite PlayButtonUnpressed,PlayButtonPressed,MoreAppsButtonUnpressed,MoreAppsButtonPressed,YesButtonUnpressed,YesButtonPressed;
	public Sprite NoButtonUnpressed,NoButtonPressed;
	
    public AudioClip ButtonClickSound;
    public Camera HudCamera;
    /// <summary>
    /// Subscribing in OnEnable and removing in OnDisable keeps a disabled menu from receiving
    /// purchase callbacks; the two must stay paired, or the handler is attached more than once.
    /// </summary>
    void OnEnable()
    {
        IAPPlugin.onPurchaseSuccessfullEvent += HandleonPurchaseSuccessfullEvent;
    }

    /// <summary>
    /// Only the remove-ads product id is acted on; the flag is saved to preferences so later scenes
    /// and launches skip ads.
    /// </summary>
    void HandleonPurchaseSuccessfullEvent(string obj)
    {
        if (obj == GameConstants.string_Tag_For_InApp_Remove_Ads_Preference)
        {
            Debug.Log("RemoveADS purchased");
            MoPubAds.destroyBanner();
            PlayerPrefs.SetInt(MoPubAds._RemoveAdPrefs, 1);
            removeAds.SetActive(false);
        }
    }

    void OnDisable()
    {
        IAPPlugin.onPurchaseSuccessfullEvent -= HandleonPurchaseSuccessfullEvent;
    }
	// Use this for initialization
	void Start () 
	{
        // The current level is set back to 1 on every visit to the menu.
        PlayerPrefs.SetInt(Constants.PLAYER_PREF_CURRENT_LEVEL_VALUE, 1);

      
         // A missing preference reads 0, so ads start on a fresh install; the banner sits at the
         // bottom centre and both interstitials are loaded early so showAd can use them later.
         if (PlayerPrefs.GetInt(MoPubAds._RemoveAdPrefs,0) != 1)//ad enable
        {
            Debug.Log("Ads intialized and banner shown");
            MoPubAds.initBanner(MoPubAds._bannerAdUnitId, MoPubAdPosition.BOTTOM_CENTER);
            MoPubAds.showBanner();
            MoPubAds.loadAd(MoPubAds._interstitialOnStartId);
            MoPubAds.loadAd(MoPubAds._interstitialOnGpEndId);           
        }

         if (PlayerPrefs.GetInt(MoPubAds._RemoveAdPrefs,0) == 1)//ad desable
        {           
            removeAds.SetActive(false);
        }
		// Time scale and the pause, game-over and level-complete flags persist across scenes, so
		// they are reset here in case a game scene left them set.
		Time.timeScale=1;
		Constants.isGamePaused = false;
		Constants.isGameOver = false;
		Constants.IsLevelCompleted = false;
		// Set only when absent, so existing progress and review state are never overwritten.
		if(!PlayerPrefs.HasKey(Constants.PLAYER_PREF_LEVELS_UNLOCKED))
		{
			PlayerPrefs.SetInt(Constants.PLAYER_PREF_LEVELS_UNLOCKED,1);
		}
		
		if(!PlayerPrefs.HasKey(Constants.PLAYER_PREF_APP_REVIEW))
		{
			PlayerPrefs.SetInt(Constants.PLAYER_PREF_APP_REVIEW, 0);
		}
		GoogleAnalyticsV4.getInstance().LogScreen("Main Menu");
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Escape shows the start interstitial when ads are on, then opens the exit dialog.
		if(Input.GetKeyUp(KeyCode.Escape))
		{
            if (PlayerPrefs.GetInt(MoPubAds._RemoveAdPrefs, 0) != 1)
            {
                Debug.Log("Show exit AD");
                MoPubAds.showAd(MoPubAds._interstitialOnStartId);               
            }
			ExitBackGround.SetActive(true);
		}
		// Releasing the button restores every unpressed sprite, so a pressed look lasts only while
		// the button is held.
		if(Input.GetMouseButtonUp(0))
		{
			PlayButton.GetComponent<SpriteRenderer>().sprite= PlayButtonUnpressed;
			MoreApps.GetComponent<SpriteRenderer>().sprite= MoreAppsButtonUnpressed;
            YesButton.GetComponent<SpriteRenderer>().sprite = YesButtonUnpressed;
            NoButton.GetComponent<SpriteRenderer>().sprite = NoButtonUnpressed;
		}

		// Only the first collider the ray hits is tested, and each tag check runs on its own.
		if(Input.GetMouseButtonDown(0))
		{
			RaycastHit tapHit;
		    Ray tapRay = HudCamera.ScreenPointToRay (Input.mousePosition);
	        if(Physics.Raycast( tapRay, out tapHit) )
	        {
				Debug.Log("button hit " + tapHit.collider.name);
				if( tapHit.collider.tag == "PlayButton")
				{
					Play_ButtonClick_Sound();
					tapHit.collider.gameObject.GetComponent<SpriteRenderer>().sprite= PlayButtonPressed;
                    if (PlayerPrefs.GetInt(MoPubAds._RemoveAdPrefs, 0) != 1)//ad enable
                    {
                        Debug.Log("Level selection ad");
                        MoPubAds.showAd(MoPubAds._interstitialOnStartId);                       
                    }
					// The scene loads straight after showAd is called.
					Application.LoadLevel("LevelSelectionNew");

					Debug.Log("Play Buton Tapped");
				}
				
				if( tapHit.collider.tag == "yes")
				{
					Play_ButtonClick_Sound();
					Debug.Log("ExitYes button Click");
					YesButton.GetComponent<SpriteRenderer>().sprite= YesButtonPressed;
					Application.Quit();
				}
				if( tapHit.collider.tag == "no")
				{
					Play_ButtonClick_Sound();
					NoButton.GetComponent<SpriteRenderer>().sprite= NoButtonPressed;
					ExitBackGround.SetActive(false);
				}
				if( tapHit.collider.tag == "MoreApps")
				{
					Play_ButtonClick_Sound();
					MoreApps.GetComponent<SpriteRenderer>().sprite = MoreAppsButtonPressed;
					AGameUtils.moreAppsLink(); 

				}
                if (tapHit.collider.tag == "RemoveAds")
                {
					Debug.Log("coming here in remove ads");
					Play_ButtonClick_Sound();
					// A purchase starts only when GameConstants.remove_Ads_Preference_Tag reads 0,
					// which includes when it was never set; success arrives later through
					// HandleonPurchaseSuccessfullEvent.
					if (PlayerPrefs.GetInt(GameConstants.remove_Ads_Preference_Tag) == 0)
                    {
                        Debug.Log("Remove Ads called");
						IAPPlugin.BuyProduct(GameConstants.string_Tag_For_InApp_Remove_Ads_Preference);
					}


				}

                // Restore plays no click sound.
                if (tapHit.collider.tag == "Restore")
                {                  
                    IAPPlugin.RestorePurchases();
                }


			}
		}
	}
	
	/// <summary>
	/// Opens the Android store page for Constants.GAME_PACKAGE_NAME through the market: scheme.
	/// </summary>
	void RateApp()
	{
		Application.OpenURL("market://details?id="+ Constants.GAME_PACKAGE_NAME);
	}
	
	/// <summary>
	/// Plays through the AudioSource on this object, so the menu object must carry one.
	/// </summary>
	public void Play_ButtonClick_Sound(){
		
		audio.PlayOneShot(ButtonClickSound);
	}
}
