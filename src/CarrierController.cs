/*
 * Drives a player carrier ship in Unity. Start reads the selected vehicle's stats from
 * GameDataCloud, sizes the GUI fonts, finds the joystick and spawns the matching aircraft through
 * LoadAircraft. Update turns joystick or A/D/W/S input into a rotation and a signed Speed, and
 * moves the transform forward by that Speed each frame. OnGUI draws a vertical speed bar while the
 * carrier camera is active. Trigger and collision events share one handler that takes life from
 * the GameController singleton according to what was hit, lights fire effects as life falls, and
 * starts a delayed sink at zero life.
 */
using UnityEngine;
using System.Collections;

public class CarrierController : MonoBehaviour {
	public float roteSpeed = 5f;
	public float MaxSpeed = 10f;
	public float Acceleration = 4f;
	public float Deceleration = 4f;
	public GameObject Fire1;
	public GameObject Fire2;
	public GameObject Fire3;
	public GameObject Smoke;
	private Vector3 lastVelocity;
	public AudioClip AudioEngine;
	public ParticleEmitter WaterEngine;
	/// <summary>
	/// Signed speed in units per second, where negative values move the carrier backwards. Input
	/// raises it only while it is below MaxSpeed and lowers it only while it is above -MaxSpeed, so
	/// it can pass either limit by one frame's step.
	/// </summary>
	private float Speed;
	/// <summary>
	/// Records whether the carrier was moving or turning on the last handled frame. Update starts
	/// the wake when this flag changes to true and schedules ShipWaterEffectDisable when it changes
	/// to false.
	/// </summary>
	private bool move;
	/// <summary>
	/// True when there was steering or throttle input this frame. It alone keeps the wake running
	/// while Speed is 0.
	/// </summary>
	private bool rotate;
	public AudioClip AudioClipDangerShip;
	private bool DebugShipController;
	public int fontSizeGameBarVelocityLabel=8 ;
	private bool vcheckcamerachange=true;
	
	/// <summary>
	/// Both components are copied from roteSpeed in Start, and only x is read, as the joystick turn
	/// multiplier.
	/// </summary>
	private Vector2 rotationSpeed;
	private Transform thisTransform;
	private CharacterController character;
	public float originalWidth = 1920f;
	public float originalHeight = 1080f;
	public string joystickID ="LeftJoystick";
	private Vector3 cameraVelocity;
	private Vector3 velocity;
	
	public GUIStyle progress_empty;
	public GUIStyle progress_full;
	public Texture2D velocity_bgImage;
	public Texture2D velocity_fgImage;
	
	public GUISkin GUISkinGameShipYardBarLabel;
	public GUISkin GUISkinGameShipYardLabel;
	
	public GUIStyle GuiStyleGameShipYardBarLabel;
	public GUIStyle GuiStyleGameShipYardLabel;
	
	
	private GameObject GEAircraft;
	public Texture aTextureCameraAircraft;
	/// <summary>
	/// Screen rectangle at the right edge, starting 20% down, 15% of the width wide and 15% of the
	/// height tall. OnGUI draws aTextureCameraAircraft in it and Update tests touches against it.
	/// It is computed once in Start.
	/// </summary>
	private Rect rectCameraAircraft;
	public GameObject GEInstantiateAircraft;
	public GameObject GEInstantiateAircraftResurrection;
	public GameObject cameraCarrier;
	
