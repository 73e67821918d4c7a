/*
 * Turns a sprite object into a pressable button driven by raycasts from a camera. A press on its
 * collider swaps in the pressed sprite, shrinks it with an elastic iTween scale and raises begin,
 * drag and release events to subscribers. Start first rescales and repositions the object for the
 * current screen. It then records that adjusted scale as the rest size px/py and the transform as
 * the Reset target. Update reads touches on Android and the left mouse button elsewhere, and the
 * selected field links a press to its later move and release checks.
 */
using UnityEngine;

public class DialogButton : MonoBehaviour 
{
	public Sprite texture1;
	public Sprite texture2;
	
	private bool isActive = true;
	/// <summary>
	/// Set by a press that hits this collider, even while disabled, and cleared on release; while
	/// set, drag frames reapply the pressed sprite and scale.
	/// </summary>
	private bool isTouchDown;
	
	/// <summary>
	/// Gates every sprite swap; when false the button only rescales and raises events.
	/// </summary>
	public bool hasTexture;
	private bool disabled;
	
	private SpriteRenderer render;
	
	public Camera cam;
	
	/// <summary>
	/// Subtracted from the rest scale px/py while pressed; with px = 1 and offsetX = 0.5 the
	/// pressed button is 0.5 wide.
	/// </summary>
	public float offsetX = 0.5f;
	public float offsetY = 0.5f;
	
	/// <summary>
	/// Holds this button's own transform between press and release, otherwise null, so the drag and
	/// release comparisons amount to asking whether the ray hit this button.
	/// </summary>
	private Transform selected;
	
	public float px;
	public float py;
	
	public int Tagging;


	public event System.Action<GameObject> TouchDown_Click_Event;
	public event System.Action<GameObject> TouchCancel_Click_Event;
	public event System.Action<GameObject> TouchDrag_Click_Event;
	public event System.Action<GameObject> TouchBegin_Click_Event;
	
	private Vector3 oldPosition;
	private Vector3 oldScale;
	
	public bool MultiresPosition = true;
	public bool MultiresScale = true;


	/// <summary>
	/// Reference resolution that makeMultiresolution compares the live screen against; at 800x480
	/// itself every factor comes out as 1.
	/// </summary>
	public int DefaultScreenHeight = 480;

	public int DefaultScreenWidth = 800;
	
	public bool maintainAspectRation;
	
	// Use this for initialization
	void Start () 
	{
	
		// Requires an object tagged HUDCamera whenever no camera is assigned in the inspector.
		if(cam == null)
			cam = GameObject.FindGameObjectWithTag("HUDCamera").GetComponent<Camera>();
		
		// Runs before px/py and oldScale are read, so the resolution-adjusted scale becomes the
		// rest size that presses return to.
		if(MultiresScale && MultiresPosition){ makeMultiresolution(true,true);	}
		else if(MultiresPosition){ makeMultiresolution(false,true); }
		else if(MultiresScale){ makeMultiresolution(true,false); }
			
		
		
		px = transform.localScale.x;
		py = transform.localScale.y;
		
		
		oldPosition = transform.position; 
		oldScale = transform.localScale;
		
		// Normal, Selected, Update and createRect all use render, so they rely on Start having run
		// first.
		render = this.gameObject.GetComponent<SpriteRenderer>();
		
	}
	public void Reset()
	{
		
		// Restores the transform captured at the end of Start, which already includes the
		// resolution adjustment, so Reset does not undo it.
		transform.position = oldPosition; 
		
		transform.localScale = oldScale;
	}
	public void SetActive(bool s)
	{
		isActive = s;
	}
	
	public bool GetActive()
	{
		return isActive;
	}
	
	public void SetDisable(bool s)
	{
		disabled = s;
	}
	
	public bool isDisabled()
	{
		return disabled;
	}
	
