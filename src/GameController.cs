/*
 * Runs one gameplay level. Start hides the HUD controls, resets the shared flags in Constants,
 * restores player health and picks the destroy target and wave time from Constants.LevelCount.
 * Each frame, Update checks for completion (destroy events from EventBroadcaster raise
 * NoOfObjectsDestroyed) and otherwise for failure (wave time, health or the crash flag). It sets
 * the matching Constants flag before starting a coroutine, so each coroutine starts once.
 * Completion waits 0.5 s, advances the unlocked-levels pref, shows a result layer and freezes
 * time; game over waits 1 s, freezes time and shows its layer. The remaining public methods pause,
 * resume or load another scene.
 */
using UnityEngine;
using System.Collections;

public class GameController : MonoBehaviour 
{

	/// <summary>
	/// Written only by InitializeGameValues; the level logic in this class reads
	/// Constants.LevelCount instead.
	/// </summary>
	int LevelCount;
	/// <summary>
	/// Start sets this for levels 1 to 15; any other level keeps the value assigned in the
	/// Inspector.
	/// </summary>
	public int TargetNoOfObjectsToDestroy;
	/// <summary>
	/// Raised by AddObjectDestroyed and zeroed only by InitializeGameValues; Update compares it
	/// with TargetNoOfObjectsToDestroy.
	/// </summary>
	public int NoOfObjectsDestroyed;
	int NoOfMissiles;
	
	public GameObject GameOverLayer;
	public GameObject GamePausedLayer;
	public GameObject LevelAccomplishedLayer;
	public GameObject LevelStartanim;
	public GameObject AppReviewLayer;
	/// <summary>
	/// Set by setBlast; Update treats it as a failure, just like running out of time or health.
	/// </summary>
	public bool isPlaneCrash = false;

	//HUD CAMERA
	public Camera HudCamera;

	public float Score;

	/// <summary>
	/// Indexed by Constants.LevelCount - 1, so level 1 uses element 0 and the array needs an
	/// element for every level number in use.
	/// </summary>
	public GameObject[] Objectives;
	public GameObject[] ObjectivePaths;
	public GameObject Slider;
	public UnityEngine.UI.Slider HealthBarSlider;
	public GameObject GameObjectiveLayer;
	public GameObject LevelStartObjectiveLayer;
	public GameObject HelpScreen;
	public GameObject JOyStick;
	public GameObject UpMovementButton;
	public GameObject DownMovementButton;
	public GameObject PauseButton;
	public GameObject HelpButton;
	public GameObject FireButton;
	public GameObject ZoomButton;
	public GameObject SwitchWeaponButton;
	/// <summary>
	/// Indexed the same way as Objectives, one entry per level.
	/// </summary>
	public GameObject[] ObjectiveText;
	
