/*
 * Flies an enemy aircraft each frame. It moves forward at its current speed and climbs away from
 * terrain it sees just ahead. It chases a target found by tag, or heads for a map-center object
 * when it has none, and fires alternating shots when its forward ray hits the player's aircraft.
 * Collisions and bullet hits share one handler that lowers its life and adds score through the
 * GameController singleton. The plane ends either by an instant crash or, once its life is spent,
 * by a gravity fall that EnemyDestroy finishes ten seconds later. The death flag stops steering
 * and guards both endings against running twice.
 */
using UnityEngine;
using System.Collections;

public class EnemyAiAircraft : MonoBehaviour
{	
    /// <summary>
    /// Current forward speed in units per second; Update raises or lowers it depending on the
    /// distance to the target.
    /// </summary>
    public float speed;	
    /// <summary>
    /// Multiplied by Time.deltaTime to give the Slerp fraction when turning toward the target or
    /// the map center, so larger values turn faster.
    /// </summary>
    public float rotateDamp;	
    /// <summary>
    /// Tag passed to FindWithTag to pick the target.
    /// </summary>
    public string enemy;
	
	/// <summary>
	/// Added or subtracted once per frame without Time.deltaTime, so how fast the speed changes
	/// depends on the frame rate.
	/// </summary>
	public float acceleration = 20.0f;
	public float minimumSpeed = 30.0f;  //minimum speed it will fly at	
	public float maximumSpeed = 100.0f; //maximum speed it will fly at
	/// <summary>
	/// Within this distance the plane steps its speed toward 12.
	/// </summary>
	public float bufferRange = 25.0f;
	public float sightRange = 150.0f; //plane has a maximum vision range.. 
	public float attackRange = 75.0f;
	
	public float speedMissile = 2000f;
	public float fireRate = 0.09f;
	public GameObject gmissile;
	public AudioClip shot;
	private float nextFire;
	private bool canFire;
	private bool hasTarget;
	public Transform GEmissileleft;
	public Transform GEmissileright;
	/// <summary>
	/// Shots need the target nearer than this, besides the forward ray hitting the player's
	/// aircraft.
	/// </summary>
	public float distanceMinShoot = 500f;
	public Transform target; //gameobject target
	/// <summary>
	/// Closer than this to the target, the plane levels out and starts an emergency turn.
	/// </summary>
	public float distanceMin = 2f;
	private RaycastHit hit; //uses raycast to find collisions in front of the AI, so it has time to maneover out
	private RaycastHit hitAltitude;
	/// <summary>
	/// Only updated while a target exists, so it keeps its last value after the target is lost.
	/// </summary>
	private float distance; //stores distance to target
	public Transform centerOfMap; //gameobject Center of Map
	private Transform plane; //AI gameobject
	public int rounds = 10000;
	/// <summary>
	/// Flipped on every shot so the two muzzles alternate.
	/// </summary>
	private bool shootleft;
	private bool emergencyRotate = false;
	private float startTimetoRotate;
	public float maxTimetoRotate = 5f;
	private float startTimetoAvoidCollision;
	public float maxTimeAvoidCollision = 5f;
	/// <summary>
	/// While true, chasing and shooting are skipped.
	/// </summary>
	private bool detectCollisionTerrain;
	public GameObject GEUpwardExplosion;
	public float enemylive = 1f;
	/// <summary>
	/// Starting life, kept so the share of life left can be checked for the fire effect.
	/// </summary>
	private float enemylivestart;
    public GameObject Fire1;
    private bool death = false;
	
	/// <summary>
	/// Read once per instance when the component is created.
	/// </summary>
	private bool DebugEnemyAircraft = SystemConfig.getInstance().getModeDebug();
	void Awake () 
	{
		plane = transform; //sets the component or the plane to be the same as the plane attached (Awake function is unity default)
	}	
	
	void Start()
	{
        enemylivestart = enemylive;
		//uses the enemy tag to find the target.  
        if(GameObject.FindWithTag(enemy) != null) {
        	target = GameObject.FindWithTag(enemy).transform;
		}
        
        hasTarget = false;     

        // The delayed second search is started only when a target was found here.
        if(target != null) {
            StartCoroutine (WaitSearchPlayer(5f));
        }
		
		// Falls back to the object named GECenterMap when none is assigned.
		if(!centerOfMap){
			centerOfMap = GameObject.Find("GECenterMap").transform;
		}
	}
	
	/// <summary>
	/// Waits the given seconds, then takes the target by tag again unless the game is over.
	/// </summary>
	IEnumerator WaitSearchPlayer(float seconds) {
        yield return new WaitForSeconds(seconds);
        if(GameController.getInstance().getGameOver() == false && GameObject.FindWithTag(enemy) != null) {
        	target = GameObject.FindWithTag(enemy).transform;
        }
    }
	
