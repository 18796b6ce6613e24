using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Shipyard menu controller: shows one aircraft at a time, paints the six selector buttons, and
/// handles buying aircraft and stat upgrades. Every purchase deducts credits, saves through
/// ManagerPlayerPrefs and refreshes the view.
/// </summary>
public class MenuShipyardAircraftController : MonoBehaviour {
	/// <summary>
	/// The numeric values are what onClick switches on, so renumbering a member changes which
	/// action every button performs.
	/// </summary>
	public enum ActionButton{ viewaircraft=1, buyaircraft=2, addextrahullaircraft=3, addextradamageaircraft=4,
		addextraspeedmaxaircraft=5, addextraacelerationaircraft=6};//Listado de los botones

	public GameObject myAircraftType1; //Referencia  al avion
	public GameObject myAircraftType2; //Referencia  al avion
	public GameObject myAircraftType3; //Referencia  al avion
	public GameObject myAircraftType4; //Referencia  al avion
	public GameObject myAircraftType5; //Referencia  al avion
	public GameObject myAircraftType6; //Referencia  al avion

	public GameObject myAircraftPositionInstantiate; //Referencia  al objeto donde se va a instanciar el avion del Menu
	private GameObject myaircraftActual;  //Referencia al avion instanciado mostrado en el Shipyard
	private List<ObjectVehicles> listdataVehiclesbuy = new List<ObjectVehicles>();

	// paquete de referencias del Menu Shipyard
	[System.Serializable]
		public class PaqueteReferencesDaikonMenuShipyard{
		public GameObject ButtonAircraftType1;
		public GameObject ButtonAircraftType2;
		public GameObject ButtonAircraftType3;
		public GameObject ButtonAircraftType4;
		public GameObject ButtonAircraftType5;
		public GameObject ButtonAircraftType6;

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
}
	public PaqueteReferencesDaikonMenuShipyard referencesDaikonMenuShipyard;

	public dfAtlas atlasoff;

	/// <summary>
	/// These four caps are never read in this class; the bars and upgrade checks use the
	/// per-vehicle maximums from ObjectVehicles instead.
	/// </summary>
	private float MaxLife=2f;//esto son valores que me han solicitado fijos por motivos estrategicos
	private float MaxDanger=0.2f;
	private float MaxAcceleration=4f;
	private float MaxVelocity=12f;

	// Use this for initialization
	void Awake () {
		// Runs in Awake so the selector buttons already hold their vehicles before Start draws the
		// selected one.
		LoadInterfacevehicle(GameDataCloud.getInstance().getmyListVehicles());
	}
	void Start(){
		LoadDataShipGUI(GameDataCloud.getInstance().getmyDataVehicle(GameDataCloud.getInstance().getVehicle()));
	}
	//Metodo para cargar todos los datos del vehiculo y dibujar el vehiculo
	public void Loadvehicle(){
		//Carga de cada vehiculo
		LoadInterfacevehicle(GameDataCloud.getInstance().getmyListVehicles());
		// LoadDataShipGUI already calls Instantiatevehicle, so the next line destroys and rebuilds
		// the aircraft a second time.
		LoadDataShipGUI(GameDataCloud.getInstance().getmyDataVehicle(GameDataCloud.getInstance().getVehicle()));
		Instantiatevehicle(GameDataCloud.getInstance().getmyDataVehicle(GameDataCloud.getInstance().getVehicle()));
	}

