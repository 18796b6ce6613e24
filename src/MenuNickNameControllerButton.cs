/*
 * Forwards a click to the assigned MenuNickNameController, passing the ActionButton set in the
 * inspector.
 */
using UnityEngine;

public class MenuNickNameControllerButton: MonoBehaviour
{
  public MenuNickNameController.ActionButton ActualActionButton=MenuNickNameController.ActionButton.buttonOkNewUser;
	
	public MenuNickNameController menuNickNameController;
	
	public void OnMouseDown()
	{ 
		menuNickNameController.onClick((int) ActualActionButton);	
	}
}
