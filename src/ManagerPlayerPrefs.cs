/*
 * Copies GameDataCloud to and from Unity PlayerPrefs under fixed string keys. SaveData writes
 * every field plus each vehicle's bought flag and four extras, then flushes them with
 * PlayerPrefs.Save. LoadData reads each key, passing the value already held in GameDataCloud as
 * the default, so a key that was never written leaves that value as it is. Both methods reach
 * GameDataCloud through getInstance, and the first GameDataCloud.getInstance is what triggers
 * LoadData.
 */
using UnityEngine;

/// <summary>
/// Guarda todos los datos de GameDataCloud en PlayerPrefs y los vuelve a cargar; lo que no se
/// ha guardado nunca conserva su valor inicial.
/// </summary>
public class ManagerPlayerPrefs {
	private static ManagerPlayerPrefs instance;

	public static ManagerPlayerPrefs getInstance(){
		if(instance==null)instance=new ManagerPlayerPrefs();
		return instance;
	}

	/// <summary>
	/// Key names here must match LoadData exactly; if one side is renamed, the other reads that key
	/// as missing and keeps its default.
	/// </summary>
	public void SaveData(){
		GameDataCloud data=GameDataCloud.getInstance();
		PlayerPrefs.SetInt("level",data.getLevel());
		PlayerPrefs.SetInt("score",data.getScore());
		PlayerPrefs.SetInt("credits",data.getCredits());
		PlayerPrefs.SetInt("vehicle",data.getVehicle());
		PlayerPrefs.SetString("name",data.getName());
		PlayerPrefs.SetString("uuidplayerranking",data.getUuidplayerranking());
		PlayerPrefs.SetInt("signingoogle",data.getSigninGoogle());
		PlayerPrefs.SetInt("configurationsoundactive",data.getConfigurationSoundActive());
		PlayerPrefs.SetInt("configurationgraphicshightactive",data.getConfigurationGraphicsHightActive());
		PlayerPrefs.SetInt("totalenemy1deathaircraft",data.getTotalenemy1deathaircraft());
		PlayerPrefs.SetInt("totalenemy2deathaircraft",data.getTotalenemy2deathaircraft());
		PlayerPrefs.SetInt("totalenemy3deathaircraft",data.getTotalenemy3deathaircraft());
		PlayerPrefs.SetInt("totalenemy4deathaircraft",data.getTotalenemy4deathaircraft());
		PlayerPrefs.SetInt("totalenemy5deathaircraft",data.getTotalenemy5deathaircraft());
		PlayerPrefs.SetInt("totalenemy6deathaircraft",data.getTotalenemy6deathaircraft());
		//cada avion: comprado y sus mejoras
		foreach(ObjectVehicles vehicle in data.getmyListVehicles()){
			// Per-vehicle keys join "vehicle" and the id, for example id 3 gives vehicle3buy,
			// vehicle3extralife and so on. Ids must stay unique, or two vehicles would write to
			// the same keys.
			string key="vehicle"+vehicle.getVehicleid();
			// PlayerPrefs has no bool type, so bought is stored as 1 or 0.
			PlayerPrefs.SetInt(key+"buy",vehicle.getBuy()?1:0);
			PlayerPrefs.SetFloat(key+"extralife",vehicle.getExtralife());
			PlayerPrefs.SetFloat(key+"extradanger",vehicle.getExtradanger());
			PlayerPrefs.SetFloat(key+"extravelocity",vehicle.getExtravelocity());
			PlayerPrefs.SetFloat(key+"extraaceleration",vehicle.getExtraaceleration());
		}
		// Forces the write now instead of leaving it until the application quits.
		PlayerPrefs.Save();
	}

	/// <summary>
	/// Calling it again re-reads the stored values over any changes in GameDataCloud that SaveData
	/// has not written yet.
	/// </summary>
	public void LoadData(){
		GameDataCloud data=GameDataCloud.getInstance();
		// The current value is the fallback: with no "level" key saved, level stays 1.
		data.setLevel(PlayerPrefs.GetInt("level",data.getLevel()));
		data.setScore(PlayerPrefs.GetInt("score",data.getScore()));
		data.setCredits(PlayerPrefs.GetInt("credits",data.getCredits()));
		data.setVehicle(PlayerPrefs.GetInt("vehicle",data.getVehicle()));
		data.setName(PlayerPrefs.GetString("name",data.getName()));
		data.setUuidplayerranking(PlayerPrefs.GetString("uuidplayerranking",data.getUuidplayerranking()));
		data.setSigninGoogle(PlayerPrefs.GetInt("signingoogle",data.getSigninGoogle()));
		data.setConfigurationSoundActive(PlayerPrefs.GetInt("configurationsoundactive",data.getConfigurationSoundActive()));
		data.setConfigurationGraphicsHightActive(PlayerPrefs.GetInt("configurationgraphicshightactive",data.getConfigurationGraphicsHightActive()));
		data.setTotalenemy1deathaircraft(PlayerPrefs.GetInt("totalenemy1deathaircraft",data.getTotalenemy1deathaircraft()));
		data.setTotalenemy2deathaircraft(PlayerPrefs.GetInt("totalenemy2deathaircraft",data.getTotalenemy2deathaircraft()));
		data.setTotalenemy3deathaircraft(PlayerPrefs.GetInt("totalenemy3deathaircraft",data.getTotalenemy3deathaircraft()));
		data.setTotalenemy4deathaircraft(PlayerPrefs.GetInt("totalenemy4deathaircraft",data.getTotalenemy4deathaircraft()));
		data.setTotalenemy5deathaircraft(PlayerPrefs.GetInt("totalenemy5deathaircraft",data.getTotalenemy5deathaircraft()));
		data.setTotalenemy6deathaircraft(PlayerPrefs.GetInt("totalenemy6deathaircraft",data.getTotalenemy6deathaircraft()));
		foreach(ObjectVehicles vehicle in data.getmyListVehicles()){
			string key="vehicle"+vehicle.getVehicleid();
			// The fallback turns the current bool into 1 or 0, and only a stored 1 reads back as
			// bought; any other stored number gives false.
			vehicle.setBuy(PlayerPrefs.GetInt(key+"buy",vehicle.getBuy()?1:0)==1);
			// Extras are floats, so they round-trip through SetFloat and GetFloat. With no key
			// saved they keep their starting 0.
			vehicle.setExtralife(PlayerPrefs.GetFloat(key+"extralife",vehicle.getExtralife()));
			vehicle.setExtradanger(PlayerPrefs.GetFloat(key+"extradanger",vehicle.getExtradanger()));
			vehicle.setExtravelocity(PlayerPrefs.GetFloat(key+"extravelocity",vehicle.getExtravelocity()));
			vehicle.setExtraaceleration(PlayerPrefs.GetFloat(key+"extraaceleration",vehicle.getExtraaceleration()));
		}
	}
}
