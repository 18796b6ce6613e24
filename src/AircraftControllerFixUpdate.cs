/*
 * Flies the player's aircraft from joystick, keyboard, touch and mouse input and handles its
 * damage and death. Start reads the selected vehicle's stats and scales them into Danger,
 * MaxSpeed, Acceleration and Life. Each Update clears and refills the move fields and eases Speed
 * toward the target held in fltSliderValue. FixedUpdate then turns those fields into rotation and
 * velocity on the rigidbody, so input and physics meet only through this shared state. OnGUI draws
 * the speed slider and buttons and handles mouse clicks on them, while collisions lower the player
 * life kept in GameController and can end the game.
 */
using UnityEngine;
using System.Collections;

public class AircraftControllerFixUpdate : MonoBehaviour
{
	/// <summary>
	/// Current speed. Update moves it toward fltSliderValue by Acceleration per second, FixedUpdate
	/// drives the rigidbody with it, and Start overwrites it with half of MaxSpeed.
	/// </summary>
	private float Speed = 2.0F;
	public float MaxSpeed = 10F;						//Velocity Max
	public float Danger = 0.1F;
	public float Life = 0.1F;
	private float LifeStart = 0.1F;
	public float Acceleration = 4F;
	public float Deceleration = 4F;
	public string joystickID = "LeftJoystick";
	private float velocity = 1F;
	
    private bool rotate;
	
	private bool shoot = true;
	
	public GameObject gmissile;
	private bool collisionmove;
	private bool shootleft;
	
	private float GiroD;
	private float GiroI; 
	
	public GameObject GEWaterExplosion;
	public GameObject GEUpwardExplosion;
	public GameObject gemissilelfet;
	public GameObject gemissileright;
	public GameObject GECarrier;
	public GameObject GESlowMotion;
	
	public Texture	aTextureCamera;
	public Texture	aTextureObjetive;
	public Texture	aTextureShootoff;
	public Texture	aTextureShooton;
	public Texture	aTextureCWmisilleon;
	public Texture	aTextureCWmisilleoff;
	public Texture	aTextureCWminigunon;
	public Texture	aTextureCWminigunoff;
	public Texture	aTextureCWnapalmon;
	public Texture	aTextureCWnapalmoff;
	
	private Rect rectShoot;
	
	public GameObject Fire1;
	
	/// <summary>
	/// Rotation inputs for one frame; keys give -1, 0 or 1, the joystick a scaled value. They are
	/// reset at the top of every Update and read by FixedUpdate.
	/// </summary>
	private float moveroll;
	private float movepitch;
	private float moveyaw;
	private bool movevelocity;
	private float velocity_aux;
	private bool deathAircraft = false;

	public float RotationSpeed = 50.0f;
	
	public GUISkin thisGUISkin;
	/// <summary>
	/// Target speed set by the GUI slider and the W/S keys, kept between 0 and MaxSpeed.
	/// </summary>
	private float fltSliderValue = 2F;
	
	private Rect rectCamera;
	private Matrix4x4 OldMatrix;
	
	private Vector2 resizeRatio;
	
	private bool changeCamera = true;
	private bool changeWeapon = true;
	
	private float screenWidth = 1920;
	private float screenHeight = 1080;
	
	private bool vcheckcamerachange = true;
	
	/// <summary>
	/// While set, FixedUpdate ignores roll and yaw and skips the low-speed push; any contact that
	/// ends clears it.
	/// </summary>
	private bool startTakeOff;
	
	private UMJDemo_Joystick moveJoystick;
	
	private float guiRatio;
	
	private float sWidth;							//Screen width
	
	private Vector3 GUIsF; 							//change size screen
	
	private Vector3 directionVector;				//Controller by joystick
	
	//touchs rect
	private Rect rectShootTouch;
	private Rect rectChangeWeaponTouch;
	private Rect rectVelocityTouch;
	private Rect rectChangeCameraAircraftTouch;
	
	private float extra;
	
	public Texture2D aTextureVelocityBackGround;
	
	public GameObject rocketFire01;
	public GameObject rocketFire02;
	
