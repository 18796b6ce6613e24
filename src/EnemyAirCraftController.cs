/*
 * Flies an enemy aircraft off a carrier, sends it after the player with timed missile shots, and
 * brings it down once its health runs out. Start finds the carrier's waypoint children by name and
 * records the starting health. Update then runs StartTakeOff every frame until vfinishtakeoff is
 * set, and after that either steers toward the target or flies straight while a Shoot cycle is
 * running. OnCollisionEnter and setEnemyDown lower health, add score, show the Fire1/Fire2 effects
 * at health fractions and, once health is found at or below zero, set death and start
 * EnemyDestroy. After death, Update only spawns a water splash when the aircraft sinks below y =
 * 0.
 */
using UnityEngine;
using System;
using System.Collections;

public class EnemyAirCraftController : MonoBehaviour
{
    /// <summary>
    /// Damage effects: hidden in Start, then shown when health falls under a fraction of its
    /// starting value, or when the aircraft touches the terrain.
    /// </summary>
    public GameObject Fire1, Fire2;
		private Transform target;
		private Transform myTransform;
	/// <summary>
	/// Copied from enemylive in Start and used as the divisor for every health-fraction check, so
	/// fractions are relative to the Inspector value.
	/// </summary>
	private float enemylivestart;
	public float enemylive = 1;
    public int ShotDistanceMin;
    public float rotationSpeed = 3.0f;
	public float bulletSpeed = 20.0f;
    public GameObject projectile;
    public GameObject canon;
    /// <summary>
    /// True while a Shoot coroutine is waiting. It keeps Update in the straight-flight branch and
    /// stops a second coroutine from starting.
    /// </summary>
    private bool shoot = false;
    public float moveSpeed = 20.0f;
    /// <summary>
    /// Once set, Update stops all flight control and only watches for the water splash.
    /// </summary>
    private bool death = false;
    /// <summary>
    /// Seconds a Shoot cycle lasts, which is both the gap between missiles and how long the
    /// aircraft holds its heading.
    /// </summary>
    public float TimeShootBullet = 2.5f;

    /// <summary>
    /// The six waypoint fields are filled in Start from child names; any name without a matching
    /// child leaves its field null.
    /// </summary>
    private GameObject glandstart;
    private GameObject glandstartAir;
    private GameObject glandfinish;

    public float moveSpeedTakeOff = 20.0f;

    private GameObject gtakeoffstartAir;
    private GameObject gtakeoffstart;
    private GameObject gtakeofffinish;

    /// <summary>
    /// Must be assigned. Start reads its children, and EnemyDestroy decrements its
    /// EnemyCarrierController count.
    /// </summary>
    public GameObject gCarrierOrigin;


	public GameObject ParticleWaterExplosion;

    /// <summary>
    /// Latches after the first splash so sinking frames spawn only one.
    /// </summary>
    private bool vexplosionwater = false;

	/// <summary>
	/// Damage value copied onto every missile this aircraft fires.
	/// </summary>
	public float DangerMissile;

    /// <summary>
    /// Gates all Debug.Log calls in this class.
    /// </summary>
    private bool DebugEnemyAircraft = false;


    void Start(){
				if (Fire1 != null) {
						Fire1.SetActive (false);
				}
				if (Fire2 != null) {
						Fire2.SetActive (false);
				}
				enemylivestart = enemylive;
				// Requires an object tagged "Player" in the scene, or the .transform access fails.
				target = GameObject.FindWithTag ("Player").transform;

        if (gCarrierOrigin.transform.childCount > 0) {
            // Enumerating a Transform visits direct children only; if two children share a name,
            // the last one wins.
            foreach (Transform child in gCarrierOrigin.transform) {
                if (child.gameObject.name.Equals("takeoffstart")){
                    gtakeoffstart = child.gameObject;
                }
                if (child.gameObject.name.Equals("takeoffstartAir")){
                    gtakeoffstartAir = child.gameObject;
                }
                if (child.gameObject.name.Equals("takeofffinish")){
                    gtakeofffinish = child.gameObject;
                }
                if (child.gameObject.name.Equals("landstart")){
                    glandstart = child.gameObject;
                }
                if (child.gameObject.name.Equals("landstartAir")){
                    glandstartAir = child.gameObject;
                }
                if (child.gameObject.name.Equals("landfinish")){
                    glandfinish = child.gameObject;
                }
            }
        }
    }

