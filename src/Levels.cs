using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Levels : MonoBehaviour {
	public GameObject geEnemy1Aircraft;
	public GameObject geEnemy2Aircraft;
	public GameObject geEnemy3Aircraft;
	public GameObject geEnemy4Aircraft;
	public GameObject geEnemy5Aircraft;
	public GameObject geEnemy6Aircraft;

	System.Random rand = new System.Random();//create a instance of class Random
	List<int> myListEnemies = new List<int>();
	int totalenemy1aircraft;
	int totalenemy2aircraft;
	int totalenemy3aircraft;
	int totalenemy4aircraft;
	int totalenemy5aircraft;
	int totalenemy6aircraft;
	int totalenemycarrier;
	int totalenemysubmarine;

	int enemy1aircraftinstantiate;
	int enemy2aircraftinstantiate;
	int enemy3aircraftinstantiate;
	int enemy4aircraftinstantiate;
	int enemy5aircraftinstantiate;
	int enemy6aircraftinstantiate;
	public int enemycarrierinstantiate;
	int enemysubmarineinstantiate;

	//Positionamento dos inimigos	
	GameObject[] EnemyPosition;
	
	//posição do player
	GameObject PlayerStartPosition;
	
	//player aircra manobravel
	public GameObject PlayerGEAircraftType1;
	public GameObject PlayerGEAircraftType2;
	public GameObject PlayerGEAircraftType3;
	public GameObject PlayerGEAircraftType4;
	public GameObject PlayerGEAircraftType5;
	public GameObject PlayerGEAircraftType6;
	GameObject Player;

	//skybox
	public Material dawnDuskSkybox;
	public Material daySkybox;
	public Material nightSkybox;
	
	GameObject PlayerShip;
	
	public static int totalenemies = 0;
	
	//controla o nivel do jogo
	GameController gGameController;
	
	int TotalPositionInstantiate;

	bool SendDataGoogle;

	private CallJava callJava;

	void Awake(){
		gGameController = GameController.getInstance();
	}
	void Start () {
		gGameController.setEnemytotaldeath(0);
		gGameController.setTotalenemy1deathaircraft(0);
		gGameController.setTotalenemy2deathaircraft(0);
		gGameController.setTotalenemy3deathaircraft(0);
		gGameController.setTotalenemy4deathaircraft(0);
		gGameController.setTotalenemy5deathaircraft(0);
		gGameController.setTotalenemy6deathaircraft(0);
		
		gGameController.setPlayerlife(1);
		gGameController.setPlayerlifestart(1);
		gGameController.setGameOver(false);
		gGameController.setisWin(false);
		gGameController.setGamePause(false);
		gGameController.setScore(0);
		gGameController.setEnemy1deathaircraft(true);
		gGameController.setEnemy2deathaircraft(true);
		gGameController.setEnemy3deathaircraft(true);
		gGameController.setEnemy4deathaircraft(true);
		gGameController.setEnemy5deathaircraft(true);
		gGameController.setEnemy6deathaircraft(true);
		gGameController.setEnemyCarrierdeath(true);
		gGameController.setEnemySubmarinedeath(true);
		
		gGameController.setTotalActualShipsInstantiate(0);
		
		GameObject GESunAux = GameObject.Find("Sun");

		//Load callJava
		GameObject gameCenterAndroid;
		gameCenterAndroid = GameObject.Find("GameCenterAndroid");
		if(gameCenterAndroid != null){
			callJava = gameCenterAndroid.GetComponent<CallJava>();
		}
		//fim callJava
		
		ObjectVehicles myObjectVehicles = GameDataCloud.getInstance().getmyDataVehicle(GameDataCloud.getInstance().getVehicle());

		switch (myObjectVehicles.getVehicleid()){
		case 1:
			Player = PlayerGEAircraftType1;
			break;
		case 2:
			Player = PlayerGEAircraftType2;
			break;
		case 3:
			Player = PlayerGEAircraftType3;
			break;
		case 4:
			Player = PlayerGEAircraftType4;
			break;
		case 5:
			Player = PlayerGEAircraftType5;
			break;
		case 6:
			Player = PlayerGEAircraftType6;
			break;
		default:
			Player = PlayerGEAircraftType1;
			break;
		}

		if(!Application.loadedLevelName.Equals("SceneGameMultiplayer")){
			switch (gGameController.getGamelevelselected()) {
			case 1:
				// posição do player
				PlayerStartPosition = GameObject.FindGameObjectWithTag("playerstartpositiona");
				if (PlayerStartPosition != null) {
					PlayerShip = Instantiate (Player, PlayerStartPosition.transform.position, PlayerStartPosition.transform.rotation) as GameObject;
				}

				//Positionamento dos inimigos
				EnemyPosition = GameObject.FindGameObjectsWithTag ("enemy1positiona");
				
				//configuraação dos inimigos que tem que ser destruido para passar de nivel e criar os inimigos
				myListEnemies.Add(1);
				totalenemy1aircraft = 3;
				totalenemy2aircraft = 0;
				totalenemy3aircraft = 0;
				totalenemy4aircraft = 0;
				totalenemy5aircraft = 0;
				totalenemy6aircraft = 0;
				totalenemycarrier = 0;
				totalenemysubmarine = 0;
				
				RenderSettings.skybox = daySkybox;

				if(GameDataCloud.getInstance().getConfigurationGraphicsHightActive() == 1){
					//ocea
					LoadOcean(0);
				}else{
					if(GEWaterDay != null){
						//agua
						Instantiate(GEWaterDay);
					}
				}
				//para criar os inimigos eh chamado uma funcao StartEnemies
				StartCoroutine(StartEnemies(5));
				break;
			case 2:
				
				// posição do player
				PlayerStartPosition = GameObject.FindGameObjectWithTag("playerstartpositionb");
				if (PlayerStartPosition != null) {
					PlayerShip = Instantiate (Player, PlayerStartPosition.transform.position, PlayerStartPosition.transform.rotation) as GameObject;
				}
				
				//Positionamento dos inimigos
				EnemyPosition = GameObject.FindGameObjectsWithTag ("enemy1positionb");
				
				//configuraação dos inimigos que tem que ser destruido para passar de nivel
				totalenemy1aircraft = 5;
				totalenemy2aircraft = 0;
				totalenemy3aircraft = 0;
				totalenemy4aircraft = 0;
				totalenemy5aircraft = 0;
				totalenemy6aircraft = 0;
				totalenemycarrier = 0;
				totalenemysubmarine = 0;
				
				//criação dos possiveis inimigos que podem ser criados
				myListEnemies.Add(1);
				RenderSettings.skybox = daySkybox;
				if(GameDataCloud.getInstance().getConfigurationGraphicsHightActive() == 1){
					//ocea
					LoadOcean(1);
				}else{
					if(GEWaterDay != null){
						//agua
						Instantiate(GEWaterDay);
					}
				}
				//para criar os inimigos eh chamado uma funcao StartEnemies
				StartCoroutine(StartEnemies(5));
				break;
			case 3:
				// posição do player
				PlayerStartPosition = GameObject.FindGameObjectWithTag("playerstartpositiona");
				if (PlayerStartPosition != null) {
					PlayerShip = Instantiate (Player, PlayerStartPosition.transform.position, PlayerStartPosition.transform.rotation) as GameObject;
				}
				
				//Positionamento dos inimigos
				EnemyPosition = GameObject.FindGameObjectsWithTag ("enemy1positiona");
				
				//configuraação dos inimigos que tem que ser destruido para passar de nivel
				totalenemy1aircraft = 3;
				totalenemy2aircraft = 0;
				totalenemy3aircraft = 0;
				totalenemy4aircraft = 0;
				totalenemy5aircraft = 2;
				totalenemy6aircraft = 0;
				totalenemycarrier = 0;
				totalenemysubmarine = 0;
				
				//criação dos possiveis inimigos que podem ser criados
				myListEnemies.Add(1);
				myListEnemies.Add(5);
				RenderSettings.skybox = nightSkybox;
				
				if(GameDataCloud.getInstance().getConfigurationGraphicsHightActive() == 1){
					//ocea
					LoadOcean(0);
				}else{
					if(GEWaterNight != null){
						//agua
						Instantiate(GEWaterNight);
					}
				}
				//para criar os inimigos eh chamado uma funcao StartEnemies
				StartCoroutine(StartEnemies(5));
				break;
			case 4:
				// posição do player
				PlayerStartPosition = GameObject.FindGameObjectWithTag("playerstartpositionb");
				if (PlayerStartPosition != null) {
					PlayerShip = Instantiate (Player, PlayerStartPosition.transform.position, PlayerStartPosition.transform.rotation) as GameObject;
				}
				
				//Positionamento dos inimigos
				EnemyPosition = GameObject.FindGameObjectsWithTag ("enemy1positionb");
				
				//configuraação dos inimigos que tem que ser destruido para passar de nivel
				totalenemy1aircraft = 3;
				totalenemy2aircraft = 0;
				totalenemy3aircraft = 0;
				totalenemy4aircraft = 1;
				totalenemy5aircraft = 2;
				totalenemy6aircraft = 0;
				totalenemycarrier = 0;
				totalenemysubmarine = 0;
				
				//criação dos possiveis inimigos que podem ser criados
				myListEnemies.Add(1);
				myListEnemies.Add(4);
				myListEnemies.Add(5);
				RenderSettings.skybox = nightSkybox;
				if(GameDataCloud.getInstance().getConfigurationGraphicsHightActive() == 1){
					//ocea
					LoadOcean(1);
				}else{
					if(GEWaterNight != null){
						//agua
						Instantiate(GEWaterNight);
					}
				}
				//para criar os inimigos eh chamado uma funcao StartEnemies
				StartCoroutine(StartEnemies(5));
				break;
			case 5:
				// posição do player
				PlayerStartPosition = GameObject.FindGameObjectWithTag("playerstartpositiona");
				if (PlayerStartPosition != null) {
					PlayerShip = Instantiate (Player, PlayerStartPosition.transform.position, PlayerStartPosition.transform.rotation) as GameObject;
				}
				
				//Positionamento dos inimigos
				EnemyPosition = GameObject.FindGameObjectsWithTag ("enemy1positiona");
				
				//configuraação dos inimigos que tem que ser destruido para passar de nivel
				totalenemy1aircraft = 10;
				totalenemy2aircraft = 0;
				totalenemy3aircraft = 0;
				totalenemy4aircraft = 0;
				totalenemy5aircraft = 0;
				totalenemy6aircraft = 1;
				totalenemycarrier = 0;
				totalenemysubmarine = 0;
				
				//criação dos possiveis inimigos que podem ser criados
				myListEnemies.Add(1);
				myListEnemies.Add(6);
				RenderSettings.skybox = dawnDuskSkybox;
				
				if(GameDataCloud.getInstance().getConfigurationGraphicsHightActive() == 1){
					//ocea
					LoadOcean(0);
				}else{
					//agua
					if(GEWaterDay != null){
						Instantiate(GEWaterDay);
					}
				}
				//para criar os inimigos eh chamado uma funcao StartEnemies
				StartCoroutine(StartEnemies(5));
				break;
			case 6:
				// posição do player
				PlayerStartPosition = GameObject.FindGameObjectWithTag("playerstartpositionb");
				if (PlayerStartPosition != null) {
					PlayerShip = Instantiate (Player, PlayerStartPosition.transform.position, PlayerStartPosition.transform.rotation) as GameObject;
				}
				
				//Positionamento dos inimigos
				EnemyPosition = GameObject.FindGameObjectsWithTag ("enemy1positionb");
				
				//configuraação dos inimigos que tem que ser destruido para passar de nivel
				totalenemy1aircraft = 5;
				totalenemy2aircraft = 0;
				totalenemy3aircraft = 0;
				totalenemy4aircraft = 0;
				totalenemy5aircraft = 0;
				totalenemy6aircraft = 10;
				totalenemysubmarine = 1;
				totalenemycarrier = 1;
				
				//criação dos possiveis inimigos que podem ser criados
				myListEnemies.Add(1);
				myListEnemies.Add(6);
				RenderSettings.skybox = dawnDuskSkybox;
				
				if(GameDataCloud.getInstance().getConfigurationGraphicsHightActive() == 1){
					//ocea
					LoadOcean(1);
				}else{
					//agua
					if(GEWaterDay != null){
						Instantiate(GEWaterDay);
					}
				}
				//para criar os inimigos eh chamado uma funcao StartEnemies
				StartCoroutine(StartEnemies(5));
				break;
			case 7:
				// posição do player
				PlayerStartPosition = GameObject.FindGameObjectWithTag("playerstartpositiona");
				if (PlayerStartPosition != null) {
					PlayerShip = Instantiate (Player, PlayerStartPosition.transform.position, PlayerStartPosition.transform.rotation) as GameObject;
				}
				
				//Positionamento dos inimigos
				EnemyPosition = GameObject.FindGameObjectsWithTag ("enemy1positiona");
				
				//configuraação dos inimigos que tem que ser destruido para passar de nivel
				totalenemy1aircraft = 2;
				totalenemy2aircraft = 1;
				totalenemy3aircraft = 0;
				totalenemysubmarine = 0;
				totalenemycarrier = 1;
				
				myListEnemies.Add(1);
				myListEnemies.Add(2);
				if(GESunAux != null){
					GESunAux.SetActive (false);
				}
				RenderSettings.skybox = nightSkybox;
				
				if(GameDataCloud.getInstance().getConfigurationGraphicsHightActive() == 1){
					//ocea
					LoadOcean(1);
				}else{
					//agua
					if(GEWaterNight != null){
						Instantiate(GEWaterNight);
					}
				}
				//para criar os inimigos eh chamado uma funcao StartEnemies
				StartCoroutine(StartEnemies(5));
				break;
			case 8:
				// posição do player
				PlayerStartPosition = GameObject.FindGameObjectWithTag("playerstartpositionb");
				if (PlayerStartPosition != null) {
					PlayerShip = Instantiate (Player, PlayerStartPosition.transform.position, PlayerStartPosition.transform.rotation) as GameObject;
				}
				
				//Positionamento dos inimigos
				EnemyPosition = GameObject.FindGameObjectsWithTag ("enemy1positionb");
				
				//configuraação dos inimigos que tem que ser destruido para passar de nivel
				totalenemy1aircraft = 0;
				totalenemy2aircraft = 2;
				totalenemy3aircraft = 0;
				totalenemysubmarine = 3;
				totalenemycarrier = 0;
				
				myListEnemies.Add(2);
				//para criar os inimigos eh chamado uma funcao StartEnemies
				StartCoroutine(StartEnemies(5));
				RenderSettings.skybox = dawnDuskSkybox;
				if(GameDataCloud.getInstance().getConfigurationGraphicsHightActive() == 1){
					//ocea
					LoadOcean(2);
				}else{
					//agua
					if(GEWaterDay != null){
						Instantiate(GEWaterDay);
					}
				}
				break;
			default:
				// posição do player
				PlayerStartPosition = GameObject.FindGameObjectWithTag("playerstartpositiona");
				if (PlayerStartPosition != null) {
					PlayerShip = Instantiate (Player, PlayerStartPosition.transform.position, PlayerStartPosition.transform.rotation) as GameObject;
				}
				
				//Positionamento dos inimigos
				EnemyPosition = GameObject.FindGameObjectsWithTag ("enemy1positiona");
				
				//configuraação dos inimigos que tem que ser destruido para passar de nivel
				totalenemy1aircraft = 0;
				totalenemy2aircraft = 0;
				totalenemy3aircraft = 0;
				totalenemy4aircraft = 0;
				totalenemy5aircraft = 0;
				totalenemy6aircraft = 4;
				totalenemysubmarine = 0;
				totalenemycarrier = 0;
				
				myListEnemies.Add(6);
				//para criar os inimigos eh chamado uma funcao StartEnemies
				StartCoroutine(StartEnemies(5));
				if(GEWaterDay != null){
					Instantiate(GEWaterDay);
				}
				RenderSettings.skybox = daySkybox;
				break;
			}
		}else{
			// posição do player
			PlayerStartPosition = GameObject.FindGameObjectWithTag("playerstartpositiona");
			if (PlayerStartPosition != null) {
				PlayerShip = Instantiate (Player, PlayerStartPosition.transform.position, PlayerStartPosition.transform.rotation) as GameObject;
			}
			
			//Positionamento dos inimigos
			EnemyPosition = GameObject.FindGameObjectsWithTag ("enemy1positiona");
			
			//configuraação dos inimigos que tem que ser destruido para passar de nivel
			totalenemy1aircraft = 99;
			totalenemy2aircraft = 99;
			totalenemy3aircraft = 99;
			totalenemy4aircraft = 99;
			totalenemy5aircraft = 99;
			totalenemy6aircraft = 99;
			totalenemysubmarine = 0;
			totalenemycarrier = 0;
			myListEnemies.Add(1);
			myListEnemies.Add(2);
			myListEnemies.Add(3);
			myListEnemies.Add(4);
			myListEnemies.Add(5);
			myListEnemies.Add(6);
			RenderSettings.skybox = daySkybox;
		}
		
		totalenemies = (totalenemy1aircraft + totalenemy2aircraft + totalenemy3aircraft + totalenemy4aircraft + totalenemy5aircraft + totalenemy6aircraft + totalenemycarrier + totalenemysubmarine);
		
		gGameController.setPlayerlifestart((myObjectVehicles.getLife() * 100) + (myObjectVehicles.getExtralife() * 100));
		gGameController.setPlayerlife((myObjectVehicles.getLife() * 100) + (myObjectVehicles.getExtralife() * 100));
		
		//Google analytics
		GAEvent myGAEvent = new GAEvent (Application.platform.ToString(), "SceneLevel" + gGameController.getGamelevelselected().ToString() + ";" + GameDataCloud.getInstance().getVehicle());
		if (myGAEvent != null && GoogleAnalytics.instance != null){
			GoogleAnalytics.instance.Add(myGAEvent);
			GoogleAnalytics.instance.Dispatch();
		}
		//End Google Analytics
	
	}
	public GameObject GEOceanEasy;
	public GameObject GEOceanMedium;
	public GameObject GEOceanHard;
	public GameObject GEOceanStorm;

	public GameObject GEWaterDay;
	public GameObject GEWaterNight;
	
	bool oceanLoad;
	GameObject InstantiateOcean;

	private void LoadOcean(int type){
		//carrega ocean
		oceanLoad = true;
		switch (type){
		case 0:
			if(GEOceanEasy != null){
				InstantiateOcean = Instantiate(GEOceanEasy) as GameObject;
			}
			break;
		case 1:
			if(GEOceanMedium != null){
				InstantiateOcean = Instantiate(GEOceanMedium) as GameObject;
			}
		break;
		case 2:
			if(GEOceanHard != null){
				InstantiateOcean = Instantiate(GEOceanHard) as GameObject;
			}
			break;
		case 3:
			if(GEOceanStorm != null){
				InstantiateOcean = Instantiate(GEOceanStorm) as GameObject;
			}
			break;
		}
		if(InstantiateOcean != null){
			InstantiateOcean.name = "Ocean";
		}
	}
	
	void Update () {
		if (!gGameController.getisWin() && !gGameController.getGameOver()) {
			if (((gGameController.getEnemy1deathaircraft() == true) && (enemy1aircraftinstantiate < totalenemy1aircraft))
								|| ((gGameController.getEnemy2deathaircraft() == true) && (enemy2aircraftinstantiate < totalenemy2aircraft))
								|| ((gGameController.getEnemy3deathaircraft() == true) && (enemy3aircraftinstantiate < totalenemy3aircraft))
								|| ((gGameController.getEnemy4deathaircraft() == true) && (enemy4aircraftinstantiate < totalenemy4aircraft))
								|| ((gGameController.getEnemy5deathaircraft() == true) && (enemy5aircraftinstantiate < totalenemy5aircraft))
								|| ((gGameController.getEnemy6deathaircraft() == true) && (enemy6aircraftinstantiate < totalenemy6aircraft))
								|| ((gGameController.getEnemyCarrierdeath() == true) && (enemycarrierinstantiate < totalenemycarrier))
								|| ((gGameController.getEnemySubmarinedeath() == true) && (enemysubmarineinstantiate < totalenemysubmarine))) {
							if(gGameController.getTotalActualShipsInstantiate() < TotalPositionInstantiate){
								//eh criado uma numeração extra que controla o numero maximo de ships, para que quando eu destrua uma ship eu possa criar mais outra no lugar.
								//tambem eh usado para que o jogador possa localizar as ship, de uma certa altitude q seja possivel vê-las
								//usa a totalActualShipsInstantiate para ver o total de ships atual

								//para cada ponto no nivel eh criado um inimigo aleatorio
								foreach (GameObject enemyposition in EnemyPosition) {
									if (((gGameController.getEnemy1deathaircraft() == true) && (enemy1aircraftinstantiate < totalenemy1aircraft))
											|| ((gGameController.getEnemy2deathaircraft() == true) && (enemy2aircraftinstantiate < totalenemy2aircraft))
											|| ((gGameController.getEnemy3deathaircraft() == true) && (enemy3aircraftinstantiate < totalenemy3aircraft))
											|| ((gGameController.getEnemy4deathaircraft() == true) && (enemy4aircraftinstantiate < totalenemy4aircraft))
											|| ((gGameController.getEnemy5deathaircraft() == true) && (enemy5aircraftinstantiate < totalenemy5aircraft))
											|| ((gGameController.getEnemy6deathaircraft() == true) && (enemy6aircraftinstantiate < totalenemy6aircraft))
											|| ((gGameController.getEnemyCarrierdeath() == true) && (enemycarrierinstantiate < totalenemycarrier))
											|| ((gGameController.getEnemySubmarinedeath() == true) && (enemysubmarineinstantiate < totalenemysubmarine))) {
										
										if(gGameController.getTotalActualShipsInstantiate() < TotalPositionInstantiate && myListEnemies.Count > 0){
											//escolha entre os types de ship possiveis que eu passei no inspector...
											int random = rand.Next(0, myListEnemies.Count); //cria um random de 0 até a lista inteira
											RandomStartEnemys(myListEnemies[random], enemyposition);
										}
									}
								}
							}
				}
		}

		if ((gGameController.getEnemy1deathaircraft() == true) && (gGameController.getEnemy2deathaircraft() == true) && (gGameController.getEnemy3deathaircraft() == true) && (gGameController.getEnemy4deathaircraft() == true) && (gGameController.getEnemy5deathaircraft() == true) && (gGameController.getEnemy6deathaircraft() == true) && (gGameController.getEnemyCarrierdeath() == true) && (gGameController.getEnemySubmarinedeath() == true) && (gGameController.getEnemytotaldeath() == totalenemies)) {
			//chama a win
			gGameController.setisWin(true);		
		}

		if(gGameController.getisWin() || gGameController.getGameOver()){
			if(!SendDataGoogle){
				SendDataGameCenterShipsDestroyers();
			}
			SendDataGoogle = true;
		}
	}

	public bool getNewEnemysInstantiate(){
		if (((gGameController.getEnemy1deathaircraft() == true) && (enemy1aircraftinstantiate < totalenemy1aircraft))
			|| ((gGameController.getEnemy2deathaircraft() == true) && (enemy2aircraftinstantiate < totalenemy2aircraft))
			|| ((gGameController.getEnemy3deathaircraft() == true) && (enemy3aircraftinstantiate < totalenemy3aircraft))
			|| ((gGameController.getEnemy4deathaircraft() == true) && (enemy4aircraftinstantiate < totalenemy4aircraft))
			|| ((gGameController.getEnemy5deathaircraft() == true) && (enemy5aircraftinstantiate < totalenemy5aircraft))
			|| ((gGameController.getEnemy6deathaircraft() == true) && (enemy6aircraftinstantiate < totalenemy6aircraft))
			|| ((gGameController.getEnemyCarrierdeath() == true) && (enemycarrierinstantiate < totalenemycarrier))
			|| ((gGameController.getEnemySubmarinedeath() == true) && (enemysubmarineinstantiate < totalenemysubmarine))) {
			return true;
		}
		return false;
	}


	IEnumerator StartEnemies(float seconds)
	{
		//esperar X tempo para criar os inimigos
		yield return new WaitForSeconds(seconds);
		foreach (GameObject enemyposition in EnemyPosition) {
			if (myListEnemies.Count > 0) {
				int random = rand.Next(0, myListEnemies.Count);
				RandomStartEnemys(myListEnemies[random], enemyposition);
			}
			TotalPositionInstantiate++;
		}
		//avisa ao player que eles podem usar o radar com as ships instanciadas
		if(PlayerShip != null){
			PlayerShip.GetComponent<Radar>().StartShips();
		}
	}

	void RandomStartEnemys(int enemyType, GameObject enemyposition){
		//para cada ship que tem na list se criar a ship e mover para a proxima ship		
		switch (enemyType) {
		case 1:
			GameObject GEInstantiateEnemy1 = Instantiate (geEnemy1Aircraft, enemyposition.transform.position, enemyposition.transform.rotation) as GameObject;
			if(oceanLoad){	LoadPreferenceOceanEnemy(GEInstantiateEnemy1);				}
			enemy1aircraftinstantiate++;
			gGameController.setTotalActualShipsInstantiate(gGameController.getTotalActualShipsInstantiate() + 1);
			if (enemy1aircraftinstantiate >= totalenemy1aircraft) {
				myListEnemies.Remove(1);
			}
			break;
		case 2:
			GameObject GEInstantiateEnemy2 = Instantiate (geEnemy2Aircraft, enemyposition.transform.position, enemyposition.transform.rotation) as GameObject;
			if(oceanLoad){	LoadPreferenceOceanEnemy(GEInstantiateEnemy2);				}
			enemy2aircraftinstantiate++;
			gGameController.setTotalActualShipsInstantiate(gGameController.getTotalActualShipsInstantiate() + 1);
			if (enemy2aircraftinstantiate >= totalenemy2aircraft) {
				//removendo da lista eh pq ela nao deve ser criado mais objetos
				myListEnemies.Remove(2);
			}
			break;
		case 3:
			GameObject GEInstantiateEnemy3 = Instantiate (geEnemy3Aircraft, enemyposition.transform.position, enemyposition.transform.rotation) as GameObject;
			if(oceanLoad){	LoadPreferenceOceanEnemy(GEInstantiateEnemy3);				}
			enemy3aircraftinstantiate++;
			gGameController.setTotalActualShipsInstantiate(gGameController.getTotalActualShipsInstantiate() + 1);
			if (enemy3aircraftinstantiate >= totalenemy3aircraft) {
				myListEnemies.Remove(3);
			}
			break;
		case 4:
			GameObject GEInstantiateEnemy4 = Instantiate (geEnemy4Aircraft, enemyposition.transform.position, enemyposition.transform.rotation) as GameObject;
			if(oceanLoad){	LoadPreferenceOceanEnemy(GEInstantiateEnemy4);				}
			enemy4aircraftinstantiate++;
			gGameController.setTotalActualShipsInstantiate(gGameController.getTotalActualShipsInstantiate() + 1);
			if (enemy4aircraftinstantiate >= totalenemy4aircraft) {
				myListEnemies.Remove(4);
			}
			break;
		case 5:
			GameObject GEInstantiateEnemy5 = Instantiate (geEnemy5Aircraft, enemyposition.transform.position, enemyposition.transform.rotation) as GameObject;
			if(oceanLoad){	LoadPreferenceOceanEnemy(GEInstantiateEnemy5);				}
			enemy5aircraftinstantiate++;
			gGameController.setTotalActualShipsInstantiate(gGameController.getTotalActualShipsInstantiate() + 1);
			if (enemy5aircraftinstantiate >= totalenemy5aircraft) {
				myListEnemies.Remove(5);
			}
			break;
		case 6:
			GameObject GEInstantiateEnemy6 = Instantiate (geEnemy6Aircraft, enemyposition.transform.position, enemyposition.transform.rotation) as GameObject;
			if(oceanLoad){	LoadPreferenceOceanEnemy(GEInstantiateEnemy6);				}
			enemy6aircraftinstantiate++;
			gGameController.setTotalActualShipsInstantiate(gGameController.getTotalActualShipsInstantiate() + 1);
			if (enemy6aircraftinstantiate >= totalenemy6aircraft) {
				myListEnemies.Remove(6);
			}
			break;
		}
	}

	void LoadPreferenceOceanEnemy(GameObject GEInstantiateEnemy){
	}

	public void StartMultiplayerEnemies(){
		StartCoroutine(StartEnemies(5));
	}
	
	void SendDataGameCenterShipsDestroyers(){
		if(callJava != null){
			#if UNITY_ANDROID
			if(CallJava.signin_google){
				if(gGameController.getTotalenemy1deathaircraft() != 0){
					callJava.SendDataIncrementArchivement(CallJava.vkey_achievementenemylv1CorvetteBronze, gGameController.getTotalenemy1deathaircraft().ToString());
					callJava.SendDataIncrementArchivement(CallJava.vkey_achievementenemylv1CorvetteGold, gGameController.getTotalenemy1deathaircraft().ToString());
				}
				if(gGameController.getTotalenemy2deathaircraft() != 0){
					callJava.SendDataIncrementArchivement(CallJava.vkey_achievementenemylv1BattleshipBronze, gGameController.getTotalenemy2deathaircraft().ToString());
					callJava.SendDataIncrementArchivement(CallJava.vkey_achievementenemylv1BattleshipGold, gGameController.getTotalenemy2deathaircraft().ToString());
				}
				if(gGameController.getTotalenemy3deathaircraft() != 0){
					callJava.SendDataIncrementArchivement(CallJava.vkey_achievementenemylv1DestroyerBronze, gGameController.getTotalenemy3deathaircraft().ToString());
					callJava.SendDataIncrementArchivement(CallJava.vkey_achievementenemylv1DestroyerGold, gGameController.getTotalenemy3deathaircraft().ToString());
				}
			}
			#endif
		}
	}
}
