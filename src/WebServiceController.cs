using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

/// <summary>
/// Cliente del servicio web de ranking. Las peticiones no bloquean el frame: una corrutina espera
/// la respuesta y la entrega al que la pidio con Request en el hilo del juego.
/// </summary>
public class WebServiceController : MonoBehaviour {

	public enum RespuestaHTTP {respuestaHTTPOK = 200};

	//Operaciones que recibe Request
	public const int operationPostRanking = 5;
	private const int operationGetRanking = 7;

	private static WebServiceController instance;
	private static HttpClient httpClient = new HttpClient();

	public static WebServiceController getInstance(){
		if(instance==null){
			GameObject geWebService = new GameObject("WebServiceController");
			DontDestroyOnLoad(geWebService);
			instance=geWebService.AddComponent<WebServiceController>();
		}
		return instance;
	}

	//Alta del jugador en el ranking: el servicio responde su uuid
	public void sendPostRanking(WebServiceInterface webServiceInterface){
		StartCoroutine(SendRequest(HttpMethod.Post, "ranking", webServiceInterface, operationPostRanking));
	}

	//Actualiza la fila del jugador; nadie espera la respuesta
	public void sendPutRanking(string uuid){
		httpClient.PutAsync(SystemConfig.getInstance().getUrlRanking()+"ranking/"+uuid, FormRanking());
	}

	public void sendGetRankingTotalScore(WebServiceInterface webServiceInterface){
		StartCoroutine(SendRequest(HttpMethod.Get, "ranking?order=score", webServiceInterface, operationGetRanking));
	}

	public void sendGetRankingTotalDestroyF18(WebServiceInterface webServiceInterface){
		StartCoroutine(SendRequest(HttpMethod.Get, "ranking?order=f18", webServiceInterface, operationGetRanking));
	}

	public void sendGetRankingTotalDestroyF22(WebServiceInterface webServiceInterface){
		StartCoroutine(SendRequest(HttpMethod.Get, "ranking?order=f22", webServiceInterface, operationGetRanking));
	}

	public void sendGetRankingTotalDestroyF86(WebServiceInterface webServiceInterface){
		StartCoroutine(SendRequest(HttpMethod.Get, "ranking?order=f86", webServiceInterface, operationGetRanking));
	}

	public void sendGetRankingTotalDestroyMig29(WebServiceInterface webServiceInterface){
		StartCoroutine(SendRequest(HttpMethod.Get, "ranking?order=mig29", webServiceInterface, operationGetRanking));
	}

	public void sendGetRankingTotalDestroySu35(WebServiceInterface webServiceInterface){
		StartCoroutine(SendRequest(HttpMethod.Get, "ranking?order=su35", webServiceInterface, operationGetRanking));
	}

	public void sendGetRankingTotalDestroyDrone(WebServiceInterface webServiceInterface){
		StartCoroutine(SendRequest(HttpMethod.Get, "ranking?order=drone", webServiceInterface, operationGetRanking));
	}

	//Datos del jugador: F18 = enemigo tipo 1 ... Drone = tipo 6
	private FormUrlEncodedContent FormRanking(){
		Dictionary<string, string> form = new Dictionary<string, string>();
		form["name"]=GameDataCloud.getInstance().getName();
		form["platform"]=Application.platform.ToString();
		form["score"]=GameDataCloud.getInstance().getScore().ToString();
		form["f18"]=GameDataCloud.getInstance().getTotalenemy1deathaircraft().ToString();
		form["f22"]=GameDataCloud.getInstance().getTotalenemy2deathaircraft().ToString();
		form["f86"]=GameDataCloud.getInstance().getTotalenemy3deathaircraft().ToString();
		form["mig29"]=GameDataCloud.getInstance().getTotalenemy4deathaircraft().ToString();
		form["su35"]=GameDataCloud.getInstance().getTotalenemy5deathaircraft().ToString();
		form["drone"]=GameDataCloud.getInstance().getTotalenemy6deathaircraft().ToString();
		return new FormUrlEncodedContent(form);
	}

	//Un servicio que no responde da el estado 0
	private IEnumerator SendRequest(HttpMethod method, string path, WebServiceInterface webServiceInterface, int operation){
		HttpRequestMessage request = new HttpRequestMessage(method, SystemConfig.getInstance().getUrlRanking()+path);
		if(method==HttpMethod.Post){
			request.Content=FormRanking();
		}
		Task<HttpResponseMessage> task = httpClient.SendAsync(request);
		//Como una peticion web de Unity: la respuesta llega en un frame posterior, nunca dentro del envio
		do{
			yield return null;
		}while(!task.IsCompleted);
		int status = 0;
		string body = string.Empty;
		if(task.Status==TaskStatus.RanToCompletion){
			status=(int)task.Result.StatusCode;
			body=task.Result.Content.ReadAsStringAsync().Result;
		}
		if(operation==operationPostRanking){
			if(status==(int)RespuestaHTTP.respuestaHTTPOK){
				GameDataCloud.getInstance().setUuidplayerranking(body.Trim());
				ManagerPlayerPrefs.getInstance().SaveData();
			}
			webServiceInterface.Request(null, operation, status);
		}else{
			//Una fila por linea: nombre<TAB>plataforma<TAB>puntuacion
			List<ObjectRanking> listObjectRanking = new List<ObjectRanking>();
			foreach(string line in body.Split(new char[]{'\n'}, System.StringSplitOptions.RemoveEmptyEntries)){
				string[] fields = line.TrimEnd('\r').Split('\t');
				listObjectRanking.Add(new ObjectRanking(fields[0], fields[1], int.Parse(fields[2])));
			}
			webServiceInterface.Request(listObjectRanking, operation, status);
		}
	}
}
