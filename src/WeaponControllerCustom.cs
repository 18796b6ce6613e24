/*
 * Drives the player's weapons. Touch, mouse clicks and the F key fire the main turret cannons; two
 * on-screen buttons fire the right and left submarine barrels; and A/D keys, or a joystick on
 * Android and WP8, turn up to three turrets. Each weapon has a ready flag that firing clears and a
 * coroutine sets again after a delay, and OnGUI reads the submarine flags to pick button textures.
 * While the Levels component on the "GUI" object reports enemy carriers, up to two anti-aircraft
 * cannons each lock onto an aircraft in range, turn toward its aim point and damage it by raycast.
 */
using System;
using UnityEngine;
using System.Collections;

public class WeaponControllerCustom : MonoBehaviour
{

	public GameObject projectile;
	public GameObject canon;
	public GameObject canon2;
	public GameObject canon3;
	public GameObject turretweapon1;
	public GameObject turretweapon2;
	public GameObject turretweapon3;
	public float roteSpeed = 10.0f;
	public float bulletSpeed = 10000.0f;
	public float cilindroSpeed = 20.0f;
	/// <summary>
	/// Main cannon ready flag: ShootBullet clears it and the Shoot coroutine sets it again 2
	/// seconds later.
	/// </summary>
	bool shoot=true;

	public ParticleSystem FireParticleTurret1;
	public ParticleSystem FireParticleTurret2;
	public ParticleSystem FireParticleTurret3;
	public AudioClip vaudioshoot;
	float DangerBullet=0;

	//Rect
	public Texture aTextureShoot;	
	Rect rectShoot;	
	
	/// <summary>
	/// Copied from roteSpeed once in Start, so later changes to roteSpeed reach the keyboard turn
	/// but not the joystick turn.
	/// </summary>
	Vector2 rotationSpeed;
	Transform thisTransform;
	CharacterController character;
	Vector3 cameraVelocity;
	Vector3 velocity;
	GameObject gtutorial;
	
	//Enemy Air Craft
	public int ShotDistanceEnemyAircraftMin=140;
	/// <summary>
	/// Used as a Slerp factor per second: at 60 fps, 3 gives t = 0.05, so each frame closes 5% of
	/// the remaining angle.
	/// </summary>
	public int rotationSpeedCanonAircraft=3;
	
	public ParticleSystem CanonFireAircraft1;
	public ParticleSystem CanonFireAircraft2;
	public GameObject CanonAircraft1;
	public GameObject CanonAircraft2;
	
	public GameObject GeWeaponAircraft;
	public GameObject projectileAircraft;
	
	RaycastHit hitaircraft;
	public float bulletSpeedEnemyAircraft=5000f;
	
	/// <summary>
	/// Stays locked across frames until the aircraft leaves range in Update or its enemylive drops
	/// to 0 after a hit.
	/// </summary>
	GameObject targetAircraftEnemy;
	
	bool shootEnemyAircraft=false;
	/// <summary>
	/// Used twice: pushed into the aircraft bullet prefab in Start, and passed to setEnemyDown on
	/// each raycast hit.
	/// </summary>
	public float DangerEnemyAircraft=0.01f;
	public float TimeShootEnemyAircraft=0.2f;


	//Enemy Air Craft 2
	public ParticleSystem CanonFireAircraft3;
	public ParticleSystem CanonFireAircraft4;
	public GameObject CanonAircraft3;
	public GameObject CanonAircraft4;

	public GameObject GeWeaponAircraft2;
	RaycastHit hitaircraft2;	
	GameObject targetAircraftEnemy2;
	bool shootEnemyAircraft2=false;

	//Enemy Submarine
	public ParticleSystem CanonFireSubmarine1;
	public ParticleSystem CanonFireSubmarine2;
	public GameObject CanonSubmarine1;
	public GameObject CanonSubmarine2;
	
	public Texture aTextureShootSubmarineEnable;	
	public Texture aTextureShootSubmarineDisabled;		
	public GameObject projectileSubmarine;
	
	/// <summary>
	/// Left and right submarine buttons; their textures switch between enabled and disabled with
	/// the matching ready flags.
	/// </summary>
	Rect rectShootLeft;
	Rect rectShootRight;	
	