		void Awake(){
				// Awake runs before Start and Update, so myTransform is ready for the first flight
				// frame.
				myTransform = transform;
    }

		void Update ()
		{
        // Flight and shooting freeze while the game is over or paused.
        if (!GameController.getInstance().getGameOver()
        && !GameController.getInstance().getGamePause()) {

            if (!death) {

                if (!vfinishtakeoff) {
                    StartTakeOff();
                }else{

                    float distance = Vector3.Distance (transform.position, target.position);

                    // Within ShotDistanceMin a shot starts. While it is pending, the aircraft
                    // keeps its heading even if the target moves out of range, e.g. moveSpeed 20
                    // and TimeShootBullet 2.5 give about 50 units of straight flight.
                    if (distance < ShotDistanceMin
                        || shoot == true
                    ) {

                        if (shoot == false) {
                            StartCoroutine (Shoot (TimeShootBullet));
                        }
                        // Move Towards target	
                        transform.position += transform.forward * moveSpeed * Time.deltaTime;
                    } else { //else Move					
                        // The Slerp factor is a per-frame fraction of the remaining turn, e.g.
                        // rotationSpeed 3 at 0.02 s per frame turns 6% of the way.
                        myTransform.rotation = Quaternion.Slerp (myTransform.rotation, Quaternion.LookRotation (target.position - myTransform.position), rotationSpeed * Time.deltaTime);

                        transform.Translate (Vector3.forward * moveSpeed * Time.deltaTime);

                        float altitude = transform.position.y;
                        // Climbs 0.05 units per frame, not scaled by deltaTime, until y reaches
                        // 53, so the aircraft rises while it chases.
                        if (transform.position.y < 53) {
                            altitude = transform.position.y + 0.05f;
                        }

                        transform.position = new Vector3 (transform.position.x, altitude, transform.position.z);
                        // Zeroes pitch and roll so that only the yaw from the LookRotation toward
                        // the target is kept, which keeps the aircraft level.
                        transform.localEulerAngles = new Vector3 (0, transform.localEulerAngles.y, 0);

                    }
                }

            }else{
				if(gameObject.transform.position.y < 0.0f){
					if(!vexplosionwater){
						// The splash is placed on the y = 0 plane under the aircraft and removed
						// after 2 seconds.
						GameObject clone = Instantiate(ParticleWaterExplosion, new Vector3(transform.position.x,0.0f,transform.position.z), Quaternion.identity) as GameObject;
						Destroy(clone, 2f);
						vexplosionwater = true;
					}
				}
			}
        
        }
		}

        bool vlandfinish = false,vlandstart = false;

    float distancelandstartar;

