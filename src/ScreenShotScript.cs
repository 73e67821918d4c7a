using UnityEngine;

public class ScreenShotScript : MonoBehaviour {
		string folderPath;
		string filename = "ScreenShot";

		// Use this for initialization
		void Start () {
				folderPath = Application.dataPath;
				Debug.Log(Application.dataPath);
				// The counter is stored under the key held in filename.
				if (!PlayerPrefs.HasKey(filename)){
						PlayerPrefs.SetInt(filename,0);
				}

		}
	
		// Update is called once per frame
		void Update () {

				if(Input.GetMouseButtonDown(1))
				{
						// Increments before capture, so the first shot is numbered 1.
						PlayerPrefs.SetInt(filename,PlayerPrefs.GetInt(filename)+1);
						// The shot is saved inside the data folder, named by its number.
						Application.CaptureScreenshot(folderPath + "/" + PlayerPrefs.GetInt(filename) + ".png", 1);
				}
		}
}
