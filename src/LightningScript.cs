/*
 * Every 15 seconds, starting one second after Start, asks the object named Lightning to play its
 * thunder sound and flashes EffectLight on and off three times.
 */
using UnityEngine;
using System.Collections;

public class LightningScript : MonoBehaviour {
	public GameObject EffectLight;
	bool LightningStatus;
	// Use this for initialization
	void Start () {
		InvokeRepeating("RepeatingFunction",1, 15);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void RepeatingFunction(){
		
		GameObject.Find("Lightning").SendMessage("Play_Lightning_Sound");
		StartCoroutine(Lightning());
	}
	
	/// <summary>
	/// Each on and off gap is random, from 0.05 s up to at most 0.2 s; the whole sequence lasts at
	/// most 0.7 s, so runs never overlap at the 15-second interval.
	/// </summary>
	IEnumerator Lightning () {
				EffectLight.SetActive(true);
				yield return new WaitForSeconds(Random.Range(0.05f,0.1f));
				EffectLight.SetActive(false);
				yield return new WaitForSeconds(Random.Range(0.05f,0.15f));
				EffectLight.SetActive(true);
				yield return new WaitForSeconds(Random.Range(0.05f,0.2f));
				EffectLight.SetActive(false);
				yield return new WaitForSeconds(Random.Range(0.05f,0.15f));
				EffectLight.SetActive(true);
				yield return new WaitForSeconds(Random.Range(0.05f,0.1f));
				EffectLight.SetActive(false);
				
 	 }
	
}
