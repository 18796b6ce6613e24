/*
 * Runs an enemy carrier that launches aircraft on a timer up to a cap, takes damage from player
 * contact and bullets, and sinks before removing itself. Update starts the launch coroutine, with
 * launchaircraft keeping only one wait running at a time. Collisions lower enemylive, award score
 * and switch on fire effects as the share of health left falls. Once a hit arrives with health
 * already at zero, death is set, Update switches to sinking, and EnemyDestroy updates the
 * GameController counters after a delay.
 */
using UnityEngine;
using System.Collections;

public class EnemyCarrierController : MonoBehaviour {
	public int enemyaircraftinstantiate;
	public int totalenemiesaircraft=5;
	public GameObject EnemyAircraft;
	public GameObject EnemyAircraftTakeOff;
	
	private bool launchaircraft=true, death=false;
	
	public float enemylive=2;

	/// <summary>
	/// Starting health, captured in Start, used as the denominator for every fire-effect threshold.
	/// </summary>
	private float enemylivestart;
	
	public GameObject Fire1;
	public GameObject Fire2;
	public GameObject Fire3;
	public GameObject Fire4;
	public GameObject Fire5;
	
	private GameController gGameController;
	private CallJava callJava;
	private GameMultiplayer gGameMultiplayer;
	
	private bool DebugEnemyCarrier = false;
	
	void Start () {
		gGameController = GameController.getInstance();
		gGameMultiplayer = GameMultiplayer.getInstance();
		enemylivestart = enemylive;
		GameObject gameCenterAndroid = GameObject.Find ("GameCenterAndroid");
		if(gameCenterAndroid!=null) {
			callJava = gameCenterAndroid.GetComponent<CallJava>();
		}
	}

	void Update () {
		if(death==false) {
				
			if(enemyaircraftinstantiate<totalenemiesaircraft)
				if(launchaircraft==true)
			{
				// The coroutine clears launchaircraft before its first yield, so later frames skip
				// this call until the launch finishes, giving one launch every 5 seconds.
				StartCoroutine(StartEnemiesAircraft(5));
				
			}
		} else {
			transform.Translate(Vector3.back*0.5f*Time.deltaTime);
			transform.Translate(Vector3.down*0.5f*Time.deltaTime);

			// Tilts while the x angle is exactly 0 or above 347, so the bow dips about 13 degrees
			// and then stops.
			if(transform.localEulerAngles.x>347 || transform.localEulerAngles.x==0) {
				transform.Rotate(-5f*Time.deltaTime,0,0);
			}
		}
	}

	IEnumerator StartEnemiesAircraft(float seconds){
		launchaircraft=false;
		yield return new WaitForSeconds(seconds);
		// Checked again because the count could have changed during the wait.
		if(enemyaircraftinstantiate<totalenemiesaircraft)
		{
			GameObject gAircraft=Instantiate(EnemyAircraft,EnemyAircraftTakeOff.transform.position,EnemyAircraftTakeOff.transform.rotation) as GameObject;
			gAircraft.GetComponent<EnemyAirCraftController>().gCarrierOrigin = gameObject;
			gAircraft.name = "GEEnemyAircraft";
			enemyaircraftinstantiate += 1;
		}
		
		launchaircraft=true;
	}
	
	void OnCollisionEnter (Collision c) {
		if(DebugEnemyCarrier) {
			Debug.Log ("OnCollisionEnter Enemy "+c.gameObject.name+" "+c.gameObject.tag);
		}
		if (c.gameObject.tag.Equals("Player")) {
			// Health reaching zero does not kill the carrier at once; the next hit sets death, and
			// only the first such hit lights Fire3 and schedules destruction.
			if(enemylive<=0) {
					if(death==false) {
					Fire3.SetActive(true);
					StartCoroutine(EnemyDestroy(20));
				}
				death=true;
			} else {
				// Each player contact removes 0.2, so from 2 the ratio first drops below 0.75 on
				// the third hit (1.4/2 = 0.7).
				enemylive=enemylive-0.2f;
			
				if((enemylive/enemylivestart)<0.75f) {
					Fire1.SetActive(true);
				}
				if((enemylive/enemylivestart)<0.50f) {
					Fire2.SetActive(true);
				}
				if((enemylive/enemylivestart)<0.25f) {
					Fire4.SetActive(true);
					if(Application.platform!=RuntimePlatform.Android) {
						Fire5.SetActive(true);
					}
				}
			}
		}
		if (c.gameObject.tag.Equals("bulletlv1")) {
			if(DebugEnemyCarrier) {
				Debug.Log("daño de la bala "+c.gameObject.GetComponent<Bullet>().Danger+" Live "+enemylive);
			}
			if(enemylive<=0) {
					if(death==false) {
					StartCoroutine(EnemyDestroy(20));
				}
				death=true;
			} else {
					// A finishing shot scores only the health left, not the bullet's full damage;
					// for example, 0.3 health hit by 0.5 damage gives 30 points rather than 50.
					if(enemylive-c.gameObject.GetComponent<Bullet>().Danger>0) {
						if(gGameMultiplayer.getGCMultiplayer()) {						
							gGameMultiplayer.getPlayerOwnerUser().setPlayer_score( (int)(c.gameObject.GetComponent<Bullet>().Danger*100) + gGameMultiplayer.getPlayerOwnerUser().getPlayer_score() );
							callJava.SendMultiplayerQuickGameDataUserPoint(gGameMultiplayer.getPlayerOwnerUser().getPlayer_score().ToString());
						} else {
							gGameController.setScore((int)(c.gameObject.GetComponent<Bullet>().Danger*100)+gGameController.getScore());
						}
					} else {
						if(gGameMultiplayer.getGCMultiplayer()) {						
							gGameMultiplayer.getPlayerOwnerUser().setPlayer_score( (int)(enemylive*100) + gGameMultiplayer.getPlayerOwnerUser().getPlayer_score() );
							callJava.SendMultiplayerQuickGameDataUserPoint(gGameMultiplayer.getPlayerOwnerUser().getPlayer_score().ToString());
						} else {
							gGameController.setScore((int)(enemylive*100)+gGameController.getScore());
						}
					}
					enemylive=enemylive-c.gameObject.GetComponent<Bullet>().Danger;
			
					if((enemylive/enemylivestart)<0.75f) {
						Fire1.SetActive(true);
					}
					if((enemylive/enemylivestart)<0.50f) {
						Fire2.SetActive(true);
					}
					if((enemylive/enemylivestart)<0.25f) {
						Fire4.SetActive(true);
						if(Application.platform!=RuntimePlatform.Android) {
							Fire5.SetActive(true);
						}
					}
			}
			// The bullet is removed whether or not it dealt damage.
			Destroy(c.gameObject);
		}
	}

	IEnumerator EnemyDestroy(float seconds){
		yield return new WaitForSeconds(seconds);
		// Only objects whose name starts with this prefix report a carrier death.
		if(gameObject.name.StartsWith("GEEnemyCarrier")) {
			gGameController.setEnemyCarrierdeath(true);
		}
		// Guarded so the ship count never drops below zero.
		if(gGameController.getTotalActualShipsInstantiate()>0) {
			gGameController.setTotalActualShipsInstantiate(gGameController.getTotalActualShipsInstantiate()-1);
		}
		gGameController.setEnemytotaldeath(gGameController.getEnemytotaldeath()+1);
		Destroy(gameObject);
	}
}
