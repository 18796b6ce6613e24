/*
 * Switches between a main player camera and a weapon camera through an on-screen button, setting
 * the static CameraController.weapon flag and showing the matching joystick object. Start finds
 * both by tag and name, then leaves only the main camera on and the weapon joystick hidden.
 */
using UnityEngine;

public class GameMenu : MonoBehaviour {
	
	private GameObject camera1;
	private GameObject camera2;
	public GameObject projectile;
	public ParticleSystem FireParticle;

	private GameObject cjoystickcustom;
	private GameObject cjoystickcustomweapon;
		

	void Start () {
	
		camera1 = GameObject.FindWithTag("playercameramain");
		camera1.camera.enabled = true;
		camera2 = GameObject.FindWithTag("playercameraweapon");
		camera2.camera.enabled = false;

		cjoystickcustom   = GameObject.Find("JoystickCustom");
		cjoystickcustomweapon   = GameObject.Find("JoystickCustomWeapon");

		// Off Android the main joystick starts hidden, but switching back from weapon view
		// activates it anyway.
		if(Application.platform != RuntimePlatform.Android){
			cjoystickcustom.SetActive(false);
		}
		cjoystickcustomweapon.SetActive(false);

	}
	
	// Update is called once per frame
	void Update () {
		
	}
	void OnGUI(){

		// The button hugs the right edge: on an 800-pixel-wide screen, x is 640 and width 160.
		if ( GUI.Button(new Rect(Screen.width - (Screen.width*0.2f), 40, Screen.width *0.2f, 20), "Camara"))
		{
			
			// If neither camera is enabled, clicking changes nothing.
			if (camera1.camera.enabled == true){
				camera1.camera.enabled = false;
				camera2.camera.enabled = true;
				CameraController.weapon=true;
				cjoystickcustom.gameObject.SetActive(false);
				cjoystickcustomweapon.SetActive(true);
				
			}else if ( camera2.camera.enabled == true){
				camera1.camera.enabled = true;
				camera2.camera.enabled = false;
				CameraController.weapon=false;
				cjoystickcustom.SetActive(true);
				cjoystickcustomweapon.SetActive(false);
			}
		}
	}
}