	public GameObject GEAircraftType1;
	public GameObject GEAircraftType2;
	public GameObject GEAircraftType3;
	public GameObject GEAircraftType4;
	public GameObject GEAircraftType5;
	public GameObject GEAircraftType6;
	public GameObject GEResurrection;
	
	
	private UMJDemo_Joystick moveJoystick;
	private Vector3 directionVector ;

	
	// Use this for initialization
	void Start () {
		
		// Height divided by width. For example, 1080/1920 = 0.5625, so the default size 8 becomes
		// (int)4.5 = 4 on a 16:9 landscape screen, and both label styles get that size.
		float aspect =(float ) Screen.height /(float ) Screen.width;
		
		GuiStyleGameShipYardLabel =GUISkinGameShipYardLabel.GetStyle("label");
		GuiStyleGameShipYardLabel.fontSize = (int) (fontSizeGameBarVelocityLabel * aspect);
		
		GuiStyleGameShipYardBarLabel =GUISkinGameShipYardBarLabel.GetStyle("label");
		GuiStyleGameShipYardBarLabel.fontSize = (int) (fontSizeGameBarVelocityLabel * aspect);
		
		// Fire effects start hidden and the damage handler turns them on. Fire1 and Fire2 must be
		// assigned, while Fire3 and WaterEngine may be left empty.
		Fire1.SetActive(false);
		Fire2.SetActive(false);
		if (Fire3!=null)
			Fire3.SetActive(false);
		if (WaterEngine!=null)	
			WaterEngine.emit = false;
		
		thisTransform = GetComponent<Transform>();
		character = GetComponent<CharacterController> ();
		rotationSpeed =new Vector2(roteSpeed, roteSpeed);
		
		// MaxSpeed and Acceleration are replaced here by the selected vehicle's base value plus
		// its extra value, so the inspector values only matter until Start runs.
		ObjectVehicles myvehicles = GameDataCloud.getInstance().getmyDataVehicle(GameDataCloud.getInstance().getVehicle());
		
		// Only when a WeaponControllerCustom sits on this object, its projectile's Bullet receives
		// the vehicle's base plus extra danger.
		if(this.GetComponent<WeaponControllerCustom>()!=null)
			this.GetComponent<WeaponControllerCustom>().projectile.GetComponent<Bullet>().Danger = myvehicles.getDanger() + myvehicles.getExtradanger();
		MaxSpeed = myvehicles.getVelocity() + myvehicles.getExtravelocity();
		Acceleration = myvehicles.getAceleration() + myvehicles.getExtraaceleration();
		
		
		// The joystick is looked up by joystickID and must exist in the scene, or the GetComponent
		// call throws.
		GameObject myjoystic = GameObject.Find(joystickID);
		moveJoystick = myjoystic.GetComponent("UMJDemo_Joystick") as UMJDemo_Joystick;	
		
		rectCameraAircraft = new Rect(Screen.width - Screen.width * 0.15f , Screen.height * 0.2f, Screen.width * 0.15f, Screen.height * 0.15f);
		
		LoadAircraft();
	}

	/// <summary>
	/// Shows the resurrection effect at its anchor for 3.1 seconds, then spawns the aircraft prefab
	/// for the selected vehicle number 1 to 6 at GEInstantiateAircraft and gives its
	/// AircraftControllerFixUpdate this carrier. Both spawned objects are parented to the carrier
	/// so they move with it. A vehicle number outside 1 to 6 leaves myAircraft null when it reaches
	/// Instantiate.
	/// </summary>
	public void LoadAircraft(){
		GameObject parteResurrection = Instantiate(GEResurrection,GEInstantiateAircraftResurrection.transform.position, Quaternion.Euler(270, 0, 0))  as GameObject;
		parteResurrection.transform.parent = this.gameObject.transform;
		Destroy(parteResurrection,3.1f); 
		
		GameObject myAircraft =null;
		
		switch(GameDataCloud.getInstance().getVehicle()){
		case 1:{ myAircraft = GEAircraftType1;}break;
		case 2:{ myAircraft = GEAircraftType2;}break;
		case 3:{ myAircraft = GEAircraftType3;}break;
		case 4:{ myAircraft = GEAircraftType4;}break;
		case 5:{ myAircraft = GEAircraftType5;}break;	
		case 6:{ myAircraft = GEAircraftType6;}break;	
		}
		
		GEAircraft = Instantiate(myAircraft, GEInstantiateAircraft.transform.position, GEInstantiateAircraft.transform.rotation) as GameObject;
		GEAircraft.GetComponent<AircraftControllerFixUpdate>().GECarrier= this.gameObject;
		
		// Turning the carrier camera on re-enables the HUD in OnGUI and the input handling in
		// Update, since both check cameraCarrier.activeSelf.
		cameraCarrier.SetActive(true);
		vcheckcamerachange = true;
		
		GEAircraft.transform.parent = this.gameObject.transform;
	}	
	