	public GameObject CanonSubmarine3;
	public GameObject CanonSubmarine4;
	public ParticleSystem CanonFireSubmarine3;
	public ParticleSystem CanonFireSubmarine4;
	
	public float bulletSpeedEnemySubmarine = 500f;
	public float DangerEnemySubmarine = 0.25f;
	public float TimeShootEnemySubmarine = 1.5f;
	
	/// <summary>
	/// Separate cooldowns per side, so the right and left barrels can fire independently.
	/// </summary>
	bool shootEnemySubmarineRight=true;
	bool shootEnemySubmarineLeft=true;
	
	/// <summary>
	/// Can be null; then the anti-aircraft logic in Update is skipped entirely.
	/// </summary>
	GameObject gGUI;
	
	
	bool DebugWeaponController=false;
	
	
	private UMJDemo_Joystick moveJoystick;
	public string joystickID = "LeftJoystick";
	
	/// <summary>
	/// Written by PlayerMovement and reset to zero each frame in Update before use, so a released
	/// joystick stops the turn.
	/// </summary>
	private Vector3 directionVector;
	
	void Start()
	{
		
		gGUI=GameObject.Find("GUI");	
		
		gtutorial = GameObject.Find("GUITutorial");
		// Buttons in GUI coordinates (origin top left), sized from the screen: on 1000×500,
		// rectShoot is x 870, y 400, 130×100; left starts at x 280, right at x 600.
		rectShoot = new Rect (Screen.width - (Screen.width*0.13f), Screen.height - (Screen.height*0.20f), Screen.width*0.13f, Screen.height*0.2f);
		rectShootLeft = new Rect (Screen.width/2 -  (Screen.width*0.22f), Screen.height - (Screen.height*0.20f), Screen.width*0.13f, Screen.height*0.2f);
		rectShootRight = new Rect (Screen.width/2 + (Screen.width*0.1f), Screen.height - (Screen.height*0.20f), Screen.width*0.13f, Screen.height*0.2f);
		
		thisTransform = GetComponent<Transform>();
		character = GetComponent<CharacterController>();
		rotationSpeed = new Vector2(roteSpeed,roteSpeed);
		
		// Needs an object named joystickID ("LeftJoystick" by default) in the scene.
		GameObject JoystickObject = GameObject.Find(joystickID);
		moveJoystick = JoystickObject.GetComponent<UMJDemo_Joystick>();
		
		// Sets Danger on the prefab assets themselves, so every bullet later instantiated from
		// them carries these values.
		projectileAircraft.GetComponent<BulletAircraft>().Danger=DangerEnemyAircraft;
		projectileSubmarine.GetComponent<BulletBarrel>().Danger=DangerEnemySubmarine;
		
	}
	
	
	/// <summary>
	/// Example with default gravity, which has no x part: direction x 1 and force 50 give
	/// 1·10·50/100 = 5, then 5·0.02 = 0.1, then 0.1·5.888 ≈ 0.59 before Update's scaling.
	/// </summary>
	private void PlayerMovement(float MoveFactor_X, float MoveFactor_Y, float MoveStrength)
	{
		directionVector = new UnityEngine.Vector3(MoveFactor_Y,      0,      MoveFactor_X) * 10.0f * MoveStrength/100;
		
		// A fixed 0.02 s (a frame at 50 fps), not the frame time: Update scales the turn by the
		// frame time once, so the turrets turn at the same rate at any frame rate.
		directionVector *= 0.02f;
		
		directionVector +=  UnityEngine.Physics.gravity * UnityEngine.Time.deltaTime * 3.0f;
		
		directionVector *=  5.888f;
		
	}
	