    void StartLand()
    {
        if(!vlandstart)
        distancelandstartar = Vector3.Distance (transform.position, glandstartAir.transform.position);
        if (!vlandstart){
            myTransform.rotation = Quaternion.Slerp(
			myTransform.rotation,
			Quaternion.LookRotation(glandstartAir.transform.position - myTransform.position),
			rotationSpeed * Time.deltaTime);
                myTransform.position += myTransform.forward * 2.0f * Time.deltaTime;

        if (distancelandstartar < 3.0f || vlandstart)
            {
            vlandstart = true;

            myTransform.rotation = Quaternion.Slerp(
			myTransform.rotation,
			Quaternion.LookRotation(glandstart.transform.position - myTransform.position),
			rotationSpeed * Time.deltaTime);
            myTransform.position += myTransform.forward * 2.0f * Time.deltaTime;

            }
        }
        else
        {
            float distance = Vector3.Distance(transform.position, glandstart.transform.position);

            if (!vlandfinish)
            {
                myTransform.rotation = Quaternion.Slerp(
			    myTransform.rotation,
			    Quaternion.LookRotation(glandstart.transform.position - myTransform.position),
			    rotationSpeed * Time.deltaTime);
                myTransform.position += myTransform.forward * 2.0f * Time.deltaTime;
            }

            if (distance < 5.0f || vlandfinish)
            {
                vlandfinish = true;

                float distancelandfinish = Vector3.Distance(transform.position, glandfinish.transform.position);

                if (distancelandfinish > 2.0f)
                {
                    myTransform.rotation = Quaternion.Slerp(
                    myTransform.rotation,
                    Quaternion.LookRotation(glandfinish.transform.position - myTransform.position),
                    rotationSpeed * Time.deltaTime);
                    myTransform.position += myTransform.forward * 2.0f * Time.deltaTime;


                }
                else
                {


                    DestroyObject(gameObject);
                }

            }

        }

    }

    bool vtakeofffinish = false,vtakeoffstart = false;

    float distancetakeoffstart;

    /// <summary>
    /// Three legs: to gtakeoffstart until within 3 units, to gtakeoffstartAir until within 5, then
    /// to gtakeofffinish until within 2, after which vfinishtakeoff hands control to the chase
    /// logic in Update.
    /// </summary>
    void StartTakeOff(){


        // The distance to gtakeoffstart is only measured during the first leg; after the latch it
        // keeps its last value.
        if (!vtakeoffstart)
        distancetakeoffstart = Vector3.Distance (transform.position, gtakeoffstart.transform.position);
        if (!vtakeoffstart){
            myTransform.rotation = Quaternion.Slerp(
			myTransform.rotation,
			Quaternion.LookRotation(gtakeoffstart.transform.position - myTransform.position),
			rotationSpeed * Time.deltaTime);
                myTransform.position += myTransform.forward * moveSpeedTakeOff * Time.deltaTime;

        // On the frame the 3-unit radius is reached, the aircraft moves twice: once toward
        // gtakeoffstart and once toward gtakeoffstartAir.
        if (distancetakeoffstart < 3.0f || vtakeoffstart)
        {
            vtakeoffstart = true;

            myTransform.rotation = Quaternion.Slerp(
			myTransform.rotation,
			Quaternion.LookRotation(gtakeoffstartAir.transform.position - myTransform.position),
			rotationSpeed * Time.deltaTime);
            myTransform.position += myTransform.forward * moveSpeedTakeOff * Time.deltaTime;

            }
        }
        else
        {
            float distance = Vector3.Distance(transform.position, gtakeoffstartAir.transform.position);

            if (!vtakeofffinish)
            {

                myTransform.rotation = Quaternion.Slerp(
			    myTransform.rotation,
			    Quaternion.LookRotation(gtakeoffstartAir.transform.position - myTransform.position),
			    rotationSpeed * Time.deltaTime);
                myTransform.position += myTransform.forward * moveSpeedTakeOff * Time.deltaTime;
            }

            // vtakeofffinish latches, so later frames skip the gtakeoffstartAir steering above and
            // head only for gtakeofffinish.
            if (distance < 5.0f || vtakeofffinish)
            {
                vtakeofffinish = true;

                float distancetakeofffinish = Vector3.Distance(transform.position, gtakeofffinish.transform.position);

                if (distancetakeofffinish > 2.0f)
                {
                    myTransform.rotation = Quaternion.Slerp(
                    myTransform.rotation,
                    Quaternion.LookRotation(gtakeofffinish.transform.position - myTransform.position),
                    rotationSpeed * Time.deltaTime);
                    myTransform.position += myTransform.forward * moveSpeedTakeOff * Time.deltaTime;
                }
                else
                {
                    // Read by Update each frame; once set, StartTakeOff is never called again.
                    vfinishtakeoff = true;
                }

            }

        }
  
    }

