/*
 * Holds a missile's smoke idle until StartIgnition, then shows the smoke and starts a timer; when
 * the timer fires, the missile is allowed to move. Awake prepares the particle system and a cloned
 * timer. StartIgnition acts only once per missile, and Update watches the timer and sends
 * SetMoveEnable to this object.
 */
using UnityEngine;

public class LauncherMissile : MonoBehaviour 
{
	// Attributes
	public GameObject Smoke;
	public float timerDuration = 1.0f;
	// Components
	private ParticleSystem smokeParticles;
	// Fields
	private Timer ignitionTimer;
	private bool isMissileLaunched;

	// Use this for initialization
	void Awake () 
	{
		smokeParticles = Smoke.GetComponent<ParticleSystem>();
		
		// set smoke speed to zero so smoke does not come out of missile initially
		smokeParticles.startSpeed = 0;
		Smoke.SetActive(false);
		
		// timer set for starting the missile after a some time lag
		ignitionTimer = CreateTimer(timerDuration);
	}

	// Use this for initialization
	void Start () 
	{
		
	}
	
	public void StartIgnition (){
		if(!isMissileLaunched)
		{
			// Detached from its parent so the launcher's later movement no longer carries it; the
			// launched flag stops repeat calls from restarting the timer.
			transform.parent =null;
			isMissileLaunched = true;
			Smoke.SetActive(true);
			ignitionTimer.StartTimer();
			smokeParticles.startSpeed = -15;
		}
	}
	
	void Update () 
	{
		if(ignitionTimer.Toggle())
		{
			isMissileLaunched = true;
			ignitionTimer.Stop();
			// set smoke speed to negative so smoke does comes out of missile
			smokeParticles.startSpeed = -1;
			transform.SendMessage("SetMoveEnable",true,SendMessageOptions.DontRequireReceiver);

		}
	}
	
	
	/// <summary>
	/// Clones the scene object named Timer rather than using it, so each missile gets its own
	/// timer; the scene must hold an active object named Timer with a Timer component.
	/// </summary>
	private Timer CreateTimer (float delay_)
	{
		 GameObject go = (GameObject)Instantiate(GameObject.Find("Timer").gameObject, Vector3.zero, Quaternion.identity);
		 Timer timer =(Timer) go.GetComponent("Timer");
		 timer.SetTimeDuration(delay_);
		 return timer;
	}
	
}
