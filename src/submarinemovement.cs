/*
 * Drives the submarine each frame from an on-screen joystick through a CharacterController, and
 * shows or hides water and bubble effects by height. Start must fetch the controller and joystick
 * components before Update reads them; Update moves along the local forward axis, turns around y
 * and keeps pitch at zero.
 */
using UnityEngine;

public class submarinemovement : MonoBehaviour
{
	public float speed = 5f;

	/// <summary>
	/// Overwritten every frame before use.
	/// </summary>
	private float finalSpeed = 1000f;

	public float jumpSpeed = 1f;

	public float smoothTime = 1000f;

	public Camera HUDCamera;

	public GameObject moveJoystickObject;

	public GameObject UpButtonObject;

	public GameObject DownButtonObject;

	public GameObject WaterBlue;

	public GameObject Bubbles;

	public Transform pp;

	private JoyStickcontrolll moveJoystick;

	private UPButtonControl UpMoveButton;

	private DownButtonControl DownMoveButton;

	public GameObject GorrilaObject;

	private bool canJump = true;

	private float yVelocity;

	private CharacterController character;

	private Vector3 moveDirection = Vector3.zero;

	private Vector3 velocity;

	private int hitCount;

	private DialogButton jumpButton;

	private float distance;

	private int enemyLayer;

	public int chek;

	private AudioSource mainAudioSource;

	private float PreviousValue;

	private Ray ray;

	private RaycastHit hit;

	public float radius = 5f;

	private void Start()
	{
		character = GetComponent<CharacterController>();
		moveJoystick = moveJoystickObject.GetComponent<JoyStickcontrolll>();
		UpMoveButton = UpButtonObject.GetComponent<UPButtonControl>();
		DownMoveButton = DownButtonObject.GetComponent<DownButtonControl>();
	}

	private void Update()
	{
		if (!Constants.isGameZoom)
		{
			// Above a height of 68 the water and bubble objects are switched off; the check is
			// skipped while Constants.isGameZoom is true.
			if (transform.position.y > 68f)
			{
				WaterBlue.SetActive(false);
				Bubbles.SetActive(false);
			}
			else
			{
				WaterBlue.SetActive(true);
				Bubbles.SetActive(true);
			}
		}
		Vector2 joystickAmount = new Vector2(Mathf.Abs(moveJoystick.GetPosition().x), Mathf.Abs(moveJoystick.GetPosition().y));
		// Speed scales with the larger absolute joystick axis: speed 5 and joystick (0.3, -0.8)
		// give 4.
		finalSpeed = speed * ((joystickAmount.x > joystickAmount.y) ? joystickAmount.x : joystickAmount.y);
		Vector3 forwardDirection = transform.TransformDirection(Vector3.forward);
		if (moveJoystick.GetPosition().y < 0f)
		{
			GameObject.Find("Fan").GetComponent<FanRotationScript>().forward = false;
			// A negative y moves backward, as forward times a negative speed, and sets the fan's
			// forward flag false.
			character.Move(forwardDirection * Time.deltaTime * -finalSpeed);
		}
		if (moveJoystick.GetPosition().y > 0f)
		{
			GameObject.Find("Fan").GetComponent<FanRotationScript>().forward = true;
			character.Move(forwardDirection * Time.deltaTime * finalSpeed);
		}
		// Turns by the joystick x value in degrees each frame, then zeroes the x Euler angle so
		// the hull stays level in pitch.
		transform.Rotate(0f, moveJoystick.GetPosition().x, 0f);
		Vector3 eulerAngles = transform.localRotation.eulerAngles;
		eulerAngles.x = 0f;
		transform.localRotation = Quaternion.Euler(eulerAngles);
		moveDirection.y -= 13f * Time.deltaTime;
	}
}
