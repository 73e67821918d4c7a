/*
 * Moves the object's CharacterController from a joystick each frame. Speed scales with the larger
 * of the two joystick axes, the vertical axis picks forward or backward, and the horizontal axis
 * turns the object. Update also brings Time.timeScale back toward 1 whenever it is lower.
 */
using UnityEngine;
 
[RequireComponent(typeof(CharacterController))]
public class Gorrila : MonoBehaviour
{
	
	public GameObject moveJoystickObject; 
	private JoyStickcontrolll moveJoystick;
	
	public GameObject GorrilaObject;
	
	float finalSpeed;

	private CharacterController character;
	private Vector3 velocity ;
	private int hitCount =0;
	private DialogButton jumpButton;

	public float speed = 5.0f;
	public float jumpSpeed = 1.0f;

	private bool canJump = true;
	
	private Vector3 moveDirection= Vector3.zero;
	
	private float distance;
	private int enemyLayer;
	private GameObject[] List_of_Animals;
	public int chek;
	public Vector3 stuff;
	
	private RaycastHit hit;
	
	public float radius =5;

	void Start()
	{
		moveJoystick = moveJoystickObject.GetComponent<JoyStickcontrolll>();
		character = GetComponent<CharacterController>();
	}
	
	void Update()
	{
		// Adjust final speed based on touch input inside of joysticks
		Vector2 adjustedSpeed = new Vector2(Mathf.Abs(moveJoystick.GetPosition().x), Mathf.Abs(moveJoystick.GetPosition().y));
		// Example: a joystick at (0.3, -0.8) with speed 5 gives a final speed of 4; the sign of y
		// is handled when the move direction is chosen below.
		finalSpeed = speed * (adjustedSpeed.x>adjustedSpeed.y ? adjustedSpeed.x : adjustedSpeed.y);
		
		// Adds 0.03 per frame, so a time scale of 0.5 is back to 1 after 17 frames, and the clamp
		// stops it going past 1.
		if(Time.timeScale < 1.0F) 
		{
			Time.timeScale += 0.03F;
			if(Time.timeScale > 1.0F) 
			{
				Time.timeScale = 1;
				
			}
		} 
		
		Vector3 forward = transform.TransformDirection(Vector3.forward);
		
		// Moves finalSpeed units a second, whatever the frame rate.
		if(moveJoystick.GetPosition().y < 0)
			character.Move(forward * -finalSpeed * Time.deltaTime);
		else
			character.Move(forward * finalSpeed * Time.deltaTime);
        
		
		// Turns by the joystick x value in degrees each frame, so the turn rate depends on the
		// frame rate.
		transform.Rotate(0, moveJoystick.GetPosition().x, 0);
		moveDirection.y -= 13 * Time.deltaTime;
		
	}
	
}
