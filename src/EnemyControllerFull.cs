using UnityEngine;
using System.Collections;

public class EnemyControllerFull : MonoBehaviour {

	public GameObject Fire1;
	public GameObject Fire2;
	public GameObject Fire3;
	public GameObject Smoke;
	int CountEnemyHits;

	public int StartEnemyLives = 3;

	private Transform target;
	private Transform myTransform;
	public float moveSpeed;
	public float rotationSpeed;
	public int ShipDistanceMin;
	
	// Use this for initialization
	void Start () {
		Fire1.SetActive(false);
		Fire2.SetActive(false);
		Fire3.SetActive(false);
		Smoke.SetActive(false);
		// Start needs a GameObject tagged "Player" in the scene. Without one, FindWithTag returns
		// null and reading .transform throws.
		target = GameObject.FindWithTag("Player").transform;
	}
	
	/// <summary>
	/// Caches the transform in Awake, so it is set before Start or Update use it.
	/// </summary>
	void Awake(){
		myTransform = transform;
	}
	
	// Update is called once per frame
	void Update () {
		if (!GameController.getInstance().getGameOver())
		{
			float distance = Vector3.Distance(transform.position, target.position);
			// Within ShipDistanceMin the ship neither turns nor moves, so it holds position
			// instead of ramming the player.
			if(distance > ShipDistanceMin){
				// The Slerp fraction is rotationSpeed * deltaTime, so the ship turns a share of
				// the remaining angle each frame. Values of 1 or more snap straight to the target.
				myTransform.rotation = Quaternion.Slerp(myTransform.rotation, Quaternion.LookRotation(target.position -myTransform.position),
				                                        rotationSpeed * Time.deltaTime);
				myTransform.position += myTransform.forward * moveSpeed * Time.deltaTime;
			}
		}
	}
	
	void FadeIn()
	{
	}
	
	void OnCollisionEnter(Collision c){
		Debug.Log("OnCollisionEnter Enemy "+ c.gameObject.name);
		// Si te estrellas contra el suelo
		if (c.gameObject.name == "Terrain") { 
			Smoke.SetActive(true);
			Fire1.SetActive(true);
			Fire2.SetActive(true);
			Fire3.SetActive (true);	
		}
		
		// Si te estrellas contra otra nave
		if (c.gameObject.name == "myship") { 
			Smoke.SetActive(true);
			Fire1.SetActive(true);
			Fire2.SetActive(true);
			Fire3.SetActive (true);
		}
		
		//Si te disparan 
		if (c.gameObject.name == "Bullet(Clone)") { 
			
			// Hits one and two add 25 points each and hit three adds 50, so a kill is worth 100.
			// Later hits match no branch and add nothing.
			CountEnemyHits++;
		
			if(CountEnemyHits == 1) {
				Fire1.SetActive(true);
				GameController.getInstance().setScore(GameController.getInstance().getScore() + 25);
			} 
			if(CountEnemyHits == 2) {
				Fire2.SetActive(true);
				GameController.getInstance().setScore(GameController.getInstance().getScore() + 25);
			} 
			if(CountEnemyHits == 3) {
				Smoke.SetActive(true);
				Fire3.SetActive (true);
				
				// The ship burns for 2 s, falls for 6 s, and is destroyed 8 s after the third hit.
				StartCoroutine (EnemyDeath (2)); 
				
				GameController.getInstance().setScore(GameController.getInstance().getScore() + 50);
			} 
		}		
	}
	
	IEnumerator EnemyDeath(float seconds) {
		Debug.Log("EnemyDeath " + seconds);
		yield return new WaitForSeconds(seconds);
		Debug.Log ("EnemyDeath Gravity");	
		Rigidbody gameObjectsRigidBody = gameObject.AddComponent<Rigidbody>(); 	// Add the rigidbody.
		gameObjectsRigidBody.mass = 0.5f;						// Set the GO's mass via the Rigidbody.
		gameObjectsRigidBody.useGravity = true;
		
		StartCoroutine (EnemyDestroy(6)); 
	}
	IEnumerator EnemyDestroy(float seconds) {
		Debug.Log("EnemyDestroy " + seconds);
		yield return new WaitForSeconds(seconds);
		Debug.Log ("EnemyDestroy Gravity");	
		// The kill is reported to GameController only when the wreck is destroyed, not at the
		// third hit.
		GameController.getInstance().setEnemy1deathaircraft(true);
		GameController.getInstance().setEnemytotaldeath(GameController.getInstance().getEnemytotaldeath()+1);
		Destroy(gameObject);
	}
}
