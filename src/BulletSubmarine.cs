/*
 * A projectile that travels straight along its forward axis and explodes against the Player or a
 * barrel charge. Terrain removes it without effects, and it expires after 90 seconds in any case.
 */
using UnityEngine;

public class BulletSubmarine : MonoBehaviour
{
	public GameObject explosionupward;
	public AudioClip AudioExplosionShip;
	public float Danger = 0.05f;
	public GameObject Water;
	public float moveSpeed = 10.0f;
	void FixedUpdate(){

	}
	void Start ()
	{
		Destroy (gameObject,90f);
		// Snaps the Water object's height to y 0, the level the other projectiles treat as the
		// surface.
		Water.transform.position = new Vector3(Water.transform.position.x,0f,Water.transform.position.z);
	}
	void Update(){
 
		// Movement is scaled by frame time, so a moveSpeed of 10 covers 10 units per second at any
		// frame rate.
		transform.position += transform.forward * moveSpeed * Time.deltaTime;
	}
	void OnTriggerEnter(Collider c) {
		Debug.Log ("OnCollisionEnter Bullet " + c.gameObject.name + " " + c.gameObject.tag+" "+gameObject.tag);
		if (c.gameObject.tag.Equals ("Player")) {
			AudioSource.PlayClipAtPoint(AudioExplosionShip, transform.position);
			rigidbody.velocity = Vector3.zero;
			GameObject explosion = Instantiate (this.explosionupward, transform.position, transform.rotation) as GameObject;
			Destroy (explosion.gameObject, 5);
			Destroy (gameObject);
			
		}
		// A barrel charge destroys this projectile with the same explosion and sound as a hit on
		// the Player.
		if(c.gameObject.tag.Equals("bulletbarrellv1")){
			AudioSource.PlayClipAtPoint(AudioExplosionShip, transform.position);
			rigidbody.velocity = Vector3.zero;
			GameObject explosion = Instantiate (this.explosionupward, transform.position, transform.rotation) as GameObject;
			Destroy (explosion.gameObject, 5);
			Destroy (gameObject);
		}
		if(c.gameObject.name.Equals("Terrain")){
			Destroy (gameObject);
		}

	}
}
