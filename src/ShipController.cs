/*
 * Steers and throttles a player boat and applies damage when it is hit. Update reads a touch
 * joystick on Android and WP8, or the A, D, S and W keys elsewhere, and turns that input into a
 * signed Speed and a yaw rate. FixedUpdate then composes a small rotation onto the rigidbody and
 * sets its velocity to its forward direction times Speed. OnGUI draws a speed bar and a number
 * from the same Speed. Trigger and collision events share one handler that lowers the life kept by
 * GameController, turns on fire effects as life drops and lets the hull fall under gravity when
 * life runs out.
 */
using UnityEngine;
using System.Collections;

public class ShipController : MonoBehaviour {

	/// <summary>
	/// Rotation rate in degrees per second. With moveyaw at 1 and the default of 5, FixedUpdate
	/// turns the boat 5 degrees each second. Start also copies it into rotationSpeed for joystick
	/// turning.
	/// </summary>
	public float roteSpeed = 5.0f;
	/// <summary>
	/// Caps forward throttle at MaxSpeed and reverse throttle at -MaxSpeed in Update, and sets the
	/// scale of the speed bar.
	/// </summary>
	public float MaxSpeed = 10.0f;
	public float Acceleration = 4.0f;
	public float Deceleration = 4.0f;
	public GameObject Fire1;
	public GameObject Fire2;
	public GameObject Fire3;
	private Vector3	lastVelocity;
	public GameObject Smoke;
	public AudioClip AudioEngine;
	public ParticleEmitter WaterEngine;
	/// <summary>
	/// Signed throttle speed: positive is forward and negative is reverse. Update and mine hits
	/// write it, and FixedUpdate and OnGUI read it.
	/// </summary>
	private float Speed = 0.0f;
	/// <summary>
	/// True while the boat has speed or turn input. The delayed wake shutdown reads this flag to
	/// decide whether it still applies.
	/// </summary>
	private bool move = false;
	private bool rotate = false;
	public AudioClip AudioClipDangerShip;
	public int fontSizeGameBarVelocityLabel = 8;
	/// <summary>
	/// Only the x component is read, as the joystick turn multiplier.
	/// </summary>
	private Vector2 rotationSpeed;
	private Transform thisTransform;
	Vector3 cameraVelocity;
	private Vector3 velocity;
	public string joystickID="LeftJoystick";
	public GUIStyle progress_empty;
	public GUIStyle progress_full;
	public Texture2D velocity_bgImage;
	public Texture2D velocity_fgImage;
	public GUISkin GUISkinGameShipYardBarLabel;
	public GUISkin GUISkinGameShipYardLabel;
	public GUIStyle GuiStyleGameShipYardBarLabel;
	public GUIStyle GuiStyleGameShipYardLabel;
	private GameObject gtutorial;
	private bool DebugShipController;
	/// <summary>
	/// Rigidbody speed clamped to MaxSpeed, recomputed on each physics step.
	/// </summary>
	private float acelerationfixupdate=1.0f;
	private UMJDemo_Joystick moveJoystick;
	/// <summary>
	/// Joystick input, rebuilt each frame on touch platforms. x drives turning and z drives
	/// throttle.
	/// </summary>
	private Vector3 directionVector;
	/// <summary>
	/// moveroll, movepitch and moveyaw are reset to 0 each Update. Only moveyaw is ever set, by the
	/// keys, so a turn lasts only while its key is held.
	/// </summary>
	private float moveroll;
	private float movepitch;
	private float moveyaw;
	private float velocity_aux;
	
	
	void Start()
	{
		// Height over width. At 1920 by 1080 this is 0.5625, so a size of 8 gives a font size of 4
		// after truncation.
		float aspect = Screen.height / (float)Screen.width;
		
		GuiStyleGameShipYardLabel = GUISkinGameShipYardLabel.GetStyle("label");
		GuiStyleGameShipYardLabel.fontSize = (int)(fontSizeGameBarVelocityLabel * aspect);
		
		GuiStyleGameShipYardBarLabel = GUISkinGameShipYardBarLabel.GetStyle("label");
		GuiStyleGameShipYardBarLabel.fontSize = (int)(fontSizeGameBarVelocityLabel * aspect);
		
		// Looks the joystick up by joystickID, so a scene without that object fails here.
		GameObject mj=GameObject.Find(joystickID);
		moveJoystick=mj.GetComponent<UMJDemo_Joystick>();
		
		// Fire1 and Fire2 are used without a null check and must be assigned. Fire3 and
		// WaterEngine may be left empty.
		Fire1.SetActive(false);
		Fire2.SetActive(false);
		
		//Excepciones
		if(Fire3!=null){
			Fire3.SetActive(false);
		}
		if (WaterEngine!=null) {
			//disable forfirststart
			WaterEngine.emit=false;
			
		}
		thisTransform = GetComponent<Transform>();
		rotationSpeed=new Vector2(roteSpeed,roteSpeed);
		
		// May be null in scenes without a tutorial, and Update checks for that.
		gtutorial=GameObject.Find ("GUITutorial");
	}
	void FixedUpdate()
	{
		float roll = 0;
		float yaw = 0;
		float pitch = 0;
		Quaternion rotation = Quaternion.identity;
		roll = moveroll * (Time.deltaTime * roteSpeed);
		yaw = moveyaw * (Time.deltaTime * roteSpeed);
		pitch = movepitch * (Time.deltaTime * roteSpeed);
		// Pitch and roll are negated. At a fixed step of 0.02 s with moveyaw 1 and roteSpeed 5,
		// yaw is 0.1 degrees per step.
		rotation.eulerAngles = new Vector3(-pitch, yaw, -roll);
		rigidbody.rotation *= rotation;
		
		// Overwrites the velocity on every step, so the boat moves only along its facing at Speed
		// and any velocity from physics is dropped.
		rigidbody.velocity = transform.forward*Speed;
		
		acelerationfixupdate=rigidbody.velocity.magnitude;
		
		if(acelerationfixupdate>MaxSpeed)
		{
			acelerationfixupdate=MaxSpeed;
		}

	}
	