	/// <summary>
	/// Tracks whether the rocket flames and gravity are on, so EnableFireReactor and
	/// DisableFireReactor act only on a change.
	/// </summary>
	private bool statusfirereactor;
	
	public	Texture2D	bgImage;
	public	Texture2D	fgImage;
	public	Texture2D	imageAircraft;	//Image for display of aircraft on the GUI
	private int admobandroid;
 	private RaycastHit hitdetect;
	
	public AircraftCameraControllerCustom aircraftCameraControllerCustom;
	public WeaponControllerAirCraftCustom weaponControllerAirCraftCustom;
	
	void  Start ()
	{
	
		rectShoot= new Rect(1670,840,250,250);
		rectCamera = new Rect(Screen.width-Screen.width * 0.15f, Screen.height * 0.2f, Screen.width * 0.15f, Screen.height * 0.15f);
		
		// These screen-fraction rects are in real pixels and are drawn after OnGUI restores the
		// unscaled matrix; on 1280x720 this one starts near (1062, 598) and is about 218 by 122.
		rectShootTouch = new Rect(Screen.width-Screen.width * 0.17f, Screen.height -Screen.height * 0.17f, Screen.width * 0.17f, Screen.height * 0.17f);
		rectChangeWeaponTouch = new Rect(Screen.width-Screen.width * 0.28f, Screen.height -Screen.height * 0.17f, Screen.width * 0.17f, Screen.height * 0.17f);
		rectChangeCameraAircraftTouch = new Rect(Screen.width-Screen.width * 0.25f, Screen.height * 0.11f, Screen.width * 0.15f, Screen.height * 0.15f);
		
		GameObject joy = GameObject.Find(joystickID);
        if (joy != null)
		{
			moveJoystick = joy.GetComponent<UMJDemo_Joystick>();
		}
		
		sWidth = Screen.width;
		// Everything drawn under the scaled matrix in OnGUI is laid out for a 1920-wide screen; at
		// 1280 wide the ratio is 0.667, so x 1750 lands near 1167.
		guiRatio = sWidth/1920;
		GUIsF = new Vector3(guiRatio, guiRatio, 1);
		
		resizeRatio = new Vector2(Screen.width / screenWidth, Screen.height / screenHeight);
		
		// On short screens the slider and speed marker are pushed down; at 720 high extra is 108,
		// in the 1920-based units.
		if(Screen.height < 1080)
		{
			extra = Screen.height * 0.15f;
		}
		
		LifeStart = Life;
		
		if(Application.platform == RuntimePlatform.Android || 
			Application.platform == RuntimePlatform.WP8Player)
		{
			if(SystemConfig.getInstance().getAppFree())
			{
				// Ten percent of the screen height, set only for free builds on Android or WP8.
				admobandroid = (int)(Screen.height * 0.10f);
			}
		}
	
		ObjectVehicles myvehicle = GameDataCloud.getInstance().getmyDataVehicle(GameDataCloud.getInstance().getVehicle());
		
		// Each stat is scaled together with its extra bonus: danger 0.3 plus 0.1 gives 40, and
		// velocity 5 plus 1 gives a MaxSpeed of 18.
		Danger = myvehicle.getDanger() * 100 + 	myvehicle.getExtradanger() * 100; 
	    MaxSpeed= myvehicle.getVelocity() * 3 + myvehicle.getExtravelocity() * 3; 
		Acceleration = myvehicle.getAceleration() * 3 + myvehicle.getExtraaceleration() * 3; 
		Life = myvehicle.getLife() * 100 +  myvehicle.getExtralife() * 100; 	
		
		LifeStart = Life;
		
		// Speed and slider start on the same value, so Update does no easing in the first frames;
		// with MaxSpeed 18 both are 9.
		Speed = MaxSpeed * 0.5f;
		
		fltSliderValue = Speed; 	
		
		EnableFireReactor();
	}
	
	void  EnableFireReactor (){
		
		if(!statusfirereactor){
			
			rigidbody.useGravity = true;
			statusfirereactor = true;
			
			if(rocketFire01 != null){
				rocketFire01.SetActive(true);
			}
			
			if(rocketFire02 != null){
				rocketFire02.SetActive(true);	
			}
		}
		
	}
	
