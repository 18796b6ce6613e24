using UnityEngine;

/// <summary>
/// Put on each aircraft selector button: forwards a mouse-down to the shipyard controller with this
/// button's action and bound vehicle.
/// </summary>
public class MenuShipyardAircraftControllerButton : MonoBehaviour {
	public GameObject MenuShipyard;//El controlador de la escena
	public MenuShipyardAircraftController.ActionButton ActualActionButton=MenuShipyardAircraftController.ActionButton.viewaircraft;//El tipo de boton
	/// <summary>
	/// Filled in by LoadInterfacevehicle; it stays null until then.
	/// </summary>
	public ObjectVehicles vehicle;
	public void OnMouseDown(){
		MenuShipyard.GetComponent<MenuShipyardAircraftController>().onClick((int)ActualActionButton,vehicle);
	}
}