	public void Normal()
	{
		if(hasTexture)
		{
			render.sprite = texture1;
		}
		
	}	
		
	
		
		
	public void Selected()
	{
		if(hasTexture)
		{
			render.sprite = texture2;
		}
	}
	
	
	// Update is called once per frame
	void Update ()
	{
		// An inactive button ignores all input, including the release of a press that began while
		// it was active.
		if(isActive != true) return;
		
		// The mouse ray is built first and replaced per touch on Android; every raycast stops at
		// 100 units.
		Ray r = cam.ScreenPointToRay(Input.mousePosition);
		RaycastHit hit;
		Vector2 vec = new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y);
		if(Application.platform == RuntimePlatform.Android)
		{	
			// Touches are handled in order against the one shared selected field, so a second
			// finger's release can end the first finger's press.
			for(int i=0;i<Input.touchCount;i++)
			{
				Touch touch = Input.GetTouch(i);
				r = cam.ScreenPointToRay(touch.position);
				if( touch.phase == TouchPhase.Began )
				{
				
					// A press counts only when this button's collider is the nearest hit along the
					// ray; a closer collider in front blocks it.
					if( Physics.Raycast(r, out hit, 100))
					{
						if(hit.collider.transform == transform)
						{
							selected = transform;
							isTouchDown = true;
							// Disabled buttons still become selected but get no sprite swap, scale
							// tween or begin event.
							if(!disabled)
							{
								if(hasTexture){
										render.sprite = texture2;
									}
									if(TouchBegin_Click_Event != null)
									{
										Debug.Log("Sending TouchBegin_Click_Event");
										TouchBegin_Click_Event(transform.gameObject);
									}
								
								iTween.ScaleTo( gameObject,iTween.Hash("x",px-offsetX,"y",py-offsetY,"time",0.4f,"easetype" ,iTween.EaseType.easeOutElastic));
							}
						}
					}
				}
				
				// While the finger stays over the button the pressed look is reapplied each moved
				// frame; when the ray hits nothing the drag event fires, and when it hits another
				// collider nothing happens.
				if( touch.phase == TouchPhase.Moved &&  selected && !disabled)
				{
					if(Physics.Raycast(r, out hit,100))
					{
						if(selected == hit.collider.transform)
						{
							if(isTouchDown)
							{
								if(hasTexture){
									render.sprite = texture2;
								}
								iTween.ScaleTo( gameObject,iTween.Hash("x",px-offsetX,"y",py-offsetY,"time",0.4f,"easetype" ,iTween.EaseType.easeOutElastic));
							}
							else
								iTween.ScaleTo( gameObject,iTween.Hash("x",px,"y",py,"time",0.4f,"easetype" ,iTween.EaseType.easeOutElastic));
						}
					}
					else if(TouchDrag_Click_Event != null)
					{
						TouchDrag_Click_Event(transform.gameObject);
					}
					
				}		
			
				// When enabled, the released look is restored before the events fire, so handlers
				// run with the rest sprite shown and the grow-back tween just started.
				if(touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
				{ if(selected)
					{
							if(isTouchDown)
							{
								isTouchDown = false;
								if(!disabled)
								{
									iTween.ScaleTo( gameObject,iTween.Hash("x",px,"y",py,"time",0.4f,"easetype" ,iTween.EaseType.easeOutElastic));
									if(hasTexture){	render.sprite = texture1;}
								}
							}
							
							// Both release events fire together, click first and cancel second,
							// and only when the release ray's nearest hit is this button.
							if(Physics.Raycast(r,out hit ,100))
							{
								// Click and Cancel fire only when the release lands on the same
								// transform, as on the mouse path.
								if(TouchDown_Click_Event !=null && selected == hit.collider.transform)
								{
									TouchDown_Click_Event(transform.gameObject);
								}
								if(TouchCancel_Click_Event != null && selected == hit.collider.transform)
								{
									TouchCancel_Click_Event(transform.gameObject);
								}
								
							}
					// Clearing selected ends the press, so later moved or ended touches are
					// ignored until a new press.
					selected = null;
				}
				}
			}
		}
		else  // other platform, EDITOR , PC
		{		
			// Mouse path mirrors the touch path; GetMouseButton(0) is also true on the press
			// frame, so the drag block below runs in that same frame.
			if( Input.GetMouseButtonDown(0) )
			{
		
				if( Physics.Raycast(r, out hit,100))
				{
					if(hit.collider.transform == transform)
					{
						selected = transform;
						isTouchDown = true;
						if(!disabled)
						{
							if(hasTexture){
									render.sprite = texture2;
								}
							if(TouchBegin_Click_Event != null)
							{
								Debug.Log("Sending TouchBegin_Click_Event");
								TouchBegin_Click_Event(transform.gameObject);
							}
							iTween.ScaleTo( gameObject,iTween.Hash("x",px-offsetX,"y",py-offsetY,"time",0.4f,"easetype" ,iTween.EaseType.easeOutElastic));
						}
					}
				}
				
			}
			
			// Drag tracking compares transforms, as on the touch path.
			if( Input.GetMouseButton(0) && selected && !disabled)
			{
				if(Physics.Raycast(r, out hit,100))
				{
					if(selected == hit.collider.transform)
					{
						if(isTouchDown)
						{
							if(hasTexture){ render.sprite = texture2; }
							iTween.ScaleTo( gameObject,iTween.Hash("x",px-offsetX,"y",py-offsetY,"time",0.4f,"easetype" ,iTween.EaseType.easeOutElastic));
						}
						else
							iTween.ScaleTo( gameObject,iTween.Hash("x",px,"y",py,"time",0.4f,"easetype" ,iTween.EaseType.easeOutElastic));
					}
				}
				else
				{ 
					if( TouchDrag_Click_Event != null)
					{
							TouchDrag_Click_Event(transform.gameObject);
					}
				}
				
			}
			else if(Input.GetMouseButtonUp(0) && selected )
			{
							if(isTouchDown)
							{
								isTouchDown = false;
								if(!disabled)
								{
									iTween.ScaleTo( gameObject,iTween.Hash("x",px,"y",py,"time",0.4f,"easetype" ,iTween.EaseType.easeOutElastic));
									if(hasTexture){	render.sprite = texture1;	}
								}
							}
						
							if(Physics.Raycast(r,out hit,100))
							{
								// As on the touch path, Cancel also requires the release to land
								// on this button.
								if(TouchDown_Click_Event != null && selected == hit.collider.transform)
								{
									TouchDown_Click_Event(transform.gameObject);
								}
								if(TouchCancel_Click_Event != null && selected == hit.collider.transform)
								{
									TouchCancel_Click_Event(transform.gameObject);
								}
							}

						selected = null;
				
						
			}
		}
			
	}
	