	void Update ()
	{
		plane.Translate (Vector3.forward * speed * Time.deltaTime);
		// A falling wreck keeps its heading and speed: it neither steers nor shoots.
		if(death) return;
		
		if (target==null) {
			hasTarget = false;
        } else {
			hasTarget = true;
		}
		
		//finding distance between plane and target, to setup change in acceleration
		if(target != null) {
			distance = Vector3.Distance (target.transform.position, plane.position);
		}
		
        Vector3 forward = transform.TransformDirection(Vector3.forward);
        // The ray result is kept in the hit field and reused below to decide whether to shoot.
        Physics.Raycast(transform.position, forward, out hit, sightRange);
        // Terrain closer than 40 units ahead turns the plane about its left axis at 20 degrees a
        // second and restarts the avoidance timer on every frame it is still seen.
        if(hit.collider != null && hit.distance < 40f && hit.collider.gameObject.name.Equals("Terrain")) {
        	detectCollisionTerrain = true;
        	startTimetoAvoidCollision = Time.time;
        	transform.Rotate(Vector3.left * 20f * Time.deltaTime);
        }
        
        // Avoidance ends maxTimeAvoidCollision seconds after terrain was last seen ahead; with the
        // default 5, chasing resumes 5 seconds after the last sighting.
        if(detectCollisionTerrain) {
		    float timeAvoidCollision = Time.time - startTimetoAvoidCollision;
	        if(timeAvoidCollision > maxTimeAvoidCollision) {
	        	detectCollisionTerrain = false;
	    	}
        }
        
		if(!detectCollisionTerrain) {
			if (!hasTarget) {
				FindTarget ();
			} else if (hasTarget) {
		        if(hit.collider != null && hit.collider.gameObject.tag.Equals("PlayerAircraft") && distance < distanceMinShoot) {
		        	Shoot();
		        }
		        
		        // During the emergency turn the plane turns about its right axis at one degree a
		        // second instead of chasing, until maxTimetoRotate seconds have passed; chasing
		        // can resume in the same frame the turn ends.
		        if(emergencyRotate) {
		        	 float timeRotate = Time.time - startTimetoRotate;
		        	 transform.Rotate(Vector3.right * Time.deltaTime);
		        	 if(timeRotate > maxTimetoRotate) {
		        	 	emergencyRotate = false;
		        	 }
		        }
		        
		        if(!emergencyRotate) {
			        if(distance < distanceMin) {
			        	emergencyRotate = true;
			        	startTimetoRotate = Time.time;
			        	// Zeroes pitch and roll and keeps only the heading before the emergency
			        	// turn begins.
			        	transform.localEulerAngles = new Vector3(0f, transform.localEulerAngles.y, 0f);
			        } else {
			        	transform.rotation = Quaternion.Slerp (transform.rotation, 
					    Quaternion.LookRotation (target.position - transform.position), 
					    rotateDamp * Time.deltaTime);
			        } 
		    	}
			} 
		}
		
		// With the defaults, a target 100 units away lies between attackRange 75 and sightRange
		// 150, so a speed of 30 becomes 50 next frame and tops out at 100; between 25 and 75 the
		// speed is left unchanged.
		if (distance <= sightRange && distance > attackRange) {
			speed += acceleration;
			speed = Mathf.Clamp (speed, minimumSpeed, maximumSpeed);
		} else if (distance <= bufferRange) {
			// Inside bufferRange the speed steps toward 12: from 50 it drops to 30, then to 10,
			// which the clamp raises to 12.
			float avrg = 12f;
			if(avrg < speed) {
				speed -= acceleration;
				speed = Mathf.Clamp (speed, avrg, maximumSpeed);
			} else if(avrg > speed) {
				speed += acceleration;
				speed = Mathf.Clamp (speed, minimumSpeed, avrg);
			}
		}
		
		if(SystemConfig.getInstance().getModeDeveloper()) {
	        Debug.DrawLine (new Vector3(transform.position.x, 0f, transform.position.z), transform.position, Color.red, 1f);
		}
	}
	