	 void OnGUI()
		{
			GUI.BeginGroup(new Rect(Screen.width - Screen.width*0.05f , Screen.height/2 - Screen.height*0.1f, Screen.width*0.05f, Screen.height*0.25f),velocity_bgImage,progress_empty);
			GUI.Box(new Rect(0, 0, Screen.width*0.05f, Screen.height*0.25f),velocity_bgImage,progress_full);
			// Reduces to Speed / MaxSpeed times the bar height. With Speed 5, MaxSpeed 10 and a
			// screen 1000 high, this gives 125, which is negated to -125.
			float velocityBar=(((Speed*100)/(MaxSpeed))/100) * Screen.height*0.25f;
			if (velocityBar>0)
			{
				velocityBar*=-1f;
			}
			// The inner group starts 125 px down and shows the lower half of the fill. A negative
			// Speed places the group below the outer area, so reverse shows no fill.
			GUI.BeginGroup(new Rect(0, velocityBar+Screen.height*0.25f,Screen.width*0.05f, + Screen.height*0.25f));
			GUI.Box(new Rect(0,0,Screen.width*0.05f, Screen.height*0.25f),velocity_fgImage,progress_full);
			GUI.EndGroup();
			GUI.EndGroup();
			// Shows Speed truncated toward zero.
			GUI.Label (new Rect(Screen.width - Screen.width*0.07f, Screen.height/2 +Screen.height*0.05f,Screen.width*0.05f, Screen.height*0.1f), " " + (int)(Speed),GuiStyleGameShipYardBarLabel);
			
			
		}
	
