/*
 * Tracks the seconds since StartTime on Time.timeSinceLevelLoad and draws an OnGUI time bar that
 * shrinks as that time grows. The start field is the time origin, and Pause and Resume add each
 * paused span to paused_seconds so it is left out. SetTimeDuration must be called before
 * StartTime, since it sets both the Toggle period and how fast the bar shrinks. Toggle returns
 * true once per period, and GetElapsedTime returns whole seconds.
 */
using UnityEngine;

public class GameTimer : MonoBehaviour {

	bool isStarted = false;
	public bool isPaused = false;
	
	float timeDelay;
	/// <summary>
	/// Start at -1 until reset or StartTime sets real values.
	/// </summary>
	double start = -1, startTime = -1, seconds = -1;

	double start_paused_seconds = -1, paused_seconds = -1;

	/// <summary>
	/// Bar pixels removed per second of play, set to the texture width divided by the duration in
	/// SetTimeDuration.
	/// </summary>
	float offsetx;

	public Texture2D texture_gameplay_timebar_clock;
	public Texture2D texture_gameplay_timebar;
	public Texture2D texture_gameplay_timerbar_back;

	Rect timebar_rect;

	void Awake() {
		texture_gameplay_timebar_clock = (Texture2D) Resources.Load("GamePlay/timebar_clock", typeof(Texture2D));
		texture_gameplay_timebar = (Texture2D) Resources.Load("GamePlay/timebar", typeof(Texture2D));
		texture_gameplay_timerbar_back = (Texture2D) Resources.Load("GamePlay/timebar_back", typeof(Texture2D));

		timebar_rect = new Rect(Utils.getX(525), Utils.getY(25), Utils.getX(texture_gameplay_timebar.width), Utils.getX(texture_gameplay_timebar.height));
	}

	public void ResetTime() {
		timebar_rect.width = Utils.getX(texture_gameplay_timebar.width);
		start = Time.timeSinceLevelLoad;
	}
	
	void OnGUI() {
		GUI.depth = 2;

		DrawBackground(520f, 20f, texture_gameplay_timerbar_back, -5f, -5f);
		DrawTimeBarBackground(525, 25, texture_gameplay_timebar, -5, -5);
		DrawBackground(445, 0f, texture_gameplay_timebar_clock, -10, -10);
	}

	void DrawBackground(float x, float y, Texture2D texture_, float offsetX, float offsetY) {
		
		// Turns percentages into pixels: a -5 on a texture 40 high gives -2, so the texture is
		// drawn 38 high before scaling. offsetX is worked out but not used in the rectangle.
		offsetX = texture_.width * (offsetX / 100f);
		offsetY = texture_.height * (offsetY / 100f);

		GUI.DrawTexture(new Rect(Utils.getX(x), Utils.getY(y), Utils.getX(texture_.width), Utils.getY(texture_.height + offsetY)), texture_);
	}
	
	void DrawTimeBarBackground(float x, float y, Texture2D texture_, float offsetX, float offsetY) {
		
		offsetX = Utils.getX(texture_.width) * (offsetX / 100f);
		offsetY = Utils.getY(texture_.height) * (offsetY / 100f);
		
		if (!isPaused && isStarted) {
			// Example: a width of 200 and a duration of 100 give offsetx 2, so after 30 unpaused
			// seconds the width is getX(200) minus getX(2) times 30. The width is only updated
			// while the timer is started and not paused, so the bar stays still during a pause.
			timebar_rect.width = Utils.getX(texture_gameplay_timebar.width) - (Utils.getX(offsetx) * (float)(Time.timeSinceLevelLoad - start - paused_seconds));
		}
		GUI.DrawTexture(timebar_rect, texture_);
	}
	
	public void reset() {
		
		ResetTime();
		
		isStarted = false;
		
		isPaused = false;
		
		// Clears the pause bookkeeping, so spans paused before the reset are not subtracted
		// afterwards.
		start_paused_seconds = paused_seconds = 0;
		
		start = Time.timeSinceLevelLoad;
		
		startTime = 0;
	}
	
	public void StartTime() {
		
		reset();
		
		startTime = 0;
		
		start = Time.timeSinceLevelLoad;
		
		isStarted = true;
	}
	
	public void Pause() {
		
		start_paused_seconds = Time.timeSinceLevelLoad;
		
		isPaused = true;
	}
	
	public void Resume() {
		
		isPaused = false;
		
		// Adds the span that just ended to the total, so elapsed time picks up from where it was
		// at Pause.
		paused_seconds += Time.timeSinceLevelLoad - start_paused_seconds;
	}
	
	public void SetTimeDuration(float t) {
		
		timeDelay = t;
		
		// A duration of 0 makes offsetx infinite and lets Toggle fire on every call.
		offsetx = texture_gameplay_timebar.width / timeDelay;
	}
	
	/// <summary>
	/// Moving start later lowers the elapsed time. If start would pass the current time, reset()
	/// runs instead, which also clears isStarted.
	/// </summary>
	public void Increment(float t) {
		
		start += t;
		
		if (start > Time.timeSinceLevelLoad) {
			
			reset();
			
		}
		
	}
	
	/// <summary>
	/// Moving start earlier raises the elapsed time; if it drops below 0, the timer is reset.
	/// </summary>
	public void Decrement(float t) {
		
		start -= t;
		
		if (start < 0) {
			
			reset();
			
		}
		
	}
	
	public int GetElapsedTime() {
	
		// While paused, the value saved on the last unpaused call is returned, so the reading
		// stays still.
		if (!isPaused) {
			seconds = Time.timeSinceLevelLoad - start - paused_seconds;
			
			return (int)seconds;
		}
		
		return (int)seconds;
	}
	
	public bool Toggle() {
		
		if (!isPaused) {
		
			seconds = Time.timeSinceLevelLoad - start - paused_seconds;
			
			// Each period is counted from the moment the last one was seen. Example: with a
			// duration of 5, a first true at 5.1 seconds stores 5.1, so the next true comes at
			// 10.1 or later.
			if (seconds - startTime >= timeDelay) {
				
				startTime = seconds;
				
				return true;
			
			}
			
			return false;
		}
		
		return false;
	}
	
}
