/*
 * Handles a fired projectile from launch to impact. In Start, a missile picks the nearest object
 * carrying tagTargetMissile and keeps it only if CanSeePlayer confirms a line of sight; Update
 * then steers toward that target each frame. Every projectile also spawns an upward explosion
 * effect three seconds after Start. Unless it has already hit terrain, a projectile is destroyed
 * once it sinks below y -12. OnTriggerEnter turns contact with the terrain, an enemy or the player
 * aircraft into effects and sound, then removes the projectile.
 */
using UnityEngine;
using System.Collections;

public class Bullet : MonoBehaviour
{
		public GameObject explosionchuck;
		public GameObject explosionupward;
		public AudioClip AudioExplosionShip;
		public AudioClip AudioExplosionWater;
	public GameObject ParticleWaterExplosion;
		public float Danger;
	public GameObject GESoundEffectTemporal;
		/// <summary>
		/// Set on terrain impact so FixedUpdate skips its below-world removal.
		/// </summary>
		private bool collisionterrain;
	private bool audioplay;
	public bool typeMissile;
	private GameObject[] targets;
	private GameObject closest;
	public string tagTargetMissile = string.Empty;
	public ParticleSystem smokePrefabMissile; 
	/// <summary>
	/// Shared by both raycasts in CanSeePlayer; each cast overwrites it.
	/// </summary>
	private RaycastHit hit;
	/// <summary>
	/// This is a squared distance, so 80000 means roughly 283 units. Start lowers it to each closer
	/// target's value, which leaves the nearest one's value at the end.
	/// </summary>
	private float distanceMinShoot = 80000f;
	private float startLocationTarget;
	private float maxTimeMissile = 8f;

