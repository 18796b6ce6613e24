using UnityEngine;

/// <summary>
/// weapon is true while the ship's weapon camera is on (GameMenu switches it): the ship stops
/// steering and the turrets follow the input instead.
/// </summary>
public class CameraController : MonoBehaviour {
	
	public static bool weapon = false;
}