	/// <summary>
	/// Destroys the aircraft currently shown and spawns the prefab matching the vehicle id at the
	/// menu anchor, then marks that id's button blue. Ids outside 1..6 fall back to prefab 1
	/// without painting any button.
	/// </summary>
	private void Instantiatevehicle(ObjectVehicles datavehicle_aux){
		//destruimos la instancia actual del avion
		if(myaircraftActual!=null)Destroy(myaircraftActual.gameObject);
		
		//Cargamos el aircraft controller
		switch(datavehicle_aux.getVehicleid()){

		case 1: //Cargamos prefab
			myaircraftActual = Instantiate(myAircraftType1,myAircraftPositionInstantiate.transform.position, myAircraftPositionInstantiate.transform.rotation) as GameObject;
			// Every instance gets the same name so other code can find the shown aircraft by name
			// whichever type it is.
			myaircraftActual.name="GEVehicleSelect";
			//Color azul
			referencesDaikonMenuShipyard.ButtonAircraftType1.GetComponent<dfButton>().BackgroundSprite="boton menu azul";
			break;
		case 2: //Cargamos prefab
			myaircraftActual = Instantiate(myAircraftType2,myAircraftPositionInstantiate.transform.position, myAircraftPositionInstantiate.transform.rotation) as GameObject;
			myaircraftActual.name="GEVehicleSelect";
			//Color azul
			referencesDaikonMenuShipyard.ButtonAircraftType2.GetComponent<dfButton>().BackgroundSprite="boton menu azul";
			break;
		case 3: //Cargamos prefab
			myaircraftActual = Instantiate(myAircraftType3,myAircraftPositionInstantiate.transform.position, myAircraftPositionInstantiate.transform.rotation) as GameObject;
			myaircraftActual.name="GEVehicleSelect";
			//Color azul
			referencesDaikonMenuShipyard.ButtonAircraftType3.GetComponent<dfButton>().BackgroundSprite="boton menu azul";
			break;
		case 4: //Cargamos prefab
			myaircraftActual = Instantiate(myAircraftType4,myAircraftPositionInstantiate.transform.position, myAircraftPositionInstantiate.transform.rotation) as GameObject;
			myaircraftActual.name="GEVehicleSelect";
			//Color azul
			referencesDaikonMenuShipyard.ButtonAircraftType4.GetComponent<dfButton>().BackgroundSprite="boton menu azul";
			break;
		case 5: //Cargamos prefab
			myaircraftActual = Instantiate(myAircraftType5,myAircraftPositionInstantiate.transform.position, myAircraftPositionInstantiate.transform.rotation) as GameObject;
			myaircraftActual.name="GEVehicleSelect";
			//Color azul
			referencesDaikonMenuShipyard.ButtonAircraftType5.GetComponent<dfButton>().BackgroundSprite="boton menu azul";
			break;
		case 6: //Cargamos prefab
			myaircraftActual = Instantiate(myAircraftType6,myAircraftPositionInstantiate.transform.position, myAircraftPositionInstantiate.transform.rotation) as GameObject;
			myaircraftActual.name="GEVehicleSelect";
			//Color azul
			referencesDaikonMenuShipyard.ButtonAircraftType6.GetComponent<dfButton>().BackgroundSprite="boton menu azul";
			break;
		default://Cargamos prefab el vehiculo 1
			myaircraftActual = Instantiate(myAircraftType1,myAircraftPositionInstantiate.transform.position, myAircraftPositionInstantiate.transform.rotation) as GameObject;
			myaircraftActual.name="GEVehicleSelect";
			break;
		}

	}
	
	//metodo encargado de eliminar las instancias
	public void DestroyInstantiateAircraft(){
		if(myaircraftActual!=null)Destroy(myaircraftActual);
	}

	/// <summary>
	/// Binds list entries 0..5 to buttons 1..6 in order, so list position, not vehicle id, decides
	/// which button shows which vehicle. Shorter lists leave the remaining buttons with their old
	/// vehicle.
	/// </summary>
	private void LoadInterfacevehicle(List<ObjectVehicles> listdataVehiclesbuy_aux){
		//Cargamos la lista de vehiculos que se pueden comprar
		listdataVehiclesbuy=listdataVehiclesbuy_aux;
		if(listdataVehiclesbuy.Count>0)referencesDaikonMenuShipyard.ButtonAircraftType1.GetComponent<MenuShipyardAircraftControllerButton>().vehicle=listdataVehiclesbuy[0];
		if(listdataVehiclesbuy.Count>1)referencesDaikonMenuShipyard.ButtonAircraftType2.GetComponent<MenuShipyardAircraftControllerButton>().vehicle=listdataVehiclesbuy[1];
		if(listdataVehiclesbuy.Count>2)referencesDaikonMenuShipyard.ButtonAircraftType3.GetComponent<MenuShipyardAircraftControllerButton>().vehicle=listdataVehiclesbuy[2];
		if(listdataVehiclesbuy.Count>3)referencesDaikonMenuShipyard.ButtonAircraftType4.GetComponent<MenuShipyardAircraftControllerButton>().vehicle=listdataVehiclesbuy[3];
		if(listdataVehiclesbuy.Count>4)referencesDaikonMenuShipyard.ButtonAircraftType5.GetComponent<MenuShipyardAircraftControllerButton>().vehicle=listdataVehiclesbuy[4];
		if(listdataVehiclesbuy.Count>5)referencesDaikonMenuShipyard.ButtonAircraftType6.GetComponent<MenuShipyardAircraftControllerButton>().vehicle=listdataVehiclesbuy[5];
	}

