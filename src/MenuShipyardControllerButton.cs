/*
 * Carries a vehicle and action codes; on mouse down it sends the aircraft action code and its
 * vehicle to the aircraft shipyard controller's onClick.
 */
using UnityEngine;

public class MenuShipyardControllerButton : MonoBehaviour {
	public GameObject MenuShipyard = null;
	public ObjectVehicles vehicle;

	public MenuShipyardController.ActionButton ActualActionButton = MenuShipyardController.ActionButton.viewship;

	public GameObject MenuAircraftShipyard = null;

	public MenuShipyardAircraftController.ActionButton ActualActionButtonAircraft = MenuShipyardAircraftController.ActionButton.viewaircraft;



	public void OnMouseDown(){
		MenuAircraftShipyard.GetComponent<MenuShipyardAircraftController>().onClick((int)ActualActionButtonAircraft, vehicle);

	}
}