	void Update()
	{

		if(!GameController.getInstance().getGameOver()){

			if (Input.touchCount > 0) {
				
				foreach (Touch touch in Input.touches) {
					Vector2 pos = touch.position;					
					// Touch positions have their origin at the bottom left, so y is flipped to
					// match the GUI rects.
					pos.y = Screen.height - pos.y;
					// A held touch reaches this every frame; the ready flags limit it to one shot
					// per cooldown.
					if(rectShoot.Contains(pos)) {
						ShootBullet();
					}
					if(rectShootLeft.Contains(pos)) {
						ShootSubmarineBarrel(false);
					}
					if(rectShootRight.Contains(pos)) {
						ShootSubmarineBarrel(true);
					}
				}
				
			}

			if (Input.GetKeyDown (KeyCode.F)) {
				ShootBullet ();	
			}

			//Turret Headquarter Rotation Weapon
			if(CameraController.weapon){
				
				//Movement Tablet
				if(Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.WP8Player){
					
					directionVector = Vector3.zero;
					
					// At force 10 or less the vector stays zero and the turrets do not turn.
					if(moveJoystick.JSK_TouchForce > 10) {
						PlayerMovement(moveJoystick.JSK_DirectionNormalized.y,moveJoystick.JSK_DirectionNormalized.x,moveJoystick.JSK_TouchForce);
					}
					
					// Only the x part is used, which holds the joystick's horizontal direction
					// because PlayerMovement swaps the two axes.
					Vector3 rot = directionVector;
					rot.x *= rotationSpeed.x;
					rot *= Time.deltaTime;
					
					// turretweapon1 must be assigned; the second and third turrets are optional.
					turretweapon1.transform.Rotate(0,rot.x,0,Space.World);
					if(turretweapon2!=null)
						turretweapon2.transform.Rotate(0,rot.x,0,Space.World);	
					if(turretweapon3!=null)
						turretweapon3.transform.Rotate(0,rot.x,0,Space.World);		
					
					
				}else{
					
					if (Input.GetKey(KeyCode.A)) {
						turretweapon1.transform.Rotate(0,-1*roteSpeed * Time.deltaTime,0,Space.World);
						if(turretweapon2!=null)
							turretweapon2.transform.Rotate(0,-1*roteSpeed * Time.deltaTime,0,Space.World);	
						if(turretweapon3!=null)
							turretweapon3.transform.Rotate(0,-1*roteSpeed * Time.deltaTime,0,Space.World);	
					}
					if (Input.GetKey(KeyCode.D)) {
						turretweapon1.transform.Rotate(0,roteSpeed * Time.deltaTime,0,Space.World);
						
						if(turretweapon2!=null)
							turretweapon2.transform.Rotate(0,roteSpeed * Time.deltaTime,0,Space.World);	
						if(turretweapon3!=null)
							turretweapon3.transform.Rotate(0,roteSpeed * Time.deltaTime,0,Space.World);	
					}
					
				}
			}
			
			//The Enemy Detector cannon
			if(gGUI!=null && gGUI.GetComponent<Levels>().enemycarrierinstantiate>0){
				
				//Identify Target Aircraft
				
				if(targetAircraftEnemy==null){
					// Finds a target by name, the first aircraft named "GEEnemyAircraft" whose aim
					// point is in range, so one out of range does not hide another in range; both
					// cannons can lock onto the same aircraft.
					targetAircraftEnemy=FindAircraftInRange(GeWeaponAircraft);
					
				}
				if(targetAircraftEnemy!=null){
					
					GameObject ge = targetAircraftEnemy.transform.Find("geenemyaircraftpoint").gameObject; 
					if(ge!=null){
						var dist = Vector3.Distance(GeWeaponAircraft.transform.position, ge.transform.position);
						// Slerp eases the cannon toward the aim point each frame rather than
						// snapping, so it can fire before it fully faces the target.
						GeWeaponAircraft.transform.rotation = Quaternion.Slerp(GeWeaponAircraft.transform.rotation, Quaternion.LookRotation(ge.transform.position - GeWeaponAircraft.transform.position), rotationSpeedCanonAircraft * Time.deltaTime);
						
						if (dist < ShotDistanceEnemyAircraftMin) {
							// shootEnemyAircraft is true during the cooldown, so this fires at
							// most once per TimeShootEnemyAircraft.
							if(!shootEnemyAircraft && targetAircraftEnemy.GetComponent<EnemyAirCraftController>().enemylive>0){
								ShootEnemyAircraft();
							}
						}else{
							targetAircraftEnemy=null;
						}
						
					}
				}
				
				// The second cannon repeats the first one's lock, aim and fire steps with its own
				// target, flag and raycast hit.
				if(GeWeaponAircraft2!=null){
					if(targetAircraftEnemy2==null){
						targetAircraftEnemy2=FindAircraftInRange(GeWeaponAircraft2);
						
					}
					if(targetAircraftEnemy2!=null){
						
						GameObject ge2 = targetAircraftEnemy2.transform.Find("geenemyaircraftpoint").gameObject; 
						if(ge2!=null){
							var dist2 = Vector3.Distance(GeWeaponAircraft2.transform.position, ge2.transform.position);
							GeWeaponAircraft2.transform.rotation = Quaternion.Slerp(GeWeaponAircraft2.transform.rotation, Quaternion.LookRotation(ge2.transform.position - GeWeaponAircraft2.transform.position), rotationSpeedCanonAircraft * Time.deltaTime);
							
							if (dist2 < ShotDistanceEnemyAircraftMin) {
								if(!shootEnemyAircraft2 && targetAircraftEnemy2.GetComponent<EnemyAirCraftController>().enemylive>0){
									ShootEnemyAircraft2();
								}
							}else{
								targetAircraftEnemy2=null;
							}

						}
					}
				}			
			}
			
		}		
	}


