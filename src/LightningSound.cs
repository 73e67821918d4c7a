/*
 * Plays this object's AudioSource, and its thunder one-shots, only when the GAME_MUSIC preference
 * is 1; an unset key reads 0 and keeps both silent.
 */
using UnityEngine;

public class LightningSound : MonoBehaviour
{
	public AudioClip LightningSound1;
	bool isMusic=true;
	// Use this for initialization
	void Start ()
	{
		if(PlayerPrefs.GetInt(Constants.GAME_MUSIC) == 1)
		{
			audio.Play();
			isMusic = true;
		}
		else
		{
			audio.Stop();
			isMusic =  false;
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	
	public void Play_Lightning_Sound(){
		
		if(isMusic){audio.PlayOneShot(LightningSound1);}
	}
}
