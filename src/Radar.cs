using UnityEngine;

/// <summary>
/// Radar of the player's vehicle. Once Levels has spawned the enemies (StartShips) it shows each
/// enemy within RadarRange as a blip around the vehicle, north up.
/// </summary>
public class Radar : MonoBehaviour {
	
	public Texture2D RadarBackground;
	public Texture2D RadarEnemy;
	public float RadarRange = 1000f;
	
	private bool showShips = false;
	
	public void StartShips () {
		showShips = true;
	}
	
	void OnGUI () {
		// Hidden behind the pause menu and the end screens, like the aircraft's HUD.
		if(showShips && !GameMenuInfo.ShowMenu){
			float size = Screen.height * 0.25f;
			float left = 0;
			float top = Screen.height * 0.22f;
			GUI.Box(new Rect(left, top, size, size), RadarBackground);
			
			// Enemies respawned later are tagged too, so they are looked up on every pass.
			foreach(GameObject ship in GameObject.FindGameObjectsWithTag("enemy")){
				Vector3 offset = ship.transform.position - transform.position;
				offset.y = 0;
				if(offset.magnitude <= RadarRange){
					float x = left + size / 2 + offset.x / RadarRange * size / 2;
					float y = top + size / 2 - offset.z / RadarRange * size / 2;
					GUI.Box(new Rect(x - 4, y - 4, 8, 8), RadarEnemy);
				}
			}
		}
	}
}
