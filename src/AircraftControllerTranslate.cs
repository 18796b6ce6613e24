/*
 * Flies the object forward every frame and steers it, using an on-screen joystick on Android when
 * one is found, and keyboard keys otherwise. OnGUI writes the slider value into Speed on every GUI
 * pass, so Speed follows the slider. On the keyboard path, Space fires missiles from two named
 * launch points in turn. A collision with anything not tagged "missile" sets collisionmove, which
 * stops forward motion until OnCollisionExit or DeathAircraft clears it.
 */
using UnityEngine;

public class AircraftControllerTranslate : MonoBehaviour {
	public GameObject aircraft;
	GameObject wingrightback;
	 int vleft_wingrightback=0;
	 int vright_wingrightback=0;
	float Speed = 11.0f;
	public float MaxSpeed = 10.0f;
	public  float Acceleration = 4.0f;
	public  float Deceleration = 4.0f;
	public float roteSpeed = 5.0f;
	public GameObject gmissile;
	bool collisionmove= false;
	bool shootleft = false;
	
	float GiroD;
	float GiroI;
	
	public GameObject gdeath;
	
	//SLIDERS
		public GUISkin thisGUISkin;
	private float fltSliderValue = 20.0f;
	
	public Joystick moveJoystick;
	Vector2 rotationSpeed;
	
	// Use this for initialization
	void Start () {
		rotationSpeed = new Vector2(roteSpeed, roteSpeed);
		// Start needs an object tagged JoystickLeft that has a Joystick component.
		GameObject moveJoystickGo = GameObject.FindWithTag ("JoystickLeft");
		moveJoystick = moveJoystickGo.GetComponent<Joystick>();
	}
	
void OnGUI(){
		GUI.skin = thisGUISkin;
		GUILayout.BeginHorizontal();
		
		//Velocidad de movimiento SLIDER
		fltSliderValue = GUI.VerticalSlider(new Rect((Screen.width)-(Screen.width*0.05f), 200, 100, 100), fltSliderValue, 100.0f, 0.0f);
		Speed=fltSliderValue;
		
		GUILayout.EndHorizontal();
}

	// Update is called once per frame
	
	void Update () {
		// Joystick values beyond ±0.7 turn the aircraft, and smaller values are ignored.
		// Horizontal input rolls it around Z, and vertical input pitches it around X.
		if(moveJoystick != null && Application.platform == RuntimePlatform.Android){
			if (moveJoystick.position.x < -0.7) {
			    this.transform.Rotate(0, 0, roteSpeed * Time.deltaTime);
			} 
			if (moveJoystick.position.x > 0.7) {
			    this.transform.Rotate(0, 0, -1 *roteSpeed * Time.deltaTime);
			} 
		  if (moveJoystick.position.y > 0.7) {
		     this.transform.Rotate(roteSpeed * Time.deltaTime,0, 0);
		  } 
		  if (moveJoystick.position.y <  -0.7) {
		     this.transform.Rotate(-1*roteSpeed * Time.deltaTime, 0, 0);
		  } 
		}else{
			if (Input.GetKey(KeyCode.A)){
				this.transform.Rotate(0, -1 *roteSpeed * Time.deltaTime, 0);
			}
			if (Input.GetKey(KeyCode.D)){
				this.transform.Rotate(0, roteSpeed * Time.deltaTime, 0);
			}
			
			// S slows the aircraft by Acceleration, not Deceleration. For example, with Speed 12,
			// Acceleration 4 and a 0.02 s frame, Speed becomes 11.92.
			if (Input.GetKey(KeyCode.S) && Speed >10){
				
				Speed -=  Acceleration * Time.deltaTime;
				}else if(Input.GetKey(KeyCode.W) && Speed < MaxSpeed && Speed < 1){
				Speed +=  5 * Time.deltaTime;
				rigidbody.useGravity = false;
				
			}else if(Input.GetKey(KeyCode.W) && Speed < MaxSpeed){
				Speed +=  Acceleration * Time.deltaTime;
				rigidbody.useGravity = false;
			   
			}else if (Input.GetKey(KeyCode.S) && Speed > -MaxSpeed && Speed > 10){
				Speed -=  Acceleration * Time.deltaTime;
			}
			else if(Speed < 10){
				rigidbody.useGravity = true;
			}
			if (Input.GetKey(KeyCode.UpArrow)){
				
				this.transform.Rotate(roteSpeed * Time.deltaTime, 0, 0);
			}
			if (Input.GetKey(KeyCode.DownArrow)){
				this.transform.Rotate(-1*roteSpeed * Time.deltaTime, 0, 0);
			}
			if (Input.GetKey(KeyCode.LeftArrow)){
				this.transform.Rotate(0, 0, roteSpeed * Time.deltaTime);
			}
			if (Input.GetKey(KeyCode.RightArrow)){
				this.transform.Rotate(0, 0, -1*roteSpeed * Time.deltaTime);
			}
			if (Input.GetKey(KeyCode.T)){
				aircraft.animation.Play("recogertren");
			}
			
			
			
			
			
			if (Input.GetKeyDown(KeyCode.Space)){
				
					
				// shootleft starts false and flips on each shot, so the shots go right, then left,
				// and so on.
				if(shootleft){
				GameObject gobj = GameObject.Find("GEmissilelfet");
				GameObject go = Instantiate(gmissile,
				new Vector3(gobj.transform.position.x,gobj.transform.position.y,gobj.transform.position.z),
				gobj.transform.rotation) as GameObject;
				// The missile ignores the shooter's collider, so it does not hit the aircraft that
				// fired it.
				Physics.IgnoreCollision(this.collider,go.collider);
				// The launch force scales with Speed: at Speed 20 it is 20000 along the forward
				// direction, and at Speed 0 it is zero.
				go.rigidbody.AddForce(transform.forward * 1000 *Speed);
				
				shootleft = false;
				}else{
				GameObject gobj = GameObject.Find("GEmissilelright");
				GameObject go = Instantiate(gmissile,
				new Vector3(gobj.transform.position.x,gobj.transform.position.y,gobj.transform.position.z),
				gobj.transform.rotation) as GameObject;
				Physics.IgnoreCollision(this.collider,go.collider);
				go.rigidbody.AddForce(transform.forward * 1000 *Speed);
				shootleft = true;
				}
			}
		
		
		}
		
		
		
		
		
		// Forward motion never drops below 10 units per second. At Speed 8 the aircraft still
		// moves 10, and at Speed 20 it moves 20.
		if(collisionmove == false){
			if(Speed>10){
				transform.Translate(Vector3.forward * Speed * Time.deltaTime);
			}else{
			transform.Translate(Vector3.forward * 10 * Time.deltaTime);
			}
		}
	}
	
	void OnCollisionEnter(Collision collision){
		Debug.Log("colisiona aircraftcontroller "+collision.gameObject.name+" "+collision.gameObject.tag);
		// Enemy missiles also stop movement, because only the tag "missile" is skipped. The reset
		// to 10 lasts only until OnGUI copies the slider value back into Speed.
		if(!collision.gameObject.tag.Equals("missile")){
			collisionmove = true;
			Speed = 10;
		}
		
		if(collision.gameObject.tag.Equals("enemymissile"))
		{
			Debug.Log("avion derrivado");
			
		}
	}
	 public void DeathAircraft(){
		Debug.Log("avion derrivado por misil");
		// Turning gravity on and clearing collisionmove lets the aircraft keep moving forward
		// while it falls.
		gdeath.SetActive(true);
		rigidbody.useGravity = true;
		collisionmove = false;
	}
	void OnCollisionExit(Collision collision){
		collisionmove = false;
	}
}
