/*
 * Per-button component that sends a click to the MenuController on the main camera; at startup it
 * removes its button on any platform where its inspector flag is false.
 */
using UnityEngine;

public class MenuControllerButton : MonoBehaviour
{
	public bool showButtonAndroid = true;
	public bool showButtonWindowsPhone = true;
	public bool showButtonWeb = true;
	
   public MenuController.ActionButton ActualActionButton=MenuController.ActionButton.singleplayer;
	
	/// <summary>
	/// Each platform check destroys the whole GameObject when its flag is false; buttons on any
	/// other platform always stay.
	/// </summary>
	void Awake()
	{
	   //destruyo los boton que no son necesarios
		if((Application.platform==RuntimePlatform.Android && !showButtonAndroid))
		{
		    Destroy(gameObject);
		}
		
		if((Application.platform==RuntimePlatform.WP8Player && !showButtonWindowsPhone))
		{
		    Destroy(gameObject);
		}
		
		if(((Application.platform==RuntimePlatform.OSXWebPlayer || Application.platform==RuntimePlatform.WindowsWebPlayer)
			&& !showButtonWeb))
		{
		    Destroy(gameObject);
		}
	}
	
	public void OnMouseDown()
	{ 
		//callmethod del main controller
		Camera.main.GetComponent<MenuController>().onClick((int) ActualActionButton);	
	}
}
