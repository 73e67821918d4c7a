/*
 * Draws the background at the screen's top-left and the button at x 80, each sized from its
 * texture's pixels through Utils.getX and getY.
 */
using UnityEngine;

public class Demo : MonoBehaviour {

	public Texture2D background;
	public Texture2D button;

	// Use this for initialization
	void Start () {
	
	}
	
	void OnGUI(){
		GUI.DrawTexture (new Rect (0,0,Utils.getX(background.width),Utils.getY(background.height)), background);
		GUI.DrawTexture (new Rect (Utils.getX(80), 0, Utils.getX(button.width), Utils.getY(button.height)), button);
	}
}
