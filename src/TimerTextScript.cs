/*
 * Counts the shared Constants.TimeForWave down by frame time unless the game is slowed, and shows
 * its whole seconds in TimerMinutesText; setting RestartTimer copies the shared value into Timing
 * and clears the flag.
 */
using UnityEngine;

public class TimerTextScript : MonoBehaviour {
	
	public TextMesh TimerMinutesText;
	public float Timing;
	private int TimeValue;
	private float TimerForMinutes;
	private float TimerForSeconds;
	public bool RestartTimer;
	// Use this for initialization
	void Start () {
	
		Timing = Constants.TimeForWave;
	}
	
	// Update is called once per frame
	void Update () {
	if (!RestartTimer)
		{
			if (!Constants.isGameSlow)
			{
				Timing -= Time.deltaTime;
				Constants.TimeForWave-= Time.deltaTime;
			}

					TimeValue = (int)Constants.TimeForWave;
			   
		        		TimerMinutesText.text = TimeValue.ToString();
		
		}
		else
		{
			Timing = Constants.TimeForWave;
			RestartTimer=false;
		}
	
	}
	
}
