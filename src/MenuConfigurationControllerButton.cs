/*
 * Forwards a click on this object to the MenuConfigurationController on MenuConfiguration, passing
 * the ActionButton chosen in the inspector.
 */
using UnityEngine;

public class MenuConfigurationControllerButton : MonoBehaviour
{
	
   public MenuConfigurationController.ActionButton ActualActionButton=MenuConfigurationController.ActionButton.changeconfigurationhightgraphics;
	public GameObject MenuConfiguration;
	
	public void OnMouseDown()
	{ 
		MenuConfiguration.GetComponent<MenuConfigurationController>().onClick((int) ActualActionButton);	
	}
}