	void Shoot () {
		// Recomputed on each call, so firing stops once rounds reaches zero.
		canFire = rounds > 0;
        // nextFire keeps shots fireRate apart: 0.09 seconds allows at most about 11 shots a
        // second, fewer when frames are longer.
        if (Time.time > nextFire && canFire) {
            nextFire = Time.time + fireRate;
            if(shootleft) {
				var bullet1 = Instantiate(gmissile, new Vector3(GEmissileleft.transform.position.x, 
	                                                            GEmissileleft.transform.position.y, 
	                                                            GEmissileleft.transform.position.z),
				                                             GEmissileleft.transform.rotation) as GameObject;
				// Keeps the new shot from colliding with this plane's own collider.
				Physics.IgnoreCollision(collider, bullet1.collider);
				// The push grows with the plane's current speed as well as with speedMissile.
				bullet1.rigidbody.AddForce(transform.forward * speedMissile * speed);
				shootleft = false;
			} else {
				var bullet2 = Instantiate(gmissile, new Vector3(GEmissileright.transform.position.x,
	                                                            GEmissileright.transform.position.y, 
	                                                            GEmissileright.transform.position.z),
				                                             GEmissileright.transform.rotation) as GameObject;
				Physics.IgnoreCollision(collider, bullet2.collider);
				bullet2.rigidbody.AddForce(transform.forward * speedMissile * speed);
				shootleft = true;
			}
	        rounds--;
	        audio.PlayOneShot(shot);
	
	        Debug.Log ("Shooting");
        }
	}
	
	/// <summary>
	/// Runs every frame while there is no target: it takes a target by tag while the game is
	/// running, and meanwhile steers the plane toward the map center.
	/// </summary>
	private void FindTarget () {
		
		if(GameController.getInstance().getGameOver() == false) {

		    var newtarget = GameObject.FindWithTag(enemy);
		    if(newtarget != null) {
		    	target = newtarget.transform;
		    }
			// Uses the distance from an earlier frame, since Update computes it only while a
			// target exists.
			hasTarget = distance <= sightRange;
			
			if(!centerOfMap){
				centerOfMap = GameObject.Find("GECenterMap").transform;
			}
			Quaternion targetRotation = Quaternion.LookRotation (centerOfMap.position-plane.position); //find center of level
			plane.rotation = Quaternion.Slerp (plane.rotation, targetRotation, (Time.deltaTime * rotateDamp)); //find proper heading/rotation to fly straight towards the centeroflevel position
        }
	}
	
	/// <summary>
	/// Triggers and solid collisions pass the other object to the same handler.
	/// </summary>
	private void OnTriggerEnter (Collider c) {
		if(DebugEnemyAircraft) {
	   		 Debug.Log("OnTriggerEnter Enemy " + c.gameObject.name + " " + c.gameObject.tag);
   		}
   		OnCollisionTriggerEnter(c.gameObject);
   	}
   	
   	private void OnCollisionEnter(Collision c) {
   		if(DebugEnemyAircraft) {
	   		 Debug.Log("OnCollisionEnter Enemy " + c.gameObject.name + " " + c.gameObject.tag);
   		}
   		OnCollisionTriggerEnter(c.gameObject);
   	}
	