	void Start ()
	{
		if (this.typeMissile) {
			targets = GameObject.FindGameObjectsWithTag(tagTargetMissile);
			// Comparing squared magnitudes skips the square root and keeps the same order. For
			// example, a target 200 units away gives 40000, which is under the limit, so it
			// becomes closest unless a nearer one follows.
			foreach (GameObject target in targets)
			{
				float distance = (gameObject.transform.position - target.transform.position).sqrMagnitude;
				if(SystemConfig.getInstance().getModeDebug()){
					Debug.Log("distanciaassssa "+distance);
				}
				if (distance < distanceMinShoot)
				{
					this.distanceMinShoot = distance;
					this.closest = target;
					if(SystemConfig.getInstance().getModeDebug()){
						Debug.Log("distanciaaa "+this.distanceMinShoot);
					}
				}
			}
			// A target that fails the sight test is dropped, which leaves Update with nothing to
			// steer toward.
			if(this.closest != null){
				bool seePlayer  = this.CanSeePlayer();
				if(!seePlayer){
					this.closest = null;
				}
			}
		}
		this.startLocationTarget = Time.time;
		// Runs once, three seconds later; it spawns an effect but does not remove the projectile.
		StartCoroutine(AutoExplode(3));   

	}
	IEnumerator AutoExplode(float seconds)
	{
		yield return new WaitForSeconds(seconds);
		GameObject explosion = Instantiate(explosionupward,transform.position, transform.rotation) as GameObject;
		Destroy(explosion.gameObject, 5);
	}
	/// <summary>
	/// Requires closest to be set. It first accepts any ray whose first hit is tagged Player, at
	/// any angle. Failing that, the target must lie within 30 degrees of the forward axis, and the
	/// first object hit must share the target's tag.
	/// </summary>
	bool CanSeePlayer(){
		Vector3 closestTargetDirection = this.closest.transform.position - transform.position;
		if (Physics.Raycast(transform.position, closestTargetDirection, out this.hit)) {
			if (hit.transform.tag == "Player")
			{
				return true;
			}
		}
		if (Vector3.Angle(closestTargetDirection, transform.forward) < 30)
		{
			if (Physics.Raycast(transform.position, closestTargetDirection, out this.hit))
			{
				if (this.hit.transform.tag == this.closest.gameObject.tag)
				{ 
					if(SystemConfig.getInstance().getModeDebug()){
						Debug.Log("Can see player");
					}
					if(SystemConfig.getInstance().getModeDeveloper()){
						Debug.DrawLine(transform.position, this.closest.gameObject.transform.position, Color.cyan, 1);
				
					}
					return true;
			
				}
				else 
				{ 
					if(SystemConfig.getInstance().getModeDebug()){
						Debug.Log("Can not see player");
					}
					return false;
				}
			}
			else
			{
				return false;
			}
		}
		return false;
	}
	void FixedUpdate(){
      
		// The terrain flag keeps this from running after an impact has already been handled.
		if(transform.position.y < -12f && !collisionterrain){
			
			Destroy(gameObject);
		}
		if(SystemConfig.getInstance().getModeDeveloper()){
			Debug.DrawLine(new Vector3(transform.position.x,0,transform.position.z),transform.position,Color.yellow,1);
		}
	
	}
	void Update(){
		if(this.typeMissile){
			if(this.closest != null){
				// Slerp clamps its factor to 1, so 10 snaps the rotation onto the target each
				// frame. The missile then moves 200 units per second along its new forward axis.
				Quaternion look = Quaternion.LookRotation(closest.transform.position - transform.position);
				transform.rotation = Quaternion.Slerp(transform.rotation, look, 10f);
				transform.Translate(0, 0, 200f*Time.deltaTime, Space.Self);
			}
		}
	}
	private void GuidanceSystem(){
		if(this.closest != null){
		}
	}
	void OnTriggerEnter(Collider c) {
			if (SystemConfig.getInstance ().getModeDebug ()){
				Debug.Log ("OnCollisionEnter Bullet " + c.gameObject.name + " " + c.gameObject.tag+" "+gameObject.tag);
			}
		// Terrain is matched by object name, not by tag.
		if (c.gameObject.name == "Terrain") {
			this.collisionterrain = true;
			
			rigidbody.velocity = Vector3.zero;
			// The sound object always sits at water level, y 0, whatever the impact height.
			GameObject GESoundEffectTemporalwater = Instantiate (this.GESoundEffectTemporal, new Vector3 (this.transform.position.x, 0f, this.transform.position.z), Quaternion.identity ) as GameObject;
			// Above y 0 the hit uses a ship-style explosion at the projectile. At or below 0 it
			// uses a water splash on the surface, with its own clip and a 2-second lifetime.
			if (gameObject.transform.position.y > 0f) {
				
				GameObject explosion = Instantiate (this.explosionchuck, transform.position, transform.rotation) as GameObject;
				Destroy (explosion.gameObject, 5);
				GESoundEffectTemporalwater.GetComponent<SoundEffectTemporal> ().AudioSoundEffect = this.AudioExplosionShip;
			}
			else {
                GameObject explosion = Instantiate (this.ParticleWaterExplosion, new Vector3 (this.transform.position.x, 0f, this.transform.position.z), Quaternion.identity ) as GameObject;
				Destroy (explosion, 2);
				GESoundEffectTemporalwater.GetComponent<SoundEffectTemporal> ().AudioSoundEffect = this.AudioExplosionWater;
			}
			collider.enabled = false;
			if(typeMissile && smokePrefabMissile != null){
				// Zero emission stops new smoke from being emitted.
				this.smokePrefabMissile.emissionRate = 0;
			}
			Destroy (gameObject);
			
		}
		// Enemy hits count only for projectiles tagged bulletlv1. The ship clip plays twice here:
		// once on the projectile's own audio source and once through a sound object at water
		// level.
		if (c.gameObject.tag.Equals ("enemy") && gameObject.tag.Equals ("bulletlv1")) {
			audio.PlayOneShot(AudioExplosionShip);
			GameObject explosion = Instantiate (this.explosionupward, transform.position, transform.rotation) as GameObject;
            Destroy (explosion.gameObject, 5);
			GameObject GESoundEffectTemporalship = Instantiate (this.GESoundEffectTemporal, new Vector3 (this.transform.position.x, 0f, this.transform.position.z), Quaternion.identity ) as GameObject;
			GESoundEffectTemporalship.GetComponent<SoundEffectTemporal> ().AudioSoundEffect = this.AudioExplosionShip;
			if(typeMissile && smokePrefabMissile != null){
				this.smokePrefabMissile.emissionRate = 0;
			}
			Destroy (gameObject);
			
		}
		// The explosion spawns at the aircraft's position, not the bullet's. The sound plays from
		// an object of its own, as the bullet's audio source goes with the bullet.
		if (c.gameObject.tag.Equals ("PlayerAircraft")) {
			AudioSource.PlayClipAtPoint(AudioExplosionShip, transform.position);
			GameObject explosion = Instantiate (this.explosionupward, c.transform.position, c.transform.rotation) as GameObject;
			Destroy (explosion.gameObject, 5);
			if(typeMissile && smokePrefabMissile != null){
				this.smokePrefabMissile.emissionRate = 0;
			}
			Destroy (gameObject);
			
		}
	}
}