	/// <summary>
	/// Draws nothing while GameMenuInfo.ShowMenu is true. The speed bar and the number appear only
	/// with the carrier camera active, but the aircraft camera icon is drawn whenever the menu is
	/// hidden.
	/// </summary>
	void OnGUI () {
		
		if(GameMenuInfo.ShowMenu==false)
		{
			if(cameraCarrier.activeSelf)
			{
				GUI.BeginGroup (new Rect (Screen.width - Screen.width * 0.05f, Screen.height  / 2 - Screen.height * 0.1f, Screen.width * 0.05f, Screen.height * 0.25f), velocity_bgImage, progress_empty);
		   
				GUI.Box (new Rect (0,0, Screen.width * 0.05f, Screen.height * 0.25f), velocity_bgImage, progress_full);
				// Fraction of MaxSpeed times the bar height. For example, Speed 5 of 10 on a
				// 1080-pixel screen gives 0.5 * 270 = 135, which is negated so the inner group
				// starts at 270 - 135 = 135 and the clipped foreground fills the lower half. A
				// reverse speed is already negative, so it fills the bar by its magnitude in the
				// same way.
				float posY =((Speed*100f /MaxSpeed) / 100f) * Screen.height  * 0.25f; 
				
				if(posY>0f)
					posY = posY *-1f;
				
				GUI.BeginGroup (new Rect (0, posY  + (Screen.height  * 0.25f) , Screen.width * 0.05f, Screen.height * 0.25f));
				
					GUI.Box (new Rect (0,0, Screen.width * 0.05f, Screen.height * 0.25f), velocity_fgImage, progress_full);
				GUI.EndGroup ();
			
				GUI.EndGroup ();
				
				// The cast truncates toward zero, so -3.7 is shown as -3.
				GUI.Label(new Rect( Screen.width - Screen.width * 0.07f ,  Screen.height  / 2 + Screen.height * 0.05f, Screen.width * 0.05f, Screen.height * 0.1f), " " + (int)Speed ,GuiStyleGameShipYardBarLabel);
			}
			
			
			Event aEventGUI = Event.current; 
			GUI.DrawTexture (rectCameraAircraft, aTextureCameraAircraft,ScaleMode.ScaleToFit,true);
			switch (aEventGUI.button)
			{
					case 0:
					switch (aEventGUI.type)
					{
					case EventType.MouseDown:
							break;
					
					case EventType.MouseUp:	
							break;
			
					}
					break;
			case 1:
					switch (aEventGUI.type)
					{
					case EventType.MouseDown:								
							break;
					
					case EventType.MouseUp:						
							break;
			
					}
					break;	
			}
		}
    
	} 
	
	/// <summary>
	/// Coroutine that sets vcheckcamerachange back to true once the given number of seconds has
	/// passed.
	/// </summary>
	IEnumerator WaitCameraChange(float seconds) {
		yield return new WaitForSeconds(seconds);
		vcheckcamerachange =true;
	}
	
	/// <summary>
	/// Update passes the stick's y as MoveFactor_X and its x as MoveFactor_Y, so directionVector.x
	/// ends up holding steering and directionVector.z holds throttle.
	/// </summary>
	private void PlayerMovement(float MoveFactor_X,float MoveFactor_Y ,float MoveStrength) {
    	directionVector = new Vector3(MoveFactor_Y,0,MoveFactor_X);
    	directionVector *= 10f;
    	// TouchForce is read as a percentage, and the result is scaled by a fixed 0.02 s (a frame at
    	// 50 fps), not the frame time, so that the thresholds in Update and the turn rate are the same
    	// at any frame rate: force 100 with y=1 gives z = 10 * 1 * 0.02 * 5.888 = 1.18, above the 0.5
    	// throttle threshold.
    	directionVector = directionVector * MoveStrength / 100f;
    	directionVector *= 0.02f;
    	// With gravity pointing straight down this term changes only y, and Update reads only x
    	// and z.
    	directionVector += (UnityEngine.Physics.gravity * Time.deltaTime * 3f);
    
    	directionVector *= 5.888f;
	}

