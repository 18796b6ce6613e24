/*
 * Drives a shipyard menu: Start loads the player's vehicle list from GameDataCloud, gives the
 * first four vehicles to the four ship buttons in order, and links the ship and upgrade buttons
 * back to this object. Showing a ship sets it as selected, repaints the ship buttons by ownership,
 * fills labels and progress bars with each stat as base plus extra against the vehicle's maximum,
 * and hands the same vehicle to the buy and upgrade buttons. Unowned ships show only the buy
 * button. Owned ships show each upgrade button only while the player's credits cover its cost and
 * that stat is below its maximum.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class MenuShipyardController : MonoBehaviour
{

	/// <summary>
	/// Groups the menu's inspector references; Serializable lets Unity store and show them inside
	/// the single field below.
	/// </summary>
	[Serializable]
	public class PaqueteReferencesDaikonMenuShipyard 
	{
		public GameObject ButtonCorvette;
		public GameObject ButtonBattleship;
		public GameObject ButtonDestroyer;
		public GameObject ButtonCarrier;
		public GameObject ButtonBuyShip;
		public dfProgressBar ProgressBarLife;
		public dfProgressBar ProgressBarDamage;
		public dfProgressBar ProgressBarSpeedmax;
		public dfProgressBar ProgressBarAceleration;
		public dfLabel LabelLife;
		public dfLabel LabelDamage;
		public dfLabel LabelSpeedmax;
		public dfLabel LabelAceleration;
		public dfLabel LabelShip;
		public dfLabel LabelCredits;
		public dfLabel LabelOnlyAvailableFull;
		public GameObject ButtonAddExtraHullShip;
		public GameObject ButtonAddExtraDamageShip;
		public GameObject ButtonAddExtraSpeedMaxShip;
		public GameObject ButtonAddExtraAcelerationShip;

		public GameObject ButtonViewAircrafts;

	}


	public MenuShipyardAircraftController menuShipyardAircraftController;

	public GameObject myshipType1;
	public GameObject myshipType2;
	public GameObject myshipType3;
	public GameObject myshipType4;
	public GameObject myshipPositionInstantiate;

	/// <summary>
	/// Indexed by position: 0 feeds the corvette button, 1 the battleship, 2 the destroyer and 3
	/// the carrier, and updateButton reads the same indices.
	/// </summary>
	private List<ObjectVehicles> listdataVehiclesbuy = new List<ObjectVehicles>();

	//cargamos la nave que hay en el aire
	private GameObject myshipActual;

	/// <summary>
	/// The vehicle last shown; Start and RefresDataShipGUI set it from GameDataCloud's current
	/// vehicle, and LoadDataShipGUI sets it from the caller.
	/// </summary>
	private ObjectVehicles dataship_selected = null;

	/// <summary>
	/// Explicit values let a button pass its action as an int to onClick.
	/// </summary>
	public enum ActionButton {viewship = 1, buyship = 2, addextrahullship=3,addextradamageship=4, addextraspeedmaxship=5,addextraacelerationship=6};

	public PaqueteReferencesDaikonMenuShipyard referencesDaikonMenuShipyard = new PaqueteReferencesDaikonMenuShipyard();

	//datos maximos
	private float MaxLife = 2f;
	private float MaxDanger = 0.2f;
	private float MaxAcceleration = 4f;
	private float MaxVelocity = 12f;

	public dfAtlas atlasoff;

	// Use this for initialization
	void Start () {
		// The list needs at least four entries, or the indexing below throws.
		listdataVehiclesbuy = GameDataCloud.getInstance().getmyListVehicles();

		// Each of these buttons gets this menu so its click can reach the controller; the buy
		// button only receives its vehicle later, in LoadDataShip.
		referencesDaikonMenuShipyard.ButtonCorvette.GetComponent<MenuShipyardControllerButton>().MenuShipyard = this.gameObject;
		referencesDaikonMenuShipyard.ButtonCorvette.GetComponent<MenuShipyardControllerButton>().vehicle = listdataVehiclesbuy[0];

		referencesDaikonMenuShipyard.ButtonBattleship.GetComponent<MenuShipyardControllerButton>().MenuShipyard = this.gameObject;
		referencesDaikonMenuShipyard.ButtonBattleship.GetComponent<MenuShipyardControllerButton>().vehicle = listdataVehiclesbuy[1];

		referencesDaikonMenuShipyard.ButtonDestroyer.GetComponent<MenuShipyardControllerButton>().vehicle = listdataVehiclesbuy[2];
		referencesDaikonMenuShipyard.ButtonDestroyer.GetComponent<MenuShipyardControllerButton>().MenuShipyard = this.gameObject;

		referencesDaikonMenuShipyard.ButtonCarrier.GetComponent<MenuShipyardControllerButton>().vehicle = listdataVehiclesbuy[3];
		referencesDaikonMenuShipyard.ButtonCarrier.GetComponent<MenuShipyardControllerButton>().MenuShipyard = this.gameObject;

		referencesDaikonMenuShipyard.ButtonAddExtraHullShip.GetComponent<MenuShipyardControllerButton>().MenuShipyard = this.gameObject;
		referencesDaikonMenuShipyard.ButtonAddExtraDamageShip.GetComponent<MenuShipyardControllerButton>().MenuShipyard = this.gameObject;
		referencesDaikonMenuShipyard.ButtonAddExtraSpeedMaxShip.GetComponent<MenuShipyardControllerButton>().MenuShipyard = this.gameObject;
		referencesDaikonMenuShipyard.ButtonAddExtraAcelerationShip.GetComponent<MenuShipyardControllerButton>().MenuShipyard = this.gameObject;

		// Start begins with the vehicle GameDataCloud marks as current, but draws nothing itself
		// until a Load or Refresh call.
		dataship_selected = GameDataCloud.getInstance().getmyDataVehicle(GameDataCloud.getInstance().getVehicle());


	}

	/// <summary>
	/// A ship button takes one sprite when getBuy is true and another when it is false; the
	/// corvette gets the owned sprite without a check.
	/// </summary>
	void updateButton(){
		referencesDaikonMenuShipyard.ButtonCorvette.GetComponent<dfButton>().BackgroundSprite="boton menu verde";

		if (!listdataVehiclesbuy[1].getBuy()){
			referencesDaikonMenuShipyard.ButtonBattleship.GetComponent<dfButton>().BackgroundSprite="boton menu marron candado";
		}else{
			referencesDaikonMenuShipyard.ButtonBattleship.GetComponent<dfButton>().BackgroundSprite="boton menu verde";
		}

		if (!listdataVehiclesbuy[2].getBuy()){
			referencesDaikonMenuShipyard.ButtonDestroyer.GetComponent<dfButton>().BackgroundSprite="boton menu marron candado";
		}else{
			referencesDaikonMenuShipyard.ButtonDestroyer.GetComponent<dfButton>().BackgroundSprite="boton menu verde";
		}
	
		if (!listdataVehiclesbuy[3].getBuy()){
			referencesDaikonMenuShipyard.ButtonCarrier.GetComponent<dfButton>().BackgroundSprite="boton menu marron candado";
		}else{
			referencesDaikonMenuShipyard.ButtonCarrier.GetComponent<dfButton>().BackgroundSprite="boton menu verde";
		}


	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void onClick(int actionbutton, ObjectVehicles vehicle){
		
	}
	


	/// <summary>
	/// Runs when a ship is chosen: it redraws the ownership sprites before the stats, then removes
	/// any ship model held in myshipActual and the aircraft model.
	/// </summary>
	public void LoadDataShipGUI(ObjectVehicles dataship_aux){

		dataship_selected = dataship_aux;

		updateButton ();

		LoadDataShip (dataship_aux);
		if(myshipActual!=null){
			//borramos si hay anterior
			Destroy(myshipActual.gameObject);
		}	

		menuShipyardAircraftController.DestroyInstantiateAircraft ();

		
	}
	/// <summary>
	/// Rereads the current vehicle from GameDataCloud and redraws only its stats and buttons,
	/// leaving the ship-button sprites and the models as they are.
	/// </summary>
	public void RefresDataShipGUI(){
		dataship_selected = GameDataCloud.getInstance().getmyDataVehicle(GameDataCloud.getInstance().getVehicle());
		
		LoadDataShip (dataship_selected);

	}

	/// <summary>
	/// Each stat is base plus extra against the vehicle's own maximum; with life 1, extra 0.5 and
	/// max 2, the label reads 1.5 and the bar gets value 1.5 with MaxValue 2.
	/// </summary>
	public void LoadDataShip(ObjectVehicles dataship_aux){
		
		referencesDaikonMenuShipyard.LabelShip.Text = dataship_aux.getName();
		referencesDaikonMenuShipyard.LabelLife.Text = (dataship_aux.getLife()+dataship_aux.getExtralife()).ToString();
		referencesDaikonMenuShipyard.ProgressBarLife.Value = (dataship_aux.getLife()+dataship_aux.getExtralife());
		referencesDaikonMenuShipyard.ProgressBarLife.MaxValue = (dataship_aux.getMaxLife());
		
		referencesDaikonMenuShipyard.LabelDamage.Text = (dataship_aux.getDanger()+dataship_aux.getExtradanger()).ToString();
		referencesDaikonMenuShipyard.ProgressBarDamage.Value = (dataship_aux.getDanger()+dataship_aux.getExtradanger());
		referencesDaikonMenuShipyard.ProgressBarDamage.MaxValue = (dataship_aux.getMaxDanger());
		
		referencesDaikonMenuShipyard.LabelSpeedmax.Text = (dataship_aux.getVelocity()+dataship_aux.getExtravelocity()).ToString();
		referencesDaikonMenuShipyard.ProgressBarSpeedmax.Value = (dataship_aux.getVelocity()+dataship_aux.getExtravelocity());
		referencesDaikonMenuShipyard.ProgressBarSpeedmax.MaxValue = (dataship_aux.getMaxVelocity());
		
		referencesDaikonMenuShipyard.LabelAceleration.Text = (dataship_aux.getAceleration()+dataship_aux.getExtraaceleration()).ToString();
		referencesDaikonMenuShipyard.ProgressBarAceleration.Value = (dataship_aux.getAceleration()+dataship_aux.getExtraaceleration());
		referencesDaikonMenuShipyard.ProgressBarAceleration.MaxValue = (dataship_aux.getMaxAceleration());
		
		
		// The buy and upgrade buttons carry the vehicle on show, so a click acts on it and not on
		// one shown earlier.
		referencesDaikonMenuShipyard.ButtonBuyShip.GetComponent<MenuShipyardControllerButton>().vehicle = dataship_aux;

		referencesDaikonMenuShipyard.ButtonAddExtraHullShip.GetComponent<MenuShipyardControllerButton>().vehicle = dataship_aux;
		referencesDaikonMenuShipyard.ButtonAddExtraDamageShip.GetComponent<MenuShipyardControllerButton>().vehicle = dataship_aux;
		referencesDaikonMenuShipyard.ButtonAddExtraSpeedMaxShip.GetComponent<MenuShipyardControllerButton>().vehicle = dataship_aux;
		referencesDaikonMenuShipyard.ButtonAddExtraAcelerationShip.GetComponent<MenuShipyardControllerButton>().vehicle = dataship_aux;


		// Both branches set this to hidden, so this method never shows the label.
		referencesDaikonMenuShipyard.LabelOnlyAvailableFull.IsVisible=false;
		if (!dataship_aux.getBuy ()) {
			referencesDaikonMenuShipyard.LabelOnlyAvailableFull.IsVisible=false;		
			// A ship not owned shows the buy button and no upgrades.
			referencesDaikonMenuShipyard.ButtonBuyShip.GetComponent<dfButton>().IsVisible=true;
			referencesDaikonMenuShipyard.ButtonAddExtraHullShip.GetComponent<dfButton> ().IsVisible = false;
			referencesDaikonMenuShipyard.ButtonAddExtraDamageShip.GetComponent<dfButton> ().IsVisible = false;
			referencesDaikonMenuShipyard.ButtonAddExtraSpeedMaxShip.GetComponent<dfButton> ().IsVisible = false;
			referencesDaikonMenuShipyard.ButtonAddExtraAcelerationShip.GetComponent<dfButton> ().IsVisible = false;
		}else{
			

			// An upgrade button shows only if the credits minus its price stay at zero or above
			// and the stat is under its maximum; credits 100 with price 120 give -20 and hide it,
			// and so does life 2 with a maximum of 2.
			if (GameDataCloud.getInstance ().getCredits () - dataship_aux.getCreditsLife () >= 0 && (dataship_aux.getLife ()+dataship_aux.getExtralife ()) < dataship_aux.getMaxLife ()) {
				referencesDaikonMenuShipyard.ButtonAddExtraHullShip.GetComponent<dfButton> ().IsVisible = true;		
			} else {
				referencesDaikonMenuShipyard.ButtonAddExtraHullShip.GetComponent<dfButton> ().IsVisible = false;		
			}

			if (GameDataCloud.getInstance ().getCredits () - dataship_aux.getCreditsDanger() >= 0 && (dataship_aux.getDanger ()+dataship_aux.getExtradanger ()) < dataship_aux.getMaxDanger ()) {
				referencesDaikonMenuShipyard.ButtonAddExtraDamageShip.GetComponent<dfButton> ().IsVisible = true;		
			} else {
				referencesDaikonMenuShipyard.ButtonAddExtraDamageShip.GetComponent<dfButton> ().IsVisible = false;		
			}

			if (GameDataCloud.getInstance ().getCredits () - dataship_aux.getCreditsVelocity() >= 0 && (dataship_aux.getVelocity()+dataship_aux.getExtravelocity()) < dataship_aux.getMaxVelocity()) {
				referencesDaikonMenuShipyard.ButtonAddExtraSpeedMaxShip.GetComponent<dfButton> ().IsVisible = true;		
			} else {
				referencesDaikonMenuShipyard.ButtonAddExtraSpeedMaxShip.GetComponent<dfButton> ().IsVisible = false;		
			}

			if (GameDataCloud.getInstance ().getCredits () - dataship_aux.getCreditsAceleration () >= 0 && (dataship_aux.getAceleration ()+dataship_aux.getExtraaceleration ()) < dataship_aux.getMaxAceleration ()) {
				referencesDaikonMenuShipyard.ButtonAddExtraAcelerationShip.GetComponent<dfButton> ().IsVisible = true;		
			} else {
				referencesDaikonMenuShipyard.ButtonAddExtraAcelerationShip.GetComponent<dfButton> ().IsVisible = false;		
			}

			// An owned ship cannot be bought again, so the buy button is hidden.
			referencesDaikonMenuShipyard.ButtonBuyShip.GetComponent<dfButton>().IsVisible=false;
		}
		
		// Shows the vehicle's own getCredits value, not the GameDataCloud balance checked above.
		referencesDaikonMenuShipyard.LabelCredits.Text = (dataship_aux.getCredits()).ToString();

	}

}
