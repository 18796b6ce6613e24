using UnityEngine;

/// <summary>
/// On "GUITutorial": shows the next step of the tutorial until W, S, A, D and F were all used and
/// the practice enemy is destroyed, then a button back to the menu. On Android the ship marks the
/// keys from the joystick; the weapons mark F whenever they fire.
/// </summary>
public class Tutorial : MonoBehaviour {
	
	public int TeclaW = 0;
	public int TeclaS = 0;
	public int TeclaA = 0;
	public int TeclaD = 0;
	public int TeclaF = 0;
	public bool enemydeath = false;
	
	void Update () {
		if(Input.GetKey(KeyCode.W)){
			TeclaW = 1;
		}
		if(Input.GetKey(KeyCode.S)){
			TeclaS = 1;
		}
		if(Input.GetKey(KeyCode.A)){
			TeclaA = 1;
		}
		if(Input.GetKey(KeyCode.D)){
			TeclaD = 1;
		}
	}
	
	void OnGUI () {
		string step;
		bool completed = false;
		if(TeclaW == 0){
			step = "Press W (joystick up) to speed up";
		}else if(TeclaS == 0){
			step = "Press S (joystick down) to slow down";
		}else if(TeclaA == 0){
			step = "Press A (joystick left) to turn left";
		}else if(TeclaD == 0){
			step = "Press D (joystick right) to turn right";
		}else if(TeclaF == 0){
			step = "Press F (or the fire button) to fire";
		}else if(!enemydeath){
			step = "Destroy the enemy ship";
		}else{
			step = "Tutorial completed!";
			completed = true;
		}
		
		GUI.Label(new Rect(Screen.width * 0.25f, Screen.height * 0.15f, Screen.width * 0.5f, Screen.height * 0.1f), step);
		
		if(completed){
			if(GUI.Button(new Rect(Screen.width * 0.4f, Screen.height * 0.3f, Screen.width * 0.2f, Screen.height * 0.1f), "Menu")){
				CameraController.weapon = false;
				// The level's HUD stops the menu music; it plays again when sound is on.
				GameObject gamemusicmenu = GameObject.Find("Game Music");
				if(gamemusicmenu != null && !gamemusicmenu.audio.isPlaying && GameDataCloud.getInstance().getConfigurationSoundActive() == 1){
					gamemusicmenu.audio.Play();
				}
				Application.LoadLevel("SceneMainv2");
			}
		}
	}
}