	void  DisableFireReactor (){
		
		if(statusfirereactor){
			
			rigidbody.useGravity = false;
			statusfirereactor = false;
			
			if(rocketFire01 != null){
				rocketFire01.SetActive(false);
			}
			
			if(rocketFire02 != null){
				rocketFire02.SetActive(false);	
			}
		}
		
	}
	
	/// <summary>
	/// Update passes the stick's y as MoveFactor_X and x as MoveFactor_Y, so vertical stick travel
	/// ends in directionVector.x and pitch, and horizontal travel ends in z and roll. Each
	/// component comes out as factor times strength times 0.002: full stick at strength 100 gives
	/// 0.2, while Update's 0.05 dead zone needs factor times strength above 25.
	/// </summary>
	void  PlayerMovement ( float MoveFactor_X ,   float MoveFactor_Y ,   float MoveStrength  ){
		
		directionVector = new Vector3 (-MoveFactor_X, 0.0f ,MoveFactor_Y) * 10 * MoveStrength/100;
		
	   	// Scaled by a fixed 0.02 s (a frame at 50 fps), not the frame time: the stick gives a
	   	// position, not a step, so the dead zone and the turn rate are the same at any frame rate.
	   	directionVector *= 0.02f;
		
		// Compensate gravity through addition of a directed force //
		directionVector += Physics.gravity * Time.deltaTime * 3 ;
	}
	
	void  OnGUI (){
		
		if(!GameMenuInfo.ShowMenu){
			
			// The speed marker and slider use 1920-based coordinates, so the matrix is scaled for
			// them only and put back before the pixel-based buttons.
			OldMatrix = GUI.matrix;
			GUI.matrix = Matrix4x4.TRS(new Vector3(GUIsF.x, GUIsF.y, 0), Quaternion.identity, GUIsF);	
		
			GUI.skin = thisGUISkin;
			
			// The negative offset raises the speed marker by up to 350 units as Speed nears
			// MaxSpeed; Speed 9 of 18 puts it at y 565 plus extra.
			float velRectHeight = (Speed * 350)/MaxSpeed * -1; 
			GUI.DrawTexture(new Rect(1670,740 + extra + velRectHeight,200,130), aTextureVelocityBackGround, ScaleMode.ScaleToFit, true, 0);
			// The top of the slider is MaxSpeed and the bottom is 0, so dragging up raises the
			// target speed.
			fltSliderValue = GUI.VerticalSlider (new Rect(1750,420+extra,100,400), fltSliderValue, MaxSpeed, 0.0F);
				
			GUI.matrix = OldMatrix;
			
			GUI.DrawTexture(rectCamera, aTextureCamera, ScaleMode.ScaleToFit, true, 0);
			
			// Only weapons 0, 1 and 2 have an icon; any other value draws none.
			switch (weaponControllerAirCraftCustom.CurrentWeapon)
			{
			case 0:
				GUI.DrawTexture(rectChangeWeaponTouch, aTextureCWminigunoff, ScaleMode.ScaleToFit, true, 0);
				break;
			case 1:
				GUI.DrawTexture(rectChangeWeaponTouch, aTextureCWmisilleoff, ScaleMode.ScaleToFit, true, 0);
				break;
			case 2:
				GUI.DrawTexture(rectChangeWeaponTouch, aTextureCWnapalmoff, ScaleMode.ScaleToFit, true, 0);
				break;
			}
			
			Event myevent = Event.current;
			
			// Only left-button presses are handled, and one press is tested against the camera,
			// shoot and weapon rects in turn.
			switch (myevent.button) {
				
				case 0:
					switch (myevent.type) {
					
					case EventType.MouseDown:
						if(rectCamera.Contains(Event.current.mousePosition)){
							aircraftCameraControllerCustom.SwitchCameras();
						}
						
						if(rectShootTouch.Contains(Event.current.mousePosition)){
							// pressShoot is cleared at the top of every Update, so the pressed
							// icon shows only until the next frame.
							pressShoot = true;
							weaponControllerAirCraftCustom.LaunchWeapon(Danger, true);
						}				
						
						if(rectChangeWeaponTouch.Contains(Event.current.mousePosition)){
							weaponControllerAirCraftCustom.SwitchWeapon();
						}
						break;
						
					case EventType.MouseUp:
						break;
						
					default:
						break;
					}
					
					break;
			}
			
			if(pressShoot){
				GUI.DrawTexture(rectShootTouch, aTextureShooton, ScaleMode.ScaleToFit, true, 0);
			}else{
				GUI.DrawTexture(rectShootTouch, aTextureShootoff, ScaleMode.ScaleToFit, true, 0);
			}
		
		}
		
	}
	
