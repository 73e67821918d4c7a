/*
 * Shows a loading screen that loads MainMenu after five seconds, while a coroutine that keeps
 * restarting itself pulses the first three child blocks in turn.
 */
using UnityEngine;
using System.Collections;

public class LoadingScript : MonoBehaviour {

	private int blockNum = 0;

	// Use this for initialization
	void Start () {
		StartCoroutine("animateLoadingBlocks");
		StartCoroutine("replaceScene");
	}
	
	IEnumerator replaceScene (){
		
		yield return new WaitForSeconds(5);
		print("Replace Scene");
		Application.LoadLevel("MainMenu");
	}
	
	/// <summary>
	/// Each pass scales one child up to 1.4 over one second, then back to 1 after half a second. It
	/// moves blockNum through 0, 1 and 2, then starts itself again after 0.5 s. The object needs at
	/// least three children.
	/// </summary>
	IEnumerator animateLoadingBlocks (){
		
		float time = 1f;
		Transform child = transform.GetChild(blockNum);
		
		Hashtable ht = new Hashtable();
		ht.Add("x",1.4);
		ht.Add("y",1.4);
		ht.Add("time",time);
		ht.Add("easetype",iTween.EaseType.easeInOutBack);
		iTween.ScaleTo(child.gameObject,ht);
		
		iTween.ScaleTo(child.gameObject,iTween.Hash("x",1f,"y",1f,"time",time,"delay",time/2,"easetype",iTween.EaseType.easeInOutBack));
		print("Block Num = "+ blockNum);
		if(blockNum == 2)
		{
			blockNum = 0;
		}
		else
		{
			blockNum++;
		}
		iTween.ScaleTo(child.gameObject,iTween.Hash("x",1f,"y",1f,"time",time,"delay",time/2,"easetype",iTween.EaseType.easeInOutBack));
		
		yield return new WaitForSeconds(time/2);
		StartCoroutine("animateLoadingBlocks");
	}
}