	/// <summary>
	/// Scans every EnemyAirCraftController in the scene and returns the first one, in enumeration
	/// order rather than nearest, named exactly "GEEnemyAircraft" whose "geenemyaircraftpoint"
	/// child lies within range; returns null when none does.
	/// </summary>
	GameObject FindAircraftInRange(GameObject weapon){
		foreach(EnemyAirCraftController aircraft in FindObjectsOfType(typeof(EnemyAirCraftController))){
			if(aircraft.name.Equals("GEEnemyAircraft") && Vector3.Distance(weapon.transform.position, aircraft.transform.Find("geenemyaircraftpoint").position) < ShotDistanceEnemyAircraftMin){
				return aircraft.gameObject;
			}
		}
		return null;
	}

	//Control the Weapon of Enemies
	void ShootEnemyAircraft(){
		// Plays the muzzle effects, then damages whatever the cannon's forward ray first hits
		// within range, if its name starts with "GEEnemyAircraft"; another object in front blocks
		// the shot.
		if(CanonFireAircraft1!=null){
			CanonFireAircraft1.Play();
		}
		
		if(CanonFireAircraft2!=null){		
			CanonFireAircraft2.Play();
		}
		
		// The drawn line is ShotDistanceEnemyAircraftMin long because the direction is scaled by
		// it.
		Debug.DrawRay (GeWeaponAircraft.transform.position, GeWeaponAircraft.transform.forward * ShotDistanceEnemyAircraftMin, Color.red);
		
		if(Physics.Raycast(GeWeaponAircraft.transform.position, GeWeaponAircraft.transform.forward * ShotDistanceEnemyAircraftMin, out hitaircraft, ShotDistanceEnemyAircraftMin)){
			
			GameObject gObject = hitaircraft.collider.gameObject;
			
			if(gObject!=null && gObject.name.StartsWith("GEEnemyAircraft")){
				gObject.GetComponent<EnemyAirCraftController>().setEnemyDown(DangerEnemyAircraft);
				
				if(targetAircraftEnemy.GetComponent<EnemyAirCraftController>().enemylive<=0){
					targetAircraftEnemy=null;
				}
			}
		}	
		
		// The cooldown starts whether or not the ray hit anything.
		StartCoroutine(WaitShootEnemyAircraft(TimeShootEnemyAircraft));
	}
	
	IEnumerator WaitShootEnemyAircraft(float seconds) {
		// StartCoroutine runs up to the first yield at once, so the flag is already set when
		// ShootEnemyAircraft returns.
		shootEnemyAircraft = true;
		yield return new WaitForSeconds(seconds);
		shootEnemyAircraft = false;
		
	}
	
	
	//Control the Weapon of Enemies 2
	void ShootEnemyAircraft2(){
		// Same steps as ShootEnemyAircraft for the second cannon, sharing its damage, range and
		// cooldown settings.
		if(CanonFireAircraft3!=null){
			CanonFireAircraft3.Play();
		}
		
		if(CanonFireAircraft4!=null){		
			CanonFireAircraft4.Play();
		}
		
		Debug.DrawRay (GeWeaponAircraft2.transform.position, GeWeaponAircraft2.transform.forward * ShotDistanceEnemyAircraftMin, Color.red);
		
		if(Physics.Raycast(GeWeaponAircraft2.transform.position, GeWeaponAircraft2.transform.forward * ShotDistanceEnemyAircraftMin, out hitaircraft2, ShotDistanceEnemyAircraftMin)){
			
			GameObject gObject = hitaircraft2.collider.gameObject;
			
			if(gObject!=null && gObject.name.StartsWith("GEEnemyAircraft")){
				gObject.GetComponent<EnemyAirCraftController>().setEnemyDown(DangerEnemyAircraft);				
				if(targetAircraftEnemy2.GetComponent<EnemyAirCraftController>().enemylive<=0){
					targetAircraftEnemy2=null;
				}
			}
		}	
		
		StartCoroutine(WaitShootEnemyAircraft2(TimeShootEnemyAircraft));
	}
	