	// Update is called once per frame
	void Update () {
		// Input and wake handling run only while the carrier camera is active and the game is not
		// paused. The final Translate runs in every case, so the carrier coasts at its last Speed
		// while input is ignored.
		if(cameraCarrier.activeSelf)
		{
			
			if (GameController.getInstance().getGamePause() == false) 
			{
				//Mobile
				if(Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.WP8Player)	
				{
				
					// Cleared every frame, so a stick pushed with force 10 or less counts as no
					// input: Speed can snap to 0 within ±0.5 and rotate turns false.
					directionVector  = new Vector3(0, 0, 0);
					
				if ( moveJoystick.JSK_TouchForce > 10f) 
				{
					PlayerMovement(moveJoystick.JSK_DirectionNormalized.y , moveJoystick.JSK_DirectionNormalized.x , moveJoystick.JSK_TouchForce );
				}
				
					// Whether z crosses 0.5 depends on the push alone.
					if(directionVector.z < -0.5 && Speed  < MaxSpeed && Speed > 0){
						// The branch order matters. Pulling back while moving forward brakes at a
						// fixed 5 per second, and pushing while Speed is below -1 brakes the
						// reverse motion at 5 per second. Only otherwise does a push add
						// Acceleration per second or a pull subtract it, so pulling at Speed 3
						// slows at 5, not at Acceleration.
						Speed = Speed - (5f *Time.deltaTime);
					}
					else if(directionVector.z > 0.5 && Speed < MaxSpeed && Speed < -1)	{
				 		Speed = Speed + (5f *Time.deltaTime);
					}
					else if(directionVector.z > 0.5 && Speed < MaxSpeed){
				 		Speed = Speed + (Acceleration *Time.deltaTime);
					}
					else if(directionVector.z < -0.5 && Speed > -MaxSpeed) {
				 		Speed = Speed - (Acceleration *Time.deltaTime);
					}
					else if( Speed < 0.5f && Speed > -0.5f) 	{
						Speed=0;				
					}
				
				
				
					// Dead zone of 0.15. A full sideways push at force 100 gives x = 1.18, which
					// times roteSpeed 5 turns the carrier about 5.9 degrees per second.
					if(directionVector.x > 0.15 || directionVector.x < -0.15 )
					{
						Vector3 rotationVector = directionVector;
						rotationVector.x *= rotationSpeed.x;
						rotationVector *= Time.deltaTime;
					    transform.Rotate(0, rotationVector.x , 0 ,Space.World);
						
					} 
					
					// Any non-zero component sets rotate, including values inside the throttle and
					// steering dead zones.
					if(directionVector.z !=0   || directionVector.x !=0)
						rotate = true;
					else
						rotate = false;
				
				}
				else
				{
					
					// On other platforms A and D turn at roteSpeed degrees per second, and W and S
					// follow the same braking order as the joystick branch.
					rotate = false;
					if(Input.GetKey(KeyCode.A)) 
					{ 
						transform.Rotate(0,-1f * roteSpeed * Time.deltaTime,0,Space.World);
						rotate=true;
					}
					if(Input.GetKey(KeyCode.D)) 
					{ 
						transform.Rotate(0, roteSpeed * Time.deltaTime,0,Space.World);
						rotate=true;
					}
				
				
	
				if (Input.GetKey (KeyCode.S) && Speed  < MaxSpeed && Speed > 0) 
				{
					Speed=Speed-(5f *Time.deltaTime);	
				} 
				else if (Input.GetKey (KeyCode.W) && Speed < MaxSpeed && Speed < -1 ) 
				{
					Speed=Speed+(5f *Time.deltaTime);	
				} 
				else if (Input.GetKey (KeyCode.W) && Speed < MaxSpeed ) 
				{
					Speed=Speed+(Acceleration *Time.deltaTime);	
				} 
				else if (Input.GetKey (KeyCode.S) && Speed > -MaxSpeed) 
				{
					Speed=Speed-(Acceleration *Time.deltaTime);
				}
				else if( Speed < 0.5f && Speed > -0.5f) {
					Speed=0;				
				}
				}//else
				
				// Wake particles start on the first frame of motion and stop 1 second after the
				// carrier stops moving and turning, unless it moves again within that second.
				if(Speed!=0 || rotate==true)
				{
					if(!move){		
				  		if(WaterEngine!=null)	
							WaterEngine.emit = true;
					}
				   	
				   	move=true;
				}
				else
				{
					if(move)
					{		
					  	StartCoroutine(ShipWaterEffectDisable (1f));
					  	move=false;
					}
				}
			}
		}
	   	// The movement is along the carrier's own forward axis, so it follows the heading, and a
	   	// negative Speed moves it backwards.
	   	transform.Translate(Vector3.forward * Speed  * Time.deltaTime);
		
		
		// GUI outside camera
		if (Input.touchCount > 0) {
		
			foreach (Touch touch in Input.touches) {
				 Vector2 touchV2 = touch.position;
				 // Touch positions count y from the bottom while GUI rectangles count from the
				 // top, so y is flipped before the test against rectCameraAircraft.
				 touchV2.y=Screen.height-touchV2.y;
				if ( rectCameraAircraft.Contains(touchV2)){ 
				}
			}
		}
		
	}
	