	void Start()
	{
		MoPubAds.hideBanner();
		Constants.isGameSlow = true;
		LevelStartObjectiveLayer.SetActive(true);
		JOyStick.SetActive(false); 
		UpMovementButton.SetActive(false);
		DownMovementButton.SetActive(false);
		PauseButton.SetActive(false);
		HelpButton.SetActive(false);
		// A LevelCount of 0 or one past the array length throws here, before any of the level
		// setup below runs.
		ObjectiveText[Constants.LevelCount - 1].SetActive(true);	
		isPlaneCrash = false;
		
		Constants.isGamePaused = false;
		Constants.isGameOver = false;
		Constants.IsLevelCompleted = false;
		Constants.isGameZoom = false;
		Constants.ishelpon = false;
	
		// Health is restored before the level starts, so the health check in Update does not fire
		// on a value left over from the last play.
		Constants.playerHealth = Constants.playerTotalHealth;

		Slider.SetActive(false);
		// Example: level 7 gives a target of 6 and a wave time of 1120, and levels 2 to 4 share 3
		// and 540. A level outside 1 to 15 leaves Constants.TimeForWave unchanged. Nothing in this
		// class counts the wave time down; Update only compares it with 0.5.
		if(Constants.LevelCount == 1)
		{
			TargetNoOfObjectsToDestroy = 2;
		
			Constants.TimeForWave = 300;
			
		}
		if(Constants.LevelCount == 2)
		{
			TargetNoOfObjectsToDestroy = 3;
		
			Constants.TimeForWave = 540;
			
		}
		if(Constants.LevelCount == 3)
		{
			TargetNoOfObjectsToDestroy = 3;
		
			Constants.TimeForWave = 540;
			
		}
		if(Constants.LevelCount == 4)
		{
			TargetNoOfObjectsToDestroy = 3;
		
			Constants.TimeForWave = 540;
			
		}
		if(Constants.LevelCount == 5)
		{
			TargetNoOfObjectsToDestroy = 3;
		
			Constants.TimeForWave = 660;
			
		}
		if(Constants.LevelCount == 6)
		{
			TargetNoOfObjectsToDestroy = 5;
		
			Constants.TimeForWave = 900;
			
		}
		if(Constants.LevelCount == 7)
		{
			TargetNoOfObjectsToDestroy = 6;
		
			Constants.TimeForWave = 1120;
			
		}
		if(Constants.LevelCount == 8)
		{
			TargetNoOfObjectsToDestroy = 5;
		
			Constants.TimeForWave = 900;
			
		}
		if(Constants.LevelCount == 9)
		{
			TargetNoOfObjectsToDestroy = 4;
		
			Constants.TimeForWave = 900;
			
		}
		if(Constants.LevelCount == 10)
		{
			TargetNoOfObjectsToDestroy = 7;
		
			Constants.TimeForWave = 900;
			
		}
		if(Constants.LevelCount ==11)
		{
			TargetNoOfObjectsToDestroy = 4;
		
			Constants.TimeForWave = 900;
			
		}
		if(Constants.LevelCount == 12)
		{
			TargetNoOfObjectsToDestroy = 6;
		
			Constants.TimeForWave = 900;
			
		}
		if(Constants.LevelCount == 13)
		{
			TargetNoOfObjectsToDestroy = 5;
		
			Constants.TimeForWave = 900;
			
		}
		if(Constants.LevelCount == 14)
		{
			TargetNoOfObjectsToDestroy = 7;
		
			Constants.TimeForWave =900;	
		}
		if(Constants.LevelCount == 15)
		{
			TargetNoOfObjectsToDestroy = 6;
		
			Constants.TimeForWave = 900;
			
		}
		Debug.Log("Traget no of objects"+TargetNoOfObjectsToDestroy);
		Debug.Log("in controller level count "+Constants.LevelCount);
		// Uses the same LevelCount - 1 index as ObjectiveText, so both arrays must list levels in
		// the same order.
		Objectives[Constants.LevelCount - 1].SetActive(true);
		// Time.timeScale carries over between scene loads, and pause, game over and StopGame all
		// leave it at 0.
		Time.timeScale = 1;
		Debug.Log("Player pref "+ PlayerPrefs.GetInt(Constants.PLAYER_PREF_LEVELS_UNLOCKED));
		// Loads the end-of-play interstitial that the later showAd calls display.
		MoPubAds.loadAd(MoPubAds._interstitialOnGpEndId); 
        GoogleAnalyticsV4.getInstance().LogScreen("Gameplay");
		
	}

	void OnEnable()
	{
		// Each enable adds the handler and each disable removes it, so a destroyed controller is not
		// called.
		EventBroadcaster.ObjectDestroyedEventMsg += AddObjectDestroyed;
	}

	void OnDisable()
	{
		EventBroadcaster.ObjectDestroyedEventMsg -= AddObjectDestroyed;
	}

