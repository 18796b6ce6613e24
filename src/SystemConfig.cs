using System;

/// <summary>
/// Configuracion de esta version del juego: edicion free, niveles, modos de desarrollo y la
/// direccion del servicio de ranking.
/// </summary>
public class SystemConfig {
	private static SystemConfig instance;

	public static SystemConfig getInstance(){
		if(instance==null)instance=new SystemConfig();
		return instance;
	}

	//Esta es la version free: la comprobacion de compra sigue siempre en vigor
	public bool getAppFree(){
		return true;
	}

	public int getMaxLevels(){
		return 8;
	}

	public bool getModeDeveloper(){
		return false;
	}

	public bool getModeDebug(){
		return false;
	}

	//Direccion del servicio de ranking: la variable de entorno RANKING_URL o este equipo
	public string getUrlRanking(){
		string url=Environment.GetEnvironmentVariable("RANKING_URL");
		if(string.IsNullOrEmpty(url))return "http://localhost:8080/";
		return url;
	}
}