	private void FixedUpdate(){
		
		float roll = 0.0f;
		float yaw = 0.0f;
		float pitch = 0.0f;
		
		// Rotation is applied only while moving. In FixedUpdate Time.deltaTime is the fixed step,
		// so with RotationSpeed 50 and a 0.02 step a full key input turns 1 degree per step, 50
		// per second.
		if(Speed > 0){		
			//Only is start game	
			if(!startTakeOff){
				roll = moveroll * (Time.deltaTime * RotationSpeed);
				yaw =  moveyaw * (Time.deltaTime * RotationSpeed);
			}
			
			pitch  =  movepitch  * (Time.deltaTime * RotationSpeed);
			
			Quaternion deltaRotation = Quaternion.identity; //Necessary
			
			deltaRotation.eulerAngles = new Vector3 (-pitch, yaw, -roll);	   
			// Multiplying on the right rotates about the aircraft's own axes.
			rigidbody.rotation *= deltaRotation; 
		}
		
		
		// Three speed bands: below 1.5 and not taking off, a gentle forward push; above 10% of
		// MaxSpeed (1.8 when MaxSpeed is 18), velocity is set straight along the nose each step;
		// in between, gravity is switched off.
		if(Speed < 1.5f && !startTakeOff){//Minimum force for the aviation lessen gravity
			rigidbody.AddForce(transform.forward * Speed,ForceMode.Acceleration);
		}else if(Speed > MaxSpeed * 0.10f){
			rigidbody.velocity = transform.forward * Speed;
			EnableFireReactor ();
		}else{
			DisableFireReactor ();		
		}
		
		// This runs after the bands above, so any positive Speed ends the step with the reactor
		// and gravity on.
		if(Speed > 0 && !statusfirereactor){
			 EnableFireReactor ();
		}
		
		if(Speed == 0 && statusfirereactor){
			 DisableFireReactor ();
		}
	}
	
	private bool alarmCollisionBlock;
	private bool pressShoot;
	
