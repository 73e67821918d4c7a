/*
 * Drives the level selection screen. Start sets levelsUnlocked and Constants.LevelCount both to 15
 * and shows that level's number and picture. Update handles left clicks by the tag of the raycast
 * hit: the arrows step LevelCount around 1 to 15, Back loads the main menu, StartMission loads
 * GamePlay or shows the unlock screen, and OK hides that screen. Every frame it also restores
 * unpressed sprites on mouse-up, toggles the lock image and writes Constants.TimeForWave from
 * LevelCount.
 */
using UnityEngine;
using System.Collections.Generic;

public class ChangeMissionScript : MonoBehaviour
{

    public GameObject LoadingView;
    public GameObject[] MissionLocked;
    public Dictionary<int, bool> levelsDictionary = new Dictionary<int, bool>();
    public GameObject StartMission;
    public bool moved;
    int LevelSelected;
    Ray ray;
    RaycastHit hit;

    /// <summary>
    /// Levels at or below this count may start; set to 15 in Start, so every level from 1 to 15
    /// passes.
    /// </summary>
    int levelsUnlocked;
    public GameObject Back, LeftButton, RightButton, LockImage, OKButton, PreviousLevelUnlockScreen;
    public AudioClip ButtonClickSound;
    public Sprite StartMissionSprite, StartMissionPressedSprite;
    public Sprite BackButtonSprite, BackButtonPressedSprite;
    public Sprite LeftButtonSprite, LeftButtonPressedSprite;
    public Sprite RightButtonSprite, RightButtonPressedSprite;
    public Sprite OkButtonSprite, OkButtonPressedSprite;


    int selectedImage;

    public GameObject levelNoImage;
    public GameObject levelImage;
    public Sprite[] LevelImages;
    public Sprite[] LevelNumberImage;

	// Use this for initialization
	void Start ()
    {
		Time.timeScale = 1f;
        Back.GetComponent<SpriteRenderer>().sprite = BackButtonSprite;
        LeftButton.GetComponent<SpriteRenderer>().sprite = LeftButtonSprite;
        RightButton.GetComponent<SpriteRenderer>().sprite = RightButtonSprite;
        StartMission.GetComponent<SpriteRenderer>().sprite = StartMissionSprite;
        Debug.Log("Constansts.levelcount" + Constants.LevelCount);

            // Both values are 15, the same as the wrap limit, so the screen opens on the last
            // level.
            levelsUnlocked = 15;
            Constants.LevelCount = levelsUnlocked;
            
            Debug.Log("Level count " + Constants.LevelCount);
        
        // The image arrays are indexed by LevelCount minus 1, so each needs 15 entries. Level 1
        // uses index 0 and level 15 index 14.
        levelNoImage.GetComponent<SpriteRenderer>().sprite = LevelNumberImage[Constants.LevelCount-1];
        levelImage.GetComponent<SpriteRenderer>().sprite = LevelImages[Constants.LevelCount-1];
        GoogleAnalyticsV4.getInstance().LogScreen("Level Selection");
    }
	
