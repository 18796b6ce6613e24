/*
 * Destroys the missile when it enters any trigger or drops below y = 0. For a trigger, it spawns
 * an explosion at the missile's position. Below y = 0, it spawns a water explosion level with y =
 * 0. Each spawned explosion is removed after 5 seconds.
 */
using UnityEngine;

public class Missile : MonoBehaviour {


	public GameObject gexplosion;
	public GameObject GEWaterExplosion;
	public GameObject explosionchuck;
	public float  Danger = 0.1f;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(transform.position.y<0f){
			DeathMissileWater();
		}
	}
	
	void OnTriggerEnter(Collider other){
			GameObject go = Instantiate(gexplosion, transform.position,transform.rotation) as GameObject;
			Destroy(go,5);
			Destroy(this.gameObject);
	}
	
	void DeathMissileWater(){
			GameObject go = Instantiate(GEWaterExplosion, new Vector3(transform.position.x,0f,transform.position.z) ,transform.rotation) as GameObject;
			Destroy(go.gameObject,5);
			Destroy(this.gameObject); 
	}
}
