using UnityEngine;

/// <summary>
/// A sea mine (tag "mine"): the player's ship or carrier loses Danger life when it hits it.
/// </summary>
public class Mines : MonoBehaviour {
	
	public float Danger = 25f;
}