	void  Update (){
		
		if(!GameController.getInstance().getGameOver()){
			
			// Dropping to the water plane kills the aircraft; deathAircraft stops a repeat.
			if(transform.position.y <= 0 && !deathAircraft){
				DeathAircraftWater ();
			}
	       // Inputs are rebuilt from scratch every frame, so a released key or stick stops turning
	       // at once.
	       moveroll = 0.0F;
	       moveyaw = 0.0F;
	       movepitch = 0.0F;
	       movevelocity = false;
		   pressShoot = false;
	           
	       directionVector = new Vector3 ();	
			
			// A touch force of 10 or less counts as no stick input.
			if(moveJoystick != null && moveJoystick.JSK_TouchForce > 10){
				PlayerMovement (moveJoystick.JSK_DirectionNormalized.y, moveJoystick.JSK_DirectionNormalized.x, moveJoystick.JSK_TouchForce);
			}
			
			// Values within ±0.05 are a dead zone. Beyond it, roll and pitch scale by 5.888, so
			// the 0.2 of a full stick becomes about 1.18.
			if(directionVector.z > 0.05f){
				moveroll = directionVector.z * 5.888f;
			}
			
			if(directionVector.z < -0.05f){
				moveroll = directionVector.z * 5.888f;
			}
			
			if(directionVector.x > 0.05f){
				movepitch = directionVector.x * 5.888f;
			}
			
			if(directionVector.x < -0.05f){
				movepitch = directionVector.x * 5.888f;
			}
			
			
			if(SystemConfig.getInstance().getModeDeveloper()){
				//Debug
				Debug.DrawLine (new Vector3(transform.position.x,0,transform.position.z), transform.position, Color.blue, 1f);
			}
			
			
			if(Input.GetKey (KeyCode.A)){
				moveyaw = -1.0F;
			}
			
			if(Input.GetKey (KeyCode.D)){
				moveyaw = 1.0F;
				rotate = true;
			}
			
			// W and S change the target by 0.5 per frame, not per second, so how fast it moves
			// depends on the frame rate.
			if(Input.GetKey (KeyCode.W)){
				movevelocity = true;
				
				velocity = 1;
				
				fltSliderValue = fltSliderValue + 0.5f;
				
				if(fltSliderValue > MaxSpeed)
				{
					fltSliderValue = MaxSpeed;
				}
			}
			
			if(Input.GetKey (KeyCode.S))
			{
				movevelocity = true;
				
				velocity = -1;
				
				fltSliderValue = fltSliderValue - 0.5f;
				
				if(fltSliderValue <0)
				{
					fltSliderValue = 0;
				}
				
			}

			if(Input.GetKey (KeyCode.G))
			{
				movevelocity = true;
				
				velocity = 0;
			}				

			// Speed falls toward the target without a clamp and may dip below it, while the rising
			// branch caps at fltSliderValue. With Acceleration 12 at 50 fps, each frame changes
			// Speed by 0.24.
			if (fltSliderValue != Speed && fltSliderValue < Speed && Speed > 0)  {
					Speed -= Acceleration * Time.deltaTime;
							
			} else if((fltSliderValue != Speed && fltSliderValue > Speed && fltSliderValue > 0 && Speed < MaxSpeed)){
						
					Speed += Acceleration * Time.deltaTime; 
					
					if(Speed >fltSliderValue){
						Speed = fltSliderValue;
					}					
					

			} else if(Speed<0){
					Speed = 0;
			}				
	
			// Arrow keys are read after the joystick, so they override its pitch and roll.
			if(Input.GetKey (KeyCode.UpArrow))
			{
				movepitch = -1.0F;
			}
			
			if(Input.GetKey (KeyCode.DownArrow))
			{
				movepitch = 1.0F;
			}
			
			if(Input.GetKey (KeyCode.LeftArrow))
			{
				moveroll = -1.0F;
			}
			
			if(Input.GetKey (KeyCode.RightArrow))
			{
				moveroll = 1.0F;
			}
			
			
			// Space fires with a danger of 0 and false, unlike touch and mouse, which pass Danger
			// and true.
			if (Input.GetKeyDown (KeyCode.Space)){
				weaponControllerAirCraftCustom.LaunchWeapon(0, false);
			}
			
			// The coroutine clears the flag before switching, so a held key switches at most once
			// every 0.5 seconds.
			if (Input.GetKey(KeyCode.C) && changeCamera){
				StartCoroutine(WaitChangeCamera(0.5F));
			}
			
			if (Input.GetKey(KeyCode.F) && changeWeapon){
				StartCoroutine(WaitChangeWeapon(0.5F));
			}

			if (Input.touchCount > 0) {
		
				foreach (Touch touch in Input.touches) {
					
					Vector2 pos = touch.position;
					// Touch positions count up from the bottom while GUI rects count down from the
					// top, so y is flipped before testing.
					pos.y = Screen.height - pos.y;
					
					// There is no phase check here, so a held finger fires every frame.
					if (rectShootTouch.Contains(pos)){
						pressShoot = true;
						
						weaponControllerAirCraftCustom.LaunchWeapon(Danger, true);
					}
					
					// Only the first frame of a touch switches, so a finger held on the button
					// switches once.
					if (touch.phase == TouchPhase.Began && rectChangeCameraAircraftTouch.Contains(pos)){
						
						aircraftCameraControllerCustom.SwitchCameras();
					}
					
				}
			}
		
		}
	}
	
	IEnumerator WaitChangeCamera(float seconds) {
		changeCamera = false;
		
		aircraftCameraControllerCustom.SwitchCameras();
		
		yield return new WaitForSeconds (seconds);
	
		changeCamera = true;
	}
	