	void Update () {
            // The lock shows only when the selected level is above levelsUnlocked, the same test
            // StartMission uses.
            if (Constants.LevelCount <= levelsUnlocked)
            {
                LockImage.SetActive(false);
            }
            else
            {
                LockImage.SetActive(true);
            }
        // Mouse-up resets every button to its normal sprite, which ends the pressed look set on
        // mouse-down.
        if (Input.GetMouseButtonUp(0))
        {
            StartMission.GetComponent<SpriteRenderer>().sprite = StartMissionSprite;
            Back.GetComponent<SpriteRenderer>().sprite = BackButtonSprite;
            LeftButton.GetComponent<SpriteRenderer>().sprite = LeftButtonSprite;
            RightButton.GetComponent<SpriteRenderer>().sprite = RightButtonSprite;
            OKButton.GetComponent<SpriteRenderer>().sprite = OkButtonSprite;

        }

        // Escape, which Unity also reports for the Android back key, goes to the main menu without
        // showing the loading view.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.LoadLevel("MainMenuScene");
        }
        if (Input.GetMouseButtonDown(0))
        {
            ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            // Tags must match exactly, case included; a hit with none of these tags does nothing.
            if (Physics.Raycast(ray, out hit))
            {

                Debug.Log(hit.collider.tag);

                if (hit.collider.tag == "RightButton")
                {
                    Play_ButtonClick_Sound();
                    // Wraps forward: 15 plus one gives 16, which resets to 1 and shows index 0.
                    ++Constants.LevelCount;
                    if (Constants.LevelCount > 15)
                    {
                        Constants.LevelCount = 1;
                    }
                    RightButton.GetComponent<SpriteRenderer>().sprite = RightButtonPressedSprite;
                    levelNoImage.GetComponent<SpriteRenderer>().sprite = LevelNumberImage[Constants.LevelCount-1];
                    levelImage.GetComponent<SpriteRenderer>().sprite = LevelImages[Constants.LevelCount-1];
                    // Forward steps play levelImageAnim, and backward steps play
                    // levelImageAnimEnd.
                    levelImage.GetComponent<Animation>().Play("levelImageAnim");
                }
                if (hit.collider.tag == "LeftButton")
                {
                    Play_ButtonClick_Sound();
                    --Constants.LevelCount;
                    
                    // Wraps backward: 1 minus one gives 0, which resets to 15 and shows index 14.
                    if (Constants.LevelCount < 1)
                    {
                        Constants.LevelCount = 15;
                    }
                    LeftButton.GetComponent<SpriteRenderer>().sprite = LeftButtonPressedSprite;
                    levelNoImage.GetComponent<SpriteRenderer>().sprite = LevelNumberImage[Constants.LevelCount-1];
                    levelImage.GetComponent<SpriteRenderer>().sprite = LevelImages[Constants.LevelCount-1];
                    levelImage.GetComponent<Animation>().Play("levelImageAnimEnd");
                }
                if (hit.collider.tag == "BackToMainMenu")
                {
                    Play_ButtonClick_Sound();
                    Back.GetComponent<SpriteRenderer>().sprite = BackButtonPressedSprite;
                    // The loading view is switched on before the scene change is requested.
                    ShowLoading();
                    Application.LoadLevel("MainMenuScene");
                }
                if (hit.collider.tag == "StartMission")
                {
                    Play_ButtonClick_Sound();
                    StartMission.GetComponent<SpriteRenderer>().sprite = StartMissionPressedSprite;
                    // A level above levelsUnlocked opens PreviousLevelUnlockScreen instead of
                    // loading GamePlay.
                    if (Constants.LevelCount <= levelsUnlocked)
                    {
                        ShowLoading();
                        Application.LoadLevel("GamePlay");
                    }
                    else
                    {
                        PreviousLevelUnlockScreen.SetActive(true);
                    }
                }
                if (hit.collider.tag == "OkButton")
                {
                    Play_ButtonClick_Sound();
                    OKButton.GetComponent<SpriteRenderer>().sprite = OkButtonPressedSprite;
                    // OK only closes the unlock screen and leaves the selected level as it is.
                    PreviousLevelUnlockScreen.SetActive(false);
                }
            }
        }
        // This runs every frame after input is handled, so TimeForWave always matches the level
        // current at the end of the frame. Level 1 gives 300, levels 2 to 4 give 540, level 5
        // gives 660, level 7 gives 1120, and levels 6 and 8 to 15 give 900. Any other value leaves
        // TimeForWave as it was.
        if (Constants.LevelCount == 1)
        {
            Constants.TimeForWave = 300;
        }

        if (Constants.LevelCount == 2)
        {
            Constants.TimeForWave = 540;
        }

        if (Constants.LevelCount == 3)
        {
            Constants.TimeForWave = 540;
        }

        if (Constants.LevelCount == 4)
        {
            Constants.TimeForWave = 540;
        }

        if (Constants.LevelCount == 5)
        {
            Constants.TimeForWave = 660;
        }

        if (Constants.LevelCount == 6)
        {
            Constants.TimeForWave = 900;
        }

        if (Constants.LevelCount == 7)
        {
            Constants.TimeForWave = 1120;
        }
        if (Constants.LevelCount == 8)
        {
            Constants.TimeForWave = 900;
        }
        if (Constants.LevelCount == 9)
        {
            Constants.TimeForWave = 900;
        }
        if (Constants.LevelCount == 10)
        {
            Constants.TimeForWave = 900;
        }
        if (Constants.LevelCount == 11)
        {
            Constants.TimeForWave = 900;
        }
        if (Constants.LevelCount == 12)
        {
            Constants.TimeForWave = 900;
        }
        if (Constants.LevelCount == 13)
        {
            Constants.TimeForWave = 900;
        }
        if (Constants.LevelCount == 14)
        {
            Constants.TimeForWave = 900;
        }
        if (Constants.LevelCount == 15)
        {
            Constants.TimeForWave = 900;
        }
    }
    void ShowLoading()
    {
        LoadingView.SetActive(true);
    }
    public void Play_ButtonClick_Sound()
    {
        // Needs an AudioSource on this object. PlayOneShot layers the clip over any sound already
        // playing.
        audio.PlayOneShot(ButtonClickSound);
    }
}
