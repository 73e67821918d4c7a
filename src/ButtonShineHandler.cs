/*
 * logoHandler waits two seconds through Invoke, then ShineHandler plays the logoShine animation
 * clip.
 */
using UnityEngine;

public class ButtonShineHandler : MonoBehaviour {
	
	float waitingTime = 2f;
	
	public void logoHandler() {
		Invoke ("ShineHandler" , waitingTime);
	}
	
	public void ShineHandler() {
		GetComponent<Animation>().Play("logoShine");
	}
}