	void Update()
	{
		// Escape pauses only while the level is still being played; after a win or a loss it is
		// ignored.
		if(Input.GetKeyDown (KeyCode.Escape) && !Constants.isGameOver && !Constants.IsLevelCompleted )
		{
			GamePaused();
		}
		
		// Completion is checked before failure; reaching or passing the target completes the level.
		if(Constants.playerHealth > 0 && !Constants.IsLevelCompleted && NoOfObjectsDestroyed >= TargetNoOfObjectsToDestroy)
		{
			Debug.Log("Inside level completion checker");
			// The flag is set before the coroutine starts, so the next frames skip this branch and
			// Escape can no longer pause.
			Constants.IsLevelCompleted = true;
			StartCoroutine(Levelcompletion());
		}
		else if((Constants.TimeForWave <= 0.5f || Constants.playerHealth <= 0 || isPlaneCrash) && Constants.isGameOver == false)
		{
			
			Constants.isGameOver = true;
			StartCoroutine(GameOver());
		}
	}

	/// <summary>
	/// Subscribed in OnEnable; each broadcast counts as one destroyed objective.
	/// </summary>
	public void AddObjectDestroyed()
	{
		NoOfObjectsDestroyed++;
		Debug.Log("Objects Destroyed"+NoOfObjectsDestroyed);
	}
		
	/// <summary>
	/// Invoked by iTween when the level-start animation finishes. It resets the score, the
	/// game-over and pause flags and the destroy count, but not IsLevelCompleted.
	/// </summary>
	public void InitializeGameValues()
	{
		Score = 0;
		Constants.isGameOver = false;
		Constants.isGamePaused = false;
		LevelCount = Constants.Level1Count;
		NoOfMissiles = Constants.Level1Objects;
		NoOfObjectsDestroyed = 0;
	}
	
	/// <summary>
	/// The HUD controls below are hidden even when the guard fails, for example when this is called
	/// after the level has ended.
	/// </summary>
	public void GamePaused()
	{ 
		if (!Constants.isGameOver && !Constants.IsLevelCompleted)
		{
			// A time scale of 0 stops scaled motion and holds any running WaitForSeconds
			// coroutine.
			Time.timeScale = 0;
			Constants.isGamePaused = true;
			Constants.isGameSlow = true;
			GamePausedLayer.SetActive(true);
		}
		JOyStick.SetActive(false); 
		
		UpMovementButton.SetActive(false);
		DownMovementButton.SetActive(false);
		PauseButton.SetActive(false);
		HelpButton.SetActive(false);
		FireButton.SetActive(false);
		Slider.SetActive(false);
	}
	
	/// <summary>
	/// This clears the pause state and time freeze; the controls that GamePaused hid are not turned
	/// back on here.
	/// </summary>
	public void GameResume()
	{	
		Constants.isGamePaused = false;
		Constants.isGameSlow = false;
		GamePausedLayer.SetActive(false);
		Time.timeScale = 1;
	}
	
	public void GameReload()
	{ 
		// Ads show unless the remove-ads pref is exactly 1; a missing key reads as 0, so ads are
		// shown.
		if(PlayerPrefs.GetInt(MoPubAds._RemoveAdPrefs, 0)!= 1 )
		{
			Debug.Log("Game Reload AD SHOWN");
			MoPubAds.showAd(MoPubAds._interstitialOnGpEndId); 
		}
		
		Debug.Log("Game reload called");
		Constants.isGameOver = false;
		Time.timeScale = 1;
		// Always reloads the scene named "Level1", whatever the current level number.
		Application.LoadLevel("Level1");
		
	}

	/// <summary>
	/// Reached through SendMessage from HelpButtonScript. It shows the objective screens and hides
	/// the controls but leaves Time.timeScale as it is.
	/// </summary>
	public void ShowObjective()
	{ 
		Constants.isGameSlow = true;
		ObjectiveText[Constants.LevelCount - 1].SetActive(true);
		GameObjectiveLayer.SetActive(true);
		LevelStartObjectiveLayer.SetActive(true);
		HelpScreen.SetActive(true);
		JOyStick.SetActive(false); 
		UpMovementButton.SetActive(false);
		DownMovementButton.SetActive(false);
		PauseButton.SetActive(false);
		HelpButton.SetActive(false);
	}
	
