/*
 * A player-fired round that explodes on any enemy if it is tagged bulletlv1 and is removed once
 * below y -12.
 */
using UnityEngine;

public class BulletAircraft : MonoBehaviour
{
	public GameObject explosionupward;
	public AudioClip AudioExplosionShip;
	public float Danger = 0.05f;
	
	void FixedUpdate(){
		if(transform.position.y < -12f){
			Destroy(gameObject);
		}
	}
	void Start ()
	{
		
	}
	void Update(){

	}
	void OnTriggerEnter(Collider c) {
		if (c.gameObject.tag.Equals ("enemy") && gameObject.tag.Equals ("bulletlv1")) {
			// PlayClipAtPoint outlives the round, which is destroyed right after.
			AudioSource.PlayClipAtPoint(AudioExplosionShip, transform.position);
			rigidbody.velocity = Vector3.zero;
			GameObject explosion = Instantiate (this.explosionupward, transform.position, transform.rotation) as GameObject;
			Destroy (explosion.gameObject, 5);
			Destroy (gameObject);
			
		}
	}
}
