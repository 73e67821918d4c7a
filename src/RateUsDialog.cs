/*
 * A plain class, not a component, that draws a modal rate-us dialog with Unity's immediate-mode
 * GUI. The constructor loads textures and skins from Resources and centres the dialog rect on the
 * screen. The owner must call OnGUI from its own OnGUI each frame, and Show or Hide to toggle the
 * dialog; each button click raises its matching event.
 */
using UnityEngine;

public class RateUsDialog {

	//Members
	
	private GUISkin button_sure;
	private GUISkin button_notNow;
	
	private Texture2D dialog;
	private Texture2D bg_transparent;
	
	public bool isShown = false;
	private Rect rect;
	
	public delegate void OnClickEvent();

	public event OnClickEvent RateUs_Button_Sure_OnClick;
	public event OnClickEvent RateUs_Button_Later_OnClick;

	

	
	public RateUsDialog()
	{
		
		//Initial all the RateUsDialog interface components
		//Textures Load
		dialog = (Texture2D) Resources.Load("Dialogs/Dialog_Rateus", typeof(Texture2D));
		bg_transparent = (Texture2D) Resources.Load("bg_transparent", typeof(Texture2D));
		
		//Skin Load
		button_sure = (GUISkin) Resources.Load("GUISkins/RateUs/Button_Sure", typeof(GUISkin));
		button_notNow = (GUISkin) Resources.Load("GUISkins/RateUs/Button_NotNow", typeof(GUISkin));
		
		//Rectangle area
		rect = new Rect(Screen.width/2-Utils.getX(dialog.width)/2, Screen.height/2-Utils.getY(dialog.height)/2, Utils.getX(dialog.width), Utils.getY(dialog.height));
		


	}
	
	public void Show()
	{
		isShown = true;
	}
	
	public void Hide()
	{
		isShown = false;
	}
	
	public void OnGUI()
	{
		if(isShown == true)
		{
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), bg_transparent);
			GUI.DrawTexture(rect, dialog);
			
			// The skin is set before each button so each draws with its own look, and the button
			// size is taken from that skin's active background texture.
			GUI.skin = button_sure;
			if(GUI.Button(new Rect(Utils.getX(210),Utils.getY(305),
			                       Utils.getX(button_sure.button.active.background.width),
			                       Utils.getY(button_sure.button.active.background.height)),""))
			{
			        
					// The event is invoked with no null check, so a handler must be subscribed
					// before the dialog is shown.
					RateUs_Button_Sure_OnClick();
			               
			}
			
			GUI.skin = button_notNow;
			if(GUI.Button(new Rect(Utils.getX(450), Utils.getY(305),
			                       Utils.getX(button_notNow.button.active.background.width),
			                       Utils.getY(button_notNow.button.active.background.height)),""))
			{
			        
					RateUs_Button_Later_OnClick();               
			}
		}
	}
}
