/*
 * Tracks an enemy's health from collisions: each Player contact takes 0.2, and each bulletlv1 hit
 * takes that bullet's Danger and destroys the bullet. Three flame objects switch on as health
 * falls below three quarters, half and a quarter of its starting value. A hit that arrives once
 * health is already at or below zero marks the enemy dead once and tells a Tutorial object if one
 * was found. Ten seconds later it reports the kill to GameController and removes the enemy.
 */
using UnityEngine;
using System.Collections;

public class EnemyControllerStandby : MonoBehaviour {
	
	public GameObject Fire1;
	public GameObject Fire2;
	public GameObject Fire3;
	
	public float enemylive =1;
	/// <summary>
	/// Health at Start, the base for the flame ratios; with enemylive 1, Player hits leave 0.8,
	/// 0.6, 0.4 and 0.2, lighting Fire1 at 0.6, Fire2 at 0.4 and Fire3 at 0.2.
	/// </summary>
	private float enemylivestart;
	
	/// <summary>
	/// Set on the first fatal hit so that later hits start no second destroy coroutine and add no
	/// second kill.
	/// </summary>
	private bool death=false;
	private GameObject gGUITutorial=null;
	
	
	// Use this for initialization
	void Start () {

		Fire1.SetActive(false);
		Fire2.SetActive(false);
		Fire3.SetActive(false);

		enemylivestart = enemylive;

		gGUITutorial = GameObject.Find ("GUITutorial");
		
	}
	
	
	void OnCollisionEnter(Collision c) {
		
		if (c.gameObject.tag.Equals("Player")) {//aircraft enemy
			if(enemylive<=0){	
				if(!death){
					if(gGUITutorial!=null	){
						gGUITutorial.GetComponent<Tutorial>().enemydeath=true;						
					}
					
					
					StartCoroutine(EnemyDestroy(10f));
					StartCoroutine(EnemyFireOff(6f));
				}	
				
				death = true;
				
			}else{
				
				enemylive=enemylive-0.2f;
				
				if((enemylive/enemylivestart)<0.75f){					
					Fire1.SetActive(true);
				}
				if((enemylive/enemylivestart)<0.5f){					
					Fire2.SetActive(true);
				}
				if((enemylive/enemylivestart)<0.25f){					
					Fire3.SetActive(true);
				}
				
				
				
			}
			
		}
		
		//bullet player 1 colision
		

		
		if (c.gameObject.tag.Equals("bulletlv1")) {
			if(enemylive<=0){	
				if(!death){
					if(gGUITutorial!=null	){
						gGUITutorial.GetComponent<Tutorial>().enemydeath=true;						
					}
					
					
					
					StartCoroutine(EnemyDestroy(10f));
					StartCoroutine(EnemyFireOff(6f));
				}	
				gameObject.GetComponent<NavMeshAgent>().enabled=false;
				
				death = true;
				
			}else{
				
				enemylive=enemylive-	c.gameObject.GetComponent<Bullet> ().Danger;
				
				
				
				if((enemylive/enemylivestart)<0.75f){					
					Fire1.SetActive(true);
				}
				if((enemylive/enemylivestart)<0.5f){					
					Fire2.SetActive(true);
				}
				if((enemylive/enemylivestart)<0.25f){					
					Fire3.SetActive(true);
				}
				
				
				
				
			}
			Destroy(c.gameObject);
			
		}
	}
	
	
	private IEnumerator EnemyDeath(float seconds) {
		yield return new WaitForSeconds(seconds);
		
		Rigidbody gameObjectsRigidBody = gameObject.AddComponent<Rigidbody>();
		gameObjectsRigidBody.mass = 0.5f;
		gameObjectsRigidBody.useGravity = true;
		
		
		StartCoroutine(EnemyDestroy(10f));
		
	}
	
	private IEnumerator EnemyFireOff(float seconds) {
		yield return new WaitForSeconds(seconds);
		
		
	}
	
	private IEnumerator EnemyDestroy(float seconds) {
		yield return new WaitForSeconds(seconds);
		GameController.getInstance().setEnemy1deathaircraft (true);
		
		// Reads the shared total and writes it back, so each destroyed enemy adds one.
		GameController.getInstance ().setEnemytotaldeath (GameController.getInstance ().getEnemytotaldeath () + 1);
		
		Destroy(this.gameObject);
	}
}