	IEnumerator WaitShootEnemyAircraft2(float seconds) {
		shootEnemyAircraft2 = true;
		yield return new WaitForSeconds(seconds);  
		shootEnemyAircraft2 = false;
		
	}
	
	
	/// <summary>
	/// Unlike the aircraft coroutines, this only re-enables the flag; the caller clears it before
	/// starting it.
	/// </summary>
	IEnumerator Shoot(float seconds) {
		yield return new WaitForSeconds(seconds);  
		shoot = true;
		
	}
	
	IEnumerator ShootBarrelSubmarineRight(float seconds) {
		yield return new WaitForSeconds(seconds); 
		shootEnemySubmarineRight = true;
		
	}
	
	IEnumerator ShootBarrelSubmarineLeft(float seconds) {
		yield return new WaitForSeconds(seconds); 
		shootEnemySubmarineLeft = true;		
	}
	
	
	void OnGUI() {

		Event e = Event.current;
		
		if(!GameMenuInfo.ShowMenu){
			
			GUI.DrawTexture(rectShoot, aTextureShoot, 
			                ScaleMode.ScaleToFit, true, 0.0F);
			
			
			if(shootEnemySubmarineLeft){
				GUI.DrawTexture(rectShootLeft, aTextureShootSubmarineEnable, 
				                ScaleMode.ScaleToFit, true, 0.0F);
			}else{
				GUI.DrawTexture(rectShootLeft, aTextureShootSubmarineDisabled, 
				                ScaleMode.ScaleToFit, true, 0.0F);			
			}
			
			
			if(shootEnemySubmarineRight){
				GUI.DrawTexture(rectShootRight, aTextureShootSubmarineEnable, 
				                ScaleMode.ScaleToFit, true, 0.0F);
			}else{
				GUI.DrawTexture(rectShootRight, aTextureShootSubmarineDisabled, 
				                ScaleMode.ScaleToFit, true, 0.0F);			
			}
			
			//View the output when mobile app
			switch (e.button) {
			case 0:
				switch (e.type){
				case EventType.MouseDown : {
					if(rectShoot.Contains(Event.current.mousePosition)) {
						ShootBullet();						
					}
					if(rectShootLeft.Contains(Event.current.mousePosition)) {
						ShootSubmarineBarrel(false);
					}
					if(rectShootRight.Contains(Event.current.mousePosition)) {
						ShootSubmarineBarrel(true);
					}				
					
					break;
				}
				default : break;
				}
				break;
				
			case 1:
				switch (e.type){
				case EventType.MouseUp : {break;}
				default : break;
				}
				break;
				
			default : break;
			}				
		}
	}
		
	/// <summary>
	/// Unity calls this when the mouse is pressed over this object's collider.
	/// </summary>
	void OnMouseDown()
	{
		ShootBullet();
	}
	
