/*
 * Measures level time in seconds that can be paused, shifted and polled. StartTimer anchors start
 * to Time.timeSinceLevelLoad; pause and resume add each paused span to paused_seconds, which every
 * reading subtracts. Toggle checks the interval set by SetTimeDuration, and toggleCounter counts
 * the intervals that passed.
 */
using UnityEngine;

public class Timer : MonoBehaviour 
{
	double start = -1;
	double startTime=-1;
	double seconds = -1,start_paused_seconds = -1,paused_seconds = -1;
	int toggleCounter = 0;
	public bool isStarted = false;
	public bool isPaused = false;
	float timeDelay = 0f;

	public void  reset()
	{
		isStarted = false;
		start_paused_seconds = 0;
		paused_seconds = 0;
		isPaused = false;
		start = Time.timeSinceLevelLoad;
		startTime = 0;
		toggleCounter =0;
	}


	public void  ResetToggleCounter()
	{		
		toggleCounter = 0;
		
	}


	public void Stop()
	{
		reset();
		isPaused = false;
		isStarted = false;
	}

	public void  StartTimer()
	{
		if(isStarted)
		{
			return;
		}
		reset();
		startTime = 0;
		start = Time.timeSinceLevelLoad;		
		isStarted = true;
		isPaused = false;
	}

	public void pause()
	{
		start_paused_seconds = Time.timeSinceLevelLoad;
		isPaused = true;
	}

	public void resume()
	{
		isPaused = false;
		paused_seconds += Time.timeSinceLevelLoad- start_paused_seconds;
	}

	public void SetTimeDuration(float t)
	{
		timeDelay = t;
	}

	/// <summary>
	/// Raising start shortens the elapsed time by t; if start would then lie after the current
	/// time, the whole timer resets.
	/// </summary>
	public void Increment(float t)
	{
				
		start += t;		

		if(start > Time.timeSinceLevelLoad)
		{
			reset();
		}
	}

	public void Decrement(float t)
	{		
		
		start -= t;
		if(start <0)
		{
			reset();
		}
		
	}

	public int GetToggleCount()
	{
		return toggleCounter;
	}

	public int GetElapsedTime()
	{		
		if(!isPaused && isStarted)
		{
		seconds = Time.timeSinceLevelLoad - start - paused_seconds;
			return (int)seconds;
		}
		else
		{
			// While paused or stopped this returns the last computed value, which is -1 until the
			// first reading.
			return (int)seconds;
		}
	}

	public float GetElapsedSeconds()
	{		
		if(!isPaused && isStarted)
		{
			seconds = Time.timeSinceLevelLoad - start - paused_seconds;
			return (float)seconds;
		}
		else
		{
			return (float)seconds;
		}
	}

	public bool Toggle()
	{		
		if(!isPaused && isStarted)
		{
		seconds = Time.timeSinceLevelLoad - start - paused_seconds;

					
		// E.g. timeDelay 2, startTime 3, seconds 5.1: 2.1 >= 2, so this fires and the next
		// interval counts from 5.1.
		if(seconds - startTime >= timeDelay)
		{
			startTime = seconds;

			toggleCounter++;
			return true;
		}
		else
		{
			return false;
		}
		}
		return false;
	}

}