	// Update is called once per frame
	void Update () {
	}

	//Metodo que detecta el tipo de boton y ejecuta la accion
	public void onClick(int actionbutton, ObjectVehicles vehicle){
		switch(actionbutton){
		case (int)ActionButton.viewaircraft://vista del aircraft
			LoadDataShipGUI(vehicle);
			break;
		case (int)ActionButton.buyaircraft://boton comprar
			// The free edition only allows buying vehicles whose type is 1; the full edition
			// allows any type.
			if(!SystemConfig.getInstance().getAppFree() || (SystemConfig.getInstance().getAppFree() && vehicle.getTypeVehicle()==1)){
				// The subtraction test allows spending down to exactly zero: 500 credits can buy a
				// 500-credit vehicle, leaving 0.
				if(GameDataCloud.getInstance().getCredits()-vehicle.getCredits()>=0)
				{
					//Descontamos los Creditos
					GameDataCloud.getInstance().setCredits(GameDataCloud.getInstance().getCredits()-vehicle.getCredits());
					//Ponemos el vehiculo como el nuevo vehiculo seleccionado
					GameDataCloud.getInstance().setVehicle(vehicle.getVehicleid());
					//cambiamos el booleano del vehicle
					vehicle.setBuy(true);
					//Salvamozs Los datos en el guardado de datos
					ManagerPlayerPrefs.getInstance().SaveData();
					//Actualizamos la vista del menu
					Camera.main.GetComponent<MenuController>().RefreshCredits();
					// Redraws with the vehicle now marked as bought, so the upgrade buttons appear
					// and the buy button hides.
					LoadDataShipGUI(vehicle);
				}
			}
			break;
		case (int)ActionButton.addextrahullaircraft://Aumentar vida
			// The cap is checked before the increment, so the last purchase can push life past
			// getMaxLife. For example, life 1.5 plus extra 0.4 with 0.2 per purchase and a max of
			// 2 gives 2.1.
			if(GameDataCloud.getInstance().getCredits()-vehicle.getCreditsLife()>=0 && vehicle.getLife()+vehicle.getExtralife()<vehicle.getMaxLife())
			{
				//Descontamos los Creditos
				GameDataCloud.getInstance().setCredits(GameDataCloud.getInstance().getCredits()-vehicle.getCreditsLife());
				//Incrementamos la Stat correspondiente
				vehicle.setExtralife(vehicle.getExtralife()+vehicle.getPointsbuylife());
				//Salvamozs Los datos en el guardado de datos
				ManagerPlayerPrefs.getInstance().SaveData();
				//Actualizamos la vista del menu
				Camera.main.GetComponent<MenuController>().RefreshCredits();
				LoadDataShipGUI(vehicle);

				//Para analytics
				GAEvent myEvent = new GAEvent(Application.platform.ToString(), "addextrahullship"+vehicle.getVehicleid());
				if(myEvent!=null&&GoogleAnalytics.instance!=null){
					GoogleAnalytics.instance.Add(myEvent);
					// Dispatch is called right after Add, so each upgrade is sent at once instead
					// of waiting in the queue.
					GoogleAnalytics.instance.Dispatch();
				}
			}
			break;
		case (int)ActionButton.addextradamageaircraft://Aumentar ataque
			// Same credit and cap rules as the hull upgrade, applied to damage.
			if(GameDataCloud.getInstance().getCredits()-vehicle.getCreditsDanger()>=0 && vehicle.getDanger()+vehicle.getExtradanger()<vehicle.getMaxDanger())
			{
				//Descontamos los Creditos
				GameDataCloud.getInstance().setCredits(GameDataCloud.getInstance().getCredits()-vehicle.getCreditsDanger());
				//Incrementamos la Stat correspondiente
				vehicle.setExtradanger(vehicle.getExtradanger()+vehicle.getPointsbuydanger());
				//Salvamozs Los datos en el guardado de datos
				ManagerPlayerPrefs.getInstance().SaveData();
				//Actualizamos la vista del menu
				Camera.main.GetComponent<MenuController>().RefreshCredits();
				LoadDataShipGUI(vehicle);

				//Para analytics
				GAEvent myEvent = new GAEvent(Application.platform.ToString(), "addextradamageship"+vehicle.getVehicleid());
				if(myEvent!=null&&GoogleAnalytics.instance!=null){
					GoogleAnalytics.instance.Add(myEvent);
					GoogleAnalytics.instance.Dispatch();
				}
			}
			break;
		case (int)ActionButton.addextraspeedmaxaircraft://Incrementar mas velocidad Maxima
			// Same credit and cap rules as the hull upgrade, applied to top speed.
			if(GameDataCloud.getInstance().getCredits()-vehicle.getCreditsVelocity()>=0 && vehicle.getVelocity()+vehicle.getExtravelocity()<vehicle.getMaxVelocity())
			{
				//Descontamos los Creditos
				GameDataCloud.getInstance().setCredits(GameDataCloud.getInstance().getCredits()-vehicle.getCreditsVelocity());
				//Incrementamos la Stat correspondiente
				vehicle.setExtravelocity(vehicle.getExtravelocity()+vehicle.getPointsbuyvelocity());
				//Salvamozs Los datos en el guardado de datos
				ManagerPlayerPrefs.getInstance().SaveData();
				//Actualizamos la vista del menu
				Camera.main.GetComponent<MenuController>().RefreshCredits();
				LoadDataShipGUI(vehicle);

				//Para analytics
				GAEvent myEvent = new GAEvent(Application.platform.ToString(), "addextraspeedmaxship"+vehicle.getVehicleid());
				if(myEvent!=null&&GoogleAnalytics.instance!=null){
					GoogleAnalytics.instance.Add(myEvent);
					GoogleAnalytics.instance.Dispatch();
				}
			}
			break;
		case (int)ActionButton.addextraacelerationaircraft://Incremento de Aceleracion
			// Same credit and cap rules as the hull upgrade, applied to acceleration.
			if(GameDataCloud.getInstance().getCredits()-vehicle.getCreditsAceleration()>=0 && vehicle.getAceleration()+vehicle.getExtraaceleration()<vehicle.getMaxAceleration())
			{
				//Descontamos los Creditos
				GameDataCloud.getInstance().setCredits(GameDataCloud.getInstance().getCredits()-vehicle.getCreditsAceleration());
				//Incrementamos la Stat correspondiente
				vehicle.setExtraaceleration(vehicle.getExtraaceleration()+vehicle.getPointsbuyaceleration());
				//Salvamozs Los datos en el guardado de datos
				ManagerPlayerPrefs.getInstance().SaveData();
				//Actualizamos la vista del menu
				Camera.main.GetComponent<MenuController>().RefreshCredits();
				LoadDataShipGUI(vehicle);

				//Para analytics
				GAEvent myEvent = new GAEvent(Application.platform.ToString(), "addextraacelerationship"+vehicle.getVehicleid());
				if(myEvent!=null&&GoogleAnalytics.instance!=null){
					GoogleAnalytics.instance.Add(myEvent);
					GoogleAnalytics.instance.Dispatch();
				}
			}
			break;

		}
	}