	/// <summary>
	/// Triggers and physical collisions both go to the same damage handler, so an object applies
	/// damage through either one.
	/// </summary>
	void OnTriggerEnter( Collider other) { 
		if(DebugShipController)
			Debug.Log("OnTriggerEnter shipcontroller " + other.gameObject.name + " "  + other.gameObject.tag);	
		
		OnCollisionTriggerEnter(other.gameObject);
	}
	
	void OnCollisionEnter( Collision other) { 
		if(DebugShipController)
			Debug.Log("OnCollisionEnter shipcontroller " + other.gameObject.name + " "  + other.gameObject.tag);	
		
			OnCollisionTriggerEnter(other.gameObject);
	}
	
	/// <summary>
	/// Each matching name or tag runs the same steps. If life is already 0 or less, it sets game
	/// over and starts the sink. Otherwise it subtracts damage, lights Fire1 below 75% of starting
	/// life, Fire2 below 50% except on Android, and Fire3 below 25% if assigned, then ends the game
	/// if life is now 0 or less. The tags are tested separately, so one object can match several
	/// blocks.
	/// </summary>
	private void OnCollisionTriggerEnter(GameObject c)
	{
		if(c.gameObject.name.Equals("Terrain") || c.gameObject.tag.Equals("PlayerAircraft")  )
		{			
				if(GameController.getInstance().getPlayerlife() <= 0)
				{
					GameController.getInstance().setGameOver(true);
					// Each hit taken while life is at or below 0 starts another ShipDeath, which
					// repeats the same rigidbody settings.
					StartCoroutine(ShipDeath (0.2f));
				}
				else
				{
					GameController.getInstance().setPlayerlife(GameController.getInstance().getPlayerlife() - 0.1f);
					
					// With a starting life of 1, a terrain hit at 0.8 leaves 0.7 and lights Fire1.
					// Nothing in this class turns the fires off again.
					if(GameController.getInstance().getPlayerlife() / GameController.getInstance().getPlayerlifestart() <0.75f)
							Fire1.SetActive(true);
					
					if(GameController.getInstance().getPlayerlife() / GameController.getInstance().getPlayerlifestart() <0.5f )
						if(Application.platform != RuntimePlatform.Android) 
							Fire2.SetActive(true);
					
					if(GameController.getInstance().getPlayerlife() / GameController.getInstance().getPlayerlifestart() <0.25f && Fire3!=null)
						Fire3.SetActive(true);
					
					if(GameController.getInstance().getPlayerlife() <= 0)
					{
						GameController.getInstance().setGameOver(true);
						StartCoroutine(ShipDeath (0.2f));
					}
				}
		}
		
		if(c.gameObject.tag.Equals("enemy") )
		{			
				if(GameController.getInstance().getPlayerlife() <= 0)
				{
					GameController.getInstance().setGameOver(true);
					StartCoroutine(ShipDeath (0.2f));
				}
				else
				{
					// Enemies take 0.2 per contact, twice the 0.1 taken for terrain, player
					// aircraft and enemy aircraft.
					GameController.getInstance().setPlayerlife(GameController.getInstance().getPlayerlife() - 0.2f);
					
					if(GameController.getInstance().getPlayerlife() / GameController.getInstance().getPlayerlifestart() <0.75f)
							Fire1.SetActive(true);
					
					if(GameController.getInstance().getPlayerlife() / GameController.getInstance().getPlayerlifestart() <0.5f )
						if(Application.platform != RuntimePlatform.Android) 
							Fire2.SetActive(true);
					
					if(GameController.getInstance().getPlayerlife() / GameController.getInstance().getPlayerlifestart() <0.25f && Fire3!=null)
						Fire3.SetActive(true);
					
					if(GameController.getInstance().getPlayerlife() <= 0)
					{
						GameController.getInstance().setGameOver(true);
						StartCoroutine(ShipDeath (0.2f));
					}
				}
		}
		
		if (c.gameObject.tag.Equals("enemyaircraft")) {
			// The danger sound plays for enemy aircraft, bullets, missiles, mines and torpedoes,
			// but not for terrain, player aircraft or enemies.
			if(AudioClipDangerShip!=null)
				audio.PlayOneShot(AudioClipDangerShip,1F);
				
			if(GameController.getInstance().getPlayerlife() <= 0)
			{
				GameController.getInstance().setGameOver(true);
				
				StartCoroutine(ShipDeath (0.2f));
				
			}else
			{
				GameController.getInstance().setPlayerlife(GameController.getInstance().getPlayerlife() - 0.1f);
				
				if(GameController.getInstance().getPlayerlife() / GameController.getInstance().getPlayerlifestart() <0.75f)
						Fire1.SetActive(true);
				
				if(GameController.getInstance().getPlayerlife() / GameController.getInstance().getPlayerlifestart() <0.5f )
					if(Application.platform != RuntimePlatform.Android) 
						Fire2.SetActive(true);
				
				if(GameController.getInstance().getPlayerlife() / GameController.getInstance().getPlayerlifestart() <0.25f && Fire3!=null)
					Fire3.SetActive(true);
				
				if(GameController.getInstance().getPlayerlife() <= 0)
				{
					GameController.getInstance().setGameOver(true);
					StartCoroutine(ShipDeath (0.2f));
				}
			}
		}
		
		if (c.gameObject.tag.Equals("enemybulletlv1")|| c.gameObject.tag.Equals("missile") ) {
			// Clears any velocity the impact gave the rigidbody. The carrier's own motion comes
			// from Speed and Translate, which this leaves unchanged.
			rigidbody.velocity = Vector3.zero;
			if(DebugShipController)
				Debug.Log("OnCollisionEnter myshipssss " + c.gameObject.GetComponent<Bullet>().Danger);
			
			if(AudioClipDangerShip!=null)
				audio.PlayOneShot(AudioClipDangerShip,1F);
			if(GameController.getInstance().getPlayerlife() <= 0)
			{
				GameController.getInstance().setGameOver(true);
				StartCoroutine(ShipDeath (0.2f));
			}
			else			{
				// Objects with either tag must carry a Bullet component, and its Danger is
				// subtracted as it is.
				GameController.getInstance().setPlayerlife(GameController.getInstance().getPlayerlife() - c.gameObject.GetComponent<Bullet>().Danger);
				
				if(GameController.getInstance().getPlayerlife() / GameController.getInstance().getPlayerlifestart() <0.75f)
						Fire1.SetActive(true);
				
				if(GameController.getInstance().getPlayerlife() / GameController.getInstance().getPlayerlifestart() <0.5f )
					if(Application.platform != RuntimePlatform.Android) 
						Fire2.SetActive(true);
				
				if(GameController.getInstance().getPlayerlife() / GameController.getInstance().getPlayerlifestart() <0.25f && Fire3!=null)
					Fire3.SetActive(true);
				
				if(GameController.getInstance().getPlayerlife() <= 0)
				{
					GameController.getInstance().setGameOver(true);
					StartCoroutine(ShipDeath (0.2f));
				}
			}
		}
		if (c.gameObject.tag.Equals("mine")) {
			rigidbody.velocity = Vector3.zero;
			if(DebugShipController)
				Debug.Log("OnCollisionEnter myshipssss " + c.gameObject.GetComponent<Mines>().Danger);
			
			if(AudioClipDangerShip!=null)
				audio.PlayOneShot(AudioClipDangerShip,1F);
			if(GameController.getInstance().getPlayerlife() <= 0)
			{
				GameController.getInstance().setGameOver(true);
				StartCoroutine(ShipDeath (0.2f));
			}
			else
			{
				// Mine damage is read from the Mines component on the other object.
				GameController.getInstance().setPlayerlife(GameController.getInstance().getPlayerlife() - c.gameObject.GetComponent<Mines>().Danger);
				
				if(GameController.getInstance().getPlayerlife() / GameController.getInstance().getPlayerlifestart() <0.75f)
						Fire1.SetActive(true);
				
				if(GameController.getInstance().getPlayerlife() / GameController.getInstance().getPlayerlifestart() <0.5f )
					if(Application.platform != RuntimePlatform.Android) 
						Fire2.SetActive(true);
				
				if(GameController.getInstance().getPlayerlife() / GameController.getInstance().getPlayerlifestart() <0.25f && Fire3!=null)
					Fire3.SetActive(true);
				
				// The full Deceleration is removed per mine hit, not per second, e.g. Speed 10
				// with Deceleration 4 drops to 6, while speeds within Deceleration of zero
				// become 0, so the hit never reverses the carrier.
				if(Speed  > Deceleration){
					Speed=Speed-Deceleration;	
				} 
				else if(Speed  < -Deceleration){
					Speed=Speed+Deceleration;
				} else {
					Speed=0;
				}
			}
		}
		
		if (c.gameObject.tag.Equals("enemytorpedolv1")) {
			rigidbody.velocity = Vector3.zero;
			if(DebugShipController)
				Debug.Log("OnCollisionEnter myshipssss " + c.gameObject.GetComponent<BulletSubmarine>().Danger);
			
			if(AudioClipDangerShip!=null)
				audio.PlayOneShot(AudioClipDangerShip,1F);
			if(GameController.getInstance().getPlayerlife() <= 0)
			{
				GameController.getInstance().setGameOver(true);
				StartCoroutine(ShipDeath (0.2f));
			}
			else
			{
				// Torpedo damage is read from the BulletSubmarine component on the other object.
				GameController.getInstance().setPlayerlife(GameController.getInstance().getPlayerlife() - c.gameObject.GetComponent<BulletSubmarine>().Danger);
				
				if(GameController.getInstance().getPlayerlife() / GameController.getInstance().getPlayerlifestart() <0.75f)
						Fire1.SetActive(true);
				
				if(GameController.getInstance().getPlayerlife() / GameController.getInstance().getPlayerlifestart() <0.5f )
					if(Application.platform != RuntimePlatform.Android) 
						Fire2.SetActive(true);
				
				if(GameController.getInstance().getPlayerlife() / GameController.getInstance().getPlayerlifestart() <0.25f && Fire3!=null)
					Fire3.SetActive(true);
				
				if(GameController.getInstance().getPlayerlife() <= 0)
				{
					GameController.getInstance().setGameOver(true);
					StartCoroutine(ShipDeath (0.2f));
				}
			}
		}
	
	}

	/// <summary>
	/// After the delay, the rigidbody is handed to physics with gravity on, so the carrier falls.
	/// Update's Translate still applies the last Speed every frame.
	/// </summary>
	IEnumerator ShipDeath (float seconds) {
    	if(DebugShipController){
				Debug.Log("ShipDeath " + seconds);
		}
		yield return new WaitForSeconds(seconds);
		
		if(DebugShipController){
				Debug.Log("ShipDeath Gravity");
		}
		rigidbody.isKinematic = false;
		rigidbody.useGravity = true;		
	}
	
	/// <summary>
	/// Does nothing if WaterEngine is unassigned, and stops emission only if move is still false
	/// when the delay ends.
	/// </summary>
	IEnumerator ShipWaterEffectDisable (float seconds) {
    	if(DebugShipController){
				Debug.Log("ShipWaterEffectDisable " + seconds);
		}
		yield return new WaitForSeconds(seconds);
		
		if(DebugShipController){
				Debug.Log("ShipWaterEffectDisable ");
		}
		
		if(WaterEngine!=null && !move)
			WaterEngine.emit = false;
		
	}
}
