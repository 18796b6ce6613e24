/*
 * A dropped barrel charge that floats just below the surface and detonates against enemies,
 * torpedoes and mines. Start schedules its removal after TimeAutoDestroy seconds, 60 by default,
 * so an untouched barrel does not stay forever.
 */
using UnityEngine;

public class BulletBarrel : MonoBehaviour
{
	public GameObject ParticleWaterExplosion;
	public GameObject explosionupward;
	public AudioClip AudioExplosionShip;
	public float Danger = 0.05f;
	public float TimeAutoDestroy = 60f;
	private bool barrelposition; 
	void FixedUpdate(){

	}
	void Start ()
	{
		Destroy (gameObject,TimeAutoDestroy);
	}
	void Update(){
		// The flag makes this run once: when the barrel first drops below y 0, it stops falling
		// and is pinned at y -1.
		if (transform.position.y < 0f && !barrelposition) {
			rigidbody.useGravity = false;
			rigidbody.velocity = Vector3.zero;
			transform.position = new Vector3 (transform.position.x, -1f, transform.position.z);
			barrelposition = true;
		}
	}
	void OnTriggerEnter(Collider c) {
		Debug.Log ("OnCollisionEnter BulletBarrel " + c.gameObject.name + " " + c.gameObject.tag+" "+gameObject.tag);
		// Touching another barrel removes this one without any effects.
		if (c.gameObject.tag.Equals ("bulletbarrellv1")) {
			
			Destroy (gameObject);
		
		}
		// Only enemy hits add the 2-second water splash on top of the 5-second explosion.
		if (c.gameObject.tag.Equals ("enemy")) {
			AudioSource.PlayClipAtPoint(AudioExplosionShip, transform.position);
			rigidbody.velocity = Vector3.zero;
			GameObject particleWaterExplosion = Instantiate (this.ParticleWaterExplosion, transform.position, transform.rotation) as GameObject;
			Destroy (particleWaterExplosion.gameObject, 2);
			GameObject explosion = Instantiate (this.explosionupward, transform.position, transform.rotation) as GameObject;
			Destroy (explosion.gameObject, 5);
			Destroy (gameObject);
		}
		// Torpedoes and mines get the same explosion and sound, without the splash.
		if (c.gameObject.tag.Equals ("enemytorpedolv1")) {
			AudioSource.PlayClipAtPoint(AudioExplosionShip, transform.position);
			rigidbody.velocity = Vector3.zero;
			GameObject explosion = Instantiate (this.explosionupward, transform.position, transform.rotation) as GameObject;
			Destroy (explosion.gameObject, 5);
			Destroy (gameObject);
		}
		if (c.gameObject.tag.Equals ("mine")) {
			AudioSource.PlayClipAtPoint(AudioExplosionShip, transform.position);
			rigidbody.velocity = Vector3.zero;
			GameObject explosion = Instantiate (this.explosionupward, transform.position, transform.rotation) as GameObject;
			Destroy (explosion.gameObject, 5);
			Destroy (gameObject);
		}
	}
}