	 void OnCollisionTriggerEnter (GameObject c) {
	 	// Hitting terrain or the player destroys a living plane at once (EnemyCrash). It gets no
	 	// score and no kill counter; a wreck already falling stays until EnemyDestroy counts its kill.
	 	if(c.gameObject.name.Equals("Terrain")) {
			// The explosion spawns on every terrain contact, even for a falling wreck, and is
			// removed after 5 seconds.
			var explosion = Instantiate(GEUpwardExplosion, transform.position, transform.rotation) as GameObject;
		    Destroy(explosion.gameObject, 5f);
            if(!death) EnemyCrash();
	 	}
	 
	 	if(c.gameObject.tag.Equals("Player") || c.gameObject.tag.Equals("PlayerAircraft")) {
			var explosion = Instantiate(GEUpwardExplosion, transform.position, transform.rotation) as GameObject;
		    Destroy(explosion.gameObject, 5f);
            if(!death) EnemyCrash();
        }
        
        if(c.gameObject.tag.Equals("bulletlv1") || c.gameObject.tag.Equals("missile")) {
		    if(DebugEnemyAircraft) {
			    Debug.Log("daño de la bala " + c.gameObject.GetComponent<Bullet>().Danger + " Live " + enemylive);
		    }
            // A hit on a plane whose life is already at or below zero turns it into a wreck: a
            // gravity Rigidbody of mass 0.5 is added and EnemyDestroy starts, both only once
            // because of the death check.
            if(enemylive <= 0f) {
				if(!death) {
				    Rigidbody rigidbody = this.gameObject.AddComponent<Rigidbody>();
				    rigidbody.mass = 0.5f;
				    rigidbody.useGravity = true;
				    StartCoroutine(EnemyDestroy(10f));
				}
				death = true;
            } else {
            	// Score is Danger times 100, capped at the life left: with life 1.0, a 0.3 hit
            	// adds 30 and leaves 0.7, then a 0.8 hit adds only 70 and leaves -0.1, and the
            	// next hit starts the fall.
            	if(enemylive - c.gameObject.GetComponent<Bullet>().Danger > 0) {
            	    GameController.getInstance().setScore((int)(c.gameObject.GetComponent<Bullet>().Danger * 100) + GameController.getInstance().getScore());
	            } else {
            	    GameController.getInstance().setScore((int)(enemylive * 100) + GameController.getInstance().getScore());
	            	
	            }
            	enemylive = enemylive - c.gameObject.GetComponent<Bullet>().Danger;
            	
            	// The fire effect turns on once life drops below half its start, for example below
            	// 0.5 when life started at 1.
            	if(enemylive / enemylivestart < 0.5f) {
            	    Fire1.SetActive(true);
            	}
            }
    	}
    	
    	// Aircraft bullets follow the same damage rules, and this handler also destroys them on
    	// contact.
    	if(c.gameObject.tag.Equals("bulletaircraftlv1")) {
		    if(DebugEnemyAircraft) {
			    Debug.Log("daño de la bala " + c.gameObject.GetComponent<BulletAircraft>().Danger + " Live " + enemylive);
		    }
		    Destroy(c.gameObject);
            if(enemylive <= 0f) {
				if(!death) {
				    Rigidbody rigidbody = this.gameObject.AddComponent<Rigidbody>();
				    rigidbody.mass = 0.5f;
				    rigidbody.useGravity = true;
				    StartCoroutine(EnemyDestroy(10f));
				}
				death = true;
            } else {
            	if(enemylive - c.gameObject.GetComponent<BulletAircraft>().Danger > 0) {
            	    GameController.getInstance().setScore((int)(c.gameObject.GetComponent<BulletAircraft>().Danger * 100) + GameController.getInstance().getScore());
	            } else {
            	    GameController.getInstance().setScore((int)(enemylive * 100) + GameController.getInstance().getScore());
	            }
            	enemylive = enemylive - c.gameObject.GetComponent<BulletAircraft>().Danger;
            	
            	if(enemylive / enemylivestart < 0.5f) {
            	    Fire1.SetActive(true);
            	}
            }
    	}
	}

    /// <summary>
    /// The crashed plane frees its place in the live ship count.
    /// </summary>
    private void EnemyCrash() {
	    death = true;
	    // The live ship count is lowered only while above zero, so this never drives it negative.
	    if(GameController.getInstance().getTotalActualShipsInstantiate() > 0) {
		    GameController.getInstance().setTotalActualShipsInstantiate(GameController.getInstance().getTotalActualShipsInstantiate() - 1);
	    }
        Destroy(this.gameObject);
    }

    /// <summary>
    /// Finishes a falling wreck after the delay: it credits the kill by the type's name prefix,
    /// frees a live ship slot, adds to the total death count and destroys the plane.
    /// </summary>
    private IEnumerator EnemyDestroy(float seconds) {
	    if(DebugEnemyAircraft) {
		    Debug.Log("EnemyDestroy " + seconds);
	    }
        yield return new WaitForSeconds(seconds);
        if(DebugEnemyAircraft) {
	    	Debug.Log("EnemyDestroy Gravity");
        }
        // A name matching none of the three prefixes gets no per-type credit but still counts
        // toward the total.
        if(gameObject.name.StartsWith("GEEnemyAircraftAIType1")) {
	    	GameController.getInstance().setEnemy1deathaircraft(true);
	    	GameController.getInstance().setTotalenemy1deathaircraft(GameController.getInstance().getTotalenemy1deathaircraft() + 1);
        }
        if(gameObject.name.StartsWith("GEEnemyAircraftAIType2")) {
	    	GameController.getInstance().setEnemy2deathaircraft(true);
	    	GameController.getInstance().setTotalenemy2deathaircraft(GameController.getInstance().getTotalenemy2deathaircraft() + 1);
        }
        if(gameObject.name.StartsWith("GEEnemyAircraftAIType3")) {
	    	GameController.getInstance().setEnemy3deathaircraft(true);
	    	GameController.getInstance().setTotalenemy3deathaircraft(GameController.getInstance().getTotalenemy3deathaircraft() + 1);
        }
	    if(GameController.getInstance().getTotalActualShipsInstantiate() > 0) {
		    GameController.getInstance().setTotalActualShipsInstantiate(GameController.getInstance().getTotalActualShipsInstantiate() - 1);
	    }
	    GameController.getInstance().setEnemytotaldeath(GameController.getInstance().getEnemytotaldeath() + 1);
        Destroy(this.gameObject);
    }
}