	void ShootBullet()
	{
		if(shoot){
			shoot=false;
			// Only when a GUITutorial object was found in Start.
			if (gtutorial != null) 
				gtutorial.GetComponent<Tutorial> ().TeclaF = 1;
			FireParticleTurret1.Play ();
			if(FireParticleTurret2!=null){
				FireParticleTurret2.Play ();
			}
			if(FireParticleTurret3!=null){
				FireParticleTurret3.Play ();
			}
				audio.PlayOneShot (vaudioshoot);
				if(DebugWeaponController){
					Debug.Log("WeaponController Shoot " + canon.transform.rotation.x + " " + canon.transform.rotation.y + " " + canon.transform.rotation.z + " " + canon.transform.position.x + " " + canon.transform.position.y + " " + canon.transform.position.z);
				}
				var shot = Instantiate (projectile, canon.transform.position, canon.transform.rotation) as GameObject;
				
				// The 90° turn changes only the spawned bullet's orientation; the force below
				// follows the cannon's forward, not the bullet's.
				shot.transform.Rotate (0.0f, 90.0f, 0.0f);
				// Stops the bullet from colliding with this object, which it spawns close to; this
				// object needs a rigidbody with a collider.
				Physics.IgnoreCollision (shot.collider, transform.rigidbody.collider);
				// Default ForceMode.Force applied over one physics step: with mass 1 and a 0.02 s
				// step, 10000 gives about 200 units per second.
				shot.rigidbody.AddForce (canon.transform.forward * bulletSpeed);
				
				if(canon2!=null){
					shot = Instantiate (projectile, canon2.transform.position, canon2.transform.rotation) as GameObject;
					shot.transform.Rotate (0.0f, 90.0f, 0.0f);
					Physics.IgnoreCollision (shot.collider, transform.rigidbody.collider);
					shot.rigidbody.AddForce (canon2.transform.forward * bulletSpeed);
				}
				
				if(canon3!=null){
					shot = Instantiate (projectile, canon3.transform.position, canon3.transform.rotation) as GameObject;
					shot.transform.Rotate (0.0f, 90.0f, 0.0f);
					Physics.IgnoreCollision (shot.collider, transform.rigidbody.collider);
					shot.rigidbody.AddForce (canon3.transform.forward * bulletSpeed);
				}
				
				// The main cannon cooldown is fixed at 2 seconds.
				StartCoroutine(Shoot(2.0f));
	
			
		}
		
	}

	//Enemy Submarine
	void ShootSubmarineBarrel(bool right){
		
		//RIGHT BARREL
		if(right){
			// The right side fires cannon 1 and, if assigned, cannon 3; the left side uses cannons
			// 2 and 4.
			if(shootEnemySubmarineRight){
				shootEnemySubmarineRight=false;				
				CanonFireSubmarine1.Play ();

					audio.PlayOneShot (vaudioshoot);
					var shot = Instantiate (projectileSubmarine , CanonSubmarine1.transform.position, CanonSubmarine1.transform.rotation) as GameObject;
					Physics.IgnoreCollision (shot.collider, transform.rigidbody.collider);
					shot.rigidbody.AddForce (CanonSubmarine1.transform.forward * bulletSpeedEnemySubmarine);
					
					if(CanonSubmarine3!=null){
						CanonFireSubmarine3.Play ();
						
						audio.PlayOneShot (vaudioshoot);
						shot = Instantiate (projectileSubmarine, CanonSubmarine3.transform.position, CanonSubmarine3.transform.rotation) as GameObject;
						Physics.IgnoreCollision (shot.collider, transform.rigidbody.collider);
						shot.rigidbody.AddForce (CanonSubmarine3.transform.forward * bulletSpeedEnemySubmarine);
					}
					
					// Re-enables the right barrels after TimeShootEnemySubmarine, 1.5 seconds by
					// default.
					StartCoroutine(ShootBarrelSubmarineRight(TimeShootEnemySubmarine));
				}
			}
		//LEFT BARREL
		if(!right){
			// Same steps as the right side with the left flag and cannons.
			if(shootEnemySubmarineLeft){
				shootEnemySubmarineLeft=false;		
				CanonFireSubmarine2.Play ();
				
				audio.PlayOneShot (vaudioshoot);
				var shot = Instantiate (projectileSubmarine, CanonSubmarine2.transform.position, CanonSubmarine2.transform.rotation) as GameObject;
				Physics.IgnoreCollision (shot.collider, transform.rigidbody.collider);
				shot.rigidbody.AddForce (CanonSubmarine2.transform.forward * bulletSpeedEnemySubmarine);
				
				if(CanonSubmarine4!=null){
					CanonFireSubmarine4.Play ();	
					
					audio.PlayOneShot (vaudioshoot);
					shot = Instantiate (projectileSubmarine, CanonSubmarine4.transform.position, CanonSubmarine4.transform.rotation) as GameObject;
					Physics.IgnoreCollision (shot.collider, transform.rigidbody.collider);
					shot.rigidbody.AddForce (CanonSubmarine4.transform.forward * bulletSpeedEnemySubmarine);
				}
				
				StartCoroutine(ShootBarrelSubmarineLeft(TimeShootEnemySubmarine));
			}
		}
	}
}