	/// <summary>
	/// Hides the game-over layer before loading the level-select scene; Time.timeScale is not
	/// changed here.
	/// </summary>
	public void GameOverReload()
	{ 
		Debug.Log("In game over reload");
		Constants.isGameOver = false;
		GameOverLayer.SetActive(false);
	
		Application.LoadLevel("SelectLevel");
	}
	public void GoToMainMenu()
	{ 
		Debug.Log("Main Menu ");
		
		Constants.isGameOver = false;
		Application.LoadLevel("MainMenuScene");
		
	}

	/// <summary>
	/// Same as GoToMainMenu, but first shows the interstitial unless ads have been removed.
	/// </summary>
	public void PAUSE_GoToMainMenu()
	{ 
		Debug.Log("Main Menu ");
		if(PlayerPrefs.GetInt(MoPubAds._RemoveAdPrefs, 0)!= 1 )
		{
			Debug.Log("Main Menu AD SHOWN");
			MoPubAds.showAd(MoPubAds._interstitialOnGpEndId); 
		}
		Constants.isGameOver = false;
		Application.LoadLevel("MainMenuScene");
		
	}

	
	/// <summary>
	/// WaitForSeconds runs on scaled time, so a pause during this half second delays the
	/// level-complete screen.
	/// </summary>
	IEnumerator Levelcompletion()
	{ 
		yield return new WaitForSeconds(0.5f);
		StartNewLevel();
	}

	IEnumerator GameOver()
	{  
	
		// The delay lets the failure play out on screen before time is frozen.
		yield return new WaitForSeconds(1.0f);
		Time.timeScale = 0;
		GameOverLayer.SetActive(true);
		JOyStick.SetActive(false); 
		UpMovementButton.SetActive(false);
		DownMovementButton.SetActive(false);
		PauseButton.SetActive(false);
		HelpButton.SetActive(false);
		ZoomButton.SetActive(false);
		Slider.SetActive(false);
		FireButton.SetActive(false);
		SwitchWeaponButton.SetActive(false);

		if(PlayerPrefs.GetInt(MoPubAds._RemoveAdPrefs, 0)!= 1 )
		{
			Debug.Log("Game over ad shown");
			MoPubAds.showAd(MoPubAds._interstitialOnGpEndId); 
			MoPubAds.showBanner(); 
		}
	}

