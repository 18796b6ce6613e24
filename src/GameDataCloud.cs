/*
 * Keeps the player's saved profile in one shared object. The first getInstance call builds it with
 * the defaults below, then asks ManagerPlayerPrefs to overwrite them with whatever PlayerPrefs
 * holds. LoadData reaches this class through getInstance again, which by then returns the stored
 * object, so the load does not build a second one. The vehicle list is built once per instance and
 * handed out by reference, so changes made to a vehicle (bought, extras) stay in that shared list
 * until SaveData writes them.
 */
using System.Collections.Generic;

/// <summary>
/// Datos guardados del jugador: progreso, creditos, avion elegido, ranking, ajustes, enemigos
/// destruidos y los seis aviones. Al primer uso carga lo guardado con ManagerPlayerPrefs.
/// </summary>
public class GameDataCloud {
	private static GameDataCloud instance;

	/// <summary>
	/// level and vehicle both start at 1, and vehicle 1 is the F18, the only entry constructed as
	/// bought; these values stay when PlayerPrefs has no saved key.
	/// </summary>
	private int level=1;
	private int score=0;
	private int credits=0;
	private int vehicle=1;
	private string name="";
	private string uuidplayerranking="";
	/// <summary>
	/// These settings are ints rather than bools because they are saved with SetInt; sound starts
	/// on (1), high graphics off (0), and Tutorial treats only 1 as sound on.
	/// </summary>
	private int signingoogle=0;
	private int configurationsoundactive=1;
	private int configurationgraphicshightactive=0;

	/// <summary>
	/// Totals over all play, which WebServiceController sends as f18, f22, f86, mig29, su35 and
	/// drone for types 1 to 6.
	/// </summary>
	private int totalenemy1deathaircraft=0;
	private int totalenemy2deathaircraft=0;
	private int totalenemy3deathaircraft=0;
	private int totalenemy4deathaircraft=0;
	private int totalenemy5deathaircraft=0;
	private int totalenemy6deathaircraft=0;

	//Los seis aviones: id, nombre, tipo, comprado, precio, vida, ataque, velocidad, aceleracion
	private List<ObjectVehicles> myListVehicles=new List<ObjectVehicles>{
		new ObjectVehicles(1,"F18",1,true,0,1f,0.1f,8f,2f),
		new ObjectVehicles(2,"F22",1,false,500,1.2f,0.1f,9f,2.4f),
		new ObjectVehicles(3,"F86",1,false,1000,1.4f,0.15f,10f,2.8f),
		new ObjectVehicles(4,"Mig29",2,false,2000,1.2f,0.15f,10f,2.8f),
		new ObjectVehicles(5,"Su35",2,false,3000,1.6f,0.15f,10f,3.2f),
		new ObjectVehicles(6,"Drone",2,false,4000,1f,0.15f,11f,3.6f)
	};

	public static GameDataCloud getInstance(){
		if(instance==null){
			// The field is assigned before LoadData runs, so the getInstance call inside LoadData
			// finds this object instead of creating another.
			instance=new GameDataCloud();
			//Cargamos los datos guardados
			ManagerPlayerPrefs.getInstance().LoadData();
		}
		return instance;
	}

	public int getLevel(){ return level; }
	public void setLevel(int level){ this.level=level; }

	public int getScore(){ return score; }
	public void setScore(int score){ this.score=score; }

	public int getCredits(){ return credits; }
	public void setCredits(int credits){ this.credits=credits; }

	public int getVehicle(){ return vehicle; }
	public void setVehicle(int vehicle){ this.vehicle=vehicle; }

	public string getName(){ return name; }
	public void setName(string name){ this.name=name; }

	public string getUuidplayerranking(){ return uuidplayerranking; }
	public void setUuidplayerranking(string uuidplayerranking){ this.uuidplayerranking=uuidplayerranking; }

	public int getSigninGoogle(){ return signingoogle; }
	public void setSigninGoogle(int signingoogle){ this.signingoogle=signingoogle; }

	public int getConfigurationSoundActive(){ return configurationsoundactive; }
	public void setConfigurationSoundActive(int active){ configurationsoundactive=active; }

	public int getConfigurationGraphicsHightActive(){ return configurationgraphicshightactive; }
	public void setConfigurationGraphicsHightActive(int active){ configurationgraphicshightactive=active; }

	public int getTotalenemy1deathaircraft(){ return totalenemy1deathaircraft; }
	public void setTotalenemy1deathaircraft(int total){ totalenemy1deathaircraft=total; }
	public int getTotalenemy2deathaircraft(){ return totalenemy2deathaircraft; }
	public void setTotalenemy2deathaircraft(int total){ totalenemy2deathaircraft=total; }
	public int getTotalenemy3deathaircraft(){ return totalenemy3deathaircraft; }
	public void setTotalenemy3deathaircraft(int total){ totalenemy3deathaircraft=total; }
	public int getTotalenemy4deathaircraft(){ return totalenemy4deathaircraft; }
	public void setTotalenemy4deathaircraft(int total){ totalenemy4deathaircraft=total; }
	public int getTotalenemy5deathaircraft(){ return totalenemy5deathaircraft; }
	public void setTotalenemy5deathaircraft(int total){ totalenemy5deathaircraft=total; }
	public int getTotalenemy6deathaircraft(){ return totalenemy6deathaircraft; }
	public void setTotalenemy6deathaircraft(int total){ totalenemy6deathaircraft=total; }

	/// <summary>
	/// Returns the list itself, not a copy, so a vehicle changed through it is the same one
	/// SaveData later writes.
	/// </summary>
	public List<ObjectVehicles> getmyListVehicles(){ return myListVehicles; }

	//El avion con ese id
	public ObjectVehicles getmyDataVehicle(int vehicleid){
		// A linear search over the list; an id with no match, such as 0 or 7, falls through to
		// null.
		foreach(ObjectVehicles myvehicle in myListVehicles){
			if(myvehicle.getVehicleid()==vehicleid)return myvehicle;
		}
		return null;
	}
}
