using UnityEngine;

/// <summary>
/// Base of the aircraft's cockpit HUDs: what they show, and the enemy markers drawn through the
/// active camera of the AircraftCameraControllerCustom on the same object.
/// </summary>
public class IndicatorAircraftCustom : MonoBehaviour {
	
	public bool Show = true;
	public NavModeAircraftCustom Mode = NavModeAircraftCustom.Third;
	public Texture2D Crosshair_in;
	public Vector2 CrosshairOffset;
	public GameObject geAircraftPlayer;
	public Texture2D NavEnemyTexture;
	public float NavEnemySize = 40f;
	
	/// <summary>
	/// Marks every enemy in front of the active camera. Called from OnGUI.
	/// </summary>
	public void DrawNavEnemy () {
		Camera actualCamera = GetComponent<AircraftCameraControllerCustom>().GetActualCamera();
		
		foreach(GameObject enemy in GameObject.FindGameObjectsWithTag("enemy")){
			Vector3 screenPosition = actualCamera.WorldToScreenPoint(enemy.transform.position);
			// Behind the camera z is negative. Screen y counts from the bottom, GUI y from the top.
			if(screenPosition.z > 0){
				GUI.Box(new Rect(screenPosition.x - NavEnemySize / 2, Screen.height - screenPosition.y - NavEnemySize / 2, NavEnemySize, NavEnemySize), NavEnemyTexture);
			}
		}
	}
}