    IEnumerator Shoot(float seconds){

        // Set before spawning so that Update, which checks it every frame, cannot start another
        // cycle.
        shoot = true;

        GameObject clone = Instantiate (projectile, canon.transform.position, canon.transform.rotation) as GameObject;
        // Each missile this aircraft fires carries its DangerMissile; the shared prefab is left as it is.
        clone.GetComponent<Bullet> ().Danger = DangerMissile;
				// The aim comes from the aircraft's position, not the canon, and is applied as one
				// AddForce of bulletSpeed along that unit vector.
				Vector3 direction = (target.position - transform.position).normalized;
				clone.rigidbody.AddForce (direction * bulletSpeed);



        yield return new WaitForSeconds(seconds);

        shoot = false;
    }

    /// <summary>
    /// Set only at the end of StartTakeOff.
    /// </summary>
    private bool vfinishtakeoff = false;

    void OnCollisionEnter(Collision c){
		if (DebugEnemyAircraft) {
						Debug.Log ("OnCollisionEnter Enemy " + c.gameObject.name + " " + c.gameObject.tag);
				}

		// Touching the terrain shows both fire effects whatever the health.
		if (c.gameObject.name == "Terrain") {
			Fire1.SetActive(true);
			Fire2.SetActive(true);
		}

				// Ramming the player costs 0.2 health per contact and gives no score, e.g. from
				// 1.0 three contacts leave 0.4, which is under half and lights Fire1.
				if (c.gameObject.tag.Equals ("Player")) {
						// At zero health a player contact sets death without adding a Rigidbody.
						if (enemylive <= 0) {
									
						if(!death)
						StartCoroutine(EnemyDestroy(10));

							death = true;

						} else {
						enemylive = enemylive - 0.2f;

							if ((enemylive / enemylivestart) < 0.5f) {
								Fire1.SetActive (true);
							}
							if ((enemylive / enemylivestart )< 0.25f) {
								Fire2.SetActive (true);
							}
						}
				}
				if (c.gameObject.tag.Equals ("bulletlv1")) 
				{
				if(DebugEnemyAircraft)
				Debug.Log ("daño de la bala " +c.gameObject.GetComponent<Bullet>().Danger+ " Live " + enemylive);
			
						// Unity destroys objects at the end of the frame, so the Bullet component
						// read below is still available.
						Destroy (c.gameObject);

					// Health is checked before this hit's damage, so a hit that takes health to
					// zero or below only starts the fall on the next hit.
					if (enemylive <= 0) {
						
						if(!death)
						{
							// The Rigidbody is added once, at first death, so the aircraft drops
							// under gravity while EnemyDestroy counts down.
							Rigidbody gameObjectsRigidBody = gameObject.AddComponent<Rigidbody> ();
							gameObjectsRigidBody.mass = 0.5f;
							gameObjectsRigidBody.useGravity = true;
							StartCoroutine(EnemyDestroy(10));
						}
							death = true;

					} else {
						// Score is capped at the health actually removed, e.g. health 0.3 and
						// Danger 0.5 add 30 points, not 50, and leave health at -0.2.
						if ((enemylive - c.gameObject.GetComponent<Bullet> ().Danger) > 0) {
							GameController.getInstance ().setScore ((int)(c.gameObject.GetComponent<Bullet> ().Danger * 100) + GameController.getInstance ().getScore());
						} else {
							GameController.getInstance ().setScore ((int)(enemylive * 100) + GameController.getInstance ().getScore());
						}
							enemylive = enemylive - c.gameObject.GetComponent<Bullet>().Danger;

                    if ((enemylive / enemylivestart) < 0.5f)
                    {
                        Fire1.SetActive(true);
                    }
                    if ((enemylive / enemylivestart) < 0.25f)
                    {
                        Fire2.SetActive(true);
                    }

					}

				}

        // Same damage, score and fall rules as bulletlv1, reading Danger from BulletAircraft
        // instead of Bullet.
        if (c.gameObject.tag.Equals("bulletaircraftlv1"))
        {
				if(DebugEnemyAircraft)
				Debug.Log ("daño de la bala " +c.gameObject.GetComponent<BulletAircraft>().Danger+ " Live " + enemylive);
		
            Destroy(c.gameObject);

            if (enemylive <= 0)
            {

                if (!death)
                {
                    Rigidbody gameObjectsRigidBody = gameObject.AddComponent<Rigidbody>();
                    gameObjectsRigidBody.mass = 0.5f;
                    gameObjectsRigidBody.useGravity = true;
                        StartCoroutine(EnemyDestroy(10));
                }
                death = true;

            }
            else
            {
                if ((enemylive - c.gameObject.GetComponent<BulletAircraft>().Danger) > 0)
                {
                    GameController.getInstance().setScore((int)(c.gameObject.GetComponent<BulletAircraft>().Danger * 100) + GameController.getInstance().getScore());
                }
                else
                {
                    GameController.getInstance().setScore((int)(enemylive * 100) + GameController.getInstance().getScore());
                }

                enemylive = enemylive - c.gameObject.GetComponent<BulletAircraft>().Danger;


                if ((enemylive / enemylivestart) < 0.5f)
                {
                    Fire1.SetActive(true);
                }
                if ((enemylive / enemylivestart) < 0.25f)
                {
                    Fire2.SetActive(true);
                }
            }

        }

    }
    /// <summary>
    /// Removes the aircraft after the delay and lowers the carrier's count of launched aircraft
    /// first, so the carrier must still exist with its EnemyCarrierController.
    /// </summary>
    IEnumerator EnemyDestroy(float seconds){

				if (DebugEnemyAircraft) {
						Debug.Log ("EnemyDestroy " + seconds);
				}

        yield return new WaitForSeconds(seconds);

				if (DebugEnemyAircraft) {
						Debug.Log ("EnemyDestroy Gravity");
				}
        gCarrierOrigin.GetComponent<EnemyCarrierController>().enemyaircraftinstantiate--;
        Destroy(gameObject);
    }

