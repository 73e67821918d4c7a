/*
 * A sprite button that reads the mouse each frame while isActive is set. A press inside its screen
 * rect marks it touched, swaps to texture2 when hasTexture is set, and tweens the scale up by
 * 0.05. Holding outside the rect tweens it back. Release restores texture1 and the base scale, and
 * raises TouchDown_Click_Event if the pointer is inside the rect.
 */
using UnityEngine;

public class Button : MonoBehaviour {

	public Sprite texture1;
	public Sprite texture2;
	public bool hasTexture;
	public event System.Action TouchDown_Click_Event; 
	bool isTouchDown;
	SpriteRenderer render;
	float px , py;
	bool isActive=true;
	// Use this for initialization
	void Start () {
		Screen.orientation = ScreenOrientation.LandscapeLeft;
		Utils.makeMultiresObject(transform);
		// The base scale is read after Utils.makeMultiresObject runs; every tween moves between
		// this value and this value plus 0.05.
		px=transform.localScale.x;
		py=transform.localScale.y;
		render = gameObject.GetComponent<SpriteRenderer>();


	}
	public void SetActive(bool s)
	{
		isActive = s;
	}
	public bool GetActive()
	{
		return isActive;
	}
	// Update is called once per frame
	void Update () {
		if (isActive) {
			// Mouse y is flipped so it matches createRect, whose origin is the top-left of the
			// screen.
			Vector2 mousePos = new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y);         
			if(Input.GetMouseButtonDown(0))
			{
				if(createRect().Contains(mousePos)){
					isTouchDown=true;
					if(hasTexture)render.sprite=texture2;
					iTween.ScaleTo(transform.gameObject, iTween.Hash("x", px+0.05f, "y", py+0.05f, "time", 0.4f, "easetype", iTween.EaseType.easeOutElastic));
				}      

			}
			// GetMouseButton is also true on the press frame, so this branch runs right after the
			// press branch in the same Update.
			if (Input.GetMouseButton (0)) {
				if(createRect().Contains(mousePos) && isTouchDown){
					if(hasTexture)render.sprite=texture2;
					iTween.ScaleTo(transform.gameObject, iTween.Hash("x", px+0.05f, "y", py+0.05f, "time", 0.4f, "easetype", iTween.EaseType.easeOutElastic));
				}else{
					iTween.ScaleTo(transform.gameObject, iTween.Hash("x", px, "y", py, "time", 0.4f, "easetype", iTween.EaseType.easeOutElastic));
				}
			} else if (Input.GetMouseButtonUp (0)) {
				if(hasTexture)render.sprite=texture1;
				if(isTouchDown){
					isTouchDown=false;
					iTween.ScaleTo(transform.gameObject, iTween.Hash("x", px, "y", py, "time", 0.4f, "easetype", iTween.EaseType.easeOutElastic));
					
				}
				// This test ignores isTouchDown, so a release inside the rect raises the event
				// even when the press began elsewhere.
				if(createRect().Contains(mousePos))
					if(TouchDown_Click_Event != null)
						TouchDown_Click_Event();
				
			}
		}
	}
	/// <summary>
	/// Builds a rect centred on the object's screen point, in top-left-origin coordinates, sized
	/// from the sprite's pixel rect through Utils.getX and getY. It needs Camera.main and a sprite
	/// on the renderer.
	/// </summary>
	Rect createRect(){
		return new Rect(Camera.main.WorldToScreenPoint(transform.position).x-Utils.getX(render.sprite.rect.width)/2, 
		                Screen.height-Camera.main.WorldToScreenPoint(transform.position).y-Utils.getY(render.sprite.rect.height)/2, 
		                Utils.getX(render.sprite.rect.width), 
		                Utils.getY(render.sprite.rect.height));
	}
}
