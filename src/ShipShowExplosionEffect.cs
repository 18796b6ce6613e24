using UnityEngine;

/// <summary>
/// Spawns an explosion at this object's pose on any trigger contact.
/// </summary>
public class ShipShowExplosionEffect : MonoBehaviour {

	public GameObject Explosion=null;
	// Use this for initialization
	void Start () {
		}
	// Update is called once per frame
	void Update () {

	}

	void OnTriggerEnter(Collider c) {

			// Fires for every collider entering, so repeated contacts spawn repeated explosions.
			Instantiate(Explosion, transform.position, transform.rotation);               
			
		}


}
