/*
 * Each frame finds colliders on the EnemyBase layer within range of the player. The fire button is
 * shown only while one is near and the button has not been tapped. Touches are ray cast from the
 * HUD camera. Tapping the fire button swaps its sprite. If the first nearby collider is tagged
 * Enemy, the tap also halves time scale and hides the button. When the timer allows it, a missile
 * is launched toward that enemy with iTween. hitColliders comes from the overlap step, so tap
 * handling uses the result from this frame or an earlier one.
 */
using UnityEngine;

public class RangeCheckScript : MonoBehaviour {
	public float range = 1000;
	int enemyLayer;
	public GameObject player;
	private Collider[] hitColliders;
	public GameObject FireButton;
	public Camera HudCamera;
	public GameObject MissileCamera;
	public GameObject prefab_timer;
	public GameObject MissileProjectile;
	public GameObject Spawn;
	public Sprite PressedStrikeButton;
	private Vector3 EnemyPosition;

	private bool FireButtonTapped;
	private Timer MissileFireTimer;
	private float dist;
	RaycastHit hit;
	Ray ray;
	// Use this for initialization
	void Start () {
		// Shifting 1 by the layer index builds a mask with only EnemyBase set, because
		// OverlapSphere takes a layer mask, not an index.
		enemyLayer = 1 << LayerMask.NameToLayer("EnemyBase");
		MissileFireTimer = CreateTimer(1f);
		MissileFireTimer.StartTimer();
		FireButtonTapped = false;
	}
	
	// Update is called once per frame
	void Update () {
		if (player)
		{
			// The radius is the range field.
			hitColliders = Physics.OverlapSphere(player.transform.position, range, enemyLayer);
			Debug.Log("No of Colliders" + hitColliders.Length);
			if (hitColliders.Length > 0 && !FireButtonTapped)
			{
				FireButton.SetActive(true);
			}
			else
			{
				FireButton.SetActive(false);
			}
		}

		if (Input.touchCount > 0) {
			
			for (int i=0; i<Input.touchCount; i++) {
				RaycastHit hit;
				Ray ray = HudCamera.ScreenPointToRay (Input.GetTouch (i).position);
				Debug.Log("Hello");
				if(Physics.Raycast(ray, out hit)){
					if(hit.collider.tag == "FireButton"){
						hit.collider.gameObject.GetComponent<SpriteRenderer>().sprite = PressedStrikeButton;
						FireButtonTapped = true;
						// Only the first collider found is checked. Its position is stored before
						// the launch, so the missile aims where the enemy was at the tap.
						if(hitColliders[0].transform.tag == "Enemy")
						{		
							Time.timeScale = 0.5f; 
							hit.collider.gameObject.SetActive(false);
							EnemyPosition = hitColliders[0].transform.position;
							// MissileFireTimer.Toggle() gates each launch.
							if(MissileFireTimer.Toggle())
							{
								MissileCamera.SetActive(true);
								GameObject MissileProjectile_cloned = Instantiate(MissileProjectile,Spawn.transform.position,transform.rotation) as GameObject;                     
								MissileProjectile_cloned.transform.LookAt(EnemyPosition);
								iTween.MoveTo(MissileProjectile_cloned, iTween.Hash("position",EnemyPosition,"EaseType","linear"
								                                                                                                ,"speed",400f,"time",0.5f));
							}
						}
					}
			
				}
					
			}
		}

	}
	
	
	/// <summary>
	/// Instantiates the timer prefab, takes its Timer component and sets the delay; Start passes
	/// one second.
	/// </summary>
	Timer CreateTimer(float delay_)
	{
		//Create and configure a new Timer
		GameObject timerObject_ = Instantiate(prefab_timer, Vector3.zero, Quaternion.identity) as GameObject;
		Timer timer_ = timerObject_.GetComponent<Timer>();
		timer_.SetTimeDuration(delay_);
		return timer_;
	}
		
}