	void PlayerMovement(float MoveFactor_X, float MoveFactor_Y, float MoveStrength){
	
		
		
		// The joystick's vertical axis becomes z and its horizontal axis becomes x. With full
		// deflection and force 100, z is 10 before scaling.
		directionVector=new Vector3(MoveFactor_Y,0,MoveFactor_X)*10*MoveStrength/100;
		
		
		
		// Scaled by a fixed 0.02 s (a frame at 50 fps), not the frame time, so the ±0.5 throttle
		// thresholds in Update and the turn rate are the same at any frame rate: at 5 * 0.02 * 5.888
		// ≈ 0.59 the throttle engages.
		directionVector*=0.02f;


		// Update reads only x and z, so gravity matters here only if it has x or z parts.
		directionVector+=Physics.gravity*Time.deltaTime*3;

		// A full push reaches about 1.18. z passes 0.5 only when direction times force is above
		// about 43.
		directionVector*=5.888f;
	}
	
		
	
	// Update is called once per frame
	void Update () {
		// While the weapon view is on or the game is paused, Speed is held and nothing else
		// changes.
		if(!CameraController.weapon && !GameController.getInstance().getGamePause())//cannot move in weapon
		{
			moveroll = 0;
			moveyaw = 0;
			movepitch = 0;
		
			if(Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.WP8Player)
			{
				
				// Cleared first, so a touch force of 10 or less counts as no input.
				directionVector=new Vector3();
				if(moveJoystick.JSK_TouchForce>10)
				{
					PlayerMovement(moveJoystick.JSK_DirectionNormalized.y,moveJoystick.JSK_DirectionNormalized.x,moveJoystick.JSK_TouchForce);
				}
				// Order matters. Pulling back while moving forward brakes at 5 per second, and
				// pushing while below -1 recovers at 5 per second. After that Acceleration applies
				// in either direction. With no input, Speed is kept unless it is within 0.5 of
				// zero, where it snaps to 0. Speed can pass MaxSpeed by one frame's step.
				if(directionVector.z<-0.5 && Speed<MaxSpeed && Speed>0){
					Speed-=5.0f * Time.deltaTime;
				}else if(directionVector.z>0.5 && Speed<MaxSpeed && Speed<-1){
					Speed+=5.0f * Time.deltaTime;
				}else if(directionVector.z>0.5 && Speed<MaxSpeed){
					Speed+=Acceleration * Time.deltaTime;
				}else if(directionVector.z<-0.5 && Speed > -MaxSpeed){
					Speed-=Acceleration * Time.deltaTime;
				}else if(Speed<0.5f && Speed>-0.5f)
				{
					Speed=0;
				}
				
				// Dead zone of 0.15 on x. The turn rate is x times rotationSpeed.x degrees per
				// second about world up: about 5.9 for a full push at the default rate.
				if(directionVector.x>0.15 || directionVector.x < -0.15)
				{
					
					Vector3 rotationVector = directionVector;
					rotationVector.x *= rotationSpeed.x;
					rotationVector *= Time.deltaTime;
					transform.Rotate(0, rotationVector.x, 0, Space.World);
				}
				
				// Any nonzero input counts as rotating, even below the throttle and turn
				// thresholds.
				if(directionVector.z!=0 || directionVector.x!=0 ){
					rotate=true;
				}else{
					rotate=false;}
				// Marks tutorial keys when an axis passes ±0.5. The object must have a Tutorial
				// component.
				if(gtutorial!=null){
					if(directionVector.z>0.5){
						gtutorial.GetComponent<Tutorial>().TeclaW=1;
					}
					if(directionVector.z<-0.5){
						gtutorial.GetComponent<Tutorial>().TeclaS=1;
					}
					if(directionVector.x>0.5){
						gtutorial.GetComponent<Tutorial>().TeclaD=1;
					}
					if(directionVector.x<-0.5){
						gtutorial.GetComponent<Tutorial>().TeclaA=1;
					}
				}
			}else{ //para las demas plataformas
				
				// If A and D are both held, D wins because it is applied last.
				rotate = false;
					if( Input.GetKey(KeyCode.A) ){
						moveyaw = -1f;
						rotate=true;
					}
	
					if( Input.GetKey(KeyCode.D) ){
						moveyaw = 1f;
						rotate=true;
					}
					// Same throttle ladder as the joystick branch, with S for back and W for
					// forward.
					if( Input.GetKey(KeyCode.S) && Speed<MaxSpeed && Speed>0){
						Speed -= 5.0f * Time.deltaTime;
					}else if(Input.GetKey(KeyCode.W) &&Speed<MaxSpeed && Speed<-1)
					{Speed += 5.0f * Time.deltaTime;
					}	
					else if(Input.GetKey(KeyCode.W) && Speed < MaxSpeed){
						Speed += Acceleration * Time.deltaTime;
					}else if(Input.GetKey(KeyCode.S) && Speed > -MaxSpeed){
						Speed -= Acceleration * Time.deltaTime;
					}else if(Speed<0.5f && Speed>-0.5f)
					{
						Speed=0;
					}
			}
			
			
				// The wake is turned on only when the boat goes from stopped to moving.
				if(Speed != 0 || rotate){
					if(!move && WaterEngine!=null)
					{
						WaterEngine.emit = true;
					}
					move = true;
				}else{
					if(move){
						// The wake fades one second after stopping, unless the boat moves again
						// within that second.
						StartCoroutine(ShipWaterEffectDisable(1.0f));
						// Cleared before the coroutine's delay ends, so moving again within that
						// second keeps the wake on.
						move = false;
					}
				}
			
			}
		}