	//Este metodo actualiza todas las barras del Shipyard
	public void LoadDataShipGUI(ObjectVehicles datavehicle_aux){
		//carga el vehiculo
		Instantiatevehicle(datavehicle_aux);
		//cargamos la interfaz
		referencesDaikonMenuShipyard.ButtonAircraftType1.GetComponent<dfButton>().BackgroundSprite="boton menu verde";
		if(listdataVehiclesbuy[1].getBuy()==false){
			referencesDaikonMenuShipyard.ButtonAircraftType2.GetComponent<dfButton>().BackgroundSprite="boton menu marron candado";
		}else{
			referencesDaikonMenuShipyard.ButtonAircraftType2.GetComponent<dfButton>().BackgroundSprite="boton menu verde";
		}
		if(listdataVehiclesbuy[2].getBuy()==false){
			referencesDaikonMenuShipyard.ButtonAircraftType3.GetComponent<dfButton>().BackgroundSprite="boton menu marron candado";
		}else{
			referencesDaikonMenuShipyard.ButtonAircraftType3.GetComponent<dfButton>().BackgroundSprite="boton menu verde";
		}
		if(listdataVehiclesbuy[3].getBuy()==false){
			referencesDaikonMenuShipyard.ButtonAircraftType4.GetComponent<dfButton>().BackgroundSprite="boton menu marron candado";
		}else{
			referencesDaikonMenuShipyard.ButtonAircraftType4.GetComponent<dfButton>().BackgroundSprite="boton menu verde";
		}
		if(listdataVehiclesbuy[4].getBuy()==false){
			referencesDaikonMenuShipyard.ButtonAircraftType5.GetComponent<dfButton>().BackgroundSprite="boton menu marron candado";
		}else{
			referencesDaikonMenuShipyard.ButtonAircraftType5.GetComponent<dfButton>().BackgroundSprite="boton menu verde";
		}
		if(listdataVehiclesbuy[5].getBuy()==false){
			referencesDaikonMenuShipyard.ButtonAircraftType6.GetComponent<dfButton>().BackgroundSprite="boton menu marron candado";
		}else{
			referencesDaikonMenuShipyard.ButtonAircraftType6.GetComponent<dfButton>().BackgroundSprite="boton menu verde";
		}
		// Runs after the green/locked pass so the vehicle being shown ends up blue and overrides
		// that colour.
		switch(datavehicle_aux.getVehicleid()){
		case 1:
			referencesDaikonMenuShipyard.ButtonAircraftType1.GetComponent<dfButton>().BackgroundSprite="boton menu azul";
			break;
		case 2:
			referencesDaikonMenuShipyard.ButtonAircraftType2.GetComponent<dfButton>().BackgroundSprite="boton menu azul";
			break;
		case 3:
			referencesDaikonMenuShipyard.ButtonAircraftType3.GetComponent<dfButton>().BackgroundSprite="boton menu azul";
			break;
		case 4:
			referencesDaikonMenuShipyard.ButtonAircraftType4.GetComponent<dfButton>().BackgroundSprite="boton menu azul";
			break;
		case 5:
			referencesDaikonMenuShipyard.ButtonAircraftType5.GetComponent<dfButton>().BackgroundSprite="boton menu azul";
			break;
		case 6:
			referencesDaikonMenuShipyard.ButtonAircraftType6.GetComponent<dfButton>().BackgroundSprite="boton menu azul";
			break;
		}
		//Actualizando sus barras y los mensajes de texto
		referencesDaikonMenuShipyard.LabelLife.Text=((datavehicle_aux.getLife()*100)+(datavehicle_aux.getExtralife()*100)).ToString();
		referencesDaikonMenuShipyard.ProgressBarLife.Value=(datavehicle_aux.getLife()*100)+(datavehicle_aux.getExtralife()*100);
		referencesDaikonMenuShipyard.ProgressBarLife.MaxValue=datavehicle_aux.getMaxLife()*100;

		referencesDaikonMenuShipyard.LabelDamage.Text=((datavehicle_aux.getDanger()*100)+(datavehicle_aux.getExtradanger()*100)).ToString();
		referencesDaikonMenuShipyard.ProgressBarDamage.Value=(datavehicle_aux.getDanger()*100)+(datavehicle_aux.getExtradanger()*100);
		referencesDaikonMenuShipyard.ProgressBarDamage.MaxValue=datavehicle_aux.getMaxDanger()*100;
		
		// Speed and acceleration are shown times 2: velocity 10 with extra 1 shows 22.
		referencesDaikonMenuShipyard.LabelSpeedmax.Text=((datavehicle_aux.getVelocity()*2)+(datavehicle_aux.getExtravelocity()*2)).ToString();
		referencesDaikonMenuShipyard.ProgressBarSpeedmax.Value=(datavehicle_aux.getVelocity()*2)+(datavehicle_aux.getExtravelocity()*2);
		referencesDaikonMenuShipyard.ProgressBarSpeedmax.MaxValue=datavehicle_aux.getMaxVelocity()*2;
		
		referencesDaikonMenuShipyard.LabelAceleration.Text=((datavehicle_aux.getAceleration()*2)+(datavehicle_aux.getExtraaceleration()*2)).ToString();
		referencesDaikonMenuShipyard.ProgressBarAceleration.Value=(datavehicle_aux.getAceleration()*2)+(datavehicle_aux.getExtraaceleration()*2);
		referencesDaikonMenuShipyard.ProgressBarAceleration.MaxValue=datavehicle_aux.getMaxAceleration()*2;
		//Eventos de los Botones, Les decimos el tipo de Accion
		referencesDaikonMenuShipyard.ButtonBuyShip.GetComponent<MenuShipyardControllerButton>().vehicle=datavehicle_aux;
		referencesDaikonMenuShipyard.ButtonAddExtraHullShip.GetComponent<MenuShipyardControllerButton>().vehicle=datavehicle_aux;
		referencesDaikonMenuShipyard.ButtonAddExtraDamageShip.GetComponent<MenuShipyardControllerButton>().vehicle=datavehicle_aux;
		referencesDaikonMenuShipyard.ButtonAddExtraSpeedMaxShip.GetComponent<MenuShipyardControllerButton>().vehicle=datavehicle_aux;
		referencesDaikonMenuShipyard.ButtonAddExtraAcelerationShip.GetComponent<MenuShipyardControllerButton>().vehicle=datavehicle_aux;
		
		// Hidden by default and only made visible for unbought non-type-1 vehicles in the free
		// edition.
		referencesDaikonMenuShipyard.LabelOnlyAvailableFull.IsVisible=false;
		if(datavehicle_aux.getBuy()==false){
			//si tenemos credito
			if(GameDataCloud.getInstance().getCredits()-datavehicle_aux.getCredits()>=0)
			{
				// In the free edition, having enough credits is not sufficient: only type 1
				// vehicles get the buy button, and the others show the full-version label instead.
				if(SystemConfig.getInstance().getAppFree()){
					//Boton de comprar siempre Visible
					//en caso de que sea encesario mostrar el mensage de version completa
					if(datavehicle_aux.getTypeVehicle()!=1)referencesDaikonMenuShipyard.ButtonBuyShip.GetComponent<dfButton>().IsVisible=false;
					else referencesDaikonMenuShipyard.ButtonBuyShip.GetComponent<dfButton>().IsVisible=true;
					//just available in fully for Vehicle
					if(datavehicle_aux.getTypeVehicle()!=1)referencesDaikonMenuShipyard.LabelOnlyAvailableFull.IsVisible=true;
				}
				else referencesDaikonMenuShipyard.ButtonBuyShip.GetComponent<dfButton>().IsVisible=true;

			}else{
				//just available in fully for Vehicle
				if(SystemConfig.getInstance().getAppFree() && datavehicle_aux.getTypeVehicle()!=1)referencesDaikonMenuShipyard.LabelOnlyAvailableFull.IsVisible=true;
				//Boton no sera visible 
				//cuando es version free y ademas menor a versos avanzado
				//cuando es version free y es version free posterior al 5 avances y no tiene dinero
				if(SystemConfig.getInstance().getAppFree() && datavehicle_aux.getTypeVehicle()!=1 
				   || !SystemConfig.getInstance().getAppFree()){
					referencesDaikonMenuShipyard.ButtonBuyShip.GetComponent<dfButton>().IsVisible=false;}
				// Without the credits a type 1 vehicle of the free edition shows no buy button either.
				else referencesDaikonMenuShipyard.ButtonBuyShip.GetComponent<dfButton>().IsVisible=false;
			}
			
			//escondemos el resto de botones para mejorar
			referencesDaikonMenuShipyard.ButtonAddExtraHullShip.GetComponent<dfButton>().IsVisible=false;
			referencesDaikonMenuShipyard.ButtonAddExtraDamageShip.GetComponent<dfButton>().IsVisible=false;
			referencesDaikonMenuShipyard.ButtonAddExtraSpeedMaxShip.GetComponent<dfButton>().IsVisible=false;
			referencesDaikonMenuShipyard.ButtonAddExtraAcelerationShip.GetComponent<dfButton>().IsVisible=false;

		}else{
			//Si existe credito y no supero el maximo lo mostramos en caso no no mostrar el boton
			if(GameDataCloud.getInstance().getCredits()-datavehicle_aux.getCreditsLife()>=0 && datavehicle_aux.getLife()+datavehicle_aux.getExtralife()<datavehicle_aux.getMaxLife()){
				referencesDaikonMenuShipyard.ButtonAddExtraHullShip.GetComponent<dfButton>().IsVisible=true;
			}else referencesDaikonMenuShipyard.ButtonAddExtraHullShip.GetComponent<dfButton>().IsVisible=false;
			//Si existe credito y no supero el maximo lo mostramos en caso no no mostrar el boton
			if(GameDataCloud.getInstance().getCredits()-datavehicle_aux.getCreditsDanger()>=0 && datavehicle_aux.getDanger()+datavehicle_aux.getExtradanger()<datavehicle_aux.getMaxDanger()){
				referencesDaikonMenuShipyard.ButtonAddExtraDamageShip.GetComponent<dfButton>().IsVisible=true;
			}else referencesDaikonMenuShipyard.ButtonAddExtraDamageShip.GetComponent<dfButton>().IsVisible=false;
			//Si existe credito y no supero el maximo lo mostramos en caso no no mostrar el boton
			if(GameDataCloud.getInstance().getCredits()-datavehicle_aux.getCreditsVelocity()>=0 && datavehicle_aux.getVelocity()+datavehicle_aux.getExtravelocity()<datavehicle_aux.getMaxVelocity()){
				referencesDaikonMenuShipyard.ButtonAddExtraSpeedMaxShip.GetComponent<dfButton>().IsVisible=true;
			}else referencesDaikonMenuShipyard.ButtonAddExtraSpeedMaxShip.GetComponent<dfButton>().IsVisible=false;
			//Si existe credito y no supero el maximo lo mostramos en caso no no mostrar el boton
			if(GameDataCloud.getInstance().getCredits()-datavehicle_aux.getCreditsAceleration()>=0 && datavehicle_aux.getAceleration()+datavehicle_aux.getExtraaceleration()<datavehicle_aux.getMaxAceleration()){
				referencesDaikonMenuShipyard.ButtonAddExtraAcelerationShip.GetComponent<dfButton>().IsVisible=true;
			}else referencesDaikonMenuShipyard.ButtonAddExtraAcelerationShip.GetComponent<dfButton>().IsVisible=false;
			//escondemos el boton de comprar
			referencesDaikonMenuShipyard.ButtonBuyShip.GetComponent<dfButton>().IsVisible=false;
			//guardamos como seleccionado el vehiculo
			GameDataCloud.getInstance().setVehicle(datavehicle_aux.getVehicleid());
			//Salvamozs Los datos en el guardado de datos
			ManagerPlayerPrefs.getInstance().SaveData();
		}
		
		//Actualizando los campos de texto de nombre y creditos
		referencesDaikonMenuShipyard.LabelShip.Text=datavehicle_aux.getName();
		// Shows the vehicle's purchase price, not the player's balance.
		referencesDaikonMenuShipyard.LabelCredits.Text=datavehicle_aux.getCredits().ToString();
	}
}
