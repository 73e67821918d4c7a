/*
 * Drives a CharacterController from a JoyStick. The larger stick axis sets the speed, the x value
 * turns the body each frame, and a negative y selects the backward branch. Update polls
 * GetPosition several times per frame, moves the body, rotates it, then applies a downward pull
 * through Move that grows while it is off the ground. The flags is180 and isFirstTime180 choose
 * which movement and turn branch runs, and they are cleared when the stick is no longer pulled back.
 */
using UnityEngine;
[RequireComponent(typeof(CharacterController))]

public class JoyStickCharacter : MonoBehaviour {


	public float speed = 5.0f;
	public float jumpSpeed = 1.0F;
	public GameObject moveJoystickObject;
	private JoyStick moveJoystick;
	public GameObject CharacterToMove;
	private float finalSpeed;
	private CharacterController character;
	private Vector3 velocity;
	private int hitCount = 0;
	private bool canJump = true;
	private DialogButton jumpButton;
	private float distance;
	private int enemyLayer;
	private GameObject[] List_of_Animals;
	public GameObject camera;
	public AudioClip clickSound;
	private AudioSource mainAudioSource;
	private GameObject Controllers;
	private Vector3 moveDirection = Vector3.zero;
	public float radius = 5f;
	
	private bool is180 = false;
	private bool isFirstTime180 = false;
	private RaycastHit hit;
	
	// Use this for initialization
	void Start () 
	{
		moveJoystick = moveJoystickObject.GetComponent<JoyStick>();
		character = GetComponent<CharacterController>();
	}
	
	// Update is called once per frame
	void Update () 
	{	
		// Speed follows whichever stick axis is larger in size: with speed 5 and a stick at (0.6,
		// -1.2), finalSpeed is 5 × 1.2 = 6.
		Vector2 adjustedSpeed =new Vector2(Mathf.Abs(moveJoystick.GetPosition().x),Mathf.Abs( moveJoystick.GetPosition().y));
		
		finalSpeed = speed * (adjustedSpeed.x>adjustedSpeed.y?adjustedSpeed.x:adjustedSpeed.y);
		
		Vector3 direction =transform.TransformDirection(Vector3.forward);
		
		// A negative y marks a backward pull; a y of zero or above takes the forward branch, which
		// also clears is180 and isFirstTime180.
		if( moveJoystick.GetPosition().y < 0)
		{
			if(isFirstTime180)
			{
				character.SimpleMove(direction * finalSpeed);
			}
			else
			{
				character.SimpleMove(direction * -finalSpeed);
			}
			
			is180 = true;
		}
		else
		{

			Debug.Log("inner"+direction);
			if(isFirstTime180)
			{
				character.SimpleMove(direction * -finalSpeed);
			}
			else
			{
				character.SimpleMove(direction * finalSpeed);
			}	
			is180 = false;
			if(isFirstTime180)
			{
				for(int i =0;i<transform.childCount;i++)
				{
					transform.GetChild(i).localRotation = Quaternion.Euler(new Vector3(0,0,0));
				}	
			}
			isFirstTime180 = false;
		}
		
		Debug.Log("is180 = " + is180);
		
		if(is180)
		{
			
			if(!isFirstTime180)
			{	
				for(int i =0;i<transform.childCount;i++)
				{
					Debug.Log(transform.GetChild(i).name);
					transform.GetChild(i).rotation = Quaternion.Euler(new Vector3(0,180,0));
				}	
				transform.Rotate(0,moveJoystick.GetPosition().x + 180,0);
				isFirstTime180 = true;
			}	
			transform.Rotate(0,moveJoystick.GetPosition().x ,0);
		}
		else
		{
			
			// The stick's x value is used directly as degrees per frame: x = 1.5 turns the body
			// 1.5 degrees every frame, whatever the frame time.
			transform.Rotate(0,moveJoystick.GetPosition().x,0);
		}	
		
		// moveDirection gains downward speed at 13 units per second each second, starting again
		// from zero while grounded, and Move applies it once per frame as a fall.
		if(character.isGrounded) moveDirection.y = 0;
		moveDirection.y -= 13 * Time.deltaTime;
		character.Move(moveDirection * Time.deltaTime);			
		
		if(Mathf.Abs(moveJoystick.GetPosition().y) > 0)
		{
			if(Mathf.Abs(moveJoystick.GetPosition().y) < 0.4f)
			{
			}
		}
		if(Mathf.Abs(moveJoystick.GetPosition().y) >= 0.4f)   
		{
		}
		else if(moveJoystick.GetPosition().y == 0)
		{
		}

	}

	/// <summary>
	/// Casts a 6-unit ray along the facing direction from a point 5 units toward world -x and 2
	/// units above the body. It returns true only for hits tagged Hurdle or trafficCars, and the
	/// red debug line draws the same ray in the editor.
	/// </summary>
	public bool CheckRaycasting ()
	{
	
		Vector3 position = new Vector3 (transform.position.x-5.0f,transform.position.y+2.0f,transform.position.z);
		Debug.DrawRay (position, transform.forward * 6, Color.red);
		
		if(Physics.Raycast(position, transform.TransformDirection( Vector3.forward), out hit, 6.0f) )
		{
			Debug.Log("Character hit object:"+hit.transform.name);
			
			if( hit.transform.tag == "Hurdle" || hit.transform.tag == "trafficCars")
			{
				return true;
			}
		}
		return false;
	}
 

}