	IEnumerator WaitChangeWeapon(float seconds) {
		changeWeapon = false;
		
		weaponControllerAirCraftCustom.SwitchWeapon();
	
		yield return new WaitForSeconds (seconds);
	
		changeWeapon = true;
	}
	
	/// <summary>
	/// Triggers and solid collisions both go through one handler.
	/// </summary>
	void OnTriggerEnter( Collider other)
	{
		OnTriggerCollisionEnter(other.gameObject);
	}
	
	private void OnCollisionEnter (Collision collision)
	{
		OnTriggerCollisionEnter(collision.gameObject);
	}
	
	void OnTriggerCollisionEnter (GameObject collision)
	{
		if(SystemConfig.getInstance().getModeDebug()){
			Debug.Log ("colisiona aircraftcontroller " + gameObject.tag + " " + collision.gameObject.name + " " + collision.gameObject.tag + " " + startTakeOff);
		}
		
		// Contacts tagged CarrierTakeOff cause no damage or death.
		if (!collision.gameObject.tag.Equals("CarrierTakeOff")) {
		
			if (collision.gameObject.tag.Equals("Bullet")) {
				if(SystemConfig.getInstance().getModeDebug()){
					Debug.Log ("avion derrivado " +GameController.getInstance().getPlayerlife());
				}
				
				// A hit when life is already at or below zero destroys the aircraft without
				// applying more damage.
				if(GameController.getInstance().getPlayerlife() <= 0){
					
					GameObject geexplosion;
				    // Explosion objects remove themselves after 5 seconds.
				    geexplosion = Instantiate(GEUpwardExplosion, transform.position, transform.rotation) as GameObject;
					Destroy(geexplosion.gameObject, 5);
					
					DeathAircraft ();
					
				}else{
					
					// Damage comes from the bullet's Damage component. Below 75% of the starting
					// life the Fire1 effect is shown, for example at 70 of 100.
					GameController.getInstance().setPlayerlife(GameController.getInstance().getPlayerlife() - collision.GetComponent<Damage>().Damage);
					
					if(GameController.getInstance().getPlayerlife()/GameController.getInstance().getPlayerlifestart() < 0.75f){	
						Fire1.SetActive(true);	
					}
					
					if(GameController.getInstance().getPlayerlife() <= 0){
						GameObject geexplosion;
					    geexplosion = Instantiate(GEUpwardExplosion, transform.position, transform.rotation) as GameObject;
						Destroy(geexplosion.gameObject, 5);
						
						DeathAircraft ();
						
					}
					
				}
				
			}
			
				
			// Terrain, enemies and objects whose names begin with barrera destroy the aircraft
			// outright, whatever its life.
			if(collision.gameObject.name.Equals("Terrain") || 
			   collision.gameObject.tag.Equals("enemy") ||  
			   collision.gameObject.name.StartsWith("barrera")){
				
				
				GameObject geexplosion;
			    geexplosion = Instantiate(GEUpwardExplosion, transform.position, transform.rotation) as GameObject;
				Destroy(geexplosion.gameObject, 5);
				
				DeathAircraft ();
			}
		}
	}
	
	void OnCollisionExit(Collision collision)
	{
		// Ending any contact clears the take-off state and detaches the aircraft from its parent.
		startTakeOff = false;
		collisionmove = false;
		gameObject.transform.parent = null;
		
	}
	
	void DeathAircraft(){
		
		rigidbody.useGravity = true;
		
		collisionmove = false;
		// Setting game over stops Update from running its input and water checks.
		GameController.getInstance().setGameOver(true);
		
		deathAircraft = true;
		
		Destroy(gameObject);
	}
	
	void DeathAircraftWater(){
	
		GameObject geexplosion;
	    // The splash is placed at water level, y 0, under the aircraft.
	    geexplosion = Instantiate(GEWaterExplosion, new Vector3(transform.position.x,0,transform.position.z), transform.rotation) as GameObject;
		Destroy(geexplosion.gameObject, 5);
		
		DeathAircraft();
		
	}
}		
