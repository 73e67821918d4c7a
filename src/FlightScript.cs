/*
 * Flies the player plane. Moving the UI slider above zero starts it, after which the plane is
 * pushed forward each frame by the slider value and, three seconds later, steered by the phone's
 * tilt. Update smooths accelerometer input, turns it into per-frame pitch, roll and heading
 * counters, and writes them to the plane's local Euler angles.
 */
using UnityEngine;
using System.Collections;

public class FlightScript : MonoBehaviour 
{
    
    public Rigidbody Obj;
  
  

     public Transform PlaneObject;

    public float MaxRot;
    public float MinRot;
    public float speed;
    public float speedincrease;
    public float speeddecrease;
    public int Maxspeed;
    public int Minspeed;
    
    
    public int takeoffspeed;
    public int lift;
    public int minlift;
    
    public float CurrentRotation;
    
  
	
	

	
   public int zrotForce = 1;
	
	public int rotupForce = 1;
	
	public Camera HUDCamera;
	
	public GameObject Fire1;
	public GameObject Fire2;
	
	public GameObject SlowFlame1;
	public GameObject SlowFlame2;
	
	
	 
	public UnityEngine.UI.Slider slider;
	
	
	 private Vector3 zeroAcc=Vector3.zero;
     private Vector3 currentAcc=Vector3.zero;
	
	float PlaneSpeedFactor = 0.1f;
	 
	 private float sensitivityH = 7.0f;
     private float sensitivityV = 10.0f;
	 private float  smooth = 0.5f; // smooth by 0.5 sec
	
	bool StartPlane;
	
	private bool InFlyMode;
	
	private bool FlyingModeEnable ;
	public bool hit = false;
	
	public float H,V;
	
	public float vertical,horizontal;
	
	public float HorizontalRotation;
	
	bool PlaneStarted;
	
	
    
  
	// Use this for initialization
	void Start () 
	{
		vertical = PlaneObject.localEulerAngles.x;
        if (!Constants.isGamePaused)
        {
            InvokeRepeating("Speed", 0.1f, 0.1f);
        }
		
		  slider.value = 0;
		
			Fire1.SetActive(false);
			Fire2.SetActive(false);
			
			SlowFlame1.SetActive(false);
			
			SlowFlame2.SetActive(false);
		
	
	}
	
    void Update () 
    {
		// PlaneStarted makes this start-up block run only on the first frame the slider is
		// positive.
		if(slider.value > 0 && !PlaneStarted)
		{
			PlaneStarted = true;
			StartPlane = true;
			FlyingModeEnable = true;
			Fire1.SetActive(true);
			Fire2.SetActive(true);
			SlowFlame1.SetActive(true);
			SlowFlame2.SetActive(true);
		}
		if(StartPlane)
		{
			if (!Constants.isGamePaused)
            {
				PlaneObject.Translate(Vector3.forward * slider.value);
			}
			
				if (FlyingModeEnable) 
				{ 
					// The coroutine clears FlyingModeEnable before its first wait, so it is
					// started only once.
					StartCoroutine (FlyModeEnable ()); 
				}
			
		}
		
		float currentSpeed = Obj.velocity.magnitude;
		
		// Lerp with t = deltaTime/0.5 follows the tilt over about half a second; outside fly mode
		// the input is zeroed.
		if(InFlyMode)
		{
			 // Smoothing the input acceleration
         	currentAcc = Vector3.Lerp(
            	currentAcc, Input.acceleration - zeroAcc, Time.deltaTime / smooth);
		}
		else
			currentAcc = new Vector3(0,0,0);
		
		V = Mathf.Clamp(currentAcc.y * sensitivityV,-1, 1);
		H = Mathf.Clamp(currentAcc.x * sensitivityH,-1, 1);
		
		// Past ±0.8 the pitch counter moves 1 per frame; in between it steps back toward 0, so
		// easing off the tilt levels the plane.
		if(V > 0.8f)
		{
			vertical += 1;
		}
		if(V < -0.8f)
		{
			vertical -= 1;
		}
		if(V < 0.8 && V > -0.8 )
		{
			
			if(vertical < 0)
			{
				vertical += 1;
			}
			if(vertical > 0)
			{
				vertical -= 1;
			}
		}
		
		
		if(H > 0.5 )
		{
			horizontal +=1;
		}
		
		// HorizontalRotation only grows or shrinks and never decays, so it acts as the heading;
		// for example, H = 0.95 adds 1 to both roll and heading each frame.
		if(H > 0.9f)
		{
			HorizontalRotation +=1;
		}
		
		
		if(H < -0.5 )
		{
			horizontal -=1;
		}
		
		if(H < -0.9f)
		{
			HorizontalRotation -=1;
		}
		
		if(H < 0.5 && H > -0.5)
			{
			
				if(horizontal < 0)
				{
					horizontal += 1;
				}
				if(horizontal > 0)
				{
					horizontal -= 1;
				}
			}

			// Pitch and roll stay within ±30 degrees; the heading is not clamped.
			vertical = Mathf.Clamp(vertical,-30.0f,30.0f);
		
			horizontal = Mathf.Clamp(horizontal,-30.0f,30.0f);
		
			
			
		
		if(InFlyMode)
		{
			PlaneObject.localEulerAngles = new Vector3(vertical,PlaneObject.localEulerAngles.y,0);
			
			// Keeps the pitch written just above, uses HorizontalRotation as yaw, and applies roll
			// as -horizontal.
			PlaneObject.localEulerAngles = new Vector3(PlaneObject.localEulerAngles.x,HorizontalRotation,-horizontal);
		}
		
		
		if(Maxspeed <= speed)
        {
            speed = Maxspeed;
        }
        if(Minspeed >= speed)
        {
            speed = Minspeed;
        }
    
	}
	
	IEnumerator FlyModeEnable()
	{
	
 		
			FlyingModeEnable = false;
			yield return new WaitForSeconds(3.0f);
		
		
			InFlyMode = true;
			
			PlaneSpeedFactor = 2.0f;
		
			Fire1.SetActive(false);
			Fire2.SetActive(false);
		
		
	
	}
	
   void Speed()
   {
   }
    
}