		/// <summary>
		/// Applies an external hit of Danger. Unlike the collision paths, it pushes the falling
		/// aircraft forward, lights Fire1 below 70% health, and checks health again after
		/// subtracting, so a lethal hit starts the fall at once.
		/// </summary>
		public void setEnemyDown(float Danger){
						if (enemylive <= 0) {
					
								if (!death) {
                                        Rigidbody gameObjectsRigidBody = gameObject.AddComponent<Rigidbody>();
                                        // rigidbody here is the component just added, given a
                                        // forward push of 1000 as it starts to fall.
                                        rigidbody.AddForce(transform.forward * 1000);
                                        gameObjectsRigidBody.mass = 0.5f;
                                        gameObjectsRigidBody.useGravity = true;
                                        StartCoroutine(EnemyDestroy(10));
								}
								death = true;
						
						
						} else {
								if ((enemylive - Danger) > 0) {
										GameController.getInstance ().setScore ((int)(Danger * 100) + GameController.getInstance ().getScore ());
								} else {
										GameController.getInstance ().setScore ((int)(enemylive * 100) + GameController.getInstance ().getScore ());
								}
								enemylive = enemylive - Danger;
			
						// e.g. start 1 and Danger 0.4 leave 0.6, which lights Fire1 (under 0.7)
						// but not Fire2 (under 0.25).
						if ((enemylive / enemylivestart )< 0.7f) {
								Fire1.SetActive (true);
						}
						if ((enemylive / enemylivestart) < 0.25f) {
								Fire2.SetActive (true);
						}
									if(enemylive <= 0){
										if (!death) {
                                            Rigidbody gameObjectsRigidBody = gameObject.AddComponent<Rigidbody>();
                                            rigidbody.AddForce(transform.forward * 1000);
                                            gameObjectsRigidBody.mass = 0.5f;
                                            gameObjectsRigidBody.useGravity = true;
										    StartCoroutine(EnemyDestroy(10));
										}
									death = true;
									}
						}
		}
		

}