	 /// <summary>
	 /// Only finishing the highest unlocked level unlocks another. Example: finishing level 4 with
	 /// 4 unlocked stores 5, while replaying level 2 with 5 unlocked leaves 5. Finishing level 15
	 /// with 15 unlocked makes 16, which wraps back to 1.
	 /// </summary>
	 void StartNewLevel()
	{ 
		if(Constants.LevelCount == PlayerPrefs.GetInt(Constants.PLAYER_PREF_LEVELS_UNLOCKED))
		{
			PlayerPrefs.SetInt(Constants.PLAYER_PREF_LEVELS_UNLOCKED, PlayerPrefs.GetInt(Constants.PLAYER_PREF_LEVELS_UNLOCKED) + 1); 
			if(PlayerPrefs.GetInt(Constants.PLAYER_PREF_LEVELS_UNLOCKED)> 15)
			{
				PlayerPrefs.SetInt(Constants.PLAYER_PREF_LEVELS_UNLOCKED, 1); 
			}
		}
		// The current-level pref gets the unlocked count, not LevelCount + 1, so after a replay it
		// points at the highest unlocked level.
		PlayerPrefs.SetInt(Constants.PLAYER_PREF_CURRENT_LEVEL_VALUE, PlayerPrefs.GetInt(Constants.PLAYER_PREF_LEVELS_UNLOCKED));

		// While the app is not reviewed, every third completion shows the review layer instead of
		// the result layer. Example: a counter of 2 becomes 3, the review layer shows and the
		// counter goes back to 0.
		if(!Constants.isappreviewed)
		{
			PlayerPrefs.SetInt(Constants.PLAYER_PREF_APP_REVIEW, PlayerPrefs.GetInt(Constants.PLAYER_PREF_APP_REVIEW) + 1);
			if(PlayerPrefs.GetInt(Constants.PLAYER_PREF_APP_REVIEW) == 3)
			{
				AppReviewLayer.SetActive(true);
				LevelAccomplishedLayer.SetActive(false);
				PlayerPrefs.SetInt(Constants.PLAYER_PREF_APP_REVIEW, 0); 
			}
			else
			{
				LevelAccomplishedLayer.SetActive(true);
			}
		}
		else
		{
			LevelAccomplishedLayer.SetActive(true);
		}
	
		JOyStick.SetActive(false); 
		UpMovementButton.SetActive(false);
		DownMovementButton.SetActive(false);
		PauseButton.SetActive(false);
		HelpButton.SetActive(false);
		FireButton.SetActive(false);
		Slider.SetActive(false);
		ZoomButton.SetActive(false);
		SwitchWeaponButton.SetActive(false);
		if(PlayerPrefs.GetInt(MoPubAds._RemoveAdPrefs, 0)!= 1 )
		{
			Debug.Log("Start new Level shown");
			MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);  
		}
		// Freezes time. ContinueGame is what restores the time scale and leaves the scene.
		StopGame();
	}

	public void StopGame()
	{
		Debug.Log("Stop game");
		Constants.isGamePaused = true;
		Time.timeScale = 0;
	}
	/// <summary>
	/// Undoes StopGame before loading, since the time scale would otherwise stay at 0 in the next
	/// scene.
	/// </summary>
	public void ContinueGame()
	{
		Debug.Log("Continue game - banner shown");
		
		MoPubAds.showBanner(); 
		Constants.isGamePaused = false;
		Time.timeScale = 1;
		Application.LoadLevel("LevelSelectionNew");

	}
	 
	/// <summary>
	/// Loads the scene named "Level2" no matter which level was just played.
	/// </summary>
	public void StopAnimationAndStartNewLevel()
	{
		NewLevel();
	}
	private void NewLevel()
	{
		Debug.Log("New level");
		Application.LoadLevel("Level2");
	}
	/// <summary>
	/// The chain is this coroutine, a 0.5 s wait, then the iTween move, and finally
	/// InitializeGameValues.
	/// </summary>
	public void WaitForLevelStart() 
	{
		StartCoroutine(LevelStartRoutine());
	}

	public void StopNewLevelAnimationAndStartNewLevel()
	{
		// Moves LevelStartanim 6 units up after a 2 s delay. iTween then calls
		// InitializeGameValues on this controller's GameObject through oncompletetarget.
		iTween.MoveBy(LevelStartanim,iTween.Hash("y",6f,"easeType","easeInOutExpo","loopType","none","delay",2f,"oncomplete","InitializeGameValues","oncompletetarget", gameObject ));
	}
	IEnumerator  LevelStartRoutine()
	{
		yield return new WaitForSeconds(0.5f);
		StopNewLevelAnimationAndStartNewLevel();
		
	}


	/// <summary>
	/// Sent by the strike missile when it blows up: hands the view back from the missile camera.
	/// </summary>
	public void OnBlastCamera()
	{
		// GameObject.Find only returns active objects, so this call needs MissileCamera to still
		// be active.
		GameObject.Find("MissileCamera").SetActive(false);
	}

	/// <summary>
	/// Makes Update end the level as a failure on its next run, unless the completion check wins
	/// that frame.
	/// </summary>
	public void setBlast()
	{
		isPlaneCrash = true;
	}
}
