/*
 * Static helpers that rescale layout values from fixed design sizes to the current Screen, plus
 * checks for the Escape key and network reachability. Screen coordinates use an 800x480 design
 * size; the 3D object helpers use 640x960 and multiply by the screen's width-to-height ratio.
 */
using UnityEngine;


public class Utils {

	public static float getX(float valX) {
		// Reduces to valX * Screen.width / 800: on a 1280-wide screen, 400 becomes 640.
		float per = (valX / 800) * 100;

		return per/100*Screen.width;
		
	}
	
	public static float getY(float valY) {
		float per = ( valY / 480) * 100;
		
		return ( per/100)*Screen.height;
	}

	//Added for back button functionality
	public bool isBackKeyPressed()
	{
		// Unlike the other helpers this is an instance method, so it needs a Utils object; it is
		// true only in the frame Escape goes down.
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			return true;
		}
		
		return false;
	}
	
	
	
	public static float percX(float valX) {
		float per = (valX / 800) * 100;
		return per/100*Screen.width;
		
	}

	public static float percY(float valY) {
		float per = ( valY / 480) * 100;
		
		return ( per/100)*Screen.height;
	}
	
	//get Vector3 object for multiresolution usage
	public static Vector3 getVector3(Vector3 vect)
	{
		// The factor is 0.6 times width/height, which is 1 on an 800x480 screen and about 1.07 at
		// 1920x1080.
		vect.x = vect.x*(480/800.0f)* Screen.width/(float)Screen.height;
		return vect;
	}

	//make perspective for 3d objects
	public static void makeMultiresObject(Transform obj) {

		// Dev resolution 640,960
		
		float scaleX = obj.localScale.x; //640 / scaling relative to 640 (640/640)
	float scaleY = obj.localScale.y; // 960 / scaling relative to 960 (960/960) --650/960
		
		// The factor (640/960) * width/height is 1 on a 960x640 screen; only x scale and x
		// position change, and y and z are kept.
		float newWidth = scaleX*(640.0f/960.0f)* Screen.width/(float)Screen.height;
		float newHeight = scaleY * (960.0f / 640.0f) * Screen.width / (float)Screen.height;
		
		
		obj.localScale = new Vector3(newWidth, obj.localScale.y, obj.localScale.z);

		float xPosition = obj.localPosition.x * (640.0f / 960.0f) * Screen.width / (float)Screen.height;
		obj.localPosition = new Vector3(xPosition, obj.localPosition.y, obj.localPosition.z);
	}

	public static float getMultiObjectX(Transform obj) {
		
		// Dev resolution 640,960
		
		float scaleX = obj.localScale.x; //640 / scaling relative to 640 (640/640)
		return scaleX*(640.0f/960.0f)* Screen.width/(float)Screen.height;
		
		
	}
	
	public static float getMultiObjectY(Transform obj) {
		
		float scaleY = obj.localScale.y; // 960 / scaling relative to 960 (960/960) --650/960
		
		 return scaleY * (960.0f / 640.0f) * Screen.width / (float)Screen.height;
		
		
	}
	
	public static float getMultiObjPosX(float x) {
		
		
		float xPosition = x * (640.0f / 960.0f) * Screen.width / (float)Screen.height;
		return xPosition;
	}

	public static bool isInternetConnected()
	{
		// True for either reachable kind and false for NotReachable.
		if(Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork 
		   || Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork  )
		{
			return true;
		}
		else
		{
			return false;
		}
	}
}