	/// <summary>
	/// Trigger contacts and solid collisions both go to the same handler.
	/// </summary>
	void OnTriggerEnter(Collider other) {
		if(DebugShipController)
			Debug.Log ("OnTriggerEnter shipcontroller "+other.gameObject.name+" "+other.gameObject.tag);
	   OnCollisionTriggerEnter(other.gameObject);
	}
	
	void OnCollisionEnter(Collision other) {
		if(DebugShipController)
			Debug.Log ("OnCollisionEnter shipcontroller "+other.gameObject.name+" "+other.gameObject.tag);
		OnCollisionTriggerEnter(other.gameObject);
	}
	
	/// <summary>
	/// Each check is a separate if, so an object matching more than one rule is handled once per
	/// rule. Fixed damage is 0.1 for Terrain, 0.2 for enemy and 0.1 for enemyaircraft. Bullets,
	/// mines and torpedoes subtract their component's Danger. If life is already at or below 0, the
	/// hit only repeats game over. Fire effects switch on below 75, 50 and 25 percent of starting
	/// life and are never turned off here. For example, start 1.0 and life 0.8 minus 0.2 gives 0.6,
	/// which turns on Fire1.
	/// </summary>
	void OnCollisionTriggerEnter(GameObject c)
	{
		if(c.gameObject.name.Equals("Terrain")){
				
				// Speed is left unchanged, so FixedUpdate sets the velocity again on the next
				// step.
				rigidbody.velocity=Vector3.zero;
				
				if(GameController.getInstance().getPlayerlife()<=0)
				{
					GameController.getInstance().setGameOver(true);
					StartCoroutine(ShipDeath(0.2f));

				}else{
					GameController.getInstance().setPlayerlife(GameController.getInstance().getPlayerlife()-0.1f);
					if(GameController.getInstance().getPlayerlife()/GameController.getInstance().getPlayerlifestart()<0.75f)
					{
						Fire1.SetActive(true);
					}
					// Fire2 is skipped on Android.
					if(GameController.getInstance().getPlayerlife()/GameController.getInstance().getPlayerlifestart()<0.5f && Application.platform != RuntimePlatform.Android)
					{
						Fire2.SetActive(true);
					}
					if(GameController.getInstance().getPlayerlife()/GameController.getInstance().getPlayerlifestart()<0.25f && Fire3 != null)
					{
						Fire3.SetActive(true);
					}
					if(GameController.getInstance().getPlayerlife()<=0)
					{
						GameController.getInstance().setGameOver(true);
						StartCoroutine(ShipDeath(0.2f));

					}
				}
		}		
		if(c.gameObject.tag.Equals("enemy")){
				if(GameController.getInstance().getPlayerlife()<=0)
				{
					GameController.getInstance().setGameOver(true);
					StartCoroutine(ShipDeath(0.2f));

				}else{

					GameController.getInstance().setPlayerlife(GameController.getInstance().getPlayerlife()-0.2f);
					if(GameController.getInstance().getPlayerlife()/GameController.getInstance().getPlayerlifestart()<0.75f)
					{
						Fire1.SetActive(true);
					}
					if(GameController.getInstance().getPlayerlife()/GameController.getInstance().getPlayerlifestart()<0.5f && Application.platform != RuntimePlatform.Android)
					{
						Fire2.SetActive(true);
					}
					if(GameController.getInstance().getPlayerlife()/GameController.getInstance().getPlayerlifestart()<0.25f && Fire3 != null)
					{
						Fire3.SetActive(true);
					}
					if(GameController.getInstance().getPlayerlife()<=0)
					{
						GameController.getInstance().setGameOver(true);
						StartCoroutine(ShipDeath(0.2f));

					}
				}
		}
		// Plays the danger clip when one is assigned. The damage rule is the same as for Terrain.
		if(c.gameObject.tag.Equals("enemyaircraft")){
				if(AudioClipDangerShip!=null){
					audio.PlayOneShot(AudioClipDangerShip);
				}
				
				if(GameController.getInstance().getPlayerlife()<=0)
				{
					GameController.getInstance().setGameOver(true);
					StartCoroutine(ShipDeath(0.2f));

				}else{

					GameController.getInstance().setPlayerlife(GameController.getInstance().getPlayerlife()-0.1f);
					if(GameController.getInstance().getPlayerlife()/GameController.getInstance().getPlayerlifestart()<0.75f)
					{
						Fire1.SetActive(true);
					}
					if(GameController.getInstance().getPlayerlife()/GameController.getInstance().getPlayerlifestart()<0.5f && Application.platform != RuntimePlatform.Android)
					{
						Fire2.SetActive(true);
					}
					if(GameController.getInstance().getPlayerlife()/GameController.getInstance().getPlayerlifestart()<0.25f && Fire3 != null)
					{
						Fire3.SetActive(true);
					}
					if(GameController.getInstance().getPlayerlife()<=0)
					{
						GameController.getInstance().setGameOver(true);
						StartCoroutine(ShipDeath(0.2f));
					}
				}
		}
		// The bullet object must carry a Bullet component for its Danger value.
		if(c.gameObject.tag.Equals("enemybulletlv1")){
				if(DebugShipController)
					Debug.Log ("OnCollisionEnter myshipssss "+c.gameObject.GetComponent<Bullet>().Danger);
				if(AudioClipDangerShip!=null){
					audio.PlayOneShot(AudioClipDangerShip);
				}
				if(GameController.getInstance().getPlayerlife()<=0)
				{
					GameController.getInstance().setGameOver(true);
					StartCoroutine(ShipDeath(0.2f));

				}else{
					GameController.getInstance().setPlayerlife(GameController.getInstance().getPlayerlife()-c.gameObject.GetComponent<Bullet>().Danger);
					if(GameController.getInstance().getPlayerlife()/GameController.getInstance().getPlayerlifestart()<0.75f)
					{
						Fire1.SetActive(true);
					}
					if(GameController.getInstance().getPlayerlife()/GameController.getInstance().getPlayerlifestart()<0.5f && Application.platform != RuntimePlatform.Android)
					{
						Fire2.SetActive(true);
					}
					if(GameController.getInstance().getPlayerlife()/GameController.getInstance().getPlayerlifestart()<0.25f && Fire3 != null)
					{
						Fire3.SetActive(true);
					}
					if(GameController.getInstance().getPlayerlife()<=0)
					{
						GameController.getInstance().setGameOver(true);
						StartCoroutine(ShipDeath(0.2f));

					}
				}		
		}
		// Mines stop the body and cut throttle as well as doing damage.
		if(c.gameObject.tag.Equals("mine")){
				rigidbody.velocity=Vector3.zero;
				if(DebugShipController)
					Debug.Log ("OnCollisionEnter myshipssss "+c.gameObject.GetComponent<Mines>().Danger);
				if(AudioClipDangerShip!=null){
					audio.PlayOneShot(AudioClipDangerShip);
				}
				if(GameController.getInstance().getPlayerlife()<=0)
				{
					GameController.getInstance().setGameOver(true);
					StartCoroutine(ShipDeath(0.2f));

				}else{
					GameController.getInstance().setPlayerlife(GameController.getInstance().getPlayerlife()-c.gameObject.GetComponent<Mines>().Danger);
					if(GameController.getInstance().getPlayerlife()/GameController.getInstance().getPlayerlifestart()<0.75f)
					{
						Fire1.SetActive(true);
					}
					if(GameController.getInstance().getPlayerlife()/GameController.getInstance().getPlayerlifestart()<0.5f && Application.platform != RuntimePlatform.Android)
					{
						Fire2.SetActive(true);
					}
					if(GameController.getInstance().getPlayerlife()/GameController.getInstance().getPlayerlifestart()<0.25f && Fire3 != null)
					{
						Fire3.SetActive(true);
					}
					// The full Deceleration is removed at once, not scaled by frame time. A speed
					// within Deceleration of zero is set to 0, so the hit never reverses the boat.
					if(Speed > Deceleration)
					{
						Speed-=Deceleration;
					}else if(Speed < -Deceleration)
					{
						Speed+=Deceleration;
					}else{
						Speed=0;
					}
				}		
		}
		// Torpedoes read Danger from BulletSubmarine and stop the body, but leave Speed unchanged.
		if(c.gameObject.tag.Equals("enemytorpedolv1")){
				rigidbody.velocity=Vector3.zero;
				if(DebugShipController)
					Debug.Log ("OnCollisionEnter myshipssss "+c.gameObject.GetComponent<BulletSubmarine>().Danger);
				if(AudioClipDangerShip!=null){
					audio.PlayOneShot(AudioClipDangerShip);
				}
				if(GameController.getInstance().getPlayerlife()<=0)
				{
					GameController.getInstance().setGameOver(true);
					StartCoroutine(ShipDeath(0.2f));

				}else{
					GameController.getInstance().setPlayerlife(GameController.getInstance().getPlayerlife()-c.gameObject.GetComponent<BulletSubmarine>().Danger);
					if(GameController.getInstance().getPlayerlife()/GameController.getInstance().getPlayerlifestart()<0.75f)
					{
						Fire1.SetActive(true);
					}
					if(GameController.getInstance().getPlayerlife()/GameController.getInstance().getPlayerlifestart()<0.5f && Application.platform != RuntimePlatform.Android)
					{
						Fire2.SetActive(true);
					}
					if(GameController.getInstance().getPlayerlife()/GameController.getInstance().getPlayerlifestart()<0.25f && Fire3 != null)
					{
						Fire3.SetActive(true);
					}
					if(GameController.getInstance().getPlayerlife()<=0)
					{
						GameController.getInstance().setGameOver(true);
						StartCoroutine(ShipDeath(0.2f));

					}
				}
	
		}
	}
	
	/// <summary>
	/// After the delay the body becomes non-kinematic and uses gravity, so it falls. Later hits can
	/// start this again, with the same result.
	/// </summary>
	IEnumerator ShipDeath(float seconds) {

		if(DebugShipController)
			Debug.Log ("ShipDeath "+seconds);
		yield return new WaitForSeconds(seconds);
		if(DebugShipController)
			Debug.Log ("ShipDeath Gravity");
		rigidbody.isKinematic = false;
		rigidbody.useGravity = true;

    }
	
	/// <summary>
	/// Runs after the delay and turns off the wake only if the boat has not started moving again.
	/// </summary>
	IEnumerator ShipWaterEffectDisable(float seconds) {
	if(DebugShipController)
		Debug.Log ("ShipWaterEffectDisable "+seconds);
	yield return new WaitForSeconds(seconds);
	if(DebugShipController)
			Debug.Log ("ShipWaterEffectDisable ");

	if(WaterEngine!=null && !move)
	{
		WaterEngine.emit = false;
	}
	}
}