	/// <summary>
	/// Builds a GUI-space rect around the button by projecting its world position to the screen and
	/// flipping Y for a top-left origin. The centre offset comes from sprite.rect through
	/// Utils.getX/getY, and the width and height come from textureRect.
	/// </summary>
	private Rect createRect()
	{
			var position = cam.WorldToScreenPoint (transform.position);
			
			float w;
			float h;
			
			w = Utils.getX(render.sprite.rect.width);
			h = Utils.getY(render.sprite.rect.height);
			
			return new Rect(position.x - (w/2), Screen.height - position.y - (h/2), Utils.getX(render.sprite.textureRect.width), Utils.getY(render.sprite.textureRect.height));
	}

	/// <summary>
	/// Parameters shadow the fields of the same names. Scale x and position x are multiplied by
	/// (DefaultScreenHeight/DefaultScreenWidth)*(CurrentWidth/CurrentHeight); at 1280x720 against
	/// 800x480 that is 0.6*1.778 = 1.067, so an x scale of 1 becomes 1.067. It reads the current
	/// transform, so each further call compounds the factor.
	/// </summary>
	public void makeMultiresolution(bool MultiresScale,bool MultiresPosition){
		
		float CurrentWidth = Screen.width;
		float CurrentHeight = Screen.height;
		
		float x = transform.localScale.x ;
		float y = transform.localScale.y;
		
		float ScalingFactorX = x  * DefaultScreenHeight/DefaultScreenWidth *  CurrentWidth/CurrentHeight;
		float ScalingFactorY = y * DefaultScreenWidth/DefaultScreenHeight *  CurrentWidth/CurrentHeight;
		
		float AspectX = y * DefaultScreenHeight/DefaultScreenWidth * CurrentWidth/CurrentHeight;
		
		float ScalingFactorX1 = y * DefaultScreenHeight/DefaultScreenWidth * CurrentHeight/CurrentWidth;
		float ScalingFactorY1 = y * DefaultScreenWidth/DefaultScreenHeight * CurrentHeight/CurrentWidth;
		
		if(MultiresScale == true){
		
			// Without maintainAspectRation only x changes; with it y is scaled by the same factor,
			// keeping the sprite's proportions.
			if(maintainAspectRation != true){
				transform.localScale = new Vector3( ScalingFactorX, transform.localScale.y,transform.localScale.z);
				
				
			}
			else
			{
				transform.localScale = new Vector3( ScalingFactorX,AspectX, transform.localScale.z);
			}
			
		}
		
		if(MultiresPosition == true){
			
			// Only the x position is scaled, by the same factor, so objects spread horizontally on
			// wider screens while y stays where it was.
			float xpos =	transform.localPosition.x * DefaultScreenHeight/ DefaultScreenWidth * CurrentWidth/CurrentHeight;
			transform.localPosition = new Vector3(xpos,transform.localPosition.y,transform.localPosition.z);
			
		}
		
		
		
	}
 	     
	
	
}
